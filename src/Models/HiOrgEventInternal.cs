/*
 * Newtonsoft.Json model of one event in the HiOrg-Server event list. Unlike HiOrgEvent, its
 * timestamp is a plain int.
 */
using Newtonsoft.Json;

namespace WELVENO.Net.Api.HiOrgServer.Models
{
	internal class HiOrgEventInternal
	{
		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("veranstaltung_id")]
		public int EventId { get; set; }

		[JsonProperty("stichwort")]
		public string? Name { get; set; }

		[JsonProperty("zeitraum_bemerk")]
		public string? EventNote { get; set; }

		[JsonProperty("zeitpunkt")]
		public int Timestamp { get; set; }
	}
}
