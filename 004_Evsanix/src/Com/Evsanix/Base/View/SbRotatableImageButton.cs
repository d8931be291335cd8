/*
 * Binds the Java view com.evsanix.base.view.SbRotatableImageButton as a subclass of Android's
 * ImageView.
 */
using System;
using Android.Runtime;

namespace Com.Evsanix.Base.View {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.view']/class[@name='SbRotatableImageButton']"
	[global::Android.Runtime.Register ("com/evsanix/base/view/SbRotatableImageButton", DoNotGenerateAcw=true)]
	public partial class SbRotatableImageButton : global::Android.Widget.ImageView {

		/// <summary>
		/// Cached class handle, so FindClass looks the Java class up only on the first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/evsanix/base/view/SbRotatableImageButton", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java view instance through its JNI handle.
		/// </summary>
		protected SbRotatableImageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
