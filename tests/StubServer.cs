using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace WELVENO.Net.Api.HiOrgServer.Tests
{
	/// <summary>
	/// Starts the stand-in server from stubs/ on a free loopback port for the tests of a class.
	/// </summary>
	public sealed class StubServer : IDisposable
	{
		private readonly Process _process;

		public StubServer()
		{
			string dll = typeof(StubServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "StubServer").Value!;
			_process = new Process { StartInfo = new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", "http://127.0.0.1:0" }, RedirectStandardOutput = true } };

			var listening = new TaskCompletionSource<string>();
			_process.OutputDataReceived += (_, e) =>
			{
				if (e.Data?.Contains("Now listening on: ") == true)
					listening.TrySetResult(e.Data.Split("Now listening on: ")[1].Trim());
			};
			_process.Start();
			_process.BeginOutputReadLine();
			// The added slash lets relative paths resolve below the address.
			Url = listening.Task.WaitAsync(TimeSpan.FromSeconds(60)).GetAwaiter().GetResult() + "/";
		}

		public string Url { get; }

		public HiOrgServerClient Client(string apiToken = "stub-api-token") => new(new ClientOptions
		{
			BaseUrl = Url,
			LoginTokenUrl = Url + "hiorg.php",
			DefaultHeaders = { ["Authorization"] = "Bearer " + apiToken }
		});

		public void Dispose()
		{
			_process.Kill();
			_process.Dispose();
		}
	}
}
