using Newtonsoft.Json;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents an event position description.
	/// </summary>
	public class HiOrgEventPositionDescription
	{
		/// <summary>
		/// Gets or sets the identifier of the position description.
		/// </summary>
		[JsonProperty("hiorg_epos_id")]
		public int PositionId { get; set; }

		/// <summary>
		/// Gets or sets the description of the position.
		/// </summary>
		[JsonProperty("bezeichnung")]
		public string? Description { get; set; }
	}
}
