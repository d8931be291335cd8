using System;

namespace Dalvotra.SalesforceConnect
{
    /// <summary>
    /// Holds the session of the signed-in user (or of the authenticated guest user) and hands it
    /// to the app's load and save delegates, which keep it in the platform's store.
    /// </summary>
    public class SalesForceConnectAuthenticate
    {
        private Func<string> loadUserDelegate;
        private Action<string> saveUserDelegate;

        public SalesForceConnectAuthenticate(SalesForceClientOptions options)
        {
            Options = options;
        }

        /// <summary>
        /// Null means nobody is signed in.
        /// </summary>
        public ISalesforceUser CurrentUser { get; set; }

        public SalesForceClientOptions Options { get; set; }

        /// <summary>
        /// The delegate returns a user saved earlier (SalesforceUser.Serialize), or null; the
        /// stored user becomes the current one at once.
        /// </summary>
        public void SetLoadUserDelegate(Func<string> load)
        {
            loadUserDelegate = load;
            string stored = loadUserDelegate == null ? null : loadUserDelegate();
            if (!string.IsNullOrEmpty(stored))
            {
                CurrentUser = SalesforceUser.Deserialize(stored);
            }
        }

        public void SetSaveUserDelegate(Action<string> save)
        {
            saveUserDelegate = save;
        }

        public void Save()
        {
            if (saveUserDelegate != null && CurrentUser != null)
            {
                saveUserDelegate(CurrentUser.Serialize());
            }
        }

        /// <summary>
        /// The extra user fields are filled by the app (CurrentSession.CollectOtherUserFields);
        /// here the user only gets the dictionary that holds them.
        /// </summary>
        public void CollectOtherUserFields()
        {
            if (CurrentUser != null && CurrentUser.otherFieldsDictionary == null)
            {
                CurrentUser.otherFieldsDictionary = new System.Collections.Generic.Dictionary<string, object>();
            }
        }

        public void SessionRefreshed(LoginObject lr)
        {
            if (CurrentUser == null || lr == null)
            {
                return;
            }
            CurrentUser.SessionId = lr.access_token;
            if (!string.IsNullOrEmpty(lr.instance_url))
            {
                CurrentUser.ServerUrl = lr.instance_url;
            }
            Save();
        }

        public void LogOut()
        {
            CurrentUser = null;
        }
    }
}
