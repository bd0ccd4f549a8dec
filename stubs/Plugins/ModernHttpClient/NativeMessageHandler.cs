// Stands in for ModernHttpClient's NativeMessageHandler: the phone's network stack, which LANLAVO_SERVER points at this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ModernHttpClient
{
	public class NativeMessageHandler : HttpClientHandler
	{
		static readonly string server = Environment.GetEnvironmentVariable("LANLAVO_SERVER");

		// Cookies are kept here under the URL the app asked for, not the one the request is sent to.
		public new bool UseCookies { get; set; } = true;

		public NativeMessageHandler()
		{
			base.UseCookies = false;
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			var uri = request.RequestUri;
			if (UseCookies && CookieContainer.GetCookieHeader(uri) is var cookies && cookies != "")
			{
				request.Headers.TryAddWithoutValidation("Cookie", cookies);
			}
			if (!string.IsNullOrEmpty(server))
			{
				var to = new Uri(server);
				request.RequestUri = new UriBuilder(uri) { Scheme = to.Scheme, Host = to.Host, Port = to.Port }.Uri;
			}
			var response = await base.SendAsync(request, cancellationToken);
			if (UseCookies && response.Headers.TryGetValues("Set-Cookie", out var values))
			{
				foreach (var value in values)
				{
					try { CookieContainer.SetCookies(uri, value); } catch (CookieException) { }
				}
			}
			return response;
		}
	}
}
