/*
 * Target type for PhpHelper.Unserialize rather than for JSON. Each HiOrg attribute names the key
 * looked up in the unserialized PHP array, and a key that is absent leaves the property at its
 * default.
 */
namespace WELVENO.Net.Api.HiOrgServer.Models
{
	internal class LoginUserDataInternal
	{
		[HiOrg("ov")]
		public string? Organization { get; set; }

		[HiOrg("name")]
		public string? LastName { get; set; }

		[HiOrg("vorname")]
		public string? FirstName { get; set; }

		[HiOrg("kuerzel")]
		public string? IdentCode { get; set; }

		[HiOrg("gruppe")]
		public int Group { get; set; }

		/// <summary>
		/// Permissions stays one raw string here, while LoginUserData exposes a collection of
		/// strings.
		/// </summary>
		[HiOrg("perms")]
		public string? Permissions { get; set; }

		[HiOrg("username")]
		public string? Username { get; set; }

		[HiOrg("email")]
		public string? Email { get; set; }

		[HiOrg("telpriv")]
		public string? PhoneHome { get; set; }

		[HiOrg("teldienst")]
		public string? PhoneWork { get; set; }

		[HiOrg("handy")]
		public string? PhoneMobile { get; set; }

		[HiOrg("id")]
		public int Id { get; set; }

		[HiOrg("user_id")]
		public string? UserId { get; set; }

		[HiOrg("login_expires")]
		public int ExpiresAt { get; set; }
	}
}
