/*
 * Hosts the Xamarin.Forms app on Android and decides at launch which startup arguments the shared
 * App receives. OnCreate registers crash reporting first. It then picks the arguments from one of
 * three sources, in order: a still-visible notification with a fixed id whose tag holds
 * '###,###'-separated values, then a string array extra named "parameters", then a URI carrying
 * openCart and siteId query parameters. Later deep links that arrive while the activity runs go to
 * OnNewIntent, which writes the same encoded form into the static FCMNotificationReceived for
 * other code to read. OnResume clears this app's notifications, and Play Services availability
 * decides whether the registration service starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Net;
using Android.OS;
using Android.Runtime;
using DorsaTra.AlexMobile.Android.Services;
using HockeyApp;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.Globalization;
using Android.Webkit;

namespace DorsaTra.AlexMobile.Android
{
    /// <summary>
    /// SingleTop makes a relaunch reach the running instance through OnNewIntent. The listed
    /// configuration changes stop rotation from recreating the activity and re-running OnCreate.
    /// </summary>
    [Activity(
        Label = "Northwind Gases",
        MainLauncher = true,
        Name = "ca.dorsatra.alex.MainAct",
        LaunchMode = LaunchMode.SingleTop,
        Theme = "@style/NoActionBarTheme",
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
	[IntentFilter(new[] { "com.sample.salesforce" })]
	public class MainActivity : Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        // Set by IsPlayServicesAvailable and only logged in OnCreate.
        private String msgText;
        #region Public Static Variables

        public const string HOCKEYAPP_APPID = "YOUR_HOCKEYAPP_APP_ID";
		// Holds "false" until OnNewIntent replaces it with the encoded form, for example
		// "OpenPrefilledCart###,###42".
		public static String FCMNotificationReceived = "false";
	    #endregion

                 // On the root page, where the navigation count is 1, the task is sent to the
                 // background instead of finishing the activity, so app state survives.
                 public override void OnBackPressed()
        {
            if (RootPage.getInstance().GetNavigationCount() == 1)
            {
                MoveTaskToBack(true);
            }
            else {
                
                base.OnBackPressed();
            }
        }

#region Override Functions
		protected override void OnCreate(Bundle bundle)
		{
			RegisterHockeyApp();
            var myNotificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            myNotificationManager.Cancel(-247547843);
            bool isNotificationVisible = false;
            String orderId = "";
        // GetActiveNotifications needs API 23, so older devices never take the notification path.
        if ((int)global::Android.OS.Build.VERSION.SdkInt >= 23)
            {
            var notifications = myNotificationManager.GetActiveNotifications();
            foreach (var notification in notifications)
            {
                if (notification.Id == -247547843)
                {
                    isNotificationVisible = true;
                    var i = notification.Notification.ContentIntent;
                    // The tag carries the '###,###'-joined values that are split further down.
                    orderId = notification.Tag;
                }
            }
            }

            // base.OnCreate must run before Forms.Init.
            base.OnCreate(bundle);

			Xamarin.Forms.Forms.Init(this, bundle);

			XamForms.Controls.Droid.Calendar.Init();
			Xamarin.Forms.Forms.ViewInitialized += (sender, e) =>
			{
			    if (!string.IsNullOrWhiteSpace(e.View.StyleId))
			    {
			        e.NativeView.ContentDescription = e.View.StyleId;
			    }
			};
			
			// Both handlers write ContentDescription and run in registration order, so when a view
			// has both a StyleId and an AutomationId, the AutomationId wins.
			Xamarin.Forms.Forms.ViewInitialized += (sender, e) =>
			{
			    if (!string.IsNullOrWhiteSpace(e.View.AutomationId))
			    {
			        e.NativeView.ContentDescription = e.View.AutomationId;
			    }
			};

			// Initialize GA Service
			DorsaTra.AlexMobile.Android.Services.GAService.GetGASInstance().Initialize_NativeGAS(this);

			// Gives shared code a reference to this activity through MainApp.
			MainApp.getInstance().mainActivity = this;

            String[] param=this.Intent.GetStringArrayExtra("parameters");
            
            System.Console.WriteLine("[AP] [MainActivity] Intent intentParams = "+this.Intent.Data);
            global::Android.Net.Uri intentParams = this.Intent.Data;
		   // A visible notification takes priority over the extra and replaces it.
		   if(param!=null || isNotificationVisible){
                if (isNotificationVisible)
                {
                    // "A###,###B###,###C" becomes ["A","B","C"]; StringSplitOptions.None keeps
                    // empty entries, so positions stay fixed.
                    param = orderId.Split(new[] { "###,###" }, StringSplitOptions.None);
                }
		     LoadApplication(new App(param));

		     }
		

            else if (intentParams!=null){
                String[] notificationParam = new String[2];
                String siteId = FirstQueryParameter(intentParams, "siteId");
                if (FirstQueryParameter(intentParams, "openCart") == "true" && siteId != null)
                {
                    notificationParam[0] = "OpenPrefilledCart";
                    notificationParam[1] = siteId.Replace("://view", "");
                    LoadApplication(new App(notificationParam));
                }
                else
                {
                    LoadApplication(new App(null));
                }

            }
                else
                {
                LoadApplication(new App(null));
                }
            // When this returns false, msgText holds the reason, and for unresolvable errors the
            // activity has already been finished.
            if (IsPlayServicesAvailable())
                {
                Intent GCMIntent = new Intent(this, typeof(RegistrationIntentService));
                Console.WriteLine("GCM Status: " + msgText);
                    StartService (GCMIntent);
                }
			ZXing.Net.Mobile.Forms.Android.Platform.Init();
		}
        // Forwards permission results to ZXing so the scanner's camera permission requests can
        // complete.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            ZXing.Net.Mobile.Forms.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }


	    // The Intent property is not replaced here, so later reads of this.Intent still see the
	    // launching intent.
	    protected override void OnNewIntent(global::Android.Content.Intent intent)
	    {
	        base.OnNewIntent(intent);

	        System.Console.WriteLine("intent.Data = "+intent.Data);
            global::Android.Net.Uri intentParams = intent.Data;
		    if(intentParams!=null){
                System.Console.WriteLine("intentParams = " + intentParams);
                String[] notificationParam = new String[2];
                String siteId = FirstQueryParameter(intentParams, "siteId");
                if (FirstQueryParameter(intentParams, "openCart")=="true" && siteId != null)
                    {
                        notificationParam[0] = "OpenPrefilledCart";
                    System.Console.WriteLine("siteId = " + siteId.Replace("://view", ""));
                    // Uses the same '###,###' layout as the startup arguments, so readers can
                    // split it the same way.
                    FCMNotificationReceived = "OpenPrefilledCart###,###" + siteId.Replace("://view", "");

                }
		     }
	    }

        protected override void OnResume()
       {
            global::Android.Net.Uri intentParams = this.Intent.Data; //check if Uri data exists
            System.Console.WriteLine("this.Intent.Data = " + this.Intent.Data);
            System.Console.WriteLine("this.Intent.ClipData = " + this.Intent.ClipData);
            System.Console.WriteLine("this.Intent.DataString = " + this.Intent.DataString);
            System.Console.WriteLine("this.Intent.Extras = " + this.Intent.Extras);
       
            if(intentParams !=null)
            {
               String[] notificationParam = new String[2];
               String openCartParam = FirstQueryParameter(intentParams, "openCart");
               if (openCartParam == "true")
                    {
                        System.Console.WriteLine("this.Intent openCart[0] = " + openCartParam);
                        notificationParam[0] = "OpenPrefilledCart";
                        notificationParam[1] = openCartParam;
                    }
            }
            base.OnResume();
            var myNotificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            myNotificationManager.Cancel(-247547843); //to clear the notifications when the app is opened directly
            // Removes every notification this app posted, each time the activity resumes.
            myNotificationManager.CancelAll();
        }
#endregion

        // Returns null for a null URI or a non-hierarchical (opaque) one, on which query lookups
        // are not supported. A repeated key returns its first value: "?siteId=1&siteId=2" gives
        // "1".
        private static String FirstQueryParameter(global::Android.Net.Uri uri, String key)
        {
            if (uri == null || !uri.IsHierarchical)
            {
                return null;
            }
            IList<String> values = uri.GetQueryParameters(key);
            return (values != null && values.Count > 0) ? values[0] : null;
        }

        // Called first in OnCreate so that failures during the rest of startup are traced.
        private void RegisterHockeyApp()
		{
			CrashManager.Register(this, HOCKEYAPP_APPID, new HockeyCrashManagerSettings());
			UpdateManager.Register(this, HOCKEYAPP_APPID);
			TraceWriter.Initialize();

			AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) =>
			{
				TraceWriter.WriteTrace(args.Exception);
				// Marking the exception handled keeps the runtime from terminating the app. The
				// AppDomain and task handlers below only record the exception.
				args.Handled = true;
			};

			AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
				TraceWriter.WriteTrace(args.ExceptionObject);

			TaskScheduler.UnobservedTaskException += (sender, args) =>
				TraceWriter.WriteTrace(args.Exception);
		}

        // Posts a local notification whose tap relaunches this activity with the '###,###' split
        // values as the "parameters" extra. Combined with SingleTop, ClearTop routes that tap to
        // the existing instance.
        void ButtonOnClick(object sender, EventArgs eventArgs)
        {
            // pass some data to the MainActivity
            String orderId = "a08P00000022nneIAA###,###NORTHWIND HAULAGE LTD###,###9/22/2016";
            string[] param = orderId.Split(new[] { "###,###" }, StringSplitOptions.None);
            // using FLAG_ACTIVITY_CLEAR_TOP
            Intent intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.PutExtra("parameters", param);
            PendingIntent pendingIntent =
                PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);
            // Requires at least three parts, and the third must parse as a date under the
            // invariant culture, otherwise Convert throws.
            DateTime deliveryDate = Convert.ToDateTime(param[2], CultureInfo.InvariantCulture);
            // build notification
            Notification.Builder builder = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.ic_app_logo)
                .SetContentTitle("GCM Message")
                .SetContentText("You may place an order for "+param[1] + " for "+ deliveryDate.ToString("D", CultureInfo.CreateSpecificCulture("en-US"))+ " delivery. Tap here to go to cart.")
                .SetAutoCancel(true)   //  cancel the notification after its selected
                .SetContentIntent(pendingIntent); // notice the pendingIntent here

            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            // Posted with id 0 rather than the fixed id that OnCreate searches for, so its tap
            // arrives through the extra, not the notification tag.
            notificationManager.Notify(0, builder.Build());
        }


        // Sets msgText as a side effect in every branch.
        public bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    msgText = GoogleApiAvailability.Instance.GetErrorString(resultCode);
                }
                else
                {
                    msgText = "Sorry, this device is not supported";
                    // When the error cannot be resolved by the user, the activity is closed.
                    Finish();
                }
                return false;
            }
            else
            {
                msgText = "Google Play Services is available.";
                return true;
            }
        }


        public bool isOnline()
        {
            var connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            var activeConnection = connectivityManager.ActiveNetworkInfo;
            // False when there is no active network, as well as when one exists but is not
            // connected.
            return (activeConnection != null) && activeConnection.IsConnected;
        }



        // Makes the crash manager upload stored crash reports automatically instead of asking the
        // user.
        public class HockeyCrashManagerSettings : CrashManagerListener
		{
			public override bool ShouldAutoUploadCrashes()
			{
				return true;
			}
		}
	}
}
