using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using WELVENO.Net.Api.HiOrgServer.Extensions;
using Xunit;

namespace WELVENO.Net.Api.HiOrgServer.Tests
{
	public class HiOrgServerClientTests(StubServer stub) : IClassFixture<StubServer>
	{
		private readonly HiOrgServerClient _client = stub.Client();

		[Fact]
		public async Task LoginAsync_ReturnsUserData()
		{
			var user = await _client.LoginAsync("jmueller", "geheim");

			Assert.Equal("Jörg", user.FirstName);
			Assert.Equal("Müller", user.LastName);
			Assert.Equal(4, user.Group);
			Assert.Equal(["admin", "helfer", "material"], user.Permissions);
			Assert.Equal("a1b2c3", user.UserId);
			Assert.InRange(user.ExpiresAt, DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddDays(1));
			Assert.False(string.IsNullOrEmpty(user.SessionToken));
		}

		[Fact]
		public async Task LogoutAsync_RemovesTheSession()
		{
			var user = await _client.LoginAsync("jmueller", "geheim");

			await _client.LogoutAsync(user.SessionToken!);

			// The first logout ends the session, so the same token must be refused the second
			// time.
			await Assert.ThrowsAsync<HiOrgException>(() => _client.LogoutAsync(user.SessionToken!));
		}

		[Fact]
		public async Task VerifyApiToken_IsTrueForTheRightToken()
		{
			Assert.True(await _client.VerifyApiToken());
		}

		[Fact]
		public async Task GetEvents_ReturnsEvents()
		{
			var events = await _client.GetEvents();

			var first = events.Single(e => e.Id == 1);
			Assert.Equal(3, events.Count);
			Assert.Equal("Stadtfest", first.Name);
			Assert.Equal(1001, first.EventId);
			Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1796115600), first.Timestamp);
		}

		[Fact]
		public async Task GetEventDetails_ReturnsLocationOrganisationsEquipmentPersonnelAndPositions()
		{
			var details = await _client.GetEventDetails(1);

			Assert.Equal(1, details.Id);
			Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1799568000), details.Begin);
			// Postcode and city come from splitting one combined field at its first space.
			Assert.Equal("12345", details.Location!.Postcode);
			Assert.Equal("Musterstadt", details.Location.City);
			Assert.Equal([5, 6], details.HiOrgs!.Select(o => o.Id));
			var ambulance = details.Equipment!.Single(e => e.Id == 1);
			Assert.Equal(1, ambulance.Quantity);
			Assert.Equal(52.52f, ambulance.StationLatitude);
			Assert.Null(details.Equipment!.Single(e => e.Id == 2).StationLatitude);
			Assert.Equal(["Jörg", "Anna"], details.Personnel!.Select(p => p.FirstName));
			Assert.Null(details.Personnel!.Last().Begin);
			Assert.Equal(["Einsatzleiter", "Sanitäter"], details.Positions!.Select(p => p.Description));
		}

		[Fact]
		public async Task GetEquipment_FiltersByIdentifiersAndPeriod()
		{
			var equipment = await _client.GetEquipment("2", DateTimeOffset.FromUnixTimeSeconds(1799568000), DateTimeOffset.FromUnixTimeSeconds(1799600000));

			var tent = Assert.Single(equipment);
			Assert.Equal("Sanitätszelt", tent.Name);
			Assert.Equal(3, tent.Quantity);
		}

		[Fact]
		public async Task LoginAsync_WrongPassword_Throws()
		{
			await Assert.ThrowsAsync<HiOrgException>(() => _client.LoginAsync("jmueller", "falsch"));
		}

		[Fact]
		public async Task LoginAsync_TokenUsedTwice_Throws()
		{
			// A token page of the test's own that hands out one token from the stand-in every time.
			string token = await new HttpClient().GetStringAsync(stub.Url + "hiorg.php");
			// Port 0 lets the system pick a free port. The listener is stopped at once so that
			// HttpListener can take that port.
			var port = new TcpListener(IPAddress.Loopback, 0);
			port.Start();
			string url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
			port.Stop();
			using var tokenPage = new HttpListener { Prefixes = { url } };
			tokenPage.Start();
			_ = Task.Run(async () =>
			{
				while (true)
				{
					var context = await tokenPage.GetContextAsync();
					await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(token));
					context.Response.Close();
				}
			});

			// Passing the URL overrides the options' login-token URL; since it is absolute, it
			// bypasses BaseUrl.
			await _client.LoginAsync("jmueller", "geheim", url);

			await Assert.ThrowsAsync<HiOrgException>(() => _client.LoginAsync("jmueller", "geheim", url));
		}

		[Fact]
		public async Task WrongApiToken_FailsVerificationAndCalls()
		{
			var client = stub.Client("falsch");

			// The wrong token gets a 401, which VerifyApiToken reports as false, while GetEvents
			// throws.
			Assert.False(await client.VerifyApiToken());
			await Assert.ThrowsAsync<HiOrgException>(() => client.GetEvents());
		}

		[Fact]
		public async Task GetEventDetails_UnknownId_Throws()
		{
			await Assert.ThrowsAsync<HiOrgException>(() => _client.GetEventDetails(99));
		}

		[Fact]
		public async Task Timeout_ComesOutAsHiOrgException()
		{
			// A server that takes the connection and never answers.
			var silent = new TcpListener(IPAddress.Loopback, 0);
			// The started listener completes TCP connections from its backlog without accepting
			// them. The request therefore connects, then waits for an answer until the 300 ms
			// timeout.
			silent.Start();
			var client = new HiOrgServerClient(new ClientOptions
			{
				BaseUrl = $"http://127.0.0.1:{((IPEndPoint)silent.LocalEndpoint).Port}/",
				Timeout = TimeSpan.FromMilliseconds(300)
			});

			// WaitAsync caps the test at 20 seconds in case the client's timeout never fires.
			var ex = await Assert.ThrowsAsync<HiOrgException>(() => client.GetEvents().WaitAsync(TimeSpan.FromSeconds(20)));

			// An HttpClient timeout surfaces as TaskCanceledException, which SendAsync wraps
			// because the caller did not cancel.
			Assert.IsType<TaskCanceledException>(ex.InnerException);
			silent.Stop();
		}

		[Fact]
		public async Task ReadContentAsStringAsync_NoResponse_YieldsNull()
		{
			// Calls the extension on a null response; it gives null, which SendAsync turns into an
			// empty body.
			Assert.Null(await ((HttpResponseMessage)null!).ReadContentAsStringAsync());
		}
	}
}
