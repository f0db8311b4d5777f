/*
 * Newtonsoft.Json model of an event location in detailed-event JSON.
 */
using Newtonsoft.Json;

namespace WELVENO.Net.Api.HiOrgServer.Models
{
	internal class HiOrgEventLocationInternal
	{
		[JsonProperty("freitext")]
		public string? FullText { get; set; }

		[JsonProperty("objekt")]
		public string? Location { get; set; }

		[JsonProperty("strasse")]
		public string? Street { get; set; }

		[JsonProperty("hausnummer")]
		public string? HouseNumber { get; set; }

		/// <summary>
		/// One string holds both postcode and city, which HiOrgEventLocation keeps as separate
		/// Postcode and City properties.
		/// </summary>
		[JsonProperty("gemeinde")]
		public string? PostcodeCity { get; set; }

		[JsonProperty("land")]
		public string? Country { get; set; }
	}
}
