/*
 * Keeps the device's GCM registration current. When the instance ID service reports a token
 * refresh, RegistrationIntentService is started. That service fetches a token, sends it to the
 * session and subscribes non-guest users to the global topic.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

using Android.Util;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using Android.Media;


namespace DorsaTra.AlexMobile.Android
{
    [Service(Exported = false)]
    class RegistrationIntentService : IntentService
    {

        /// <summary>
        /// Static lock so that, within the process, only one token fetch and server update run at a
        /// time.
        /// </summary>
        static object locker = new object();
        

        public RegistrationIntentService() : base("RegistrationIntentService") { }

        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                Log.Info("RegistrationIntentService", "Calling InstanceID.GetToken");
                lock (locker)
                {
                    // GetToken blocks, which is acceptable because IntentService runs
                    // OnHandleIntent on a worker thread.
                    var token = InstanceID.GetInstance(this).GetToken("YOUR_GCM_SENDER_ID", "GCM", null);

                    App.Session.UpdateUserGCMToken(token, "Android");

                    Log.Info("RegistrationIntentService", "GCM Registration Token received");
                    Subscribe(token);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a missing session, is only logged and there is no retry
                // here; the next token refresh starts the service again.
                Log.Debug("RegistrationIntentService", "Failed to get a registration token"+e);
            }
        }

        void Subscribe(string token)
        {
            // Guest users still have their token stored but are not subscribed to the global
            // topic.
            if (App.Session.GetUserType() != DorsaTra.AlexMobile.ALCUserType.Guest_User)
            {
                GcmPubSub pubSub = GcmPubSub.GetInstance(this);
                pubSub.Subscribe(token, "/topics/global", null);
            }
        }
    }
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.gms.iid.InstanceID" })]
    class MyInstanceIDListenerService : InstanceIDListenerService
    {
        // Each refresh re-runs the whole registration so the server gets the new token.
        public override void OnTokenRefresh()
        {
            var intent = new Intent(this, typeof(RegistrationIntentService));
            StartService(intent);
        }
    }
}
