/*
 * Exposes the static methods of a Java utility class to C# through JNI. Each wrapper gets the
 * class handle from class_ref, looks up its method ID once and caches it in a static field, packs
 * its arguments into a stack-allocated JValue array, and calls the JNIEnv.CallStatic*Method that
 * matches the Java return type. The class handle and every method ID live in static fields shared
 * by all callers, so each is resolved at most once before being reused. The public constructor
 * builds a new Java object unless a peer is already attached, and it takes a separate path for
 * subclasses.
 */
using System;
using Android.Runtime;

namespace Evsanix.BaseSys {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']"
	[global::Android.Runtime.Register ("com/evsanix/base/system/SbSystemUtils", DoNotGenerateAcw=true)]
	public class SbSystemUtils : global::Java.Lang.Object {
		/// <summary>
		/// Stays zero until class_ref is first read. JNIEnv.FindClass then fills it through the ref
		/// argument, and later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Because the cache field is passed by ref, FindClass searches by name only while
				// the field is still zero. After that it returns the stored handle.
				return JNIEnv.FindClass ("com/evsanix/base/system/SbSystemUtils", ref java_class_handle);
			}
		}

		/// <summary>
		/// These two overrides report which Java class and managed type this wrapper binds, for the
		/// Java.Lang.Object base to read.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SbSystemUtils); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists. transfer tells the base whether it takes
		/// ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected SbSystemUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the cached ID of the no-argument Java constructor. Only the exact-type path below
		/// sets and uses it.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/constructor[@name='SbSystemUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public SbSystemUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached, so returning here keeps a
			// second Java object from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a subclass, the Java instance is created from the Java type registered for
				// GetType(), so it matches the subclass rather than this class. id_ctor belongs to
				// this class, which is why it is not used on this path.
				if (GetType () != typeof (SbSystemUtils)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance only allocates, and FinishCreateInstance runs the
					// constructor. Splitting them lets SetHandle attach the managed peer before
					// the Java constructor body runs.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is looked up only on the first exact-type construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef makes this wrapper own the local reference that
				// StartCreateInstance returns.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Each wrapped method has one static ID field like this one. It stays zero until the
		/// method's first call.
		/// </summary>
		static IntPtr id_getAvailableSpaceInBytes_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='getAvailableSpaceInBytes' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[global::Android.Runtime.Register ("getAvailableSpaceInBytes", "(Ljava/io/File;)J", "")]
		public unsafe static long GetAvailableSpaceInBytes (global::Java.IO.File p0)
		{
			// The name and the JNI signature "(Ljava/io/File;)J" must match the Java declaration
			// exactly. Otherwise GetStaticMethodID fails and no call can be made.
			if (id_getAvailableSpaceInBytes_Ljava_io_File_ == IntPtr.Zero)
				id_getAvailableSpaceInBytes_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "getAvailableSpaceInBytes", "(Ljava/io/File;)J");
			// There is one slot per Java parameter. Stack memory is released on return, so a call
			// allocates nothing on the heap.
			JValue* __args = stackalloc JValue [1];
			// JValue(p0) carries the JNI handle of the Java file object.
			__args [0] = new JValue (p0);
			// The Java long comes back as a C# long with no conversion on this side.
			long __ret = JNIEnv.CallStaticLongMethod  (class_ref, id_getAvailableSpaceInBytes_Ljava_io_File_, __args);
			return __ret;
		}

		/// <summary>
		/// Follows the same pattern as GetAvailableSpaceInBytes but calls a different Java method.
		/// Any unit conversion happens in the Java code.
		/// </summary>
		static IntPtr id_getAvailableSpaceInGB_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='getAvailableSpaceInGB' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[global::Android.Runtime.Register ("getAvailableSpaceInGB", "(Ljava/io/File;)J", "")]
		public unsafe static long GetAvailableSpaceInGB (global::Java.IO.File p0)
		{
			// This has its own cached ID, separate from the other size methods, because each Java
			// method has a distinct ID.
			if (id_getAvailableSpaceInGB_Ljava_io_File_ == IntPtr.Zero)
				id_getAvailableSpaceInGB_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "getAvailableSpaceInGB", "(Ljava/io/File;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			long __ret = JNIEnv.CallStaticLongMethod  (class_ref, id_getAvailableSpaceInGB_Ljava_io_File_, __args);
			return __ret;
		}

		/// <summary>
		/// Same single-File, long-returning pattern as the other space queries.
		/// </summary>
		static IntPtr id_getAvailableSpaceInKB_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='getAvailableSpaceInKB' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[global::Android.Runtime.Register ("getAvailableSpaceInKB", "(Ljava/io/File;)J", "")]
		public unsafe static long GetAvailableSpaceInKB (global::Java.IO.File p0)
		{
			if (id_getAvailableSpaceInKB_Ljava_io_File_ == IntPtr.Zero)
				id_getAvailableSpaceInKB_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "getAvailableSpaceInKB", "(Ljava/io/File;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			long __ret = JNIEnv.CallStaticLongMethod  (class_ref, id_getAvailableSpaceInKB_Ljava_io_File_, __args);
			return __ret;
		}

		/// <summary>
		/// Same pattern as the other space queries, with its own cached ID.
		/// </summary>
		static IntPtr id_getAvailableSpaceInMB_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='getAvailableSpaceInMB' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[global::Android.Runtime.Register ("getAvailableSpaceInMB", "(Ljava/io/File;)J", "")]
		public unsafe static long GetAvailableSpaceInMB (global::Java.IO.File p0)
		{
			if (id_getAvailableSpaceInMB_Ljava_io_File_ == IntPtr.Zero)
				id_getAvailableSpaceInMB_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "getAvailableSpaceInMB", "(Ljava/io/File;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			long __ret = JNIEnv.CallStaticLongMethod  (class_ref, id_getAvailableSpaceInMB_Ljava_io_File_, __args);
			return __ret;
		}

		/// <summary>
		/// Takes an Android Context and returns the Java int as is.
		/// </summary>
		static IntPtr id_getDeviceDefaultOrientation_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='getDeviceDefaultOrientation' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getDeviceDefaultOrientation", "(Landroid/content/Context;)I", "")]
		public unsafe static int GetDeviceDefaultOrientation (global::Android.Content.Context p0)
		{
			if (id_getDeviceDefaultOrientation_Landroid_content_Context_ == IntPtr.Zero)
				id_getDeviceDefaultOrientation_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getDeviceDefaultOrientation", "(Landroid/content/Context;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The int is passed through without being mapped to any managed enum or range check.
			int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getDeviceDefaultOrientation_Landroid_content_Context_, __args);
			return __ret;
		}

		/// <summary>
		/// Same Context-to-int pattern as GetDeviceDefaultOrientation, with its own cached ID.
		/// </summary>
		static IntPtr id_getDisplayRotation_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='getDisplayRotation' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getDisplayRotation", "(Landroid/content/Context;)I", "")]
		public unsafe static int GetDisplayRotation (global::Android.Content.Context p0)
		{
			if (id_getDisplayRotation_Landroid_content_Context_ == IntPtr.Zero)
				id_getDisplayRotation_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getDisplayRotation", "(Landroid/content/Context;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getDisplayRotation_Landroid_content_Context_, __args);
			return __ret;
		}

		/// <summary>
		/// Returns a Java object instead of a primitive, so the result must be wrapped.
		/// </summary>
		static IntPtr id_getDisplaySize_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='getDisplaySize' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getDisplaySize", "(Landroid/content/Context;)Landroid/graphics/Point;", "")]
		public unsafe static global::Android.Graphics.Point GetDisplaySize (global::Android.Content.Context p0)
		{
			if (id_getDisplaySize_Landroid_content_Context_ == IntPtr.Zero)
				id_getDisplaySize_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getDisplaySize", "(Landroid/content/Context;)Landroid/graphics/Point;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// GetObject takes the returned local reference under TransferLocalRef and yields a
			// Point wrapper that owns it. A zero reference from Java yields null.
			global::Android.Graphics.Point __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDisplaySize_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// The JNI signature ends in Z, so the call returns a boolean.
		/// </summary>
		static IntPtr id_isDisplayLandscape_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='isDisplayLandscape' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isDisplayLandscape", "(Landroid/content/Context;)Z", "")]
		public unsafe static bool IsDisplayLandscape (global::Android.Content.Context p0)
		{
			if (id_isDisplayLandscape_Landroid_content_Context_ == IntPtr.Zero)
				id_isDisplayLandscape_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "isDisplayLandscape", "(Landroid/content/Context;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// CallStaticBooleanMethod turns the JNI jboolean into a C# bool.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isDisplayLandscape_Landroid_content_Context_, __args);
			return __ret;
		}

		/// <summary>
		/// This is the only wrapper here that takes two arguments.
		/// </summary>
		static IntPtr id_pxFromDp_Landroid_content_Context_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.system']/class[@name='SbSystemUtils']/method[@name='pxFromDp' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("pxFromDp", "(Landroid/content/Context;I)I", "")]
		public unsafe static int PxFromDp (global::Android.Content.Context p0, int p1)
		{
			if (id_pxFromDp_Landroid_content_Context_I == IntPtr.Zero)
				id_pxFromDp_Landroid_content_Context_I = JNIEnv.GetStaticMethodID (class_ref, "pxFromDp", "(Landroid/content/Context;I)I");
			// Two slots are used, and their order must follow the signature
			// "(Landroid/content/Context;I)I": the Context is slot 0 and the int is slot 1.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Whatever int the Java method returns is passed straight back.
			int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_pxFromDp_Landroid_content_Context_I, __args);
			return __ret;
		}

	}
}
