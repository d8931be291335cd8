using System;
using Android.Runtime;

namespace DraveLix.Android.Recognition {

	/// <summary>
	/// Base of the recognition objects that own native memory; each subclass releases it.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='NativeHandle']"
	[global::Android.Runtime.Register ("com/evsanix/recognition/NativeHandle", DoNotGenerateAcw=true)]
	public abstract partial class NativeHandle : global::Java.Lang.Object {

		protected NativeHandle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("release", "(J)V", "GetRelease_JHandler")]
		protected abstract void Release (long p0);
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Quadrilateral']"
	[global::Android.Runtime.Register ("com/evsanix/recognition/Quadrilateral", DoNotGenerateAcw=true)]
	public partial class Quadrilateral : global::Java.Lang.Object {

		protected Quadrilateral (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
