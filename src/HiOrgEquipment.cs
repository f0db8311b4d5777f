namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents an equipment.
	/// </summary>
	public class HiOrgEquipment
	{
		/// <summary>
		/// Gets or sets the name of the equipment.
		/// </summary>
		public string Name { get; set; } = null!;

		/// <summary>
		/// Gets or sets the quantity of available equipment.
		/// </summary>
		public int Quantity { get; set; }

		/// <summary>
		/// Gets or sets the kind of the equipment.
		/// </summary>
		public string? Kind { get; set; }

		/// <summary>
		/// Gets or sets the kind in hiorg.
		/// </summary>
		public string? KindHiOrg { get; set; }

		/// <summary>
		/// Gets or sets the description of the equipment.
		/// </summary>
		public string? Description { get; set; }

		/// <summary>
		/// Gets or sets the call sign (e.g. Florian).
		/// </summary>
		public string? CallSign { get; set; }

		/// <summary>
		/// Gets or sets the latitude of the station.
		/// </summary>
		public float? StationLatitude { get; set; }

		/// <summary>
		/// Gets or sets the longitude of the statio.
		/// </summary>
		public float? StationLongitude { get; set; }

		/// <summary>
		/// Gets or sets the identifier in hiorg.
		/// </summary>
		public int? IdHiOrg { get; set; }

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
