/*
 * Handles incoming GCM messages by splitting the "fields" value on "###,###" into site, item text,
 * delivery date and language code. It builds English or French text from those parts. When the app
 * is not running or has no session, it posts a tray notification that opens MainActivity. When the
 * app is running with a session, it shows a yes/no alert on the UI thread, and accepting opens the
 * order page for that site. Both paths set MainActivity.FCMNotificationReceived and then
 * DidReceiveNotification.
 */
using Xamarin.Forms;
using Android.App;
using Android.Content;
using Android.OS;
using System;
using Android.Gms.Gcm;

using System.Collections.Generic;
using System.Globalization;


namespace DorsaTra.AlexMobile.Android
{
    /// <summary>
    /// Not exported; receives the GCM RECEIVE broadcast action.
    /// </summary>
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
    public class MyGcmListenerService : GcmListenerService
    {
        // Set to true after each handled message and never cleared in this class.
        public static bool DidReceiveNotification = false;
        
        public override void OnMessageReceived(string from, Bundle data)
        {
            // The message value is only logged; the notification is built from the fields value.
            string message = data.GetString("message");

            string fields = data.GetString("fields");
            Console.WriteLine("MyGcmListenerService, From:    " + from);
            Console.WriteLine("MyGcmListenerService, Message: " + message);
            SendNotification(fields);

            DidReceiveNotification = true;
        }

        void SendNotification(string message)
        {
            // At least four parts are indexed below: the site first, then the item text, the
            // delivery date and the language code. The string "S1###,###X###,###d###,###fr-CA"
            // splits into ["S1", "X", "d", "fr-CA"].
            string[] data = message.Split(new string[] { "###,###" }, StringSplitOptions.None);
            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);

            intent.PutExtra("parameters", data);

            // Request code 0 with UpdateCurrent makes a later notification replace the extras of
            // an existing matching pending intent.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.UpdateCurrent);
            Console.WriteLine("[AP] [GcmListenerService] GCM Message = " + message);
            // Parsed with the invariant culture, which reads the month first, whatever the device's culture.
            DateTime deliverDate = Convert.ToDateTime(data[2], CultureInfo.InvariantCulture);

            string languageId = data[3];
            // Culture names are cut to their language part, so "en-US" becomes "en".
            if(languageId.Length > 2)
            {
                languageId = languageId.Substring(0, 2);
            }

            string alertMessage = "";
            string title = "";

            // Only the listed casings match: "en" and "tr" codes get English text with an en-US
            // long date, and anything else, including "eN", gets French text with an fr-CA long
            // date.
            if (languageId == "en" || languageId == "En" || languageId == "EN")
            {
                alertMessage = "You may place an order for " + data[1] + " for " + deliverDate.ToString("D", CultureInfo.CreateSpecificCulture("en-US")) + " delivery. Tap here to go to cart.";
                title = "Place an order";
            }
            else if (languageId == "tr" || languageId == "Tr" || languageId == "TR")
            {
                alertMessage = "You may place an order for " + data[1] + " for " + deliverDate.ToString("D", CultureInfo.CreateSpecificCulture("en-US")) + " delivery. Tap here to go to cart."; 
                title = "Place an order";
            }
            else
            {
                alertMessage = "Vous pouvez placer une commande pour " + data[1] + " pour une livraison possible le " + deliverDate.ToString("D", CultureInfo.CreateSpecificCulture("fr-CA")) + ".  Appuyez ici pour aller au panier de commande.";
                title = "Placer une commande";
            }

            string alexStatusMessage = "notificationWithAppClosed";
            var notificationBuilder = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.Icon)
                .SetContentTitle(title)
                .SetContentText(alertMessage)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .SetLights(1, 1000, 2000); ;

            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            // Built before the branch, so it is set whether the message goes to the tray or to an
            // in-app alert.
            MainActivity.FCMNotificationReceived = "notificationWithAppRunning"
                + "###,###" + data[0]
                + "###,###" + alertMessage;

            if (!App.AppIsRunning || App.Session == null)
            {
                if (App.Session == null)
                {
                    //user has not been authenticated, we need to open app first
                    data[1] = alexStatusMessage;

                    // SetFlags replaces the earlier ClearTop flag with ClearTask. CancelCurrent
                    // discards the previous pending intent so the changed extras reach
                    // MainActivity.
                    intent.SetFlags(ActivityFlags.ClearTask);
                    
                    intent.PutExtra("parameters", data);
                    pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.CancelCurrent);
                    notificationBuilder.SetContentIntent(pendingIntent);
                }

                Console.WriteLine("App not runnig. Send notification in tray.");

                // The tag combines site, status marker and message with a fixed id, so only an
                // identical notification replaces an earlier one in the tray.
                notificationManager.Notify(data[0] + "###,###" + alexStatusMessage + "###,###" + alertMessage, -247547843, notificationBuilder.Build());
            }
            else
            {
                Console.WriteLine("[AP] [GcmListenerService] Notification recieved. App running in foreground. Pushing Notification page.");
                // The alert touches Forms pages, so it is marshalled onto the main thread.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayYesNoAlert(title, alertMessage, data[0]);
                });
            }
        }

        // Fire-and-forget async method. Answering yes stores the site on the session and navigates
        // to PG_Order with the notificationOrder and siteId values; answering no does nothing.
        public async void DisplayYesNoAlert(string title, string message, string site)
        {
            Console.WriteLine("=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-= Displaying Notification Alert");
            if (await App.GetMainPage().DisplayAlert(title, message, Definitions.Translation("TR-00057"), Definitions.Translation("TR-00049")) == true)
            {
                App.Session.defaultSiteSetFromNotification = site;

                var rootpage = DorsaTra.AlexMobile.App.RootPageInstance;
                MenuItem mi = new MenuItem
                {
                    Title = "Order",
                    IconSource = "iconUpdate.png",
                    TargetType = typeof(PG_Order)
                };

                var passValue = new Dictionary<string, object>();
                passValue.Add("notificationOrder", "true");
                passValue.Add("siteId", site);

                rootpage.NavigateTo(mi, passValue, true);
            }
        }

    }
}
