using System;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents an event.
	/// </summary>
	public class HiOrgEvent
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
		/// Gets or sets the name of the event.
		/// </summary>
		/// <value>
		/// In HiOrg-Server it is a "Stichwort"!
		/// </value>
		public string Name { get; set; } = null!;

		/// <summary>
		/// Gets or sets the note for the event.
		/// </summary>
		public string? EventNote { get; set; }

		/// <summary>
		/// Gets or sets the timestamp when the event was created.
		/// </summary>
		public DateTimeOffset Timestamp { get; set; }
	}
}
