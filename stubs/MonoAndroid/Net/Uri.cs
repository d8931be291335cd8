// Stand-in for the Android runtime (Mono.Android): Android.Net (Uri, ConnectivityManager, NetworkInfo).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri (string text) { this.text = text; }

		public static Uri Parse (string uriString) => uriString == null ? null : new Uri (uriString);

		/// <summary>The scheme: what stands before the first ':' when no '/', '?' or '#' comes first.</summary>
		public string Scheme {
			get {
				int c = text.IndexOf (':');
				return c > 0 && text.IndexOfAny (new[] { '/', '?', '#' }, 0, c) < 0 ? text.Substring (0, c) : null;
			}
		}

		string SchemeSpecificPart {
			get {
				var s = Scheme == null ? text : text.Substring (Scheme.Length + 1);
				int h = s.IndexOf ('#');
				return h < 0 ? s : s.Substring (0, h);
			}
		}

		/// <summary>A relative URI, or one whose scheme-specific part starts with '/'.</summary>
		public bool IsHierarchical => Scheme == null || SchemeSpecificPart.StartsWith ("/", StringComparison.Ordinal);

		string EncodedQuery {
			get {
				var s = SchemeSpecificPart;
				int q = s.IndexOf ('?');
				return q < 0 ? null : s.Substring (q + 1);
			}
		}

		IEnumerable<string> RawValues (string key)
		{
			if (!IsHierarchical)
				throw new NotSupportedException ("This isn't a hierarchical URI.");
			return (EncodedQuery?.Split ('&') ?? new string [0])
				.Select (p => p.Split (new[] { '=' }, 2))
				.Where (p => System.Uri.UnescapeDataString (p [0]) == key)
				.Select (p => p.Length > 1 ? p [1] : "");
		}

		/// <summary>Every value of the query parameter, decoded, in order; empty when the key is absent.</summary>
		public IList<string> GetQueryParameters (string key) => RawValues (key).Select (System.Uri.UnescapeDataString).ToList ();

		public override string ToString () => text;
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo ();
	}

	public class NetworkInfo : Java.Lang.Object
	{
		/// <summary>The device's network is up.</summary>
		public bool IsConnected => Android.App.HostRuntime.NetworkConnected;
	}
}
