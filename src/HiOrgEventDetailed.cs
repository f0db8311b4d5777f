using System;
using System.Collections.Generic;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents a detailed information about an event.
	/// </summary>
	public class HiOrgEventDetailed
	{
		/// <summary>
		/// Gets or sets the identifier of the event in HiOrg-Server.
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the identifier of the event in other systems.
		/// </summary>
		public int EventId { get; set; }

		/// <summary>
		/// Gets or sets the service number for the event.
		/// </summary>
		public string? ServiceNumber { get; set; }

		/// <summary>
		/// Gets or sets the name of the event.
		/// </summary>
		/// <value>
		/// In HiOrg-Server it is a "Stichwort"!
		/// </value>
		public string? Name { get; set; }

		/// <summary>
		/// Gets or sets the begin of the event.
		/// </summary>
		public DateTimeOffset Begin { get; set; }

		/// <summary>
		/// Gets or sets the end of the event.
		/// </summary>
		public DateTimeOffset End { get; set; }

		/// <summary>
		/// Gets or sets the note for the event.
		/// </summary>
		public string? EventNote { get; set; }

		/// <summary>
		/// Gets or sets a common note for the event.
		/// </summary>
		public string? Note { get; set; }

		/// <summary>
		/// Gets or sets the location of the event.
		/// </summary>
		public HiOrgEventLocation? Location { get; set; }

		/// <summary>
		/// Gets or sets the name of the person who created or is responsible for the event, e.g. the Alarmist.
		/// </summary>
		public string? ContactName { get; set; }

		/// <summary>
		/// Gets or sets the phone number of the contact person.
		/// </summary>
		public string? ContactNumber { get; set; }

		/// <summary>
		/// Gets or sets the primary HiOrg organization identifier.
		/// </summary>
		/// <value>
		/// The primary identifier might have another identifier than the user.
		/// </value>
		public int PrimaryHiOrgId { get; set; }

		/// <summary>
		/// Gets or sets all HiOrg servers.
		/// </summary>
		public IReadOnlyCollection<HiOrgServer>? HiOrgs { get; set; }

		/// <summary>
		/// Gets or sets all equipments for the event.
		/// </summary>
		public IReadOnlyCollection<HiOrgEquipment>? Equipment { get; set; }

		/// <summary>
		/// Gets or sets all personnel for the event.
		/// </summary>
		public IReadOnlyCollection<HiOrgPersonnel>? Personnel { get; set; }

		/// <summary>
		/// Gets or sets all available event position descriptions.
		/// </summary>
		public IReadOnlyCollection<HiOrgEventPositionDescription>? Positions { get; set; }
	}
}
