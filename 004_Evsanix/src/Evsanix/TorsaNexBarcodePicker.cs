/*
 * Binds the Java class com.bridetor.torsanex.TorsaNexBarcodePicker, a subclass of
 * DraveLix.Android.BarcodePicker, to C#. It creates the Java object from a Context, a string and
 * an int, then reads two values from it through JNI: the overlay, wrapped as ITorsaNexOverlay, and
 * a boolean. JNI method IDs are looked up lazily and cached in static fields. Every call branches
 * on whether the object is exactly this type or a C# subclass.
 */
using System;
using Android.Runtime;
using Android.Content;
using Evsanix.Interfaces;

namespace Evsanix {

	/// <summary>
	/// The picker view: a BarcodePicker that takes the app key at creation and shows a
	/// TorsaNexOverlay. Start, stop, pause and resume come from BarcodePicker; they reach this
	/// class's Java methods because ThresholdType names this type.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.bridetor.torsanex']/class[@name='TorsaNexBarcodePicker']"
	[global::Android.Runtime.Register ("com/bridetor/torsanex/TorsaNexBarcodePicker", DoNotGenerateAcw=true)]
	public partial class TorsaNexBarcodePicker : global::DraveLix.Android.BarcodePicker {

		/// <summary>
		/// The `new` modifier hides the base class's members of the same name, so calls made here
		/// resolve against this Java class. FindClass fills java_class_handle on first use and
		/// reuses it after that.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/bridetor/torsanex/TorsaNexBarcodePicker", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TorsaNexBarcodePicker); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java instance that already exists. The
		/// transfer argument says whether the wrapper takes over the reference.
		/// </summary>
		protected TorsaNexBarcodePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.bridetor.torsanex']/class[@name='TorsaNexBarcodePicker']/constructor[@name='TorsaNexBarcodePicker' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;I)V", "")]
		public unsafe TorsaNexBarcodePicker (Context p0, string p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor runs with IntPtr.Zero, so a non-zero Handle here means a Java
			// object is already attached, and no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The C# string becomes a JNI local reference. The finally block deletes it whether
			// construction succeeds or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				// For a C# subclass, creating the instance from GetType() makes the subclass's own
				// Java counterpart, so Java-side calls reach the subclass's overrides. Only the
				// exact type uses this class's constructor ID, which is cached after the first
				// lookup.
				if (GetType () != typeof (TorsaNexBarcodePicker)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Ljava/lang/String;I)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Ljava/lang/String;I)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_I == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;I)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_I, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_getOverlayView;
		/// <summary>
		/// `new` hides the base picker's OverlayView so that this one returns ITorsaNexOverlay. The
		/// returned local reference is handed to the wrapper through TransferLocalRef.
		/// </summary>
		public new virtual unsafe ITorsaNexOverlay OverlayView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.bridetor.torsanex']/class[@name='TorsaNexBarcodePicker']/method[@name='getOverlayView' and count(parameter)=0]"
			[Register ("getOverlayView", "()Lcom/bridetor/torsanex/interfaces/TorsaNexOverlay;", "GetGetOverlayViewHandler")]
			get {
				if (id_getOverlayView == IntPtr.Zero)
					id_getOverlayView = JNIEnv.GetMethodID (class_ref, "getOverlayView", "()Lcom/bridetor/torsanex/interfaces/TorsaNexOverlay;");
				// For a subclass, the call is non-virtual on ThresholdClass, which runs this
				// class's Java getOverlayView directly. That way an override which calls base does
				// not dispatch back into itself.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ITorsaNexOverlay> (JNIEnv.CallObjectMethod (Handle, id_getOverlayView), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ITorsaNexOverlay> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOverlayView", "()Lcom/bridetor/torsanex/interfaces/TorsaNexOverlay;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_isScanning;
		public virtual unsafe bool IsScanning {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.bridetor.torsanex']/class[@name='TorsaNexBarcodePicker']/method[@name='isScanning' and count(parameter)=0]"
			[Register ("isScanning", "()Z", "GetIsScanningHandler")]
			get {
				if (id_isScanning == IntPtr.Zero)
					id_isScanning = JNIEnv.GetMethodID (class_ref, "isScanning", "()Z");
				// Only the exact-type branch uses the cached ID. The subclass branch looks the
				// method ID up on ThresholdClass on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isScanning);
				else
					return JNIEnv.CallBooleanMethod (Handle, JNIEnv.GetMethodID (ThresholdClass, "isScanning", "()Z"));
			}
		}
	}
}
