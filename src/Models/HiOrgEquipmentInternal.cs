/*
 * Newtonsoft.Json model for one equipment entry in HiOrg-Server JSON, mapping its keys onto
 * properties. It mirrors HiOrgEquipment but keeps the raw shapes of the data.
 */
using Newtonsoft.Json;

namespace WELVENO.Net.Api.HiOrgServer.Models
{
	internal class HiOrgEquipmentInternal
	{
		[JsonProperty("bezeichnung")]
		public string? Name { get; set; }

		/// <summary>
		/// Quantity arrives as two nullable counts, planned and available, instead of the single
		/// int in HiOrgEquipment.
		/// </summary>
		[JsonProperty("anzahl_geplant")]
		public int? QuantityPlanned { get; set; }

		[JsonProperty("anzahl_verfuegbar")]
		public int? QuantityAvailable { get; set; }

		[JsonProperty("mattypkunde")]
		public string? Kind { get; set; }

		[JsonProperty("mattyphiorg")]
		public string? KindHiOrg { get; set; }

		[JsonProperty("beschreibung")]
		public string? Description { get; set; }

		[JsonProperty("fugcode")]
		public string? CallSign { get; set; }

		/// <summary>
		/// Station coordinates are strings here, while HiOrgEquipment holds them as nullable
		/// floats.
		/// </summary>
		[JsonProperty("koord_wache_lat")]
		public string? StationLatitude { get; set; }

		[JsonProperty("koord_wache_lon")]
		public string? StationLongitude { get; set; }

		[JsonProperty("hiorg_mat_inst_id")]
		public int? IdHiOrg { get; set; }

		[JsonProperty("hiorg_mat_id")]
		public int Id { get; set; }

		[JsonProperty("hiorg_org_id")]
		public int OrganizationId { get; set; }
	}
}
