/*
 * Newtonsoft.Json model of the detailed-event JSON from HiOrg-Server and the raw counterpart of
 * HiOrgEventDetailed. HiOrgs and Positions reuse the public types directly, because those types
 * carry their own JsonProperty names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WELVENO.Net.Api.HiOrgServer.Models
{
	internal class HiOrgEventDetailedInternal
	{
		[JsonProperty("veranstaltung_id")]
		public int EventId { get; set; }

		[JsonProperty("dienstnummer")]
		public string? ServiceNumber { get; set; }

		[JsonProperty("stichwort")]
		public string? Name { get; set; }

		/// <summary>
		/// Begin and End are plain ints here, while HiOrgEventDetailed holds DateTimeOffset values.
		/// </summary>
		[JsonProperty("beginn")]
		public int Begin { get; set; }

		[JsonProperty("ende")]
		public int End { get; set; }

		[JsonProperty("zeitraum_bemerk")]
		public string? EventNote { get; set; }

		[JsonProperty("bemerkung")]
		public string? Note { get; set; }

		[JsonProperty("eort")]
		public HiOrgEventLocationInternal? Location { get; set; }

		[JsonProperty("ansprech_name")]
		public string? ContactName { get; set; }

		[JsonProperty("ansprech_telnummer")]
		public string? ContactNumber { get; set; }

		[JsonProperty("hiorg_prim_orgid")]
		public int PrimaryHiOrgId { get; set; }

		[JsonProperty("hiorg_alle_orgid")]
		public List<HiOrgServer>? HiOrgs { get; set; }

		[JsonProperty("einsatzmittel_imeinsatz")]
		public List<HiOrgEquipmentInternal>? Equipment { get; set; }

		/// <summary>
		/// Personnel arrives as a JSON object keyed by string rather than an array, so it
		/// deserializes to a dictionary.
		/// </summary>
		[JsonProperty("einsatzkraefte_imeinsatz")]
		public Dictionary<string, HiOrgPersonnelInternal>? Personnel { get; set; }

		[JsonProperty("einsatzpositionen")]
		public List<HiOrgEventPositionDescription>? Positions { get; set; }
	}
}
