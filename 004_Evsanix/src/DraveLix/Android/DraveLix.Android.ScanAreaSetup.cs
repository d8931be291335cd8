/*
 * Exposes one static Java call that takes an Android Context, a Matrix and a ScanSettings and
 * returns a ScanAreaSettings wrapper. It also has the constructors for creating or wrapping a Java
 * instance. The Java class and the method ID are each looked up once and cached in static fields,
 * so every call after the first goes straight to CallStaticObjectMethod.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

	namespace DraveLix.Android {
		[global::Android.Runtime.Register ("com/evsanix/barcodepicker/ScanAreaSetup", DoNotGenerateAcw=true)]
		public class ScanAreaSetup : global::Java.Lang.Object {


			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/evsanix/barcodepicker/ScanAreaSetup", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ScanAreaSetup); }
			}

			protected ScanAreaSetup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSetup']/constructor[@name='ScanAreaSetup' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ScanAreaSetup () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java object is already attached, so none is created
				// here.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass is created from its own Java type so that Java sees the
					// subclass rather than the base class.
					if (GetType () != typeof (ScanAreaSetup)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static IntPtr id_getTransformedScanAreaSettings_Landroid_content_Context_Landroid_graphics_Matrix_Lcom_evsanix_barcodepicker_ScanSettings_;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSetup']/method[@name='getTransformedScanAreaSettings' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.graphics.Matrix'] and parameter[3][@type='com.evsanix.barcodepicker.ScanSettings']]"
			[global::Android.Runtime.Register ("getTransformedScanAreaSettings", "(Landroid/content/Context;Landroid/graphics/Matrix;Lcom/evsanix/barcodepicker/ScanSettings;)Lcom/evsanix/barcodepicker/ScanAreaSettings;", "")]
			public static unsafe global::DraveLix.Android.ScanAreaSettings GetTransformedScanAreaSettings (global::Android.Content.Context p0, global::Android.Graphics.Matrix p1, global::DraveLix.Android.ScanSettings p2)
			{
				if (id_getTransformedScanAreaSettings_Landroid_content_Context_Landroid_graphics_Matrix_Lcom_evsanix_barcodepicker_ScanSettings_ == IntPtr.Zero)
					id_getTransformedScanAreaSettings_Landroid_content_Context_Landroid_graphics_Matrix_Lcom_evsanix_barcodepicker_ScanSettings_ = JNIEnv.GetStaticMethodID (class_ref, "getTransformedScanAreaSettings", "(Landroid/content/Context;Landroid/graphics/Matrix;Lcom/evsanix/barcodepicker/ScanSettings;)Lcom/evsanix/barcodepicker/ScanAreaSettings;");
				try {
					// The three JValues must follow the order of the parameter types in the JNI
					// signature (Context, Matrix, ScanSettings), because JNI matches arguments by
					// position, not by type.
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					__args [2] = new JValue (p2);
					// The returned local reference is taken over by the ScanAreaSettings wrapper,
					// so the caller gets a managed object it owns; a null Java result comes back
					// as null.
					return global::Java.Lang.Object.GetObject<DraveLix.Android.ScanAreaSettings> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getTransformedScanAreaSettings_Landroid_content_Context_Landroid_graphics_Matrix_Lcom_evsanix_barcodepicker_ScanSettings_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}
	}
