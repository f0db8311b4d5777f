// Stand-in for HiOrg-Server and the page that hands out one-time login tokens, not the real
// server: it serves the wire in shared/wire.md, computing every answer from data.json beside it.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip })!;
var events = data["events"]!.AsArray();
var equipment = data["equipment"]!.AsArray();
var tokens = new ConcurrentDictionary<string, bool>();
var sessions = new ConcurrentDictionary<string, long>();

var app = WebApplication.CreateBuilder(args).Build();

app.MapGet("/hiorg.php", () =>
{
	string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
	tokens[token] = true;
	return token;
});

app.MapPost("/logmein.php", async (HttpRequest request) =>
{
	var form = await request.ReadFormAsync();
	string token = form["token"].ToString();
	var user = data["users"]!.AsArray().FirstOrDefault(u => (string?)u!["username"] == form["username"].ToString() && (string?)u!["password"] == form["password"].ToString());
	if (!tokens.TryRemove(token, out _) || user == null)
		return Results.Text("ERROR: unknown user, wrong password or unknown login token", statusCode: 403);

	long expires = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
	sessions[token] = expires;
	var fields = user.AsObject().Where(p => p.Key != "password").Append(new("login_expires", expires));
	return Results.Text("OK:" + Convert.ToBase64String(Encoding.UTF8.GetBytes(PhpArray(fields))));
});

app.MapPost("/logout.php", async (HttpRequest request) =>
{
	string token = (await request.ReadFormAsync())["token"].ToString();
	return sessions.TryRemove(token, out long expires) && expires > DateTimeOffset.UtcNow.ToUnixTimeSeconds()
		? Results.Text("OK")
		: Results.Text("ERROR: unknown session", statusCode: 403);
});

var api = app.MapGroup("/api").AddEndpointFilter(async (context, next) =>
	context.HttpContext.Request.Headers.Authorization == $"Bearer {data["apiToken"]}" ? await next(context) : Results.Unauthorized());

api.MapGet("/verify", () => Results.Ok());

api.MapGet("/events", () => new JsonArray([.. events.Select(e => new JsonObject(
	new[] { "id", "veranstaltung_id", "stichwort", "zeitraum_bemerk", "zeitpunkt" }.Select(k => KeyValuePair.Create(k, e![k]?.DeepClone()))))]));

api.MapGet("/events/{id:int}", (int id) =>
{
	var e = events.FirstOrDefault(e => (int)e!["id"]! == id);
	if (e == null)
		return Results.NotFound();

	var details = e.DeepClone().AsObject();
	details.Remove("id");
	details.Remove("material");
	details["einsatzmittel_imeinsatz"] = new JsonArray([.. e["material"]!.AsObject()
		.Select(m => Stock(equipment.First(q => q!["hiorg_mat_id"]!.ToString() == m.Key)!, (long)e["beginn"]!, (long)e["ende"]!))]);
	return Results.Json(details);
});

api.MapGet("/equipment", (string? filter, long? begin, long? end) =>
{
	var ids = filter?.Split(',', StringSplitOptions.TrimEntries);
	return new JsonArray([.. equipment.Where(q => ids == null || ids.Contains(q!["hiorg_mat_id"]!.ToString()))
		.Select(q => Stock(q!, begin ?? long.MinValue, end ?? long.MaxValue))]);
});

app.Run();

// An equipment's fields with what the events overlapping begin..end plan of it, and its stock less that.
JsonObject Stock(JsonNode item, long begin, long end)
{
	long planned = events.Where(e => (long)e!["beginn"]! < end && (long)e["ende"]! > begin)
		.Sum(e => (long?)e!["material"]![item["hiorg_mat_id"]!.ToString()] ?? 0);
	var result = item.DeepClone().AsObject();
	result.Remove("bestand");
	result["anzahl_geplant"] = planned;
	result["anzahl_verfuegbar"] = (long)item["bestand"]! - planned;
	return result;
}

// PHP serialization of an array whose values are strings or integers.
static string PhpArray(IEnumerable<KeyValuePair<string, JsonNode?>> array) =>
	$"a:{array.Count()}:{{{string.Concat(array.Select(p => PhpString(p.Key) + (p.Value!.GetValueKind() == JsonValueKind.Number ? $"i:{p.Value};" : PhpString((string)p.Value!))))}}}";

static string PhpString(string value) => $"s:{Encoding.UTF8.GetByteCount(value)}:\"{value}\";";
