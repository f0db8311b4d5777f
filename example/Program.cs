/*
 * Runs the client once from start to end. It logs in, prints the user, and checks whether the API
 * token is accepted. Then it lists the events, prints the details of the first one, and prints the
 * equipment free during that event's span. Finally it logs out with the token the login returned.
 * Any HiOrgException ends the run with exit code 1; otherwise it returns 0.
 */
using System;
using System.Linq;
using WELVENO.Net.Api.HiOrgServer;

// Uses the library against the server at the URL given, e.g. the stand-in from stubs/.
string url = args.Length > 0 ? args[0].TrimEnd('/') + "/" : "http://127.0.0.1:5080/";
var client = new HiOrgServerClient(new ClientOptions
{
	BaseUrl = url,
	LoginTokenUrl = url + "hiorg.php",
	DefaultHeaders = { ["Authorization"] = "Bearer stub-api-token" }
});

try
{
	var user = await client.LoginAsync("jmueller", "geheim");
	Console.WriteLine($"Logged in as {user.FirstName} {user.LastName} ({user.IdentCode}) until {user.ExpiresAt:u}");
	Console.WriteLine($"API token valid: {await client.VerifyApiToken()}");

	var events = await client.GetEvents();
	foreach (var e in events)
		Console.WriteLine($"Event {e.Id}: {e.Name} ({e.EventNote})");

	var details = await client.GetEventDetails(events.First().Id);
	Console.WriteLine($"{details.Name} from {details.Begin:u} to {details.End:u} at {details.Location?.Location}, {details.Location?.Street} {details.Location?.HouseNumber}, {details.Location?.Postcode} {details.Location?.City}");
	Console.WriteLine($"  Organisations: {string.Join(", ", details.HiOrgs!.Select(o => o.Name))}");
	Console.WriteLine($"  Equipment: {string.Join(", ", details.Equipment!.Select(q => $"{q.Name} ({q.Quantity} available)"))}");
	Console.WriteLine($"  Personnel: {string.Join(", ", details.Personnel!.Select(p => $"{p.FirstName} {p.LastName}"))}");
	Console.WriteLine($"  Positions: {string.Join(", ", details.Positions!.Select(p => p.Description))}");

	foreach (var q in await client.GetEquipment(begin: details.Begin, end: details.End))
		Console.WriteLine($"Equipment {q.Id}: {q.Name}, {q.Quantity} available during the event");

	await client.LogoutAsync(user.SessionToken!);
	Console.WriteLine("Logged out.");
}
catch (HiOrgException ex)
{
	Console.WriteLine($"HiOrg-Server error: {ex.Message}");
	return 1;
}

return 0;
