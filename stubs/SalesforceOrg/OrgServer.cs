// Stand-in for the Salesforce org: an HttpListener on 127.0.0.1 serving OAuth (token, authorize page), the partner SOAP API and the Apex class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace SalesforceOrg
{
    public sealed class OrgServer : IDisposable
    {
        public const int DefaultPort = 8750;

        readonly HttpListener listener = new HttpListener();

        public OrgData Org { get; }
        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;

        /// <summary>Port 0 takes a free port (for tests).</summary>
        public OrgServer(int port)
        {
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            Org = new OrgData(Path.Combine(AppContext.BaseDirectory, "org.json"));
            listener.Prefixes.Add(Url + "/");
        }

        public OrgServer Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { break; }
                    _ = Task.Run(() => Serve(context));
                }
            });
            return this;
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                lock (Org)
                {
                    switch (path)
                    {
                        case "/services/oauth2/token": Token(response, Form(body)); break;
                        case "/services/oauth2/authorize": Authorize(context.Request, response, body); break;
                        // Only the partner endpoint of API version 32.0 is served here, while the
                        // org also answers the paths of other API versions.
                        case "/services/Soap/u/32.0": SoapCall(response, body, false); break;
                        case "/services/Soap/class/MobileAppGuestUserWebService": SoapCall(response, body, true); break;
                        default: Reply(response, 404, "text/plain", "Not found: " + path); break;
                    }
                }
            }
            catch (Exception e)
            {
                Reply(response, 500, "text/plain", e.ToString());
            }
        }

        static void Reply(HttpListenerResponse response, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>A form body: the app sends its token requests unencoded, so each value runs to the next &amp;.</summary>
        static Dictionary<string, string> Form(string body)
        {
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split('&').Where(p => p.Length > 0))
            {
                int eq = pair.IndexOf('=');
                form[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return form;
        }

        static string Value(Dictionary<string, string> form, string key)
        {
            return form.TryGetValue(key, out var value) ? value : null;
        }

        Dictionary<string, string> ConnectedApp(string clientId)
        {
            return Org.Table("ConnectedApplication").FirstOrDefault(a => Org.Get(a, "ConsumerKey") == clientId);
        }

        /// <summary>The user whose password matches; the API password grant appends the security token.</summary>
        Dictionary<string, string> CheckPassword(string username, string password, bool withToken)
        {
            var user = Org.UserByUsername(username ?? "");
            string expected = Org.Get(user, "Password");
            if (string.IsNullOrEmpty(expected) || Org.Get(user, "IsActive") == "false") return null;
            return password == expected + (withToken ? Org.Get(user, "Security_Token") : "") ? user : null;
        }

        Dictionary<string, object> Tokens(Dictionary<string, string> user)
        {
            string orgId = Org.Get(Org.Organization, "Id"), userId = Org.Get(user, "Id");
            // The reply has no signature field, while the org adds one to its token replies and to
            // the redirect of the sign-in flow.
            return new Dictionary<string, object>
            {
                { "access_token", Org.OpenSession(userId) },
                { "instance_url", Url },
                { "id", Url + "/id/" + orgId + "/" + userId },
                { "token_type", "Bearer" },
                { "issued_at", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString() },
                { "scope", "api refresh_token" },
            };
        }

        void Token(HttpListenerResponse response, Dictionary<string, string> form)
        {
            var app = ConnectedApp(Value(form, "client_id"));
            string grant = Value(form, "grant_type");
            Dictionary<string, string> user = null;
            string error = "authentication failure";
            if (app == null)
            {
                Reply(response, 400, "application/json", JsonSerializer.Serialize(new { error = "invalid_client_id", error_description = "client identifier invalid" }));
                return;
            }
            if (grant == "password")
            {
                if (Value(form, "client_secret") == Org.Get(app, "ConsumerSecret"))
                    user = CheckPassword(Value(form, "username"), Value(form, "password"), true);
            }
            else if (grant == "refresh_token")
            {
                error = "expired access/refresh token";
                string type;
                user = Org.Find(Org.RefreshTokenUser(Value(form, "refresh_token")), out type);
            }
            else
            {
                Reply(response, 400, "application/json", JsonSerializer.Serialize(new { error = "unsupported_grant_type", error_description = "grant type not supported" }));
                return;
            }
            if (user == null)
            {
                Reply(response, 400, "application/json", JsonSerializer.Serialize(new { error = "invalid_grant", error_description = error }));
                return;
            }
            Reply(response, 200, "application/json", JsonSerializer.Serialize(Tokens(user)));
        }

        /// <summary>
        /// GET shows the sign-in form; a POST of good credentials redirects to redirect_uri#access_token=..&amp;refresh_token=..&amp;state=..,
        /// a wrong one shows the form again with an error.
        /// </summary>
        void Authorize(HttpListenerRequest request, HttpListenerResponse response, string body)
        {
            var query = request.QueryString.AllKeys.Where(k => k != null).ToDictionary(k => k, k => request.QueryString[k]);
            var form = request.HttpMethod == "POST" ? Form(body) : query;
            var app = ConnectedApp(Value(form, "client_id"));
            if (app == null)
            {
                Reply(response, 400, "text/html", "<html><body><p>error=invalid_client_id: client identifier invalid</p></body></html>");
                return;
            }
            string error = null;
            if (request.HttpMethod == "POST")
            {
                var user = CheckPassword(Value(form, "username"), Value(form, "password"), false);
                if (user != null)
                {
                    var tokens = Tokens(user);
                    tokens["refresh_token"] = Org.NewRefreshToken(Org.Get(user, "Id"));
                    tokens["state"] = Value(form, "state") ?? "";
                    string redirect = Value(form, "redirect_uri");
                    // redirect_uri is used as given, without the org's check that it matches the
                    // connected app's callback URL. The tokens always go in the fragment whatever
                    // response_type asks for, while the org answers response_type=code with a code
                    // in the query string.
                    response.Redirect((string.IsNullOrEmpty(redirect) ? Org.Get(app, "CallbackUrl") : redirect) + "#"
                        + string.Join("&", tokens.Select(t => t.Key + "=" + Uri.EscapeDataString((string)t.Value))));
                    response.Close();
                    return;
                }
                error = "Please check your username and password. If you still can't log in, contact your Salesforce administrator.";
            }
            var html = new StringBuilder("<html><head><title>Login</title></head><body><form method=\"post\" action=\"/services/oauth2/authorize\">");
            if (error != null) html.Append("<p class=\"error\">" + WebUtility.HtmlEncode(error) + "</p>");
            html.Append("<label>Username <input type=\"text\" name=\"username\" value=\"" + WebUtility.HtmlEncode(Value(form, "username") ?? "") + "\"/></label>");
            html.Append("<label>Password <input type=\"password\" name=\"password\"/></label>");
            foreach (string hidden in new[] { "client_id", "redirect_uri", "response_type", "scope", "state" })
                html.Append("<input type=\"hidden\" name=\"" + hidden + "\" value=\"" + WebUtility.HtmlEncode(Value(form, hidden) ?? "") + "\"/>");
            html.Append("<input type=\"submit\" value=\"Log In\"/></form></body></html>");
            Reply(response, 200, "text/html", html.ToString());
        }

        void SoapCall(HttpListenerResponse response, string body, bool apex)
        {
            string inner, operation = Soap.Operation(body, out inner);
            var user = Org.SessionUser(Soap.SessionId(body));
            string ns = apex ? Soap.ApexNs : Soap.PartnerNs, reply;
            if (user == null)
                reply = Soap.Fault("INVALID_SESSION_ID", "Invalid Session ID found in SessionHeader: Illegal Session");
            else if (apex)
                reply = ApexService.Handle(new ApexCall { Org = Org, User = user, Parameters = Soap.Parameters(inner) }, operation);
            else
                reply = PartnerApi.Handle(Org, user, operation, inner);
            Reply(response, reply.StartsWith("<soapenv:Fault>") ? 500 : 200, "text/xml", Soap.Envelope(ns, reply));
        }
    }
}
