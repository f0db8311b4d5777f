using System;
using System.Collections.Generic;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents a user.
	/// </summary>
	public class LoginUserData
	{
		/// <summary>
		/// Gets or sets the organization of the user.
		/// </summary>
		public string? Organization { get; set; }

		/// <summary>
		/// Gets or sets the last name of the user.
		/// </summary>
		public string LastName { get; set; } = null!;

		/// <summary>
		/// Gets or sets the first name of the user.
		/// </summary>
		public string FirstName { get; set; } = null!;

		/// <summary>
		/// Gets or sets the ident code of the user.
		/// </summary>
		/// <value>
		/// E.g. calsign "FlZ-7-1"
		/// </value>
		public string IdentCode { get; set; } = null!;

		/// <summary>
		/// Gets or sets the group of the user.
		/// </summary>
		public int Group { get; set; }

		/// <summary>
		/// Gets or sets the list of permissions assigned to the user.
		/// </summary>
		public IReadOnlyCollection<string>? Permissions { get; set; }

		/// <summary>
		/// Gets or sets the username of the user.
		/// </summary>
		public string Username { get; set; } = null!;

		/// <summary>
		/// Gets or sets the email of the user.
		/// </summary>
		public string? Email { get; set; }

		/// <summary>
		/// Gets or sets the home phone number of the user.
		/// </summary>
		public string? PhoneHome { get; set; }

		/// <summary>
		/// Gets or sets the work phone number of the user.
		/// </summary>
		public string? PhoneWork { get; set; }

		/// <summary>
		/// Gets or sets the mobile phone number of the user.
		/// </summary>
		public string? PhoneMobile { get; set; }

		/// <summary>
		/// Gets or sets the HiOrg identifier of the user.
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the user identifier.
		/// </summary>
		public string UserId { get;set; } = null!;

		/// <summary>
		/// Gets or sets the date and time when the token expires.
		/// </summary>
		public DateTimeOffset ExpiresAt { get; set; }

		/// <summary>
		/// Gets or sets the session token.
		/// </summary>
		public string? SessionToken { get; set; }
	}
}
