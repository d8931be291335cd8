/*
 * Keeps one shared client that, once Initialize is called, connects the given options to an
 * authenticator and to a SOAP controller that is handed this client. IsOnline caches connection
 * checks. It validates through the SOAP layer again only after 60 minutes have passed since the
 * last success, unless a token refresh is forced. When the SOAP check fails, ValidateConnection
 * falls back to logging in the configured guest user. Initialize must run before IsOnline,
 * ValidateConnection or LogOut, because they use the options, authenticator and controller it
 * sets.
 */
using System;

namespace Dalvotra.SalesforceConnect
{
    public class SalesForceClient
    {
        private static SalesForceClient _instance;

        internal SalesForceConnectAuthenticate SfdcAuthenticator { get; private set; }

        internal SalesForceClientOptions Options { get; private set; }

        public SoapController SoapAPI;

        /// <summary>
        /// Builds the client on the first call and returns that same object on each later call;
        /// Initialize still has to be called on it.
        /// </summary>
        public static SalesForceClient Instance()
        {
            if (_instance == null)
            {
                _instance = new SalesForceClient();
            }
            return _instance;
        }

        /// <summary>
        /// Minutes that a successful validation stays trusted. lastValidConnection starts at
        /// MinValue, so the first IsOnline call always validates.
        /// </summary>
        private int defaultConnectionValidity = 60;
        private DateTime lastValidConnection = DateTime.MinValue;

        private SalesForceClient()
        {
        }

        public void Initialize(SalesForceClientOptions options)
        {
            Options = options;
            SfdcAuthenticator = new SalesForceConnectAuthenticate(Options);

            SoapAPI = new SoapController(this);
        }

        public SalesForceConnectAuthenticate Authenticator
        {
            get { return SfdcAuthenticator; }
        }

        /// <summary>
        /// Example: if the last success was 10:00 UTC, a check at 10:30 returns true without a SOAP
        /// call, while a check at 11:01 validates again.
        /// </summary>
        public bool IsOnline(bool forceTokenRefresh = false)
        {
            if (forceTokenRefresh)
            {
                return ValidateConnection(false, true);
            }
            else
            if (lastValidConnection.AddMinutes(defaultConnectionValidity) < DateTime.UtcNow)
            {
                SalesForceConnectUtilities.SFCDebug("[SalesForceClient] [IsOnline] ValidateConnection...");
                return ValidateConnection();
            }
            else
            {
                SalesForceConnectUtilities.SFCDebug("[SalesForceClient] [IsOnline] " + lastValidConnection.AddMinutes(defaultConnectionValidity).ToString() + " < " + DateTime.UtcNow.ToString());
            }
            return true;
        }

        public bool ValidateConnection(bool attemptSessionRefresh = false, bool forceTokenRefresh = false)
        {
            // With no signed-in user and no configured guest, false is returned without contacting
            // the SOAP layer.
            if (SfdcAuthenticator.CurrentUser == null && Options.AuthenticatedGuestUser == null)
            {
                SalesForceConnectUtilities.SFCDebug("[SalesForceClient] [ValidateConnection] SfdcAuthenticator.CurrentUser && Options.AuthenticatedGuestUser are both NULL;");
                return false;
            }

            if (SoapAPI.ValidateConnection(forceTokenRefresh))
            {
                lastValidConnection = DateTime.UtcNow;
                return true;
            }
            else
            {
                if (Options.AuthenticatedGuestUser == null)
                {
                    SalesForceConnectUtilities.SFCDebug("[SalesForceClient] [ValidateConnection] Options.AuthenticatedGuestUser is NULL;");
                    return false;
                }
                else if (SoapAPI.LoginGuestUser())
                {
                    SalesForceConnectUtilities.SFCDebug("[SalesForceClient] [ValidateConnection] SoapAPI.LoginGuestUser () returned true;");
                    lastValidConnection = DateTime.UtcNow;
                    return true;
                }
            }
            // Reached when the guest login fails; lastValidConnection is left unchanged, so
            // IsOnline keeps validating.
            return false;
        }

        public void LogOut()
        {
            SfdcAuthenticator.LogOut();
            SalesForceConnectUtilities.SFCDebug("[SalesForceClient] [LogOut] LogOut complete.");
            // Validating after logout lets a configured guest user be logged in; the result is
            // discarded.
            ValidateConnection();
        }
    }
}
