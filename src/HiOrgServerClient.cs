/*
 * Wraps one HttpClient, set up from ClientOptions in the constructor, and maps the server's
 * answers onto public models. Each public call sends through SendAsync, which turns error statuses
 * and transport failures into HiOrgException. The body then goes to Read, which maps it and wraps
 * any parse failure the same way. Login takes two requests: a one-time token is fetched from the
 * login-token URL, then posted with the credentials to logmein.php. That same token later ends the
 * session in LogoutAsync.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WELVENO.Net.Api.HiOrgServer.Extensions;
using WELVENO.Net.Api.HiOrgServer.Models;
using WELVENO.Net.Api.HiOrgServer.Utils;

namespace WELVENO.Net.Api.HiOrgServer
{
	/// <summary>
	/// Represents a client for the HiOrg-Server API, built from one <see cref="ClientOptions"/>.
	/// </summary>
	public class HiOrgServerClient : IHiOrgServerClient
	{
		private readonly ClientOptions _options;
		/// <summary>
		/// Built once per client and shared by every request, so the base address, timeout, proxy
		/// and default headers apply to all calls.
		/// </summary>
		private readonly HttpClient _httpClient;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="HiOrgServerClient"/> class.
		/// </summary>
		/// <param name="options">The <see cref="ClientOptions"/>; a new one when none is given.</param>
		public HiOrgServerClient(ClientOptions? options = null)
		{
			_options = options ?? new ClientOptions();

			var handler = new HttpClientHandler
			{
				AllowAutoRedirect = _options.AllowRedirects,
				UseProxy = _options.UseProxy,
				Proxy = _options.Proxy
			};
			// BaseUrl must be an absolute URI, or the Uri constructor throws. Relative request
			// paths resolve against it, while absolute URLs such as the login-token URL bypass it.
			_httpClient = new HttpClient(handler)
			{
				BaseAddress = new Uri(_options.BaseUrl),
				Timeout = _options.Timeout
			};

			// Headers go in unchecked. A name that cannot go on a request, such as a content
			// header, makes TryAddWithoutValidation return false, and the header is dropped
			// without notice.
			foreach (var header in _options.DefaultHeaders)
				_httpClient.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
		}

		#endregion Constructors

		#region Login

		/// <inheritdoc/>
		public async Task<LoginUserData> LoginAsync(string username, string password, string? loginTokenUrl = null, CancellationToken cancellationToken = default)
		{
			// The token URL comes from the argument, or else from the options. It may be absolute
			// and point away from BaseUrl, but it still gets the default query parameters. Trim
			// strips surrounding whitespace such as a trailing newline.
			string token = (await SendAsync(HttpMethod.Get, loginTokenUrl ?? _options.LoginTokenUrl, null, cancellationToken).ConfigureAwait(false)).Trim();

			var form = new FormUrlEncodedContent(new Dictionary<string, string>
			{
				["username"] = username,
				["password"] = password,
				["token"] = token
			});
			string answer = await SendAsync(HttpMethod.Post, "logmein.php", form, cancellationToken).ConfigureAwait(false);
			// An error status has already thrown in SendAsync, so here a 2xx answer counts as a
			// login only when it starts with OK:.
			if (!answer.StartsWith("OK:", StringComparison.Ordinal))
				throw new HiOrgException($"The login failed: {answer}");

			return Read(() =>
			{
				// The text after the three characters of OK: is Base64 of a PHP-serialized array.
				// Bad Base64 throws FormatException, which Read wraps into HiOrgException.
				var user = PhpHelper.Unserialize<LoginUserDataInternal>(Convert.FromBase64String(answer[3..]))!;
				// Permissions are split on commas with empty parts dropped, so admin,,helfer gives
				// two entries. ExpiresAt comes from Unix seconds, and SessionToken is the login
				// token that LogoutAsync needs.
				return new LoginUserData
				{
					Organization = user.Organization,
					LastName = user.LastName!,
					FirstName = user.FirstName!,
					IdentCode = user.IdentCode!,
					Group = user.Group,
					Permissions = user.Permissions?.Split(',', StringSplitOptions.RemoveEmptyEntries),
					Username = user.Username!,
					Email = user.Email,
					PhoneHome = user.PhoneHome,
					PhoneWork = user.PhoneWork,
					PhoneMobile = user.PhoneMobile,
					Id = user.Id,
					UserId = user.UserId!,
					ExpiresAt = DateTimeOffset.FromUnixTimeSeconds(user.ExpiresAt),
					SessionToken = token
				};
			});
		}

		/// <inheritdoc/>
		public Task LogoutAsync(string sessionToken, CancellationToken cancellationToken = default)
		{
			var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["token"] = sessionToken });
			return SendAsync(HttpMethod.Post, "logout.php", form, cancellationToken);
		}

		/// <inheritdoc/>
		public async Task<bool> VerifyApiToken(CancellationToken cancellationToken = default)
		{
			// Only a 401 status gives false; other error statuses, timeouts and network failures
			// still throw HiOrgException.
			try
			{
				await SendAsync(HttpMethod.Get, "api/verify", null, cancellationToken).ConfigureAwait(false);
				return true;
			}
			catch (HiOrgException ex) when ((ex.InnerException as HttpRequestException)?.StatusCode == HttpStatusCode.Unauthorized)
			{
				return false;
			}
		}

		#endregion Login

		#region Events

		/// <inheritdoc/>
		public async Task<IReadOnlyCollection<HiOrgEvent>> GetEvents(CancellationToken cancellationToken = default)
		{
			string json = await SendAsync(HttpMethod.Get, "api/events", null, cancellationToken).ConfigureAwait(false);
			// ToList runs the mapping inside Read, so a failure surfaces here as HiOrgException
			// and not later during enumeration. A body of null makes Select throw
			// ArgumentNullException, which Read wraps too.
			return Read(() => JsonConvert.DeserializeObject<List<HiOrgEventInternal>>(json)!.Select(e => new HiOrgEvent
			{
				Id = e.Id,
				EventId = e.EventId,
				Name = e.Name!,
				EventNote = e.EventNote,
				Timestamp = DateTimeOffset.FromUnixTimeSeconds(e.Timestamp)
			}).ToList());
		}

		/// <inheritdoc/>
		public async Task<HiOrgEventDetailed> GetEventDetails(int id, CancellationToken cancellationToken = default)
		{
			string json = await SendAsync(HttpMethod.Get, $"api/events/{id}", null, cancellationToken).ConfigureAwait(false);
			return Read(() =>
			{
				var e = JsonConvert.DeserializeObject<HiOrgEventDetailedInternal>(json)!;
				// Splits the combined postcode and city at the first space only. For example,
				// 12345 Bad Town gives postcode 12345 and city Bad Town, while a lone Town gives
				// no postcode and city Town.
				string[]? postcodeCity = e.Location?.PostcodeCity?.Split(' ', 2);
				// Id is taken from the argument, not from the body. Equipment is mapped by
				// ToEquipment just as in GetEquipment, and personnel begin and end stay null when
				// absent.
				return new HiOrgEventDetailed
				{
					Id = id,
					EventId = e.EventId,
					ServiceNumber = e.ServiceNumber,
					Name = e.Name,
					Begin = DateTimeOffset.FromUnixTimeSeconds(e.Begin),
					End = DateTimeOffset.FromUnixTimeSeconds(e.End),
					EventNote = e.EventNote,
					Note = e.Note,
					Location = e.Location == null ? null : new HiOrgEventLocation
					{
						FullText = e.Location.FullText,
						Location = e.Location.Location,
						Street = e.Location.Street,
						HouseNumber = e.Location.HouseNumber,
						Postcode = postcodeCity?.Length == 2 ? postcodeCity[0] : null,
						City = postcodeCity?[^1],
						Country = e.Location.Country
					},
					ContactName = e.ContactName,
					ContactNumber = e.ContactNumber,
					PrimaryHiOrgId = e.PrimaryHiOrgId,
					HiOrgs = e.HiOrgs,
					Equipment = e.Equipment?.Select(ToEquipment).ToList(),
					Personnel = e.Personnel?.Values.Select(p => new HiOrgPersonnel
					{
						LastName = p.LastName,
						FirstName = p.FirstName,
						Restrictions = p.Restrictions,
						FirefighterQualification = p.FirefighterQualification,
						MedicalQualification = p.MedicalQualification,
						LeadershipQualification = p.LeadershipQualification,
						SpecialTraining = p.SpecialTraining,
						MobilePhone = p.MobilePhone,
						PagerNumber = p.PagerNumber,
						Notes = p.Notes,
						Begin = p.Begin is int begin ? DateTimeOffset.FromUnixTimeSeconds(begin) : null,
						End = p.End is int end ? DateTimeOffset.FromUnixTimeSeconds(end) : null,
						PositionId = p.PositionId,
						Id = p.Id,
						OrganizationId = p.OrganizationId
					}).ToList(),
					Positions = e.Positions
				};
			});
		}

		#endregion Events

		#region Personnel & Equipment

		/// <inheritdoc/>
		public async Task<IReadOnlyCollection<HiOrgEquipment>> GetEquipment(string? filter = null, DateTimeOffset? begin = null, DateTimeOffset? end = null, CancellationToken cancellationToken = default)
		{
			// Each parameter is sent only when it is given. Times go as Unix seconds in invariant
			// culture, for example begin=1799568000.
			var query = new Dictionary<string, string>();
			if (filter != null)
				query["filter"] = filter;
			if (begin != null)
				query["begin"] = begin.Value.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
			if (end != null)
				query["end"] = end.Value.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);

			// AddQuery escapes keys and values, so a filter of 1,2 is sent as filter=1%2C2.
			// SendAsync then appends the default query parameters after an ampersand.
			string json = await SendAsync(HttpMethod.Get, AddQuery("api/equipment", query), null, cancellationToken).ConfigureAwait(false);
			return Read(() => JsonConvert.DeserializeObject<List<HiOrgEquipmentInternal>>(json)!.Select(ToEquipment).ToList());
		}

		#endregion Personnel & Equipment

		#region Private methods

		/// <summary>
		/// Sends a request with the default query parameters and returns the body of a successful
		/// answer; any other answer or failure comes out as <see cref="HiOrgException"/>, an error
		/// status with an <see cref="HttpRequestException"/> that carries it as the inner exception.
		/// </summary>
		private async Task<string> SendAsync(HttpMethod method, string url, HttpContent? content, CancellationToken cancellationToken)
		{
			try
			{
				using var request = new HttpRequestMessage(method, AddQuery(url, _options.DefaultQueryParameters)) { Content = content };
				using var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
				// The body is read before the status is checked, so an error message can quote it.
				// A null result becomes an empty string.
				string body = await response.ReadContentAsStringAsync(cancellationToken).ConfigureAwait(false) ?? string.Empty;
				// The inner HttpRequestException carries the status code, which VerifyApiToken
				// checks for 401.
				if (!response.IsSuccessStatusCode)
					throw new HiOrgException($"HiOrg-Server answered {(int)response.StatusCode} to {url}: {body}", new HttpRequestException(body, null, response.StatusCode));

				return body;
			}
			catch (Exception ex) when (ex is not HiOrgException && !cancellationToken.IsCancellationRequested)
			{
				// A HiOrgException from the try block passes through unwrapped. When the caller's
				// token is cancelled, the OperationCanceledException also passes as is. An
				// HttpClient timeout leaves that token uncancelled, so its TaskCanceledException
				// is wrapped here.
				throw new HiOrgException($"The request to {url} failed: {ex.Message}", ex);
			}
		}

		private static string AddQuery(string url, IDictionary<string, string> query)
		{
			// With nothing to add, the URL is returned unchanged. Otherwise the pairs are joined
			// on with ?, or with & when the URL already has a query. So api/equipment?filter=2
			// plus k=v gives api/equipment?filter=2&k=v.
			if (query.Count == 0)
				return url;

			return url + (url.Contains('?') ? "&" : "?") + string.Join("&", query.Select(p => $"{Uri.EscapeDataString(p.Key)}={Uri.EscapeDataString(p.Value)}"));
		}

		/// <summary>
		/// Maps an answer, turning a body that doesn't parse into <see cref="HiOrgException"/>.
		/// </summary>
		private static T Read<T>(Func<T> map)
		{
			try
			{
				return map();
			}
			catch (Exception ex)
			{
				throw new HiOrgException($"The answer of HiOrg-Server could not be read: {ex.Message}", ex);
			}
		}

		private static HiOrgEquipment ToEquipment(HiOrgEquipmentInternal equipment) => new()
		{
			Name = equipment.Name!,
			Quantity = equipment.QuantityAvailable ?? 0,
			Kind = equipment.Kind,
			KindHiOrg = equipment.KindHiOrg,
			Description = equipment.Description,
			CallSign = equipment.CallSign,
			StationLatitude = ParseFloat(equipment.StationLatitude),
			StationLongitude = ParseFloat(equipment.StationLongitude),
			IdHiOrg = equipment.IdHiOrg,
			Id = equipment.Id,
			OrganizationId = equipment.OrganizationId
		};

		/// <summary>
		/// Null or empty text gives null. Other text is parsed in invariant culture, so 52.52 reads
		/// as 52.52f under any culture. Text that is not a number throws FormatException, which
		/// Read wraps because ToEquipment runs inside it.
		/// </summary>
		private static float? ParseFloat(string? value) => string.IsNullOrEmpty(value) ? null : float.Parse(value, CultureInfo.InvariantCulture);

		#endregion Private methods
	}
}
