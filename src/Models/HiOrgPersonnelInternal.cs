/*
 * Newtonsoft.Json model of one personnel entry in a detailed event. It is the raw counterpart of
 * HiOrgPersonnel and uses the same property names.
 */
using Newtonsoft.Json;

namespace WELVENO.Net.Api.HiOrgServer.Models
{
	internal class HiOrgPersonnelInternal
	{
		[JsonProperty("nachname")]
		public string? LastName { get; set; }

		[JsonProperty("vorname")]
		public string? FirstName { get; set; }

		[JsonProperty("beschraenk")]
		public string? Restrictions { get; set; }

		[JsonProperty("fw_qual")]
		public string? FirefighterQualification { get; set; }

		[JsonProperty("med_qual")]
		public string? MedicalQualification { get; set; }

		[JsonProperty("fuehr_qual")]
		public string? LeadershipQualification { get; set; }

		[JsonProperty("bes_ausbild")]
		public string? SpecialTraining { get; set; }

		[JsonProperty("tel_mobil")]
		public string? MobilePhone { get; set; }

		[JsonProperty("melder_nr")]
		public string? PagerNumber { get; set; }

		[JsonProperty("bemerk_einteilung")]
		public string? Notes { get; set; }

		/// <summary>
		/// Begin and End are nullable ints, so an absent value leaves them null. HiOrgPersonnel
		/// holds them as nullable DateTimeOffset values.
		/// </summary>
		[JsonProperty("start")]
		public int? Begin { get; set; }

		[JsonProperty("ende")]
		public int? End { get; set; }

		[JsonProperty("hiorg_epos_id")]
		public int? PositionId { get; set; }

		/// <summary>
		/// Id and OrganizationId are non-nullable, so a missing key leaves them at 0.
		/// </summary>
		[JsonProperty("hiorg_ek_id")]
		public int Id { get; set; }

		[JsonProperty("hiorg_org_id")]
		public int OrganizationId { get; set; }
	}
}
