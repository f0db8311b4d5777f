using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace WELVENO.Net.Api.HiOrgServer.Extensions
{
	internal static class HttpResponseMessageExtensions
	{
		/// <summary>
		/// Retrives the response content as string.
		/// </summary>
		/// <param name="response">The <see cref="HttpResponseMessage"/>.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/>.</param>
		public static Task<string?> ReadContentAsStringAsync(this HttpResponseMessage response, CancellationToken cancellationToken = default)
		{
			// Yields a null string when the response or its content is null.
			if (response?.Content == null)
				return Task.FromResult<string?>(null);

			return response.Content.ReadAsStringAsync();
		}
	}
}
