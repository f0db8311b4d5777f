using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents a client interface for interacting with the HiOrg-Server API.
	/// </summary>
	public interface IHiOrgServerClient
	{
		#region Login

		/// <summary>
		/// Performs the login to the HiOrg-Server.
		/// </summary>
		/// <param name="username">The username of your HiOrg account.</param>
		/// <param name="password">The password for your HiOrg account.</param>
		/// <param name="loginTokenUrl">The URL to fetch an one time login token from.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/>.</param>
		Task<LoginUserData> LoginAsync(string username, string password, string? loginTokenUrl = null, CancellationToken cancellationToken = default);

		/// <summary>
		/// Removes an active session.
		/// </summary>
		/// <param name="sessionToken">A session token to remove.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/>.</param>
		Task LogoutAsync(string sessionToken, CancellationToken cancellationToken = default);

		/// <summary>
		/// Checks the HiOrg-Server API token for validity.
		/// </summary>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/>.</param>
		Task<bool> VerifyApiToken(CancellationToken cancellationToken = default);

		#endregion Login

		#region Events

		/// <summary>
		/// Returns a list of events.
		/// </summary>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/>.</param>
		Task<IReadOnlyCollection<HiOrgEvent>> GetEvents(CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns a detailed event.
		/// </summary>
		/// <param name="id">The identifier of the event.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/>.</param>
		Task<HiOrgEventDetailed> GetEventDetails(int id, CancellationToken cancellationToken = default);

		#endregion Events

		#region Personnel & Equipment

		/// <summary>
		/// Returns a list of equipments filtered by the given number.
		/// </summary>
		/// <param name="filter">One or more identifiers for an equipment.</param>
		/// <param name="begin">The begin of the event.</param>
		/// <param name="end">The end of the event.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/>.</param>
		Task<IReadOnlyCollection<HiOrgEquipment>> GetEquipment(string? filter = null, DateTimeOffset? begin = null, DateTimeOffset? end = null, CancellationToken cancellationToken = default);

		#endregion Personnel & Equipment
	}
}
