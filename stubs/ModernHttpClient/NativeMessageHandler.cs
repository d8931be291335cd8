// Stand-in for ModernHttpClient's NativeMessageHandler (the package is not served): a plain
// HttpClientHandler that sends the app's fixed Salesforce and portal hosts to the address in the
// ALEX_ORG_URL setting (the Salesforce org stand-in on this machine), and every other request unchanged.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
        /// <summary>The app's fixed hosts, which the host's web view sends to the org too.</summary>
        public static readonly string[] FixedHosts = { "login.salesforce.com", "test.salesforce.com", "portal.example", "dev-portal.example" };

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            string orgUrl = Environment.GetEnvironmentVariable("ALEX_ORG_URL");
            if (!string.IsNullOrEmpty(orgUrl) && request.RequestUri != null && Array.IndexOf(FixedHosts, request.RequestUri.Host) >= 0)
            {
                var org = new Uri(orgUrl);
                request.RequestUri = new UriBuilder(request.RequestUri) { Scheme = org.Scheme, Host = org.Host, Port = org.Port }.Uri;
            }
            return base.SendAsync(request, cancellationToken);
        }
    }
}
