/*
 * Managed binding for the Java class com.evsanix.barcodepicker.internal.gui.ScanOverlayInternal,
 * an abstract overlay. Its Java setters for camera-switch and torch buttons, viewfinder shape and
 * colour, feedback toggles and generic properties are exposed as abstract methods. Each Register
 * attribute names the Java method, its JNI signature and the connector the runtime uses to route
 * calls. Managed code reaches a live Java object only through a subclass built from a JNI handle
 * with the protected constructor.
 */
using System;
using Android.Runtime;

namespace Com.Evsanix.Barcodepicker.Internal.Gui {

	/// <summary>
	/// The overlay base: a ScanOverlay whose settings the concrete overlay (ScanOverlayImpl) binds.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayInternal']"
	[global::Android.Runtime.Register ("com/evsanix/barcodepicker/internal/gui/ScanOverlayInternal", DoNotGenerateAcw=true)]
	public abstract class ScanOverlayInternal : global::DraveLix.Android.ScanOverlay {

		/// <summary>
		/// Declared new to hide the base overlay's handle. JNIEnv.FindClass fills it on the first
		/// read of class_ref and reuses it afterwards.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/evsanix/barcodepicker/internal/gui/ScanOverlayInternal", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the binding runtime tell this class apart from its
		/// subclasses when it dispatches Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScanOverlayInternal); }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer argument says whether this wrapper takes
		/// over the JNI reference or copies it.
		/// </summary>
		protected ScanOverlayInternal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// (Z)V is the JNI form of a Java method that takes one boolean and returns void. The
		/// Get..._ZHandler connector is the method the runtime asks for to route Java calls to an
		/// override.
		/// </summary>
		[Register ("setAutoFocusOnTapEnabled", "(Z)V", "GetSetAutoFocusOnTapEnabled_ZHandler")]
		public abstract void SetAutoFocusOnTapEnabled (bool p0);

		[Register ("setBeepEnabled", "(Z)V", "GetSetBeepEnabled_ZHandler")]
		public abstract void SetBeepEnabled (bool p0);

		[Register ("setCameraSwitchBackContentDescription", "(Ljava/lang/String;)V", "GetSetCameraSwitchBackContentDescription_Ljava_lang_String_Handler")]
		public abstract void SetCameraSwitchBackContentDescription (string p0);

		/// <summary>
		/// (IIII)V passes four Java ints in declared order, p0 through p3.
		/// </summary>
		[Register ("setCameraSwitchButtonMarginsAndSize", "(IIII)V", "GetSetCameraSwitchButtonMarginsAndSize_IIIIHandler")]
		public abstract void SetCameraSwitchButtonMarginsAndSize (int p0, int p1, int p2, int p3);

		[Register ("setCameraSwitchFrontContentDescription", "(Ljava/lang/String;)V", "GetSetCameraSwitchFrontContentDescription_Ljava_lang_String_Handler")]
		public abstract void SetCameraSwitchFrontContentDescription (string p0);

		/// <summary>
		/// Takes two Android bitmaps, which reach Java as references to android.graphics.Bitmap
		/// objects.
		/// </summary>
		[Register ("setCameraSwitchImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler")]
		public abstract void SetCameraSwitchImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1);

		/// <summary>
		/// Takes one Java int, so the visibility value is a plain number rather than a managed
		/// enum.
		/// </summary>
		[Register ("setCameraSwitchVisibility", "(I)V", "GetSetCameraSwitchVisibility_IHandler")]
		public abstract void SetCameraSwitchVisibility (int p0);

		[Register ("setGuiStyle", "(I)V", "GetSetGuiStyle_IHandler")]
		public abstract void SetGuiStyle (int p0);

		[Register ("setPinchToZoomEnabled", "(Z)V", "GetSetPinchToZoomEnabled_ZHandler")]
		public abstract void SetPinchToZoomEnabled (bool p0);

		[Register ("setPreviewMargins", "(II)V", "GetSetPreviewMargins_IIHandler")]
		public abstract void SetPreviewMargins (int p0, int p1);

		/// <summary>
		/// p0 is a Java String key, and the value must be a Java.Lang.Object, so managed values
		/// need wrapping as Java objects before the call.
		/// </summary>
		[Register ("setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetProperty_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public abstract void SetProperty (string p0, global::Java.Lang.Object p1);

		[Register ("setTorchButtonMarginsAndSize", "(IIII)V", "GetSetTorchButtonMarginsAndSize_IIIIHandler")]
		public abstract void SetTorchButtonMarginsAndSize (int p0, int p1, int p2, int p3);

		[Register ("setTorchEnabled", "(Z)V", "GetSetTorchEnabled_ZHandler")]
		public abstract void SetTorchEnabled (bool p0);

		[Register ("setTorchOffContentDescription", "(Ljava/lang/String;)V", "GetSetTorchOffContentDescription_Ljava_lang_String_Handler")]
		public abstract void SetTorchOffContentDescription (string p0);

		/// <summary>
		/// Both setTorchOffImage overloads bind the same Java method name, and the JNI signature
		/// (one bitmap or two) picks which one is called.
		/// </summary>
		[Register ("setTorchOffImage", "(Landroid/graphics/Bitmap;)V", "GetSetTorchOffImage_Landroid_graphics_Bitmap_Handler")]
		public abstract void SetTorchOffImage (global::Android.Graphics.Bitmap p0);

		[Register ("setTorchOffImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler")]
		public abstract void SetTorchOffImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1);

		[Register ("setTorchOnContentDescription", "(Ljava/lang/String;)V", "GetSetTorchOnContentDescription_Ljava_lang_String_Handler")]
		public abstract void SetTorchOnContentDescription (string p0);

		[Register ("setTorchOnImage", "(Landroid/graphics/Bitmap;)V", "GetSetTorchOnImage_Landroid_graphics_Bitmap_Handler")]
		public abstract void SetTorchOnImage (global::Android.Graphics.Bitmap p0);

		[Register ("setTorchOnImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler")]
		public abstract void SetTorchOnImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1);

		[Register ("setVibrateEnabled", "(Z)V", "GetSetVibrateEnabled_ZHandler")]
		public abstract void SetVibrateEnabled (bool p0);

		[Register ("setViewFinderActive", "(Z)V", "GetSetViewFinderActive_ZHandler")]
		public abstract void SetViewFinderActive (bool p0);

		/// <summary>
		/// Takes an android.graphics.PointF, a pair of float coordinates.
		/// </summary>
		[Register ("setViewfinderCenter", "(Landroid/graphics/PointF;)V", "GetSetViewfinderCenter_Landroid_graphics_PointF_Handler")]
		public abstract void SetViewfinderCenter (global::Android.Graphics.PointF p0);

		/// <summary>
		/// (FFF)V takes three Java floats, p0 to p2 in order, and SetViewfinderDecodedColor below
		/// takes the same shape.
		/// </summary>
		[Register ("setViewfinderColor", "(FFF)V", "GetSetViewfinderColor_FFFHandler")]
		public abstract void SetViewfinderColor (float p0, float p1, float p2);

		[Register ("setViewfinderDecodedColor", "(FFF)V", "GetSetViewfinderDecodedColor_FFFHandler")]
		public abstract void SetViewfinderDecodedColor (float p0, float p1, float p2);

		/// <summary>
		/// (FFFF)V takes four floats in declared order.
		/// </summary>
		[Register ("setViewfinderDimension", "(FFFF)V", "GetSetViewfinderDimension_FFFFHandler")]
		public abstract void SetViewfinderDimension (float p0, float p1, float p2, float p3);

		/// <summary>
		/// (FF)V takes two floats, and the portrait variant below uses the same signature.
		/// </summary>
		[Register ("setViewfinderLandscapeDimension", "(FF)V", "GetSetViewfinderLandscapeDimension_FFHandler")]
		public abstract void SetViewfinderLandscapeDimension (float p0, float p1);

		[Register ("setViewfinderPortraitDimension", "(FF)V", "GetSetViewfinderPortraitDimension_FFHandler")]
		public abstract void SetViewfinderPortraitDimension (float p0, float p1);
	}
}
