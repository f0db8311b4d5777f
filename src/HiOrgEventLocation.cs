namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents the location of an event.
	/// </summary>
	public class HiOrgEventLocation
	{
		/// <summary>
		/// Gets or sets the full text description of the location.
		/// </summary>
		public string? FullText { get; set; }

		/// <summary>
		/// Gets or sets the name of the location.
		/// </summary>
		public string? Location { get; set; }

		/// <summary>
		/// Gets or sets the street name of the location.
		/// </summary>
		public string? Street { get; set; }

		/// <summary>
		/// Gets or sets the house number of the location.
		/// </summary>
		public string? HouseNumber { get; set; }

		/// <summary>
		/// Gets or sets the postcode of the location.
		/// </summary>
		public string? Postcode { get; set; }

		/// <summary>
		/// Gets or sets the city of the location.
		/// </summary>
		public string? City { get; set; }

		/// <summary>
		/// Gets or sets the country of the location.
		/// </summary>
		public string? Country { get; set; }
	}
}
