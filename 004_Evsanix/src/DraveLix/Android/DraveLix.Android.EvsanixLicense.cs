/*
 * Lets managed code create Java-backed instances of the license class and read or write its static
 * app key through JNI. Accessors resolve class_ref first, which caches the Java class in
 * java_class_handle. Method IDs are looked up on first use and kept in static fields.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

	namespace DraveLix.Android {
		/// <summary>
		/// Binds the Java class EvsanixLicense; the app key lives in static Java state, so it is
		/// shared across all instances.
		/// </summary>
		[global::Android.Runtime.Register ("com/evsanix/barcodepicker/EvsanixLicense", DoNotGenerateAcw=true)]
		public class EvsanixLicense : global::Java.Lang.Object {


			internal static IntPtr java_class_handle;
			/// <summary>
			/// FindClass stores the resolved class in java_class_handle through the ref argument,
			/// so later reads reuse it instead of searching again.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/evsanix/barcodepicker/EvsanixLicense", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (EvsanixLicense); }
			}

			protected EvsanixLicense (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='EvsanixLicense']/constructor[@name='EvsanixLicense' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe EvsanixLicense () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java object is already attached, for example when Java
				// created it first and the runtime is building the managed peer, so a second one
				// must not be made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs its own Java type, so the object is created from
					// GetType() rather than from the base Java class, letting Java calls reach the
					// subclass.
					if (GetType () != typeof (EvsanixLicense)) {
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

			static IntPtr id_getAppKey;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='EvsanixLicense']/method[@name='getAppKey' and count(parameter)=0]"
			public static unsafe string AppKey {
				[global::Android.Runtime.Register ("getAppKey", "()Ljava/lang/String;", "GetGetAppKeyHandler")]
				get {
					if (id_getAppKey == IntPtr.Zero)
						id_getAppKey = JNIEnv.GetStaticMethodID (class_ref, "getAppKey", "()Ljava/lang/String;");
					try {
						// TransferLocalRef lets GetString free the returned local reference once
						// its characters are copied into a .NET string.
						return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppKey), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				[global::Android.Runtime.Register ("setAppKey", "(Ljava/lang/String;)V", "GetSetAppKey_Ljava_lang_String_Handler")]
				set {
					if (id_setAppKey_Ljava_lang_String_ == IntPtr.Zero)
						id_setAppKey_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setAppKey", "(Ljava/lang/String;)V");
					// The Java string is a local reference that must be freed; the finally block
					// deletes it even when the Java call throws, so repeated sets do not fill the
					// local reference table.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_value);
						JNIEnv.CallStaticVoidMethod (class_ref, id_setAppKey_Ljava_lang_String_, __args);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr id_setAppKey_Ljava_lang_String_;
		}
	}
