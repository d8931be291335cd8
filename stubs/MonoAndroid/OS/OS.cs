// Stand-in for the Android runtime (Mono.Android): Android.OS (Bundle, Build, IBinder), Android.Util, Android.Text.Util, Android.Media, Android.Webkit and Android.Service.Notification.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
	/// <summary>
	/// Mimics Android.OS and nearby namespaces with in-memory values; unlike Android, the Bundle
	/// copy constructor clones array values instead of sharing them, and Build.VERSION.SdkInt can
	/// be set.
	/// </summary>
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> map = new Dictionary<string, object> ();

		public Bundle () { }
		public Bundle (Bundle b) { foreach (var kv in b.map) map [kv.Key] = kv.Value is Array a ? a.Clone () : kv.Value; }

		internal void Put (string key, object value) => map [key] = value;
		public object Get (string key) => map.TryGetValue (key, out var v) ? v : null;
		public bool ContainsKey (string key) => map.ContainsKey (key);
		public ICollection<string> KeySet () => map.Keys.ToList ();

		public void PutString (string key, string value) => Put (key, value);

		public string GetString (string key) => Get (key) as string;
		public string[] GetStringArray (string key) => Get (key) as string[];

		public override string ToString ()
		{
			return "Bundle[{" + string.Join (", ", map.Select (kv => kv.Key + "=" + (kv.Value is string[] a ? "[" + string.Join (", ", a) + "]" : kv.Value))) + "}]";
		}
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		M = 23,
		N = 24,
		O = 26,
	}

	public static class Build
	{
		public static class VERSION
		{
			/// <summary>The API level of the device the app runs on.</summary>
			public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.O;
		}
	}

	public interface IBinder : Android.Runtime.IJavaObject { }

	public class Binder : Java.Lang.Object, IBinder { }
}

namespace Android.Util
{
	public static class Log
	{
		public static int Info (string tag, string msg) => Write ("I", tag, msg);
		public static int Debug (string tag, string msg) => Write ("D", tag, msg);
		public static int Error (string tag, string msg) => Write ("E", tag, msg);

		/// <summary>
		/// Writes to the console instead of logcat and always returns 0, where Android's Log
		/// returns the number of bytes written.
		/// </summary>
		static int Write (string level, string tag, string msg)
		{
			Console.WriteLine (level + "/" + tag + ": " + msg);
			return 0;
		}
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Density { get; set; }
	}

	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
	}
}

namespace Android.Text.Util
{
	[Flags]
	public enum MatchOptions
	{
		WebUrls = 1,
		EmailAddresses = 2,
		PhoneNumbers = 4,
		MapAddresses = 8,
		All = 15,
	}
}

namespace Android.Media
{
	public enum Stream
	{
		Notification = 5,
	}
}

namespace Android.Webkit
{
	public interface IValueCallback : Android.Runtime.IJavaObject
	{
		void OnReceiveValue (Java.Lang.Object value);
	}

	/// <summary>The web views' cookies; the web view itself is the host's, so there are none here to remove.</summary>
	public class CookieManager : Java.Lang.Object
	{
		public static CookieManager Instance { get; } = new CookieManager ();

		public void RemoveAllCookies (IValueCallback callback) { }
	}
}

namespace Android.Service.Notification
{
	public class StatusBarNotification : Java.Lang.Object
	{
		public StatusBarNotification (string tag, int id, Android.App.Notification notification)
		{
			Tag = tag;
			Id = id;
			Notification = notification;
		}

		public string Tag { get; }
		public int Id { get; }
		public Android.App.Notification Notification { get; }
	}
}
