/*
 * Builds SOAP envelopes for the partner API and for one custom Apex web service, posts them
 * through SoapPod, and keeps the OAuth session behind them usable. Session state lives on
 * Authenticator.CurrentUser: LoginGuestUser creates it from a password grant, RefreshSession
 * renews it, and every envelope reads its session id and server URL from it at build time. Each
 * write or query operation first calls ValidateConnection, which may make a GetUserInfo round trip
 * and a token refresh before the real request is built. Token responses are turned into
 * LoginObject only through the parser set with SetJsonParser, so that call must come before any
 * sign-in or refresh.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Dalvotra.SalesforceConnect
{
    /// <summary> This class provides the interface for connect to a web service based on the SOAP protocol.
    /// </summary>
    public sealed class SoapController
    {
        private const string TOKEN_URL_PRODUCTION = "https://login.salesforce.com/services/oauth2/token";
        private const string TOKEN_URL_SANDBOX = "https://test.salesforce.com/services/oauth2/token";

        private const int RetryDelaySeconds = 3;
        private const int RetryNumberOfTimes = 3;
        private const bool UseCompression = true;

        /// <summary>
        /// Caller-supplied JSON decoder used by JsonParse; while it is null every token response
        /// parses to null, so LoginGuestUser and RefreshSession both return false.
        /// </summary>
        private JsonParseLoginDelegate JsonParser;

        /// <summary>
        /// Last non-null custom service name seen in Options; the CustomWebServiceName getter
        /// refreshes it on each read.
        /// </summary>
        private string _customWebServiceName;

        /// <summary>
        /// Copies the authenticator and options from the client and rejects a null authenticator,
        /// because every envelope and URL below is read from Authenticator.CurrentUser. A null
        /// client throws before the check is reached, and a null Options is not checked here.
        /// </summary>
        public SoapController(SalesForceClient client)
        {
            Authenticator = client.SfdcAuthenticator;
            Options       = client.Options;

            if (Authenticator == null)
            {
                throw new ArgumentNullException("Authenticator", "Cannot Initialize SoapController while Authenticator are Null.");
            }
        }

        /// <summary>
        /// Receives the raw token response body; the result is cast with "as LoginObject", so any
        /// other returned type counts as a failed parse.
        /// </summary>
        public delegate object JsonParseLoginDelegate(string jsonString);

        /// <summary>
        /// Set only in the constructor, so one controller stays bound to the same authenticator for
        /// its lifetime.
        /// </summary>
        public SalesForceConnectAuthenticate Authenticator { get; private set; }
        public SalesForceClientOptions Options { get; private set; }

        /// <summary>
        /// Only RefreshSession reads this flag; a production user still refreshes against the
        /// sandbox endpoint unless it is true.
        /// </summary>
        public bool appModeIsProduction { get; set; }

        public void SetJsonParser(JsonParseLoginDelegate inMethod)
        {
            JsonParser = inMethod;
        }
        /// <summary>
        /// Returns null and logs when no parser has been set, so callers treat "no parser" the same
        /// as an unreadable response.
        /// </summary>
        private object JsonParse(string jsonString)
        {
            object result = null;

            if (JsonParser != null)
            {
                result = JsonParser(jsonString);
            }
            else
            {
                SalesForceConnectUtilities.SFCDebug("JsonParser is null.");
            }
            return result;
        }

        /// <summary>
        /// Static, so a handler attached here hears errors raised through any SoapController
        /// instance.
        /// </summary>
        public static event EventHandler<EventArgs<bool>> CommunicationError;
        private void OnCommunicationError(object sender, EventArgs<bool> e)
        {
            if (CommunicationError != null)
            {
                CommunicationError(sender, e);
            }
        }

        private string _bodyEnd
        {
            get { return "</se:Body>"; }
        }
        private string _bodyStart
        {
            get { return "<se:Body>"; }
        }
        private string _envelopeEnd
        {
            get { return "</se:Envelope>"; }
        }
        /// <summary>
        /// The cstmws prefix is declared only when CustomWebServiceName is non-empty;
        /// CallCustomWebService depends on it to qualify its method element, while partner calls
        /// carry their own xmlns.
        /// </summary>
        private string _envelopeStart
        {
            get { return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><se:Envelope xmlns:se=\"http://schemas.xmlsoap.org/soap/envelope/\"" + (!string.IsNullOrEmpty(CustomWebServiceName) ? " xmlns:cstmws=\"http://soap.sforce.com/schemas/class/" + CustomWebServiceName + "\"" : "") + ">"; }
        }
        /// <summary>
        /// Read afresh on every use, so an envelope built after ValidateConnection picks up a
        /// session id that a refresh just stored; a null CurrentUser makes this throw
        /// NullReferenceException.
        /// </summary>
        private string _sessionHeader
        {
            get { return "<se:Header xmlns:sfns=\"urn:partner.soap.sforce.com\"><sfns:SessionHeader><sessionId>" + Authenticator.CurrentUser.SessionId + "</sessionId></sfns:SessionHeader></se:Header>"; }
        }
        private string _sessionHeaderEnd
        {
            get { return "<sfns:SessionHeader><sessionId>" + Authenticator.CurrentUser.SessionId + "</sessionId></sfns:SessionHeader></se:Header>"; }
        }
        private string _sessionHeaderStart
        {
            get { return "<se:Header xmlns:sfns=\"urn:partner.soap.sforce.com\">"; }
        }
        /// <summary>
        /// A non-null Options value always wins and overwrites the cache; when Options holds null
        /// the previous value is returned, initially null. An empty string is non-null, so it is
        /// cached and then treated as "not set" by the envelope and by CallCustomWebService.
        /// </summary>
        public string CustomWebServiceName
        {
            get
            {
                if (Options.CustomWebServiceName != null)
                {
                    _customWebServiceName = Options.CustomWebServiceName;
                }

                return _customWebServiceName;
            }
        }

        private void Initialize()
        {

        }
        /// <summary>
        /// Signs in with the OAuth password grant, stores the tokens on a new CurrentUser, then
        /// tries to attach user info. It returns false when sign-in fails; once tokens are stored it
        /// returns true, so success of the user-info step can't be read from the result.
        /// </summary>
        public bool LoginGuestUser()
        {
            SalesForceConnectUtilities.SFCDebug("[SoapController] [LoginGuestUser] starting;");

            string url = Options.AuthenticatedGuestUser.EnvironmentType == SalesforceEnvironment.Production ? TOKEN_URL_PRODUCTION : TOKEN_URL_SANDBOX;

            // The security token is appended straight onto the password, because the password
            // grant expects both in one field. Each value is URL-encoded. A username
            // "a" with password "p" and token "t" sends "&username=a&password=pt".
            string body = "grant_type=password&client_id=" + FormEncode(Options.ClientId) + "&client_secret=" + FormEncode(Options.ClientSecret) + "&username=" + FormEncode(Options.AuthenticatedGuestUser.Username) + "&password=" + FormEncode(Options.AuthenticatedGuestUser.Password + Options.AuthenticatedGuestUser.Token);

            SoapPod loginResult = SoapPod.Login(url, body);
            if (loginResult.HasError)
            {
                SalesForceConnectUtilities.SFCDebug(loginResult.DisplayErrorInDetails);
                return false;
            }

            SalesForceConnectUtilities.SFCDebug("loginResult.ResponseString length = " + (loginResult.ResponseString == null ? 0 : loginResult.ResponseString.Length));
            // The parse step runs only after the HTTP call reported no error, yet the body can
            // still be an OAuth error object, hence the check of lr.error below.
            LoginObject lr = this.JsonParse(loginResult.ResponseString) as LoginObject;
            if (lr == null || lr.error != null)
            {
                SalesForceConnectUtilities.SFCDebug("[SoapController] [LoginGuestUser] login response invalid.");
                return false;
            }
            SalesForceConnectUtilities.SFCDebug("LoginObject = " + lr.ToString());

            // Client settings and the freshly issued tokens go into one dictionary that seeds the
            // new SalesforceUser, replacing whatever user was signed in before.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("ClientId", Options.ClientId);
            dict.Add("ClientSecret", Options.ClientSecret);
            dict.Add("RedirectUrl", Options.RedirectUrl);
            dict.Add("EnvironmentType", Options.EnvironmentType.ToString());
            dict.Add("CustomEnvironmentUrl", Options.CustomEnvironmentUrl);
            dict.Add("access_token", lr.access_token);
            dict.Add("instance_url", lr.instance_url);
            dict.Add("refresh_token", lr.refresh_token);

            SalesforceUser su = new SalesforceUser("", dict, null);
            // CurrentUser must be replaced before GetUserInfo runs, because GetUserInfo takes its
            // session header and server URL from CurrentUser.
            Authenticator.CurrentUser = su;
            Authenticator.Save();

            SalesForceConnectUtilities.SFCDebug("[SoapController] [LoginGuestUser] GetUserInfo()...");

            SoapPod guir;
            // Confirms the new session with a live call; its outcome only decides whether user
            // info gets attached, not the method's result.
            guir = GetUserInfo();

            if (guir != null)
            {
                SalesForceConnectUtilities.SFCDebug("[SoapController] [LoginGuestUser] GetUserInfo() NOT null.");

                if (guir.ResponseObject == null)
                {
                    SalesForceConnectUtilities.SFCDebug("[SoapController] [LoginGuestUser] GetUserInfo().ResponseObject IS NULL.");
                    return true;
                }
                else
                {
                    GetUserInfoResult guirResult = guir.ResponseObject as GetUserInfoResult;

                    if (guir.Success)
                    {
                        SalesForceConnectUtilities.SFCDebug("[SoapController] [LoginGuestUser] GetUserInfo() result is positive; Set GUIR;");
                        // Attaches user info, lets the authenticator derive further fields from
                        // it, then saves again so the stored user includes them.
                        Authenticator.CurrentUser.UserInfo = guirResult;
                        Authenticator.CollectOtherUserFields();
                        Authenticator.Save();
                        return true;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Null becomes an empty field rather than the text "null"; EscapeDataString keeps only
        /// unreserved characters, so "p@ss word" is sent as "p%40ss%20word".
        /// </summary>
        private static string FormEncode(string value)
        {
            return Uri.EscapeDataString(value ?? "");
        }

        /// <summary>
        /// Returns false when there is no user or a parameter check or refresh fails. An empty
        /// session id returns true at once with no network call, leaving sign-in to the caller.
        /// Otherwise a live check runs and a refresh follows only when needed or forced.
        /// </summary>
        public bool ValidateConnection(bool forceTokenRefresh = false)
        {
            if(Authenticator.CurrentUser == null)
            {
                SalesForceConnectUtilities.SFCDebug("[ValidateConnection] Authenticator.CurrentUser is null. Exit.");
                return false;
            }

            if (string.IsNullOrEmpty(Authenticator.CurrentUser.SessionId))
            {
                SalesForceConnectUtilities.SFCDebug("[ValidateConnection] MUST LOG IN !");
                return true;
            }
            else
            {
                try
                {
                    // The session id is already known to be non-empty here, so this call in
                    // practice checks the server URL.
                    ValidateParameters(false);
                }
                catch (ArgumentNullException ane)
                {
                    SalesForceConnectUtilities.SFCDebug(ane.ToString());
                    return false;
                }
                catch (Exception ex)
                {
                    SalesForceConnectUtilities.SFCDebug(ex.ToString());
                    return false;
                }

                // If the connection is dead or forced to check, validate authorization token.
                if (!ConnectionIsLive() || forceTokenRefresh)
                {
                    try
                    {
                        // A refresh is pointless without a refresh token, so its presence is
                        // checked before any token request is sent.
                        ValidateParameters(true);
                    }
                    catch (Exception ex)
                    {
                        SalesForceConnectUtilities.SFCDebug(ex.ToString());
                        return false;
                    }
                    return RefreshSession();
                }
                return true;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException naming the first missing value, checked in the order
        /// session id, server URL, then refresh token when asked for.
        /// </summary>
        private void ValidateParameters(bool includingRefreshToken = false)
        {
            if (string.IsNullOrEmpty(Authenticator.CurrentUser.SessionId))
            {
                throw new ArgumentNullException("Authenticator.CurrentUser.SessionId", "Cannot ValidateParameters while SessionId is Null or Empty.");
            }
            if (string.IsNullOrEmpty(Authenticator.CurrentUser.ServerUrl))
            {
                throw new ArgumentNullException("Authenticator.CurrentUser.ServerUrl", "Cannot ValidateParameters while ServerUrl is Null or Empty.");
            }

            if (includingRefreshToken && string.IsNullOrEmpty(Authenticator.CurrentUser.RefreshToken))
            {
                throw new ArgumentNullException("Authenticator.CurrentUser.RefreshToken", "Cannot ValidateParameters while RefreshToken is Null or Empty.");
            }
        }

        /// <summary>
        /// Treats the connection as live only when GetUserInfo returned a pod whose ResponseObject
        /// is set and whose Success is true; a missing user or any other outcome gives false.
        /// </summary>
        private bool ConnectionIsLive()
        {
            SoapPod guiResult = null;

            if (Authenticator.CurrentUser != null)
            {
                SalesForceConnectUtilities.SFCDebug("[SoapController] [ConnectionIsLive] attempting GetUserInfo();");
                guiResult = this.GetUserInfo();
            }

            if (guiResult != null)
            {
                SalesForceConnectUtilities.SFCDebug("[SoapController] [ConnectionIsLive] testing GetUserInfo() result;");

                // If the connection is live, the response object cannot be null.
                if (guiResult.ResponseObject == null)
                {
                    return false;
                }
                if (guiResult.Success)
                {
                    SalesForceConnectUtilities.SFCDebug("[SoapController] [ConnectionIsLive] GetUserInfo() result is positive; return true;");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exchanges the stored refresh token for a new session and passes the parsed response to
        /// Authenticator.SessionRefreshed.
        /// </summary>
        private bool RefreshSession()
        {
            SalesForceConnectUtilities.SFCDebug("Refreshing session.");

            if(Authenticator.CurrentUser == null)
            {
                SalesForceConnectUtilities.SFCDebug("[Refreshing session] Authenticator.CurrentUser is null. Exit.");
                return false;
            }

            // Endpoint choice needs both conditions: a Production or CustomLinkProduction user
            // with appModeIsProduction true uses the production URL, while a Production user with
            // the flag false, or any other environment, uses the sandbox URL.
            string url = TOKEN_URL_SANDBOX;
            
            if(Authenticator.CurrentUser.EnvironmentType == SalesforceEnvironment.CustomLinkProduction || Authenticator.CurrentUser.EnvironmentType == SalesforceEnvironment.Production)
            {
                if (appModeIsProduction)
                {
                    url = TOKEN_URL_PRODUCTION;
                }
            }
     
            string body = "grant_type=refresh_token&client_id=" + FormEncode(Authenticator.CurrentUser.ClientId) + "&client_secret=" + FormEncode(Authenticator.CurrentUser.ClientSecret) + "&refresh_token=" + FormEncode(Authenticator.CurrentUser.RefreshToken);

            SoapPod loginResult = SoapPod.RefreshAuthToken(url, body);

            SalesForceConnectUtilities.SFCDebug("[Refreshing session] Got loginResult.");

            if (loginResult.HasError)
            {
                SalesForceConnectUtilities.SFCDebug(loginResult.DisplayErrorInDetails);
                return false;
            }

            SalesForceConnectUtilities.SFCDebug("[Refreshing session] Starting JsonParse.");

            LoginObject lr = this.JsonParse(loginResult.ResponseString) as LoginObject;

            SalesForceConnectUtilities.SFCDebug("[Refreshing session] LoginObject parsed.");
            SalesForceConnectUtilities.SFCDebug("[Refreshing session] lr = " + lr);

            // A null here means either no parser was set or the body was not a LoginObject.
            if (lr == null)
            {
                return false;
            }

            // Only an error containing "invalid_grant" stops the refresh; any other error text
            // still reaches SessionRefreshed as if it were a new session.
            if (lr.error != null && lr.error.Contains("invalid_grant"))
            {
                SalesForceConnectUtilities.SFCDebug("[Refreshing session] invalid_grant found");
                return false;
            }
            SalesForceConnectUtilities.SFCDebug("[Refreshing session] Sending new session to Authenticator.");
            Authenticator.SessionRefreshed(lr);
            return true;
        }

        /// <summary>
        /// Wraps caller-supplied body XML in the same envelope and session header the operations
        /// use; passing "&lt;x/&gt;" yields the XML declaration, envelope, header, then
        /// "&lt;se:Body&gt;&lt;x/&gt;&lt;/se:Body&gt;&lt;/se:Envelope&gt;".
        /// </summary>
        public string BuildEnvelope(string inParameter)
        {
            return _envelopeStart + _sessionHeader + _bodyStart + inParameter + _bodyEnd + _envelopeEnd;
        }

        public void Diagnostics()
        {
        }

        /// <summary>
        /// Sends the caller's leadConverts XML as given and, on success, stores the parsed reply as
        /// ResponseObject. A parse exception marks the pod with ErrorType Parse and leaves
        /// ResponseObject unset; a reply that parses to another type gives a null ResponseObject.
        /// </summary>
        public SoapPod ConvertLead(string leadsToConvert)
        {
            // Called for its refresh side effect before the envelope is built, so the session
            // header carries any renewed id; the request is built and sent whatever it returns.
            ValidateConnection();

            string xmlRequest = _envelopeStart + _sessionHeader + _bodyStart + "<convertLead xmlns=\"urn:partner.soap.sforce.com\" xmlns:ns1=\"sobject.partner.soap.sforce.com\"><leadConverts>" + leadsToConvert + "</leadConverts></convertLead>" + _bodyEnd + _envelopeEnd;

            SoapPod convert = SoapPod.Send(Authenticator.CurrentUser.ServerUrl + "/services/Soap/u/32.0", xmlRequest);

            if (convert.HasError)
            {
                return convert;
            }
            try
            {
                QueryResult qr = ParseXmlToClass.Parse(convert.ResponseString) as QueryResult;
                convert.ResponseObject = qr;
            }
            catch (Exception x)
            {
                SalesForceConnectUtilities.SFCDebug("[ParseXmlToClass] " + x);
                convert.ErrorType = SoapPodErrorType.Parse;
                return convert;
            }
            return convert;
        }

        /// <summary>
        /// Posts the caller's create XML unchanged and returns the raw pod; unlike ConvertLead, no
        /// response parsing happens here.
        /// </summary>
        public SoapPod Create(string xmlCreateObjects)
        {
            ValidateConnection();

            string xmlRequest = _envelopeStart + _sessionHeader + _bodyStart + "<create xmlns=\"urn:partner.soap.sforce.com\" xmlns:ns1=\"sobject.partner.soap.sforce.com\">" + xmlCreateObjects + "</create>" + _bodyEnd + _envelopeEnd;
            
            SalesForceConnectUtilities.SFCDebug("Create xml = " + xmlRequest);

            SoapPod runCreate = SoapPod.Send(Authenticator.CurrentUser.ServerUrl + "/services/Soap/u/32.0", xmlRequest);
            return runCreate;
        }

        /// <summary>
        /// Same flow as Create with a delete element; the caller supplies the id XML already
        /// formatted.
        /// </summary>
        public SoapPod Delete(string xmlDeleteIds)
        {
            ValidateConnection();

            string xmlRequest = _envelopeStart + _sessionHeader + _bodyStart + "<delete xmlns=\"urn:partner.soap.sforce.com\" xmlns:ns1=\"sobject.partner.soap.sforce.com\">" + xmlDeleteIds + "</delete>" + _bodyEnd + _envelopeEnd;
            
            SalesForceConnectUtilities.SFCDebug("Delete xml = " + xmlRequest);

            SoapPod runDelete = SoapPod.Send(Authenticator.CurrentUser.ServerUrl + "/services/Soap/u/32.0", xmlRequest);
            return runDelete;
        }

        public SoapPod EmptyRecycleBin()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] EmptyRecycleBin - method not Implemented.");
        }

        public SoapPod ExecuteListView()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] ExecuteListView - method not Implemented.");
        }

        public SoapPod GetDeleted()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] GetDeleted - method not Implemented.");
        }

        public SoapPod GetUpdated()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] GetUpdated - method not Implemented.");
        }

        public SoapPod InvalidateSessions()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] InvalidateSessions - method not Implemented.");
        }

        public SoapPod Login()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Login - method not Implemented.");
        }

        public SoapPod Logout()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Logout - method not Implemented.");
        }

        public SoapPod Merge()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Merge - method not Implemented.");
        }

        public SoapPod PerformQuickActions()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] PerformQuickActions - method not Implemented.");
        }

        public SoapPod Process()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Process - method not Implemented.");
        }



        /// <summary>
        /// Calls one method of the custom web service: each dictionary pair becomes an element
        /// named by its key, inserted as given with no escaping. For method "doIt" with {"id":"5"}
        /// the body is "&lt;cstmws:doIt&gt;&lt;id&gt;5&lt;/id&gt;&lt;/cstmws:doIt&gt;", posted to
        /// the class endpoint named by CustomWebServiceName.
        /// </summary>
        public SoapPod CallCustomWebService(string method, Dictionary<string, string> parameters, CancellationToken cancelToken = default(CancellationToken))
        {
            ValidateConnection();

            // Validation and its possible network calls have already run when this throws for a
            // missing service name.
            if (string.IsNullOrEmpty(CustomWebServiceName)) { throw new Exception("CustomWebServiceName not set."); }

            StringBuilder sb = new StringBuilder();

            sb.Append(_envelopeStart + _sessionHeader + _bodyStart);

            sb.Append("<cstmws:"+method+">");
            // A null parameters dictionary throws here, after validation has already run.
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                sb.Append("<" + pair.Key + ">" + pair.Value + "</" + pair.Key + ">");
            }
            sb.Append("</cstmws:" + method + ">");

            sb.Append(_bodyEnd + _envelopeEnd);

            var xmlRequest = sb.ToString();

            SalesForceConnectUtilities.SFCDebug("[SoapController Calling CustomWebService] xml : " + xmlRequest);

            SoapPod runCall = SoapPod.Send(Authenticator.CurrentUser.ServerUrl + "/services/Soap/class/" + CustomWebServiceName, xmlRequest, false, cancelToken);

            return runCall;
        }

        /// <summary>
        /// A non-empty sessionId replaces the stored session in the header, and a non-null
        /// serverUrl replaces the stored server URL; an empty serverUrl is not null, so it is used
        /// as is. ValidateConnection still checks the stored user either way.
        /// </summary>
        public SoapPod Query(string query, string sessionId = null, string serverUrl = null, CancellationToken cancelToken = default(CancellationToken))
        {
            ValidateConnection();

            // The query text is XML-escaped, so "Name = 'A&B'" goes out as "Name =
            // &apos;A&amp;B&apos;"; callers pass plain query text, not pre-escaped text.
            string xmlRequest = _envelopeStart + ((!string.IsNullOrEmpty(sessionId)) ? "<se:Header xmlns:sfns=\"urn:partner.soap.sforce.com\"><sfns:SessionHeader><sessionId>" + sessionId + "</sessionId></sfns:SessionHeader></se:Header>" : _sessionHeader) + _bodyStart + "<query xmlns=\"urn:partner.soap.sforce.com\" xmlns:ns1=\"sobject.partner.soap.sforce.com\"><queryString>" + System.Security.SecurityElement.Escape(query) + "</queryString></query>" + _bodyEnd + _envelopeEnd;

            SalesForceConnectUtilities.SFCDebug("Query xml = " + xmlRequest);

            SoapPod runQuery = SoapPod.Send((serverUrl ?? Authenticator.CurrentUser.ServerUrl) + "/services/Soap/u/32.0", xmlRequest, false, cancelToken);
            return runQuery;
        }

        public SoapPod QueryAll()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] QueryAll - method not Implemented.");
        }

        public SoapPod QueryMore()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] QueryMore - method not Implemented.");
        }

        public SoapPod Retrieve()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Retrieve - method not Implemented.");
        }

        public SoapPod Search()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Search - method not Implemented.");
        }

        public SoapPod Undelete()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Undelete - method not Implemented.");
        }

        public SoapPod Update()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] Update - method not Implemented.");
        }

        /// <summary>
        /// Same flow as Create with an upsert element; the caller's XML is sent unchanged and the
        /// raw pod is returned.
        /// </summary>
        public SoapPod Upsert(string xmlUpsertObjects)
        {
            ValidateConnection();

            string xmlRequest = _envelopeStart + _sessionHeader + _bodyStart + "<upsert xmlns=\"urn:partner.soap.sforce.com\" xmlns:ns1=\"sobject.partner.soap.sforce.com\">" + xmlUpsertObjects + "</upsert>" + _bodyEnd + _envelopeEnd;

            SalesForceConnectUtilities.SFCDebug("[SoapController] Upsert xml = " + xmlRequest);

            SoapPod runUpsert = SoapPod.Send(Authenticator.CurrentUser.ServerUrl + "/services/Soap/u/32.0", xmlRequest);
            return runUpsert;
        }

        public SoapPod DescribeAllTabs()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeAllTabs - method not Implemented.");
        }

        public SoapPod DescribeAppMenu()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeAppMenu - method not Implemented.");
        }

        public SoapPod DescribeApprovalLayout()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeApprovalLayout - method not Implemented.");
        }

        public SoapPod DescribeAvailableQuickActions()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeAvailableQuickActions - method not Implemented.");
        }

        public SoapPod DescribeCompactLayouts()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeCompactLayouts - method not Implemented.");
        }

        public SoapPod DescribeDataCategoryGroups()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeDataCategoryGroups - method not Implemented.");
        }

        public SoapPod DescribeDataCategoryGroupStructures()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeDataCategoryGroupStructures - method not Implemented.");
        }

        public SoapPod DescribeFlexiPages()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeFlexiPages - method not Implemented.");
        }

        public SoapPod DescribeGlobal()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeGlobal - method not Implemented.");
        }

        public SoapPod DescribeGlobalTheme()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeGlobalTheme - method not Implemented.");
        }

        public SoapPod DescribeLayout()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeLayout - method not Implemented.");
        }

        public SoapPod DescribePrimaryCompactLayouts()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribePrimaryCompactLayouts - method not Implemented.");
        }

        public SoapPod DescribeQuickActions()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeQuickActions - method not Implemented.");
        }

        public SoapPod DescribeSearchScopeOrder()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeSearchScopeOrder - method not Implemented.");
        }

        public SoapPod DescribeSearchLayouts()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeSearchLayouts - method not Implemented.");
        }

        public SoapPod DescribeSObject()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeSObject - method not Implemented.");
        }

        public SoapPod DescribeSObjects()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeSObjects - method not Implemented.");
        }

        public SoapPod DescribeSoftphoneLayout()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeSoftphoneLayout - method not Implemented.");
        }

        public SoapPod DescribeSoqlListViews()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeSoqlListViews - method not Implemented.");
        }

        public SoapPod DescribeTabs()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeTabs - method not Implemented.");
        }

        public SoapPod DescribeTheme()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] DescribeTheme - method not Implemented.");
        }

        public SoapPod GetServerTimestamp()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] GetServerTimestamp - method not Implemented.");
        }



        /// <summary>
        /// Deliberately skips ValidateConnection: ConnectionIsLive calls this method from inside
        /// ValidateConnection, so validating here would recurse. The sessionId and serverUrl
        /// overrides follow the same rules as in Query.
        /// </summary>
        public SoapPod GetUserInfo(string sessionId = null, string serverUrl = null, CancellationToken cancelToken = default(CancellationToken))
        {
            string xmlRequest = _envelopeStart + ((!string.IsNullOrEmpty(sessionId)) ? "<se:Header xmlns:sfns=\"urn:partner.soap.sforce.com\"><sfns:SessionHeader><sessionId>" + sessionId + "</sessionId></sfns:SessionHeader></se:Header>" : _sessionHeader) + _bodyStart + "<getUserInfo xmlns=\"urn:partner.soap.sforce.com\" xmlns:ns1=\"sobject.partner.soap.sforce.com\" />" + _bodyEnd + _envelopeEnd;

            SalesForceConnectUtilities.SFCDebug("GetUserInfo xml = " + xmlRequest);

            SoapPod guiResult = SoapPod.Send((serverUrl ?? Authenticator.CurrentUser.ServerUrl) + "/services/Soap/u/32.0", xmlRequest, false, cancelToken);
            return guiResult;
        }

        public SoapPod ResetPassword()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] ResetPassword - method not Implemented.");
        }

        public SoapPod SendEmail()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] SendEmail - method not Implemented.");
        }

        public SoapPod SendEmailMessage()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] SendEmailMessage - method not Implemented.");
        }

        public SoapPod SetPassword()
        {
            throw new ApiMethodNotImplementedException("[SoapAPI] SetPassword - method not Implemented.");
        }
    }
}
