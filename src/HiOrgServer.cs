using Newtonsoft.Json;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents a HiOrg server.
	/// </summary>
	public class HiOrgServer
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		[JsonProperty("orgid")]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		[JsonProperty("bezeichnung")]
		public string? Name { get; set; }
	}
}
