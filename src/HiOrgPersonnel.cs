using System;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents a personnel member.
	/// </summary>
	public class HiOrgPersonnel
	{
		/// <summary>
		/// Gets or sets the last name of the person.
		/// </summary>
		public string? LastName { get; set; }

		/// <summary>
		/// Gets or sets the first name of the person.
		/// </summary>
		public string? FirstName { get; set; }

		/// <summary>
		/// Gets or sets the restrictions of the person.
		/// </summary>
		public string? Restrictions { get; set; }

		/// <summary>
		/// Gets or sets the firefighter qualification of the person.
		/// </summary>
		public string? FirefighterQualification { get; set; }

		/// <summary>
		/// Gets or sets the medic qualification of the person.
		/// </summary>
		public string? MedicalQualification { get; set; }

		/// <summary>
		/// Gets or sets the leadership qualification of the person.
		/// </summary>
		public string? LeadershipQualification { get; set; }

		/// <summary>
		/// Gets or sets the information about special training.
		/// </summary>
		public string? SpecialTraining { get; set; }

		/// <summary>
		/// Gets or sets the mobile phone number of the person.
		/// </summary>
		public string? MobilePhone { get; set; }

		/// <summary>
		/// Gets or sets the pager number of the person.
		/// </summary>
		public string? PagerNumber { get; set; }

		/// <summary>
		/// Gets or sets the notes for the classification of the person.
		/// </summary>
		public string? Notes { get; set; }

		/// <summary>
		/// Gets or sets the begin.
		/// </summary>
		public DateTimeOffset? Begin { get; set; }

		/// <summary>
		/// Gets or sets the end.
		/// </summary>
		public DateTimeOffset? End { get; set; }

		/// <summary>
		/// Gets or sets the event position identifier.
		/// </summary>
		public int? PositionId { get; set; }

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the organization identifier.
		/// </summary>
		public int OrganizationId { get; set; }
	}
}
