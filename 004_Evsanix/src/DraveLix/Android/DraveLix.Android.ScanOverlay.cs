using System;
using Android.Runtime;
using Android.Widget;

namespace DraveLix.Android {

	/// <summary>
	/// The view drawn over the camera picture: a RelativeLayout, so the app can add its own views
	/// to it.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanOverlay']"
	[Register ("com/evsanix/barcodepicker/ScanOverlay", DoNotGenerateAcw = true)]
	public abstract partial class ScanOverlay : RelativeLayout {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/evsanix/barcodepicker/ScanOverlay", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (ScanOverlay); }
		}

		protected ScanOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanSettings']"
	[Register ("com/evsanix/barcodepicker/ScanSettings", DoNotGenerateAcw = true)]
	public partial class ScanSettings : Java.Lang.Object {

		protected ScanSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
