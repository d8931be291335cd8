// Stand-in for the barcode scanner device: the scanning SDK's Java side (the picker and its overlay, answering their JNI calls) and the camera, which "sees" the codes the host hands to Scan.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;
using Android.Views;

namespace Evsanix.Device
{
	public static class EvsanixDevice
	{
		const string PickerClass = "com/bridetor/torsanex/TorsaNexBarcodePicker";
		const string OverlayClass = "com/evsanix/barcodepicker/internal/gui/ScanOverlayImpl";

		class Picker
		{
			public IntPtr Overlay;
			public bool Scanning;
		}

		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, Picker> pickers = new Dictionary<IntPtr, Picker> ();
		static readonly Dictionary<IntPtr, List<IntPtr>> listeners = new Dictionary<IntPtr, List<IntPtr>> ();
		static IntPtr front;
		static bool installed;

		/// <summary>Puts the SDK's Java classes on the device (JNIEnv's class table); call once at start, before a picker is made.</summary>
		public static void Install ()
		{
			lock (gate) {
				if (installed)
					return;
				installed = true;
			}
			JNIEnv.RegisterClass (PickerClass, PickerMethod, "com/evsanix/barcodepicker/BarcodePicker");
			JNIEnv.RegisterClass (OverlayClass, OverlayMethod, "com/bridetor/torsanex/interfaces/TorsaNexOverlay",
				"com/evsanix/barcodepicker/ScanOverlay", "com/evsanix/barcodepicker/internal/gui/ScanOverlayInternal");
		}

		/// <summary>The picker on screen (the newest) sees each code: while it is scanning, each listener of its overlay gets didScanBarcode(code, symbology). False when no picker is scanning.</summary>
		public static bool Scan (string code, string symbology = "code128")
		{
			Install ();
			List<IntPtr> targets;
			lock (gate) {
				if (!pickers.TryGetValue (front, out var p) || !p.Scanning)
					return false;
				targets = listeners.TryGetValue (p.Overlay, out var l) ? l.ToList () : new List<IntPtr> ();
			}
			foreach (var listener in targets)
				CallPeer (listener, "didScanBarcode", new object[] { code, symbology });
			return true;
		}

		/// <summary>A Java call on a managed listener: reaches the method that [Register] binds to that Java name.</summary>
		static void CallPeer (IntPtr handle, string javaName, object[] args)
		{
			var peer = JNIEnv.GetPeer (handle);
			if (peer == null)
				return;
			var type = peer.GetType ();
			var method = type.GetInterfaces ()
				.SelectMany (i => i.GetMethods ())
				.FirstOrDefault (m => m.GetCustomAttribute<RegisterAttribute> ()?.Name == javaName && m.GetParameters ().Length == args.Length);
			try {
				method?.Invoke (peer, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static object PickerMethod (IntPtr self, string name, string signature, JValue[] args)
		{
			lock (gate) {
				pickers.TryGetValue (self, out var p);
				switch (name) {
				case "<init>":
					// The app key (args [1]) is kept by nothing: the device checks no licence.
					p = new Picker { Overlay = JNIEnv.NewObject (OverlayClass) };
					pickers [self] = p;
					listeners [p.Overlay] = new List<IntPtr> ();
					front = self;
					break;
				case "getOverlayView":
					return p?.Overlay;
				case "isScanning":
					return p != null && p.Scanning;
				case "startScanning":
				case "resumeScanning":
					if (p != null)
						p.Scanning = true;
					break;
				case "stopScanning":
				case "pauseScanning":
					if (p != null)
						p.Scanning = false;
					break;
				}
				if (name != "<init>")
					return null;
			}
			// The overlay is drawn inside the picker.
			var overlay = Java.Lang.Object.GetObject<View> (pickers [self].Overlay, JniHandleOwnership.DoNotTransfer);
			(JNIEnv.GetPeer (self) as ViewGroup)?.AddView (overlay);
			return null;
		}

		static object OverlayMethod (IntPtr self, string name, string signature, JValue[] args)
		{
			lock (gate) {
				if (!listeners.TryGetValue (self, out var list))
					return null;
				switch (name) {
				case "addListener":
					if (args [0].L != IntPtr.Zero && !list.Contains (args [0].L))
						list.Add (args [0].L);
					break;
				case "removeListener":
					list.Remove (args [0].L);
					break;
				case "removeAllListenes":
					list.Clear ();
					break;
				}
				return null;
			}
		}
	}
}
