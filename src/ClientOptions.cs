/*
 * Holds HTTP and request settings as overridable properties with defaults; the shown code only
 * stores them and never reads them.
 */
using System.Collections.Generic;
using System.Net;

namespace WELVENO.Net.Api.HiOrgServer
{
	public class ClientOptions
	{
		#region Http Options

		/// <summary>
		/// No initializer, so this defaults to false, as does UseProxy.
		/// </summary>
		public virtual bool AllowRedirects { get; set; }

		public virtual bool UseProxy { get; set; }

		public virtual IWebProxy Proxy { get; set; }

		#endregion Http Options

		#region Request Options

		public virtual string BaseUrl { get; set; } = "https://www.hiorg-server.de/";

		public virtual string LoginTokenUrl { get; set; } = "https://token-service.example/hiorg.php";

		public virtual System.TimeSpan Timeout { get; set; } = System.TimeSpan.FromSeconds(100);

		/// <summary>
		/// Starts as an empty dictionary rather than null, so entries can be added directly, like
		/// DefaultQueryParameters.
		/// </summary>
		public virtual IDictionary<string, string> DefaultHeaders { get; set; } = new Dictionary<string, string>();

		public virtual IDictionary<string, string> DefaultQueryParameters { get; set; } = new Dictionary<string, string>();

		#endregion Request Options
	}
}
