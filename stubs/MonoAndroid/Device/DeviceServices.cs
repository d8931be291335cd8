// Stand-in for the Android runtime (Mono.Android): what the device answers, read from the host's settings: the locale
// (Java.Util.Locale; ALEX_DEVICE_LANGUAGE, else LANG), the GPS fix (Android.Locations; ALEX_GPS_POSITION,
// "latitude,longitude", unset: none) and the permission names (Android.Manifest).
using System;
using System.Globalization;

namespace Java.Util
{
	public class Locale : Java.Lang.Object
	{
		public Locale (string language) { Language = language; }

		/// <summary>The ISO language code, e.g. "fr" for fr_CA.</summary>
		public string Language { get; }

		/// <summary>The device's locale: the language of ALEX_DEVICE_LANGUAGE, else of LANG (e.g. fr_CA.UTF-8); the C locale is English.</summary>
		public static Locale Default { get; set; } = FromSetting (Environment.GetEnvironmentVariable ("ALEX_DEVICE_LANGUAGE"))
			?? FromSetting (Environment.GetEnvironmentVariable ("LANG")) ?? new Locale ("en");

		static Locale FromSetting (string setting)
		{
			string language = (setting ?? "").Split ('_', '-', '.', '@') [0].ToLowerInvariant ();
			return language == "" ? null : new Locale (language == "c" || language == "posix" ? "en" : language);
		}
	}
}

namespace Android.Locations
{
	public class Location : Java.Lang.Object
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";

		/// <summary>The GPS provider's fix: ALEX_GPS_POSITION ("latitude,longitude"); null when there is none.</summary>
		public Location GetLastKnownLocation (string provider)
		{
			var fix = (Environment.GetEnvironmentVariable ("ALEX_GPS_POSITION") ?? "").Split (',');
			double latitude, longitude;
			if (provider == GpsProvider && fix.Length == 2
				&& double.TryParse (fix [0], NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
				&& double.TryParse (fix [1], NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
				return new Location { Latitude = latitude, Longitude = longitude };
			return null;
		}
	}
}

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
		}
	}
}
