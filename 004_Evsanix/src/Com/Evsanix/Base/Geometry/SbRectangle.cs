/*
 * Managed handle type for the Java class com.evsanix.base.geometry.SbRectangle, with no members of
 * its own here.
 */
using System;
using Android.Runtime;

namespace Com.Evsanix.Base.Geometry {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.geometry']/class[@name='SbRectangle']"
	[global::Android.Runtime.Register ("com/evsanix/base/geometry/SbRectangle", DoNotGenerateAcw=true)]
	public partial class SbRectangle : global::Java.Lang.Object {

		/// <summary>
		/// Wraps an existing Java instance through its JNI handle.
		/// </summary>
		protected SbRectangle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
