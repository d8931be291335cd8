// Stand-in for the Android runtime (Mono.Android): Android.Content (Context, Intent) and Android.Content.PM.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";
		public const string WindowService = "window";
		public const string LocationService = "location";

		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object> ();

		protected Context () { }
		protected Context (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>The system services of the device: one of each, shared by every context of the app.</summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			lock (services) {
				if (!services.TryGetValue (name, out var s)) {
					switch (name) {
					case NotificationService: s = new NotificationManager (); break;
					case ConnectivityService: s = new Android.Net.ConnectivityManager (); break;
					case InputMethodService: s = new Android.Views.InputMethods.InputMethodManager (); break;
					case WindowService: s = new Android.Views.WindowManager (); break;
					case LocationService: s = new Android.Locations.LocationManager (); break;
					}
					services [name] = s;
				}
				return s;
			}
		}

		public virtual Context ApplicationContext => Application.Instance;

		/// <summary>
		/// This stub always gives this fixed name, whereas Android returns the package name of the
		/// installed app.
		/// </summary>
		public virtual string PackageName => "ca.dorsatra.alex";

		public virtual Java.IO.File FilesDir => new Java.IO.File (HostRuntime.FilesDir);

		public virtual Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager (this);

		public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;

		public virtual void StartActivity (Intent intent) => HostRuntime.Start (this, intent, HostRuntime.ActivityStarter);

		public virtual ComponentName StartService (Intent service)
		{
			HostRuntime.Start (this, service, HostRuntime.ServiceStarter);
			// This stub always returns null, whereas Android returns the component name of the
			// started service, or null only when no such service exists.
			return null;
		}
	}

	public class ContextWrapper : Context
	{
		public ContextWrapper () { }
		protected ContextWrapper (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
	}

	public class ClipData : Java.Lang.Object { }

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000,
		SingleTop = 0x20000000,
		ClearTop = 0x04000000,
		ClearTask = 0x00008000,
		NoHistory = 0x40000000,
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionDial = "android.intent.action.DIAL";

		Bundle extras;

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { ComponentType = type; }

		/// <summary>A copy (extras included), as Android takes when it keeps an intent.</summary>
		public Intent (Intent o)
		{
			Action = o.Action;
			Data = o.Data;
			Flags = o.Flags;
			ComponentType = o.ComponentType;
			if (o.extras != null)
				extras = new Bundle (o.extras);
		}

		/// <summary>The class of the component the intent starts (the managed Activity or Service type).</summary>
		public Type ComponentType { get; set; }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString ();
		/// <summary>
		/// Nothing sets a clip here, so this is always null, whereas Android returns whatever clip
		/// data was put on the intent.
		/// </summary>
		public ClipData ClipData => null;
		public ActivityFlags Flags { get; set; }

		/// <summary>A copy of the extras, or null when there are none.</summary>
		public Bundle Extras => extras == null ? null : new Bundle (extras);

		public Intent SetAction (string action) { Action = action; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }

		Intent Put (string name, object value)
		{
			extras = extras ?? new Bundle ();
			extras.Put (name, value);
			return this;
		}

		public Intent PutExtra (string name, string value) => Put (name, value);
		public Intent PutExtra (string name, string[] value) => Put (name, value);

		public string GetStringExtra (string name) => extras?.GetString (name);
		public string[] GetStringArrayExtra (string name) => extras?.GetStringArray (name);

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Action != null) parts.Add ("act=" + Action);
			if (Data != null) parts.Add ("dat=" + Data);
			if (Flags != 0) parts.Add ("flg=0x" + ((int) Flags).ToString ("x"));
			if (ComponentType != null) parts.Add ("cmp=" + ComponentType.Name);
			if (extras != null) parts.Add ("(has extras)");
			return "Intent { " + string.Join (" ", parts) + " }";
		}
	}
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		public static Resources System { get; } = new Resources ();
		public Android.Util.DisplayMetrics DisplayMetrics {
			get {
				var m = new Android.Util.DisplayMetrics ();
				new Android.Views.Display ().GetMetrics (m);
				return m;
			}
		}
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags
	{
	}

	public class PackageInfo : Java.Lang.Object
	{
		public int VersionCode { get; set; }
	}

	/// <summary>The installed app's package: its AndroidManifest.xml, embedded in the app's assembly (the context's).</summary>
	public class PackageManager : Java.Lang.Object
	{
		readonly Context context;

		public PackageManager (Context context) { this.context = context; }

		/// <summary>
		/// The package name and flags are ignored; it always reads the manifest embedded in the
		/// context's assembly, whereas Android looks up the named package and throws
		/// NameNotFoundException when it is not installed.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			var assembly = context.GetType ().Assembly;
			var name = assembly.GetManifestResourceNames ().First (n => n.EndsWith ("AndroidManifest.xml", StringComparison.Ordinal));
			using (var manifest = assembly.GetManifestResourceStream (name)) {
				var root = System.Xml.Linq.XDocument.Load (manifest).Root;
				return new PackageInfo { VersionCode = (int) root.Attribute ((System.Xml.Linq.XNamespace) "http://schemas.android.com/apk/res/android" + "versionCode") };
			}
		}
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		KeyboardHidden = 0x20,
		ScreenLayout = 0x100,
		ScreenSize = 0x400,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}
}
