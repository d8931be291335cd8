/*
 * Exposes the Java class com/evsanix/barcodepicker/internal/gui/ScanOverlayImpl to managed code
 * through JNI, and calls run both ways. Each managed member finds and caches a Java method ID,
 * packs its arguments into JValue slots and calls the Java method. Each static n_ callback takes a
 * call from Java, turns the raw handles back into managed objects and passes them to the virtual
 * managed member, so a managed subclass override runs. Static caches of method IDs, a field ID,
 * callback delegates and the class handle are shared by all instances and filled on first use. The
 * SearchBar event puts a managed event over AddSearchBarListener through one weakly held
 * implementor.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;

using Android.Graphics;

namespace Com.Evsanix.Barcodepicker.Internal.Gui {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']"
	[global::Android.Runtime.Register ("com/evsanix/barcodepicker/internal/gui/ScanOverlayImpl", DoNotGenerateAcw=true)]
	public class ScanOverlayImpl : global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayInternal, global::Evsanix.Interfaces.ITorsaNexOverlay {

		/// <summary>
		/// Holds int constants tied by Register to Java static fields: CameraSwitchNever 0,
		/// CameraSwitchOnTablet 1 and CameraSwitchAlways 2, then GuiStyleDefault 0 and
		/// GuiStyleLaser 1. They are C# consts, so their values are copied into every assembly that
		/// uses them at build time; a caller compiled against other values keeps those until it is
		/// rebuilt.
		/// </summary>
		public static class InterfaceConsts {
			#pragma warning disable 0414
			/// <summary>
			/// The Register string is the Java field name this constant stands for. The managed
			/// name may differ, as CameraSwitchAlways does here.
			/// </summary>
			[Register ("CAMERA_SWITCH_ALWAYS")]
			public const int CameraSwitchAlways = 2;
			/// <summary>
			/// Zero is also the value of GuiStyleDefault below. Both groups are plain int, so the
			/// compiler cannot catch a camera-switch value passed where a GUI style is meant.
			/// </summary>
			[Register ("CAMERA_SWITCH_NEVER")]
			public const int CameraSwitchNever = 0;
			[Register ("CAMERA_SWITCH_ON_TABLET")]
			public const int CameraSwitchOnTablet = 1;
			/// <summary>
			/// SetGuiStyle passes any int it gets through the (I)V signature with no range check on
			/// the managed side, so values beyond 0 and 1 still reach Java.
			/// </summary>
			[Register ("GUI_STYLE_LASER")]
			public const int GuiStyleLaser = 1;
			[Register ("GUI_STYLE_DEFAULT")]
			public const int GuiStyleDefault = 0;
			#pragma warning restore 0414
		}

		/// <summary>
		/// Cached JNI field ID for the Java instance field mLandscapeToViewTransform. IntPtr.Zero
		/// means it has not been looked up yet. Field IDs belong to the class, not to one object,
		/// so one value serves both accessors for all instances.
		/// </summary>
		static IntPtr mLandscapeToViewTransform_jfieldId;

		/// <summary>
		/// Reads and writes the Java field straight through JNI, not through a Java method. No Java
		/// getter or setter logic runs, and a managed override of LandscapeToViewTransform is not
		/// used here.
		/// </summary>
		[Register ("mLandscapeToViewTransform")]
		protected global::Android.Graphics.Matrix MLandscapeToViewTransform {
			get {
				// Looked up lazily against class_ref. The descriptor Landroid/graphics/Matrix;
				// must match the declared Java type of the field exactly, or GetFieldID fails.
				if (mLandscapeToViewTransform_jfieldId == IntPtr.Zero)
					mLandscapeToViewTransform_jfieldId = JNIEnv.GetFieldID (class_ref, "mLandscapeToViewTransform", "Landroid/graphics/Matrix;");
				// GetObjectField returns a new local reference to the Matrix, or a null handle
				// when the Java field is null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mLandscapeToViewTransform_jfieldId);
				// TransferLocalRef gives that local reference to the returned wrapper, which takes
				// over releasing it. With DoNotTransfer, each read would leave one extra local
				// reference alive.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter repeats the lazy lookup because either accessor may run first. Both
				// write the same static, so two threads racing here only repeat the same work.
				if (mLandscapeToViewTransform_jfieldId == IntPtr.Zero)
					mLandscapeToViewTransform_jfieldId = JNIEnv.GetFieldID (class_ref, "mLandscapeToViewTransform", "Landroid/graphics/Matrix;");
				// Makes a local JNI reference for the managed Matrix so SetField has a handle to
				// store.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Once stored, the Java field keeps its own reference to the Matrix, so the
					// local one can go.
					JNIEnv.SetField (Handle, mLandscapeToViewTransform_jfieldId, native_value);
				} finally {
					// Runs even when SetField throws, so a failed write does not leak the local
					// reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cache for the Java class handle. The new modifier hides the inherited field of the same
		/// name, so this type keeps its own handle for ScanOverlayImpl and does not reuse the base
		/// type's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				// FindClass resolves the class on first use and stores it in java_class_handle
				// through the ref parameter. Later reads return the cached handle. The method ID
				// lookups in this class go through this property.
				return JNIEnv.FindClass ("com/evsanix/barcodepicker/internal/gui/ScanOverlayImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each bound member compares GetType() with this value. An exact ScanOverlayImpl gets
		/// normal Java virtual dispatch. Any other runtime type is a managed subclass and gets a
		/// nonvirtual call on ThresholdClass.
		/// </summary>
		protected override System.Type ThresholdType {
			get { return typeof (global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl); }
		}

		/// <summary>
		/// The Java class that nonvirtual calls target, so a managed subclass that calls a base
		/// member reaches the Java implementation of ScanOverlayImpl itself.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. transfer tells the base
		/// whether this wrapper takes over javaReference and must release it, or only borrows it.
		/// </summary>
		protected ScanOverlayImpl (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the native callback delegate for getLandscapeToViewTransform. It is static so that
		/// one delegate exists per type and stays reachable for as long as Java may call through
		/// its function pointer; a collected delegate would leave that pointer dangling.
		/// </summary>
		static Delegate cb_getLandscapeToViewTransform;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of Register on LandscapeToViewTransform. The runtime calls
		/// it when it registers a managed subclass that overrides the property, to get the function
		/// Java should invoke.
		/// </summary>
		static Delegate GetGetLandscapeToViewTransformHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetLandscapeToViewTransform so a managed
			// exception inside it is handled at the JNI boundary instead of unwinding through Java
			// frames. The cast fixes the shape: environment pointer, this handle, returned object
			// handle.
			if (cb_getLandscapeToViewTransform == null)
				cb_getLandscapeToViewTransform = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLandscapeToViewTransform);
			return cb_getLandscapeToViewTransform;
		}

		/// <summary>
		/// The entry point Java calls. jnienv is the JNI environment of the calling thread, and
		/// native__this is the Java object the call was made on.
		/// </summary>
		static IntPtr n_GetLandscapeToViewTransform (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the frame of the Java caller.
			// GetObject finds the managed peer of that Java object, which is the subclass instance
			// whose override should run.
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so an override supplies the Matrix. The new local
			// reference becomes the Java return value, and the Java caller owns it from here.
			return JNIEnv.ToLocalJniHandle (__this.LandscapeToViewTransform);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getLandscapeToViewTransform, resolved once and shared by all instances.
		/// Zero means not yet resolved.
		/// </summary>
		static IntPtr id_getLandscapeToViewTransform;
		/// <summary>
		/// Virtual so a managed subclass can supply its own Matrix, which Java then reaches through
		/// n_GetLandscapeToViewTransform. Unlike MLandscapeToViewTransform, this runs the Java
		/// getter.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Matrix LandscapeToViewTransform {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='getLandscapeToViewTransform' and count(parameter)=0]"
			[Register ("getLandscapeToViewTransform", "()Landroid/graphics/Matrix;", "GetGetLandscapeToViewTransformHandler")]
			get {
				// The signature ()Landroid/graphics/Matrix; takes no parameters and returns an
				// android.graphics.Matrix. The returned local reference is handed to the wrapper
				// through TransferLocalRef on both branches below.
				if (id_getLandscapeToViewTransform == IntPtr.Zero)
					id_getLandscapeToViewTransform = JNIEnv.GetMethodID (class_ref, "getLandscapeToViewTransform", "()Landroid/graphics/Matrix;");
				// Example: a managed class MyOverlay derived from ScanOverlayImpl overrides this
				// property and calls base. GetType() is then MyOverlay, not ThresholdType, so the
				// else branch calls the Java getLandscapeToViewTransform nonvirtually. A virtual
				// call would reach the Java override registered for MyOverlay, come back through
				// n_GetLandscapeToViewTransform into the same override, and recurse without end.
				// The else branch looks up its method ID on every call rather than caching it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (JNIEnv.CallObjectMethod  (Handle, id_getLandscapeToViewTransform), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLandscapeToViewTransform", "()Landroid/graphics/Matrix;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate cache for addListener. It is used only when a managed subclass
		/// overrides AddListener and Java must call into it.
		/// </summary>
		static Delegate cb_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this getter by the name in the Register attribute of AddListener. The
		/// delegate is built on first request and reused after that.
		/// </summary>
		static Delegate GetAddListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_Handler ()
		{
			// The shape Action<IntPtr, IntPtr, IntPtr> matches a void Java method with one object
			// argument: environment, this, listener handle.
			if (cb_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ == null)
				cb_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_);
			return cb_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_;
		}

		/// <summary>
		/// Bridge from Java to managed code for addListener. It turns both handles into managed
		/// objects and calls the virtual AddListener.
		/// </summary>
		static void n_AddListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject maps the listener handle to a managed ITorsaNexListener. DoNotTransfer
			// leaves the reference with the frame of the Java caller, so nothing is released here.
			global::Evsanix.Interfaces.ITorsaNexListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so an override in the subclass receives the converted listener.
			__this.AddListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for addListener with its listener-typed signature. It is shared across
		/// instances and filled by the first call.
		/// </summary>
		static IntPtr id_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='addListener' and count(parameter)=1 and parameter[1][@type='com.mirasense.torsanex.interfaces.TorsaNexListener']]"
		[Register ("addListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexListener;)V", "GetAddListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_Handler")]
		public virtual unsafe void AddListener (global::Evsanix.Interfaces.ITorsaNexListener p0)
		{
			// Resolved lazily. The signature string must match the one in Register and the one in
			// the nonvirtual lookup below character for character; otherwise GetMethodID finds no
			// such method and fails.
			if (id_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ == IntPtr.Zero)
				id_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ = JNIEnv.GetMethodID (class_ref, "addListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexListener;)V");
			// One JValue per parameter. stackalloc keeps the buffer only for this call. Its length
			// and order must follow the signature; here that is one object for
			// "(L...TorsaNexListener;)V".
			JValue* __args = stackalloc JValue [1];
			// JValue takes the existing JNI handle of p0. No new local reference is made, so
			// unlike the string setters nothing needs deleting afterwards.
			__args [0] = new JValue (p0);
			// Same choice as in LandscapeToViewTransform: a plain ScanOverlayImpl takes the
			// virtual call, and a managed subclass takes the nonvirtual call on ThresholdClass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexListener;)V"), __args);
		}

		/// <summary>
		/// Native callback cache for addSearchBarListener, filled by the handler getter below.
		/// </summary>
		static Delegate cb_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute of AddSearchBarListener, and built once.
		/// </summary>
		static Delegate GetAddSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_Handler ()
		{
			if (cb_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_ == null)
				cb_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_);
			return cb_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_;
		}

		/// <summary>
		/// Receives the Java addSearchBarListener call on a managed subclass and passes it on, with
		/// the listener converted to ITorsaNexSearchBarListener.
		/// </summary>
		static void n_AddSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The conversion borrows the handle (DoNotTransfer), so the Java caller still owns the
			// reference after this returns.
			global::Evsanix.Interfaces.ITorsaNexSearchBarListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexSearchBarListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddSearchBarListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for addSearchBarListener. The add accessor of the SearchBar event calls
		/// AddSearchBarListener, so the first subscription to that event can be what resolves this
		/// ID.
		/// </summary>
		static IntPtr id_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='addSearchBarListener' and count(parameter)=1 and parameter[1][@type='com.mirasense.torsanex.interfaces.TorsaNexSearchBarListener']]"
		[Register ("addSearchBarListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexSearchBarListener;)V", "GetAddSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_Handler")]
		public virtual unsafe void AddSearchBarListener (global::Evsanix.Interfaces.ITorsaNexSearchBarListener p0)
		{
			// The signature names the Java interface path
			// com/mirasense/torsanex/interfaces/TorsaNexSearchBarListener, which differs from the
			// managed namespace Evsanix.Interfaces. JNI matches only the Java path.
			if (id_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_ == IntPtr.Zero)
				id_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_ = JNIEnv.GetMethodID (class_ref, "addSearchBarListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexSearchBarListener;)V");
			// One slot for the one listener argument, laid out as the signature requires.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Dispatch as in the members above. Both branches pass the same argument buffer.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addSearchBarListener_Lcom_mirasense_torsanex_interfaces_TorsaNexSearchBarListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addSearchBarListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexSearchBarListener;)V"), __args);
		}

		/// <summary>
		/// Callback cache for didFail with a String argument.
		/// </summary>
		static Delegate cb_didFail_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named in the Register attribute of DidFail. It is created lazily and kept
		/// for the lifetime of the type.
		/// </summary>
		static Delegate GetDidFail_Ljava_lang_String_Handler ()
		{
			if (cb_didFail_Ljava_lang_String_ == null)
				cb_didFail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DidFail_Ljava_lang_String_);
			return cb_didFail_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for the Java didFail call. It converts the Java string and calls the virtual
		/// DidFail.
		/// </summary>
		static void n_DidFail_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the characters of the Java string into a new managed string.
			// DoNotTransfer keeps the Java reference with the caller, so it is not deleted here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DidFail (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for didFail with a java.lang.String parameter.
		/// </summary>
		static IntPtr id_didFail_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='didFail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("didFail", "(Ljava/lang/String;)V", "GetDidFail_Ljava_lang_String_Handler")]
		public virtual unsafe void DidFail (string p0)
		{
			// Resolved on first use. (Ljava/lang/String;)V means one String parameter and no
			// return value.
			if (id_didFail_Ljava_lang_String_ == IntPtr.Zero)
				id_didFail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didFail", "(Ljava/lang/String;)V");
			// A managed string cannot go to Java as is, so NewString builds a Java String and
			// returns a local reference that this method owns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try makes sure the finally below frees that local reference on every exit,
			// including when the Java call raises an exception.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds the raw handle of the new Java string, not the managed string.
				__args [0] = new JValue (native_p0);
				// Same subclass test and dispatch as in the other members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_didFail_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "didFail", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference of the Java string. Without this, each call would
				// add an entry to the local reference table of the thread, which has a limited
				// size.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for drawViewfinder with a boolean argument.
		/// </summary>
		static Delegate cb_drawViewfinder_Z;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for DrawViewfinder. Its delegate takes the JNI boolean directly as a
		/// bool.
		/// </summary>
		static Delegate GetDrawViewfinder_ZHandler ()
		{
			// Action<IntPtr, IntPtr, bool> mirrors (Z)V, where Z is the JNI code for boolean and V
			// for void.
			if (cb_drawViewfinder_Z == null)
				cb_drawViewfinder_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DrawViewfinder_Z);
			return cb_drawViewfinder_Z;
		}

		/// <summary>
		/// Passes the Java drawViewfinder call to the managed member, so a subclass override runs.
		/// The bool needs no conversion.
		/// </summary>
		static void n_DrawViewfinder_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DrawViewfinder (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for drawViewfinder(Z)V, shared by all instances.
		/// </summary>
		static IntPtr id_drawViewfinder_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='drawViewfinder' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("drawViewfinder", "(Z)V", "GetDrawViewfinder_ZHandler")]
		public virtual unsafe void DrawViewfinder (bool p0)
		{
			// Resolved on the first call; later calls skip the lookup entirely.
			if (id_drawViewfinder_Z == IntPtr.Zero)
				id_drawViewfinder_Z = JNIEnv.GetMethodID (class_ref, "drawViewfinder", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// JValue(bool) fills the boolean member of the union that JNI reads for a Z parameter.
			__args [0] = new JValue (p0);
			// Virtual call for ScanOverlayImpl itself, nonvirtual call on ThresholdClass for a
			// managed subclass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_drawViewfinder_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "drawViewfinder", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for drawViewfinderTextHook. It is kept apart from the one for
		/// drawViewfinder because it is a different Java method.
		/// </summary>
		static Delegate cb_drawViewfinderTextHook_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of DrawViewfinderTextHook.
		/// </summary>
		static Delegate GetDrawViewfinderTextHook_ZHandler ()
		{
			if (cb_drawViewfinderTextHook_Z == null)
				cb_drawViewfinderTextHook_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DrawViewfinderTextHook_Z);
			return cb_drawViewfinderTextHook_Z;
		}

		/// <summary>
		/// Bridge from Java into the managed DrawViewfinderTextHook, so a subclass override
		/// receives the flag.
		/// </summary>
		static void n_DrawViewfinderTextHook_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DrawViewfinderTextHook (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for drawViewfinderTextHook.
		/// </summary>
		static IntPtr id_drawViewfinderTextHook_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='drawViewfinderTextHook' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("drawViewfinderTextHook", "(Z)V", "GetDrawViewfinderTextHook_ZHandler")]
		public virtual unsafe void DrawViewfinderTextHook (bool p0)
		{
			// Same (Z)V signature as drawViewfinder, so GetMethodID tells the two apart only by
			// method name.
			if (id_drawViewfinderTextHook_Z == IntPtr.Zero)
				id_drawViewfinderTextHook_Z = JNIEnv.GetMethodID (class_ref, "drawViewfinderTextHook", "(Z)V");
			// Single-slot buffer for the boolean flag.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Subclass test as in the other members. The nonvirtual branch resolves its own method
			// ID on each call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_drawViewfinderTextHook_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "drawViewfinderTextHook", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for removeAllListenes, a Java method with no parameters.
		/// </summary>
		static Delegate cb_removeAllListenes;
#pragma warning disable 0169
		/// <summary>
		/// Getter for the delegate with no arguments. It is built once and then returned from the
		/// static field.
		/// </summary>
		static Delegate GetRemoveAllListenesHandler ()
		{
			// Action<IntPtr, IntPtr> carries only the environment and this, matching ()V.
			if (cb_removeAllListenes == null)
				cb_removeAllListenes = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllListenes);
			return cb_removeAllListenes;
		}

		/// <summary>
		/// Passes a Java-side call to the managed RemoveAllListenes. There is nothing to convert
		/// besides this.
		/// </summary>
		static void n_RemoveAllListenes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllListenes ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for removeAllListenes.
		/// </summary>
		static IntPtr id_removeAllListenes;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='removeAllListenes' and count(parameter)=0]"
		[Register ("removeAllListenes", "()V", "GetRemoveAllListenesHandler")]
		public virtual unsafe void RemoveAllListenes ()
		{
			// The signature ()V has no parameters and no result.
			if (id_removeAllListenes == IntPtr.Zero)
				id_removeAllListenes = JNIEnv.GetMethodID (class_ref, "removeAllListenes", "()V");
			// With no arguments there is no JValue buffer, so the overloads that take no argument
			// pointer are used.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeAllListenes);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAllListenes", "()V"));
		}

		/// <summary>
		/// Callback cache for removeListener with a TorsaNexListener argument. The signature is the
		/// same as for addListener; only the name differs.
		/// </summary>
		static Delegate cb_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of RemoveListener.
		/// </summary>
		static Delegate GetRemoveListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_Handler ()
		{
			if (cb_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ == null)
				cb_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_);
			return cb_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_;
		}

		/// <summary>
		/// Bridge from Java: it turns the listener handle into an ITorsaNexListener and calls the
		/// virtual RemoveListener.
		/// </summary>
		static void n_RemoveListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed conversion, as for addListener. RemoveListener receives whatever managed
			// object GetObject maps this handle to.
			global::Evsanix.Interfaces.ITorsaNexListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for removeListener.
		/// </summary>
		static IntPtr id_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='removeListener' and count(parameter)=1 and parameter[1][@type='com.mirasense.torsanex.interfaces.TorsaNexListener']]"
		[Register ("removeListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexListener;)V", "GetRemoveListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_Handler")]
		public virtual unsafe void RemoveListener (global::Evsanix.Interfaces.ITorsaNexListener p0)
		{
			// Uses the same listener parameter type as addListener, so the two lookups differ only
			// in the method name.
			if (id_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ == IntPtr.Zero)
				id_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_ = JNIEnv.GetMethodID (class_ref, "removeListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexListener;)V");
			JValue* __args = stackalloc JValue [1];
			// The handle of p0 goes straight into the slot, so the Java method receives the same
			// Java object that the managed listener stands for.
			__args [0] = new JValue (p0);
			// Dispatch choice as elsewhere in the class.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeListener_Lcom_mirasense_torsanex_interfaces_TorsaNexListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeListener", "(Lcom/mirasense/torsanex/interfaces/TorsaNexListener;)V"), __args);
		}

		/// <summary>
		/// Callback cache for resetGUI.
		/// </summary>
		static Delegate cb_resetGUI;
#pragma warning disable 0169
		/// <summary>
		/// Getter for the resetGUI callback, built lazily.
		/// </summary>
		static Delegate GetResetGUIHandler ()
		{
			if (cb_resetGUI == null)
				cb_resetGUI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetGUI);
			return cb_resetGUI;
		}

		/// <summary>
		/// Passes the Java resetGUI call to the managed member, so an override runs.
		/// </summary>
		static void n_ResetGUI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetGUI ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for resetGUI.
		/// </summary>
		static IntPtr id_resetGUI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='resetGUI' and count(parameter)=0]"
		[Register ("resetGUI", "()V", "GetResetGUIHandler")]
		public virtual unsafe void ResetGUI ()
		{
			// ()V takes no parameters and returns nothing. Resolved once, then reused.
			if (id_resetGUI == IntPtr.Zero)
				id_resetGUI = JNIEnv.GetMethodID (class_ref, "resetGUI", "()V");
			// No argument buffer is needed, so only the target object and method ID are passed.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_resetGUI);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resetGUI", "()V"));
		}

		/// <summary>
		/// Callback cache for restoreDefaults with an android.content.Context argument.
		/// </summary>
		static Delegate cb_restoreDefaults_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of RestoreDefaults.
		/// </summary>
		static Delegate GetRestoreDefaults_Landroid_content_Context_Handler ()
		{
			if (cb_restoreDefaults_Landroid_content_Context_ == null)
				cb_restoreDefaults_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RestoreDefaults_Landroid_content_Context_);
			return cb_restoreDefaults_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for the Java restoreDefaults call. It converts the Context handle and passes it
		/// on.
		/// </summary>
		static void n_RestoreDefaults_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject gives the managed Android.Content.Context for the handle and only borrows
			// the reference.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RestoreDefaults (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for restoreDefaults.
		/// </summary>
		static IntPtr id_restoreDefaults_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='restoreDefaults' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("restoreDefaults", "(Landroid/content/Context;)V", "GetRestoreDefaults_Landroid_content_Context_Handler")]
		public virtual unsafe void RestoreDefaults (global::Android.Content.Context p0)
		{
			// (Landroid/content/Context;)V takes one Context argument and returns nothing.
			if (id_restoreDefaults_Landroid_content_Context_ == IntPtr.Zero)
				id_restoreDefaults_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "restoreDefaults", "(Landroid/content/Context;)V");
			JValue* __args = stackalloc JValue [1];
			// The existing handle of the Context is passed, so no local reference is created or
			// freed in this method.
			__args [0] = new JValue (p0);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_restoreDefaults_Landroid_content_Context_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "restoreDefaults", "(Landroid/content/Context;)V"), __args);
		}

		/// <summary>
		/// Callback cache for setAutoFocusOnTapEnabled with a boolean argument.
		/// </summary>
		static Delegate cb_setAutoFocusOnTapEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute; the delegate receives a bool.
		/// </summary>
		static Delegate GetSetAutoFocusOnTapEnabled_ZHandler ()
		{
			if (cb_setAutoFocusOnTapEnabled_Z == null)
				cb_setAutoFocusOnTapEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAutoFocusOnTapEnabled_Z);
			return cb_setAutoFocusOnTapEnabled_Z;
		}

		/// <summary>
		/// Bridge from Java into the managed setter, so a subclass override runs.
		/// </summary>
		static void n_SetAutoFocusOnTapEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAutoFocusOnTapEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setAutoFocusOnTapEnabled.
		/// </summary>
		static IntPtr id_setAutoFocusOnTapEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setAutoFocusOnTapEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAutoFocusOnTapEnabled", "(Z)V", "GetSetAutoFocusOnTapEnabled_ZHandler")]
		public override unsafe void SetAutoFocusOnTapEnabled (bool p0)
		{
			// This member overrides an inherited one, so calls made through a base-typed reference
			// also arrive here and go on to Java.
			if (id_setAutoFocusOnTapEnabled_Z == IntPtr.Zero)
				id_setAutoFocusOnTapEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAutoFocusOnTapEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The flag is placed in a single boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch rule as described in LandscapeToViewTransform.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setAutoFocusOnTapEnabled_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAutoFocusOnTapEnabled", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for setBeepEnabled with a boolean argument.
		/// </summary>
		static Delegate cb_setBeepEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetBeepEnabled.
		/// </summary>
		static Delegate GetSetBeepEnabled_ZHandler ()
		{
			if (cb_setBeepEnabled_Z == null)
				cb_setBeepEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBeepEnabled_Z);
			return cb_setBeepEnabled_Z;
		}

		/// <summary>
		/// Bridge from Java to the managed SetBeepEnabled.
		/// </summary>
		static void n_SetBeepEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBeepEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setBeepEnabled.
		/// </summary>
		static IntPtr id_setBeepEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setBeepEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setBeepEnabled", "(Z)V", "GetSetBeepEnabled_ZHandler")]
		public override unsafe void SetBeepEnabled (bool p0)
		{
			// Resolved lazily. This member also overrides an inherited one.
			if (id_setBeepEnabled_Z == IntPtr.Zero)
				id_setBeepEnabled_Z = JNIEnv.GetMethodID (class_ref, "setBeepEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot for the (Z)V signature.
			__args [0] = new JValue (p0);
			// Example: a managed subclass whose override calls base.SetBeepEnabled(false) takes
			// the else branch, so the Java setBeepEnabled of ScanOverlayImpl runs once and control
			// returns to the override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBeepEnabled_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBeepEnabled", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for setCameraSwitchBackContentDescription with a String argument.
		/// </summary>
		static Delegate cb_setCameraSwitchBackContentDescription_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetCameraSwitchBackContentDescription_Ljava_lang_String_Handler ()
		{
			if (cb_setCameraSwitchBackContentDescription_Ljava_lang_String_ == null)
				cb_setCameraSwitchBackContentDescription_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCameraSwitchBackContentDescription_Ljava_lang_String_);
			return cb_setCameraSwitchBackContentDescription_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java: it copies the Java string into a managed one and calls the virtual
		/// setter.
		/// </summary>
		static void n_SetCameraSwitchBackContentDescription_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copied with DoNotTransfer, so the Java string reference stays with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchBackContentDescription (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setCameraSwitchBackContentDescription.
		/// </summary>
		static IntPtr id_setCameraSwitchBackContentDescription_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setCameraSwitchBackContentDescription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCameraSwitchBackContentDescription", "(Ljava/lang/String;)V", "GetSetCameraSwitchBackContentDescription_Ljava_lang_String_Handler")]
		public override unsafe void SetCameraSwitchBackContentDescription (string p0)
		{
			// Resolved on first call. The member overrides an inherited one.
			if (id_setCameraSwitchBackContentDescription_Ljava_lang_String_ == IntPtr.Zero)
				id_setCameraSwitchBackContentDescription_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCameraSwitchBackContentDescription", "(Ljava/lang/String;)V");
			// Creates a Java String with a local reference that this method must release.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try ties the release in the finally to every way out of the call.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the raw handle of the Java string.
				__args [0] = new JValue (native_p0);
				// Subclass test and dispatch as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchBackContentDescription_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraSwitchBackContentDescription", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference to the Java string, including when the Java call
				// threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setCameraSwitchButtonMarginsAndSize with four int arguments.
		/// </summary>
		static Delegate cb_setCameraSwitchButtonMarginsAndSize_IIII;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetCameraSwitchButtonMarginsAndSize_IIIIHandler ()
		{
			// The delegate shape has four int parameters after the environment and this, matching
			// (IIII)V.
			if (cb_setCameraSwitchButtonMarginsAndSize_IIII == null)
				cb_setCameraSwitchButtonMarginsAndSize_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int>) n_SetCameraSwitchButtonMarginsAndSize_IIII);
			return cb_setCameraSwitchButtonMarginsAndSize_IIII;
		}

		/// <summary>
		/// Bridge from Java. The four ints arrive in signature order and are passed unchanged.
		/// </summary>
		static void n_SetCameraSwitchButtonMarginsAndSize_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchButtonMarginsAndSize (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setCameraSwitchButtonMarginsAndSize.
		/// </summary>
		static IntPtr id_setCameraSwitchButtonMarginsAndSize_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setCameraSwitchButtonMarginsAndSize' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setCameraSwitchButtonMarginsAndSize", "(IIII)V", "GetSetCameraSwitchButtonMarginsAndSize_IIIIHandler")]
		public override unsafe void SetCameraSwitchButtonMarginsAndSize (int p0, int p1, int p2, int p3)
		{
			// (IIII)V means four int parameters and no return. Resolved once.
			if (id_setCameraSwitchButtonMarginsAndSize_IIII == IntPtr.Zero)
				id_setCameraSwitchButtonMarginsAndSize_IIII = JNIEnv.GetMethodID (class_ref, "setCameraSwitchButtonMarginsAndSize", "(IIII)V");
			// Four slots, one per int parameter.
			JValue* __args = stackalloc JValue [4];
			// The slot order must follow p0 to p3, because JNI reads slots by position against the
			// signature.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// Dispatch rule as elsewhere. Both branches pass the four-slot buffer.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchButtonMarginsAndSize_IIII, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraSwitchButtonMarginsAndSize", "(IIII)V"), __args);
		}

		/// <summary>
		/// Callback cache for setCameraSwitchButtonPosition, whose Java signature is (FFII)V.
		/// </summary>
		static Delegate cb_setCameraSwitchButtonPosition_FFII;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetCameraSwitchButtonPosition.
		/// </summary>
		static Delegate GetSetCameraSwitchButtonPosition_FFIIHandler ()
		{
			// Delegate shape: two floats, then two ints, after the environment and this.
			if (cb_setCameraSwitchButtonPosition_FFII == null)
				cb_setCameraSwitchButtonPosition_FFII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, int, int>) n_SetCameraSwitchButtonPosition_FFII);
			return cb_setCameraSwitchButtonPosition_FFII;
		}

		/// <summary>
		/// Bridge from Java. The floats and ints keep their positions when passed to the virtual
		/// setter.
		/// </summary>
		static void n_SetCameraSwitchButtonPosition_FFII (IntPtr jnienv, IntPtr native__this, float p0, float p1, int p2, int p3)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchButtonPosition (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setCameraSwitchButtonPosition.
		/// </summary>
		static IntPtr id_setCameraSwitchButtonPosition_FFII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setCameraSwitchButtonPosition' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setCameraSwitchButtonPosition", "(FFII)V", "GetSetCameraSwitchButtonPosition_FFIIHandler")]
		public virtual unsafe void SetCameraSwitchButtonPosition (float p0, float p1, int p2, int p3)
		{
			// Resolved lazily. This member is virtual rather than an override.
			if (id_setCameraSwitchButtonPosition_FFII == IntPtr.Zero)
				id_setCameraSwitchButtonPosition_FFII = JNIEnv.GetMethodID (class_ref, "setCameraSwitchButtonPosition", "(FFII)V");
			// Four slots for the mixed float and int arguments.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Slots 0 and 1 are floats and slots 2 and 3 are ints, in the order (FFII)V lists
			// them. JNI reads each slot as the type the signature names, so an int placed in a
			// float position is reinterpreted: the int 10 read as a float is about 1.4e-44, not
			// 10.0.
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchButtonPosition_FFII, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraSwitchButtonPosition", "(FFII)V"), __args);
		}

		/// <summary>
		/// Callback cache for setCameraSwitchFrontContentDescription, the partner of the
		/// back-camera description setter.
		/// </summary>
		static Delegate cb_setCameraSwitchFrontContentDescription_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetCameraSwitchFrontContentDescription_Ljava_lang_String_Handler ()
		{
			if (cb_setCameraSwitchFrontContentDescription_Ljava_lang_String_ == null)
				cb_setCameraSwitchFrontContentDescription_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCameraSwitchFrontContentDescription_Ljava_lang_String_);
			return cb_setCameraSwitchFrontContentDescription_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the string and calls the virtual member.
		/// </summary>
		static void n_SetCameraSwitchFrontContentDescription_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is a copy, so the Java reference is left untouched.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchFrontContentDescription (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setCameraSwitchFrontContentDescription.
		/// </summary>
		static IntPtr id_setCameraSwitchFrontContentDescription_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setCameraSwitchFrontContentDescription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCameraSwitchFrontContentDescription", "(Ljava/lang/String;)V", "GetSetCameraSwitchFrontContentDescription_Ljava_lang_String_Handler")]
		public override unsafe void SetCameraSwitchFrontContentDescription (string p0)
		{
			// Resolved on first call. The member overrides an inherited one.
			if (id_setCameraSwitchFrontContentDescription_Ljava_lang_String_ == IntPtr.Zero)
				id_setCameraSwitchFrontContentDescription_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCameraSwitchFrontContentDescription", "(Ljava/lang/String;)V");
			// Creates a local reference to a new Java String built from p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try guarantees the release below.
			try {
				JValue* __args = stackalloc JValue [1];
				// The one slot holds the handle of the new Java string.
				__args [0] = new JValue (native_p0);
				// Virtual or nonvirtual dispatch, decided by the runtime type.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchFrontContentDescription_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraSwitchFrontContentDescription", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setCameraSwitchImage with two Bitmap arguments.
		/// </summary>
		static Delegate cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetCameraSwitchImage.
		/// </summary>
		static Delegate GetSetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler ()
		{
			// Delegate shape: two object handles after the environment and this, one per Bitmap.
			if (cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == null)
				cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_);
			return cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Bridge from Java. Both Bitmap handles are converted, then the virtual setter is called.
		/// </summary>
		static void n_SetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The first Bitmap handle is converted without taking over the reference.
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second Bitmap is converted the same way, keeping its position as the second
			// argument.
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchImage (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setCameraSwitchImage.
		/// </summary>
		static IntPtr id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setCameraSwitchImage' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='android.graphics.Bitmap']]"
		[Register ("setCameraSwitchImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler")]
		public override unsafe void SetCameraSwitchImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1)
		{
			// (Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V takes two Bitmaps and returns
			// nothing.
			if (id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setCameraSwitchImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V");
			// Two slots, one for each Bitmap.
			JValue* __args = stackalloc JValue [2];
			// Slot 0 is p0. Swapping the slots would swap which Bitmap the Java method gets as its
			// first argument.
			__args [0] = new JValue (p0);
			// Slot 1 is p1. Handles are passed as they are, so nothing is released afterwards.
			__args [1] = new JValue (p1);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraSwitchImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V"), __args);
		}

		/// <summary>
		/// Callback cache for setCameraSwitchVisibility with an int argument.
		/// </summary>
		static Delegate cb_setCameraSwitchVisibility_I;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetCameraSwitchVisibility_IHandler ()
		{
			if (cb_setCameraSwitchVisibility_I == null)
				cb_setCameraSwitchVisibility_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCameraSwitchVisibility_I);
			return cb_setCameraSwitchVisibility_I;
		}

		/// <summary>
		/// Bridge from Java to the managed override, with the int unchanged.
		/// </summary>
		static void n_SetCameraSwitchVisibility_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchVisibility (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setCameraSwitchVisibility.
		/// </summary>
		static IntPtr id_setCameraSwitchVisibility_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setCameraSwitchVisibility' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCameraSwitchVisibility", "(I)V", "GetSetCameraSwitchVisibility_IHandler")]
		public override unsafe void SetCameraSwitchVisibility (int p0)
		{
			// (I)V takes one int parameter and returns nothing. Resolved once.
			if (id_setCameraSwitchVisibility_I == IntPtr.Zero)
				id_setCameraSwitchVisibility_I = JNIEnv.GetMethodID (class_ref, "setCameraSwitchVisibility", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The int goes through as it is. The CameraSwitch constants above are 0, 1 and 2, but
			// nothing on the managed side limits p0 to them.
			__args [0] = new JValue (p0);
			// Subclass test as in the other members.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchVisibility_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraSwitchVisibility", "(I)V"), __args);
		}

		/// <summary>
		/// Callback cache for setGuiStyle with an int argument.
		/// </summary>
		static Delegate cb_setGuiStyle_I;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetGuiStyle.
		/// </summary>
		static Delegate GetSetGuiStyle_IHandler ()
		{
			if (cb_setGuiStyle_I == null)
				cb_setGuiStyle_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetGuiStyle_I);
			return cb_setGuiStyle_I;
		}

		/// <summary>
		/// Bridge from Java into the managed SetGuiStyle.
		/// </summary>
		static void n_SetGuiStyle_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetGuiStyle (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setGuiStyle.
		/// </summary>
		static IntPtr id_setGuiStyle_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setGuiStyle' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setGuiStyle", "(I)V", "GetSetGuiStyle_IHandler")]
		public override unsafe void SetGuiStyle (int p0)
		{
			// Resolved lazily. This member overrides an inherited one.
			if (id_setGuiStyle_I == IntPtr.Zero)
				id_setGuiStyle_I = JNIEnv.GetMethodID (class_ref, "setGuiStyle", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The style number is passed unchanged; GuiStyleDefault is 0 and GuiStyleLaser is 1.
			__args [0] = new JValue (p0);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setGuiStyle_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGuiStyle", "(I)V"), __args);
		}

		/// <summary>
		/// Callback cache for setInfoBannerY with a float argument.
		/// </summary>
		static Delegate cb_setInfoBannerY_F;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetInfoBannerY.
		/// </summary>
		static Delegate GetSetInfoBannerY_FHandler ()
		{
			// Action<IntPtr, IntPtr, float> mirrors (F)V, where F is the JNI code for float.
			if (cb_setInfoBannerY_F == null)
				cb_setInfoBannerY_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetInfoBannerY_F);
			return cb_setInfoBannerY_F;
		}

		/// <summary>
		/// Bridge from Java, with the float passed unchanged.
		/// </summary>
		static void n_SetInfoBannerY_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoBannerY (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setInfoBannerY.
		/// </summary>
		static IntPtr id_setInfoBannerY_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setInfoBannerY' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setInfoBannerY", "(F)V", "GetSetInfoBannerY_FHandler")]
		public virtual unsafe void SetInfoBannerY (float p0)
		{
			// Resolved on first call. This is a virtual member, not an override.
			if (id_setInfoBannerY_F == IntPtr.Zero)
				id_setInfoBannerY_F = JNIEnv.GetMethodID (class_ref, "setInfoBannerY", "(F)V");
			JValue* __args = stackalloc JValue [1];
			// JValue(float) fills the float member of the union, which is what JNI reads for an F
			// parameter.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setInfoBannerY_F, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInfoBannerY", "(F)V"), __args);
		}

		/// <summary>
		/// Callback cache for setLeftButtonCaption with a String argument.
		/// </summary>
		static Delegate cb_setLeftButtonCaption_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetLeftButtonCaption.
		/// </summary>
		static Delegate GetSetLeftButtonCaption_Ljava_lang_String_Handler ()
		{
			if (cb_setLeftButtonCaption_Ljava_lang_String_ == null)
				cb_setLeftButtonCaption_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLeftButtonCaption_Ljava_lang_String_);
			return cb_setLeftButtonCaption_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java: it copies the caption into a managed string and calls the virtual
		/// setter.
		/// </summary>
		static void n_SetLeftButtonCaption_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLeftButtonCaption (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setLeftButtonCaption.
		/// </summary>
		static IntPtr id_setLeftButtonCaption_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setLeftButtonCaption' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setLeftButtonCaption", "(Ljava/lang/String;)V", "GetSetLeftButtonCaption_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLeftButtonCaption (string p0)
		{
			// Resolved lazily with the one-String signature.
			if (id_setLeftButtonCaption_Ljava_lang_String_ == IntPtr.Zero)
				id_setLeftButtonCaption_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLeftButtonCaption", "(Ljava/lang/String;)V");
			// A local Java String is made for the caption and freed in the finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try makes the release below run after both success and failure.
			try {
				JValue* __args = stackalloc JValue [1];
				// The caption travels as the handle of the Java string.
				__args [0] = new JValue (native_p0);
				// Dispatch choice as in the other members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setLeftButtonCaption_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLeftButtonCaption", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference to the caption string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setLeftButtonCaptionWhenKeypadVisible. It is a separate Java method
		/// from setLeftButtonCaption, so it has its own delegate.
		/// </summary>
		static Delegate cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler ()
		{
			if (cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == null)
				cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_);
			return cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the string and passes it to the virtual member.
		/// </summary>
		static void n_SetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLeftButtonCaptionWhenKeypadVisible (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setLeftButtonCaptionWhenKeypadVisible.
		/// </summary>
		static IntPtr id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setLeftButtonCaptionWhenKeypadVisible' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setLeftButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V", "GetSetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLeftButtonCaptionWhenKeypadVisible (string p0)
		{
			// Same signature as setLeftButtonCaption, so the name alone separates the two IDs.
			if (id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == IntPtr.Zero)
				id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLeftButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V");
			// Creates the Java String argument as a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try pairs the creation above with the release below.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch rule as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLeftButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference on every exit.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setLogoOffsets with four int arguments.
		/// </summary>
		static Delegate cb_setLogoOffsets_IIII;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetLogoOffsets.
		/// </summary>
		static Delegate GetSetLogoOffsets_IIIIHandler ()
		{
			if (cb_setLogoOffsets_IIII == null)
				cb_setLogoOffsets_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int>) n_SetLogoOffsets_IIII);
			return cb_setLogoOffsets_IIII;
		}

		/// <summary>
		/// Bridge from Java. The four ints keep their order when passed on.
		/// </summary>
		static void n_SetLogoOffsets_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLogoOffsets (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setLogoOffsets.
		/// </summary>
		static IntPtr id_setLogoOffsets_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setLogoOffsets' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setLogoOffsets", "(IIII)V", "GetSetLogoOffsets_IIIIHandler")]
		public virtual unsafe void SetLogoOffsets (int p0, int p1, int p2, int p3)
		{
			// (IIII)V, the same shape as setCameraSwitchButtonMarginsAndSize, resolved under a
			// different name.
			if (id_setLogoOffsets_IIII == IntPtr.Zero)
				id_setLogoOffsets_IIII = JNIEnv.GetMethodID (class_ref, "setLogoOffsets", "(IIII)V");
			// Four int slots.
			JValue* __args = stackalloc JValue [4];
			// Slot indices 0 to 3 must match p0 to p3 in order, or each value lands in the wrong
			// Java parameter.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setLogoOffsets_IIII, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLogoOffsets", "(IIII)V"), __args);
		}

		/// <summary>
		/// Callback cache for setPinchToZoomEnabled with a boolean argument.
		/// </summary>
		static Delegate cb_setPinchToZoomEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetPinchToZoomEnabled_ZHandler ()
		{
			if (cb_setPinchToZoomEnabled_Z == null)
				cb_setPinchToZoomEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPinchToZoomEnabled_Z);
			return cb_setPinchToZoomEnabled_Z;
		}

		/// <summary>
		/// Bridge from Java to the managed override.
		/// </summary>
		static void n_SetPinchToZoomEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPinchToZoomEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setPinchToZoomEnabled.
		/// </summary>
		static IntPtr id_setPinchToZoomEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setPinchToZoomEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setPinchToZoomEnabled", "(Z)V", "GetSetPinchToZoomEnabled_ZHandler")]
		public override unsafe void SetPinchToZoomEnabled (bool p0)
		{
			// Resolved lazily. The member overrides an inherited one.
			if (id_setPinchToZoomEnabled_Z == IntPtr.Zero)
				id_setPinchToZoomEnabled_Z = JNIEnv.GetMethodID (class_ref, "setPinchToZoomEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The flag goes in a single boolean slot.
			__args [0] = new JValue (p0);
			// Virtual or nonvirtual dispatch by runtime type.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setPinchToZoomEnabled_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPinchToZoomEnabled", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for setPreviewMargins with two int arguments.
		/// </summary>
		static Delegate cb_setPreviewMargins_II;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetPreviewMargins.
		/// </summary>
		static Delegate GetSetPreviewMargins_IIHandler ()
		{
			// The delegate has two int parameters after the environment and this, matching (II)V.
			if (cb_setPreviewMargins_II == null)
				cb_setPreviewMargins_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetPreviewMargins_II);
			return cb_setPreviewMargins_II;
		}

		/// <summary>
		/// Bridge from Java, with both ints passed in order.
		/// </summary>
		static void n_SetPreviewMargins_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPreviewMargins (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setPreviewMargins.
		/// </summary>
		static IntPtr id_setPreviewMargins_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setPreviewMargins' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setPreviewMargins", "(II)V", "GetSetPreviewMargins_IIHandler")]
		public override unsafe void SetPreviewMargins (int p0, int p1)
		{
			// Resolved on first call. The member overrides an inherited one.
			if (id_setPreviewMargins_II == IntPtr.Zero)
				id_setPreviewMargins_II = JNIEnv.GetMethodID (class_ref, "setPreviewMargins", "(II)V");
			// Two slots, one per int.
			JValue* __args = stackalloc JValue [2];
			// p0 goes in slot 0 and p1 in slot 1, the order the Java method expects.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setPreviewMargins_II, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPreviewMargins", "(II)V"), __args);
		}

		/// <summary>
		/// Callback cache for setProperty, which takes a String and a java.lang.Object.
		/// </summary>
		static Delegate cb_setProperty_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetProperty.
		/// </summary>
		static Delegate GetSetProperty_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			// The delegate shape has two object handles: the key string and the value.
			if (cb_setProperty_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setProperty_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetProperty_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setProperty_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Bridge from Java. It converts the key to a managed string and the value to a
		/// Java.Lang.Object wrapper.
		/// </summary>
		static void n_SetProperty_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The key is copied into a managed string and the Java reference is left alone.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The value is wrapped as the most general Java.Lang.Object, without taking over its
			// reference.
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetProperty (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setProperty.
		/// </summary>
		static IntPtr id_setProperty_Ljava_lang_String_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetProperty_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public override unsafe void SetProperty (string p0, global::Java.Lang.Object p1)
		{
			// (Ljava/lang/String;Ljava/lang/Object;)V takes a String, then an Object, and returns
			// nothing.
			if (id_setProperty_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setProperty_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V");
			// Only the String argument needs a new local reference. p1 is already a Java object
			// and goes by its own handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try covers only the String's local reference; p1 is never released here.
			try {
				JValue* __args = stackalloc JValue [2];
				// Slot 0 is the key string's handle.
				__args [0] = new JValue (native_p0);
				// Slot 1 is the handle of p1, after the key as the signature requires.
				__args [1] = new JValue (p1);
				// Dispatch choice as above.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setProperty_Ljava_lang_String_Ljava_lang_Object_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V"), __args);
			} finally {
				// Releases only the String reference created above.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setRightButtonCaption with a String argument.
		/// </summary>
		static Delegate cb_setRightButtonCaption_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetRightButtonCaption.
		/// </summary>
		static Delegate GetSetRightButtonCaption_Ljava_lang_String_Handler ()
		{
			if (cb_setRightButtonCaption_Ljava_lang_String_ == null)
				cb_setRightButtonCaption_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRightButtonCaption_Ljava_lang_String_);
			return cb_setRightButtonCaption_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the caption and calls the virtual setter.
		/// </summary>
		static void n_SetRightButtonCaption_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRightButtonCaption (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setRightButtonCaption.
		/// </summary>
		static IntPtr id_setRightButtonCaption_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setRightButtonCaption' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setRightButtonCaption", "(Ljava/lang/String;)V", "GetSetRightButtonCaption_Ljava_lang_String_Handler")]
		public virtual unsafe void SetRightButtonCaption (string p0)
		{
			// Resolved lazily with the one-String signature.
			if (id_setRightButtonCaption_Ljava_lang_String_ == IntPtr.Zero)
				id_setRightButtonCaption_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRightButtonCaption", "(Ljava/lang/String;)V");
			// Builds a local Java String for the caption.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try ensures that the String is freed.
			try {
				JValue* __args = stackalloc JValue [1];
				// The caption is passed as the handle of the Java string.
				__args [0] = new JValue (native_p0);
				// Dispatch rule as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRightButtonCaption_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRightButtonCaption", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the local reference after the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setRightButtonCaptionWhenKeypadVisible, kept apart from the plain
		/// right-caption setter.
		/// </summary>
		static Delegate cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler ()
		{
			if (cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == null)
				cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_);
			return cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java into the virtual member.
		/// </summary>
		static void n_SetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRightButtonCaptionWhenKeypadVisible (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setRightButtonCaptionWhenKeypadVisible.
		/// </summary>
		static IntPtr id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setRightButtonCaptionWhenKeypadVisible' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setRightButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V", "GetSetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler")]
		public virtual unsafe void SetRightButtonCaptionWhenKeypadVisible (string p0)
		{
			// Same signature as setRightButtonCaption; only the name differs.
			if (id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == IntPtr.Zero)
				id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRightButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V");
			// Local Java String for the argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try pairs with the finally below.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch choice as in the other members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRightButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference on every exit.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setSearchBarKeyboardType with an int argument.
		/// </summary>
		static Delegate cb_setSearchBarKeyboardType_I;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetSearchBarKeyboardType.
		/// </summary>
		static Delegate GetSetSearchBarKeyboardType_IHandler ()
		{
			if (cb_setSearchBarKeyboardType_I == null)
				cb_setSearchBarKeyboardType_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSearchBarKeyboardType_I);
			return cb_setSearchBarKeyboardType_I;
		}

		/// <summary>
		/// Bridge from Java, with the int passed unchanged.
		/// </summary>
		static void n_SetSearchBarKeyboardType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSearchBarKeyboardType (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setSearchBarKeyboardType.
		/// </summary>
		static IntPtr id_setSearchBarKeyboardType_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setSearchBarKeyboardType' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSearchBarKeyboardType", "(I)V", "GetSetSearchBarKeyboardType_IHandler")]
		public virtual unsafe void SetSearchBarKeyboardType (int p0)
		{
			// (I)V takes one int and returns nothing. Resolved once.
			if (id_setSearchBarKeyboardType_I == IntPtr.Zero)
				id_setSearchBarKeyboardType_I = JNIEnv.GetMethodID (class_ref, "setSearchBarKeyboardType", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The int is passed as it is, with no managed-side check of its value.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setSearchBarKeyboardType_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSearchBarKeyboardType", "(I)V"), __args);
		}

		/// <summary>
		/// Callback cache for setSearchBarPlaceholderText with a String argument.
		/// </summary>
		static Delegate cb_setSearchBarPlaceholderText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetSearchBarPlaceholderText_Ljava_lang_String_Handler ()
		{
			if (cb_setSearchBarPlaceholderText_Ljava_lang_String_ == null)
				cb_setSearchBarPlaceholderText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSearchBarPlaceholderText_Ljava_lang_String_);
			return cb_setSearchBarPlaceholderText_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the text and calls the virtual member.
		/// </summary>
		static void n_SetSearchBarPlaceholderText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSearchBarPlaceholderText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setSearchBarPlaceholderText.
		/// </summary>
		static IntPtr id_setSearchBarPlaceholderText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setSearchBarPlaceholderText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSearchBarPlaceholderText", "(Ljava/lang/String;)V", "GetSetSearchBarPlaceholderText_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSearchBarPlaceholderText (string p0)
		{
			// Resolved lazily with the one-String signature.
			if (id_setSearchBarPlaceholderText_Ljava_lang_String_ == IntPtr.Zero)
				id_setSearchBarPlaceholderText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSearchBarPlaceholderText", "(Ljava/lang/String;)V");
			// Local Java String for the placeholder text.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try guarantees the release below.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch choice as above.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSearchBarPlaceholderText_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSearchBarPlaceholderText", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTextForBarcodeDecodingInProgress with a String argument.
		/// </summary>
		static Delegate cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTextForBarcodeDecodingInProgress_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ == null)
				cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForBarcodeDecodingInProgress_Ljava_lang_String_);
			return cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the text into a managed string and calls the virtual
		/// member.
		/// </summary>
		static void n_SetTextForBarcodeDecodingInProgress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForBarcodeDecodingInProgress (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTextForBarcodeDecodingInProgress.
		/// </summary>
		static IntPtr id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTextForBarcodeDecodingInProgress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTextForBarcodeDecodingInProgress", "(Ljava/lang/String;)V", "GetSetTextForBarcodeDecodingInProgress_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTextForBarcodeDecodingInProgress (string p0)
		{
			// Resolved on first call.
			if (id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForBarcodeDecodingInProgress", "(Ljava/lang/String;)V");
			// Creates the Java String argument as a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try ties the release to every exit.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds the handle of the new string.
				__args [0] = new JValue (native_p0);
				// Dispatch rule as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextForBarcodeDecodingInProgress", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTextForBarcodePresenceDetected with a String argument.
		/// </summary>
		static Delegate cb_setTextForBarcodePresenceDetected_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTextForBarcodePresenceDetected_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForBarcodePresenceDetected_Ljava_lang_String_ == null)
				cb_setTextForBarcodePresenceDetected_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForBarcodePresenceDetected_Ljava_lang_String_);
			return cb_setTextForBarcodePresenceDetected_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java into the virtual setter, with the string copied.
		/// </summary>
		static void n_SetTextForBarcodePresenceDetected_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForBarcodePresenceDetected (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTextForBarcodePresenceDetected.
		/// </summary>
		static IntPtr id_setTextForBarcodePresenceDetected_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTextForBarcodePresenceDetected' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTextForBarcodePresenceDetected", "(Ljava/lang/String;)V", "GetSetTextForBarcodePresenceDetected_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTextForBarcodePresenceDetected (string p0)
		{
			// Resolved lazily with the one-String signature.
			if (id_setTextForBarcodePresenceDetected_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForBarcodePresenceDetected_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForBarcodePresenceDetected", "(Ljava/lang/String;)V");
			// Local Java String made from p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try makes sure the finally runs after the call.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch choice as in the other members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTextForBarcodePresenceDetected_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextForBarcodePresenceDetected", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference to the string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTextForInitialScanScreenState with a String argument.
		/// </summary>
		static Delegate cb_setTextForInitialScanScreenState_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTextForInitialScanScreenState_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForInitialScanScreenState_Ljava_lang_String_ == null)
				cb_setTextForInitialScanScreenState_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForInitialScanScreenState_Ljava_lang_String_);
			return cb_setTextForInitialScanScreenState_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the string and calls the virtual member.
		/// </summary>
		static void n_SetTextForInitialScanScreenState_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForInitialScanScreenState (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTextForInitialScanScreenState.
		/// </summary>
		static IntPtr id_setTextForInitialScanScreenState_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTextForInitialScanScreenState' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTextForInitialScanScreenState", "(Ljava/lang/String;)V", "GetSetTextForInitialScanScreenState_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTextForInitialScanScreenState (string p0)
		{
			// Resolved on first use.
			if (id_setTextForInitialScanScreenState_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForInitialScanScreenState_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForInitialScanScreenState", "(Ljava/lang/String;)V");
			// Builds the Java String argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try covers the call so the string is always released.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch rule as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTextForInitialScanScreenState_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextForInitialScanScreenState", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTextForMostLikelyBarcodeUIElement with a String argument.
		/// </summary>
		static Delegate cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ == null)
				cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_);
			return cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java into the virtual setter.
		/// </summary>
		static void n_SetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForMostLikelyBarcodeUIElement (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTextForMostLikelyBarcodeUIElement.
		/// </summary>
		static IntPtr id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTextForMostLikelyBarcodeUIElement' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTextForMostLikelyBarcodeUIElement", "(Ljava/lang/String;)V", "GetSetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTextForMostLikelyBarcodeUIElement (string p0)
		{
			// Resolved lazily with the one-String signature.
			if (id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForMostLikelyBarcodeUIElement", "(Ljava/lang/String;)V");
			// Local Java String for the text.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try pairs creation with release.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch choice as above.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextForMostLikelyBarcodeUIElement", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference after the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTextIfNoBarcodeWasRecognized with a String argument.
		/// </summary>
		static Delegate cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTextIfNoBarcodeWasRecognized_Ljava_lang_String_Handler ()
		{
			if (cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ == null)
				cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextIfNoBarcodeWasRecognized_Ljava_lang_String_);
			return cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the text and calls the virtual member.
		/// </summary>
		static void n_SetTextIfNoBarcodeWasRecognized_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextIfNoBarcodeWasRecognized (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTextIfNoBarcodeWasRecognized.
		/// </summary>
		static IntPtr id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTextIfNoBarcodeWasRecognized' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTextIfNoBarcodeWasRecognized", "(Ljava/lang/String;)V", "GetSetTextIfNoBarcodeWasRecognized_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTextIfNoBarcodeWasRecognized (string p0)
		{
			// Resolved on first call.
			if (id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextIfNoBarcodeWasRecognized", "(Ljava/lang/String;)V");
			// Creates a local Java String from p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try guards the release.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch rule as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextIfNoBarcodeWasRecognized", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTextToSuggestManualEntry with a String argument.
		/// </summary>
		static Delegate cb_setTextToSuggestManualEntry_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTextToSuggestManualEntry_Ljava_lang_String_Handler ()
		{
			if (cb_setTextToSuggestManualEntry_Ljava_lang_String_ == null)
				cb_setTextToSuggestManualEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextToSuggestManualEntry_Ljava_lang_String_);
			return cb_setTextToSuggestManualEntry_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java into the virtual setter, with the text copied.
		/// </summary>
		static void n_SetTextToSuggestManualEntry_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextToSuggestManualEntry (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTextToSuggestManualEntry.
		/// </summary>
		static IntPtr id_setTextToSuggestManualEntry_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTextToSuggestManualEntry' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTextToSuggestManualEntry", "(Ljava/lang/String;)V", "GetSetTextToSuggestManualEntry_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTextToSuggestManualEntry (string p0)
		{
			// Resolved lazily with the one-String signature.
			if (id_setTextToSuggestManualEntry_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextToSuggestManualEntry_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextToSuggestManualEntry", "(Ljava/lang/String;)V");
			// Local Java String for the suggestion text.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try makes the release unconditional.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch choice as in the other members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTextToSuggestManualEntry_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextToSuggestManualEntry", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTitleMessage with a String argument.
		/// </summary>
		static Delegate cb_setTitleMessage_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetTitleMessage.
		/// </summary>
		static Delegate GetSetTitleMessage_Ljava_lang_String_Handler ()
		{
			if (cb_setTitleMessage_Ljava_lang_String_ == null)
				cb_setTitleMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitleMessage_Ljava_lang_String_);
			return cb_setTitleMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the message and calls the virtual member.
		/// </summary>
		static void n_SetTitleMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTitleMessage (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTitleMessage.
		/// </summary>
		static IntPtr id_setTitleMessage_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTitleMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTitleMessage", "(Ljava/lang/String;)V", "GetSetTitleMessage_Ljava_lang_String_Handler")]
		public virtual unsafe void SetTitleMessage (string p0)
		{
			// Resolved on first call.
			if (id_setTitleMessage_Ljava_lang_String_ == IntPtr.Zero)
				id_setTitleMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitleMessage", "(Ljava/lang/String;)V");
			// Builds the Java String argument as a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try ensures that the String is freed.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch rule as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTitleMessage_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitleMessage", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for setTorchButtonMarginsAndSize with four int arguments.
		/// </summary>
		static Delegate cb_setTorchButtonMarginsAndSize_IIII;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTorchButtonMarginsAndSize_IIIIHandler ()
		{
			if (cb_setTorchButtonMarginsAndSize_IIII == null)
				cb_setTorchButtonMarginsAndSize_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int>) n_SetTorchButtonMarginsAndSize_IIII);
			return cb_setTorchButtonMarginsAndSize_IIII;
		}

		/// <summary>
		/// Bridge from Java. The four ints are passed in their original order.
		/// </summary>
		static void n_SetTorchButtonMarginsAndSize_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchButtonMarginsAndSize (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchButtonMarginsAndSize.
		/// </summary>
		static IntPtr id_setTorchButtonMarginsAndSize_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchButtonMarginsAndSize' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setTorchButtonMarginsAndSize", "(IIII)V", "GetSetTorchButtonMarginsAndSize_IIIIHandler")]
		public override unsafe void SetTorchButtonMarginsAndSize (int p0, int p1, int p2, int p3)
		{
			// (IIII)V, resolved lazily. This member overrides an inherited one.
			if (id_setTorchButtonMarginsAndSize_IIII == IntPtr.Zero)
				id_setTorchButtonMarginsAndSize_IIII = JNIEnv.GetMethodID (class_ref, "setTorchButtonMarginsAndSize", "(IIII)V");
			// Four int slots.
			JValue* __args = stackalloc JValue [4];
			// Slots are filled in parameter order, which JNI relies on when it reads them against
			// (IIII)V.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setTorchButtonMarginsAndSize_IIII, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchButtonMarginsAndSize", "(IIII)V"), __args);
		}

		/// <summary>
		/// Callback cache for setTorchButtonPosition, whose signature (FFII)V matches that of
		/// setCameraSwitchButtonPosition.
		/// </summary>
		static Delegate cb_setTorchButtonPosition_FFII;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetTorchButtonPosition.
		/// </summary>
		static Delegate GetSetTorchButtonPosition_FFIIHandler ()
		{
			if (cb_setTorchButtonPosition_FFII == null)
				cb_setTorchButtonPosition_FFII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, int, int>) n_SetTorchButtonPosition_FFII);
			return cb_setTorchButtonPosition_FFII;
		}

		/// <summary>
		/// Bridge from Java. The two floats and two ints keep their positions.
		/// </summary>
		static void n_SetTorchButtonPosition_FFII (IntPtr jnienv, IntPtr native__this, float p0, float p1, int p2, int p3)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchButtonPosition (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchButtonPosition.
		/// </summary>
		static IntPtr id_setTorchButtonPosition_FFII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchButtonPosition' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setTorchButtonPosition", "(FFII)V", "GetSetTorchButtonPosition_FFIIHandler")]
		public virtual unsafe void SetTorchButtonPosition (float p0, float p1, int p2, int p3)
		{
			// Resolved on first call. This member is virtual, not an override.
			if (id_setTorchButtonPosition_FFII == IntPtr.Zero)
				id_setTorchButtonPosition_FFII = JNIEnv.GetMethodID (class_ref, "setTorchButtonPosition", "(FFII)V");
			// Four slots for the mixed arguments.
			JValue* __args = stackalloc JValue [4];
			// Floats first, then ints, exactly as (FFII)V orders them; the JValue overload is
			// picked by each argument's C# type.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setTorchButtonPosition_FFII, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchButtonPosition", "(FFII)V"), __args);
		}

		/// <summary>
		/// Callback cache for setTorchEnabled with a boolean argument.
		/// </summary>
		static Delegate cb_setTorchEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetTorchEnabled.
		/// </summary>
		static Delegate GetSetTorchEnabled_ZHandler ()
		{
			if (cb_setTorchEnabled_Z == null)
				cb_setTorchEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorchEnabled_Z);
			return cb_setTorchEnabled_Z;
		}

		/// <summary>
		/// Bridge from Java to the managed override.
		/// </summary>
		static void n_SetTorchEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchEnabled.
		/// </summary>
		static IntPtr id_setTorchEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTorchEnabled", "(Z)V", "GetSetTorchEnabled_ZHandler")]
		public override unsafe void SetTorchEnabled (bool p0)
		{
			// Resolved lazily. The member overrides an inherited one.
			if (id_setTorchEnabled_Z == IntPtr.Zero)
				id_setTorchEnabled_Z = JNIEnv.GetMethodID (class_ref, "setTorchEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setTorchEnabled_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchEnabled", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for setTorchOffContentDescription with a String argument.
		/// </summary>
		static Delegate cb_setTorchOffContentDescription_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTorchOffContentDescription_Ljava_lang_String_Handler ()
		{
			if (cb_setTorchOffContentDescription_Ljava_lang_String_ == null)
				cb_setTorchOffContentDescription_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTorchOffContentDescription_Ljava_lang_String_);
			return cb_setTorchOffContentDescription_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the description string.
		/// </summary>
		static void n_SetTorchOffContentDescription_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOffContentDescription (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchOffContentDescription.
		/// </summary>
		static IntPtr id_setTorchOffContentDescription_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchOffContentDescription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTorchOffContentDescription", "(Ljava/lang/String;)V", "GetSetTorchOffContentDescription_Ljava_lang_String_Handler")]
		public override unsafe void SetTorchOffContentDescription (string p0)
		{
			// Resolved on first call. The member overrides an inherited one.
			if (id_setTorchOffContentDescription_Ljava_lang_String_ == IntPtr.Zero)
				id_setTorchOffContentDescription_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTorchOffContentDescription", "(Ljava/lang/String;)V");
			// Local Java String for the description.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try guards the release below.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot carries the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch rule as elsewhere.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTorchOffContentDescription_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchOffContentDescription", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for the one-Bitmap overload of setTorchOffImage.
		/// </summary>
		static Delegate cb_setTorchOffImage_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of the one-Bitmap SetTorchOffImage.
		/// </summary>
		static Delegate GetSetTorchOffImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOffImage_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOffImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTorchOffImage_Landroid_graphics_Bitmap_);
			return cb_setTorchOffImage_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Bridge from Java for the one-argument form. It converts the Bitmap handle without taking
		/// over the reference.
		/// </summary>
		static void n_SetTorchOffImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOffImage (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchOffImage(Bitmap). The two-Bitmap overload has its own cache
		/// below.
		/// </summary>
		static IntPtr id_setTorchOffImage_Landroid_graphics_Bitmap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchOffImage' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("setTorchOffImage", "(Landroid/graphics/Bitmap;)V", "GetSetTorchOffImage_Landroid_graphics_Bitmap_Handler")]
		public override unsafe void SetTorchOffImage (global::Android.Graphics.Bitmap p0)
		{
			// (Landroid/graphics/Bitmap;)V. JNI tells overloads apart by signature, so this lookup
			// finds only the one-argument form.
			if (id_setTorchOffImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOffImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOffImage", "(Landroid/graphics/Bitmap;)V");
			JValue* __args = stackalloc JValue [1];
			// The handle of the Bitmap is passed as it is.
			__args [0] = new JValue (p0);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setTorchOffImage_Landroid_graphics_Bitmap_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchOffImage", "(Landroid/graphics/Bitmap;)V"), __args);
		}

		/// <summary>
		/// Callback cache for the two-Bitmap overload of setTorchOffImage, separate from the
		/// one-Bitmap delegate above.
		/// </summary>
		static Delegate cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of the two-Bitmap SetTorchOffImage.
		/// </summary>
		static Delegate GetSetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_);
			return cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Bridge from Java for the two-argument form. It converts both handles in order.
		/// </summary>
		static void n_SetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The first Bitmap is converted without taking over its reference.
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second Bitmap is converted the same way.
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOffImage (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchOffImage(Bitmap, Bitmap).
		/// </summary>
		static IntPtr id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchOffImage' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='android.graphics.Bitmap']]"
		[Register ("setTorchOffImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler")]
		public override unsafe void SetTorchOffImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1)
		{
			// The two-Bitmap signature selects this overload only.
			if (id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOffImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V");
			// Two slots, one per Bitmap.
			JValue* __args = stackalloc JValue [2];
			// p0 fills slot 0, the first Java parameter.
			__args [0] = new JValue (p0);
			// p1 fills slot 1, the second Java parameter.
			__args [1] = new JValue (p1);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchOffImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V"), __args);
		}

		/// <summary>
		/// Callback cache for setTorchOnContentDescription with a String argument.
		/// </summary>
		static Delegate cb_setTorchOnContentDescription_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetTorchOnContentDescription_Ljava_lang_String_Handler ()
		{
			if (cb_setTorchOnContentDescription_Ljava_lang_String_ == null)
				cb_setTorchOnContentDescription_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTorchOnContentDescription_Ljava_lang_String_);
			return cb_setTorchOnContentDescription_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge from Java that copies the description string.
		/// </summary>
		static void n_SetTorchOnContentDescription_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOnContentDescription (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchOnContentDescription.
		/// </summary>
		static IntPtr id_setTorchOnContentDescription_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchOnContentDescription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTorchOnContentDescription", "(Ljava/lang/String;)V", "GetSetTorchOnContentDescription_Ljava_lang_String_Handler")]
		public override unsafe void SetTorchOnContentDescription (string p0)
		{
			// Resolved lazily. The member overrides an inherited one.
			if (id_setTorchOnContentDescription_Ljava_lang_String_ == IntPtr.Zero)
				id_setTorchOnContentDescription_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTorchOnContentDescription", "(Ljava/lang/String;)V");
			// Local Java String built from p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try makes the release run on every exit.
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds the string handle.
				__args [0] = new JValue (native_p0);
				// Dispatch choice as above.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTorchOnContentDescription_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchOnContentDescription", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback cache for the one-Bitmap overload of setTorchOnImage.
		/// </summary>
		static Delegate cb_setTorchOnImage_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of the one-Bitmap SetTorchOnImage.
		/// </summary>
		static Delegate GetSetTorchOnImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOnImage_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOnImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTorchOnImage_Landroid_graphics_Bitmap_);
			return cb_setTorchOnImage_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Bridge from Java for the one-argument form.
		/// </summary>
		static void n_SetTorchOnImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Bitmap is converted without taking over the reference.
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOnImage (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchOnImage(Bitmap).
		/// </summary>
		static IntPtr id_setTorchOnImage_Landroid_graphics_Bitmap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchOnImage' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("setTorchOnImage", "(Landroid/graphics/Bitmap;)V", "GetSetTorchOnImage_Landroid_graphics_Bitmap_Handler")]
		public override unsafe void SetTorchOnImage (global::Android.Graphics.Bitmap p0)
		{
			// The one-Bitmap signature keeps this lookup apart from the two-Bitmap overload.
			if (id_setTorchOnImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOnImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOnImage", "(Landroid/graphics/Bitmap;)V");
			JValue* __args = stackalloc JValue [1];
			// The handle of the Bitmap goes into the single slot.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setTorchOnImage_Landroid_graphics_Bitmap_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchOnImage", "(Landroid/graphics/Bitmap;)V"), __args);
		}

		/// <summary>
		/// Callback cache for the two-Bitmap overload of setTorchOnImage.
		/// </summary>
		static Delegate cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of the two-Bitmap SetTorchOnImage.
		/// </summary>
		static Delegate GetSetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_);
			return cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Bridge from Java for the two-argument form.
		/// </summary>
		static void n_SetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The first Bitmap is converted without taking over its reference.
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second Bitmap is converted in the same way.
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOnImage (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setTorchOnImage(Bitmap, Bitmap).
		/// </summary>
		static IntPtr id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setTorchOnImage' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='android.graphics.Bitmap']]"
		[Register ("setTorchOnImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler")]
		public override unsafe void SetTorchOnImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1)
		{
			// Resolved lazily with the two-Bitmap signature.
			if (id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOnImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V");
			// Two slots, in parameter order.
			JValue* __args = stackalloc JValue [2];
			// Slot 0 carries p0.
			__args [0] = new JValue (p0);
			// Slot 1 carries p1.
			__args [1] = new JValue (p1);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTorchOnImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V"), __args);
		}

		/// <summary>
		/// Callback cache for setVibrateEnabled with a boolean argument.
		/// </summary>
		static Delegate cb_setVibrateEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetVibrateEnabled.
		/// </summary>
		static Delegate GetSetVibrateEnabled_ZHandler ()
		{
			if (cb_setVibrateEnabled_Z == null)
				cb_setVibrateEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetVibrateEnabled_Z);
			return cb_setVibrateEnabled_Z;
		}

		/// <summary>
		/// Bridge from Java to the managed override.
		/// </summary>
		static void n_SetVibrateEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVibrateEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setVibrateEnabled.
		/// </summary>
		static IntPtr id_setVibrateEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setVibrateEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setVibrateEnabled", "(Z)V", "GetSetVibrateEnabled_ZHandler")]
		public override unsafe void SetVibrateEnabled (bool p0)
		{
			// Resolved on first call. The member overrides an inherited one.
			if (id_setVibrateEnabled_Z == IntPtr.Zero)
				id_setVibrateEnabled_Z = JNIEnv.GetMethodID (class_ref, "setVibrateEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setVibrateEnabled_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVibrateEnabled", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewFinderActive with a boolean argument.
		/// </summary>
		static Delegate cb_setViewFinderActive_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetViewFinderActive.
		/// </summary>
		static Delegate GetSetViewFinderActive_ZHandler ()
		{
			if (cb_setViewFinderActive_Z == null)
				cb_setViewFinderActive_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetViewFinderActive_Z);
			return cb_setViewFinderActive_Z;
		}

		/// <summary>
		/// Bridge from Java into the managed setter.
		/// </summary>
		static void n_SetViewFinderActive_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewFinderActive (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewFinderActive.
		/// </summary>
		static IntPtr id_setViewFinderActive_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewFinderActive' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setViewFinderActive", "(Z)V", "GetSetViewFinderActive_ZHandler")]
		public override unsafe void SetViewFinderActive (bool p0)
		{
			// The Java name capitalizes Finder here, unlike the other viewfinder methods.
			// GetMethodID is case-sensitive, so the string must stay exactly as written.
			if (id_setViewFinderActive_Z == IntPtr.Zero)
				id_setViewFinderActive_Z = JNIEnv.GetMethodID (class_ref, "setViewFinderActive", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The flag goes in one boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewFinderActive_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewFinderActive", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderCenter with an android.graphics.PointF argument.
		/// </summary>
		static Delegate cb_setViewfinderCenter_Landroid_graphics_PointF_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetViewfinderCenter.
		/// </summary>
		static Delegate GetSetViewfinderCenter_Landroid_graphics_PointF_Handler ()
		{
			if (cb_setViewfinderCenter_Landroid_graphics_PointF_ == null)
				cb_setViewfinderCenter_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetViewfinderCenter_Landroid_graphics_PointF_);
			return cb_setViewfinderCenter_Landroid_graphics_PointF_;
		}

		/// <summary>
		/// Bridge from Java. It converts the PointF handle and calls the virtual member.
		/// </summary>
		static void n_SetViewfinderCenter_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// PointF is a Java object here, so it comes through as a borrowed handle and not as a
			// value.
			global::Android.Graphics.PointF p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderCenter (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderCenter.
		/// </summary>
		static IntPtr id_setViewfinderCenter_Landroid_graphics_PointF_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderCenter' and count(parameter)=1 and parameter[1][@type='android.graphics.PointF']]"
		[Register ("setViewfinderCenter", "(Landroid/graphics/PointF;)V", "GetSetViewfinderCenter_Landroid_graphics_PointF_Handler")]
		public override unsafe void SetViewfinderCenter (global::Android.Graphics.PointF p0)
		{
			// (Landroid/graphics/PointF;)V takes one PointF and returns nothing.
			if (id_setViewfinderCenter_Landroid_graphics_PointF_ == IntPtr.Zero)
				id_setViewfinderCenter_Landroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "setViewfinderCenter", "(Landroid/graphics/PointF;)V");
			JValue* __args = stackalloc JValue [1];
			// The handle of the PointF is passed, so Java sees the same object and not a copy of
			// its coordinates.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderCenter_Landroid_graphics_PointF_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderCenter", "(Landroid/graphics/PointF;)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderColor with three float arguments.
		/// </summary>
		static Delegate cb_setViewfinderColor_FFF;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetViewfinderColor.
		/// </summary>
		static Delegate GetSetViewfinderColor_FFFHandler ()
		{
			// Three float parameters after the environment and this, matching (FFF)V.
			if (cb_setViewfinderColor_FFF == null)
				cb_setViewfinderColor_FFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float>) n_SetViewfinderColor_FFF);
			return cb_setViewfinderColor_FFF;
		}

		/// <summary>
		/// Bridge from Java. The three floats are passed in order.
		/// </summary>
		static void n_SetViewfinderColor_FFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderColor (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderColor.
		/// </summary>
		static IntPtr id_setViewfinderColor_FFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderColor' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("setViewfinderColor", "(FFF)V", "GetSetViewfinderColor_FFFHandler")]
		public override unsafe void SetViewfinderColor (float p0, float p1, float p2)
		{
			// Resolved lazily. The member overrides an inherited one.
			if (id_setViewfinderColor_FFF == IntPtr.Zero)
				id_setViewfinderColor_FFF = JNIEnv.GetMethodID (class_ref, "setViewfinderColor", "(FFF)V");
			// Three float slots.
			JValue* __args = stackalloc JValue [3];
			// p0, p1 and p2 fill slots 0, 1 and 2 in that order. Values pass through with no
			// clamping on the managed side.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderColor_FFF, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderColor", "(FFF)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderCornerRadius with an int argument.
		/// </summary>
		static Delegate cb_setViewfinderCornerRadius_I;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetViewfinderCornerRadius_IHandler ()
		{
			if (cb_setViewfinderCornerRadius_I == null)
				cb_setViewfinderCornerRadius_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetViewfinderCornerRadius_I);
			return cb_setViewfinderCornerRadius_I;
		}

		/// <summary>
		/// Bridge from Java, with the int passed unchanged.
		/// </summary>
		static void n_SetViewfinderCornerRadius_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderCornerRadius (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderCornerRadius.
		/// </summary>
		static IntPtr id_setViewfinderCornerRadius_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderCornerRadius' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setViewfinderCornerRadius", "(I)V", "GetSetViewfinderCornerRadius_IHandler")]
		public virtual unsafe void SetViewfinderCornerRadius (int p0)
		{
			// (I)V, resolved on first call. The member is virtual, not an override.
			if (id_setViewfinderCornerRadius_I == IntPtr.Zero)
				id_setViewfinderCornerRadius_I = JNIEnv.GetMethodID (class_ref, "setViewfinderCornerRadius", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The radius goes through as a plain int.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderCornerRadius_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderCornerRadius", "(I)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderDecodedColor, which has the same (FFF)V shape as
		/// setViewfinderColor.
		/// </summary>
		static Delegate cb_setViewfinderDecodedColor_FFF;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of SetViewfinderDecodedColor.
		/// </summary>
		static Delegate GetSetViewfinderDecodedColor_FFFHandler ()
		{
			if (cb_setViewfinderDecodedColor_FFF == null)
				cb_setViewfinderDecodedColor_FFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float>) n_SetViewfinderDecodedColor_FFF);
			return cb_setViewfinderDecodedColor_FFF;
		}

		/// <summary>
		/// Bridge from Java with the three floats in order.
		/// </summary>
		static void n_SetViewfinderDecodedColor_FFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderDecodedColor (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderDecodedColor.
		/// </summary>
		static IntPtr id_setViewfinderDecodedColor_FFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderDecodedColor' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("setViewfinderDecodedColor", "(FFF)V", "GetSetViewfinderDecodedColor_FFFHandler")]
		public override unsafe void SetViewfinderDecodedColor (float p0, float p1, float p2)
		{
			// Resolved lazily. Only the name separates this ID from that of setViewfinderColor.
			if (id_setViewfinderDecodedColor_FFF == IntPtr.Zero)
				id_setViewfinderDecodedColor_FFF = JNIEnv.GetMethodID (class_ref, "setViewfinderDecodedColor", "(FFF)V");
			// Three float slots.
			JValue* __args = stackalloc JValue [3];
			// Slot order follows p0, p1, p2.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderDecodedColor_FFF, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderDecodedColor", "(FFF)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderDecodedLineWidth with an int argument.
		/// </summary>
		static Delegate cb_setViewfinderDecodedLineWidth_I;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetViewfinderDecodedLineWidth_IHandler ()
		{
			if (cb_setViewfinderDecodedLineWidth_I == null)
				cb_setViewfinderDecodedLineWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetViewfinderDecodedLineWidth_I);
			return cb_setViewfinderDecodedLineWidth_I;
		}

		/// <summary>
		/// Bridge from Java into the virtual member.
		/// </summary>
		static void n_SetViewfinderDecodedLineWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderDecodedLineWidth (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderDecodedLineWidth.
		/// </summary>
		static IntPtr id_setViewfinderDecodedLineWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderDecodedLineWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setViewfinderDecodedLineWidth", "(I)V", "GetSetViewfinderDecodedLineWidth_IHandler")]
		public virtual unsafe void SetViewfinderDecodedLineWidth (int p0)
		{
			// (I)V, resolved once.
			if (id_setViewfinderDecodedLineWidth_I == IntPtr.Zero)
				id_setViewfinderDecodedLineWidth_I = JNIEnv.GetMethodID (class_ref, "setViewfinderDecodedLineWidth", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The width is passed as a plain int.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderDecodedLineWidth_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderDecodedLineWidth", "(I)V"), __args);
		}

		/// <summary>
		/// Callback cache for the two-float overload of setViewfinderDimension.
		/// </summary>
		static Delegate cb_setViewfinderDimension_FF;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of the two-float SetViewfinderDimension.
		/// </summary>
		static Delegate GetSetViewfinderDimension_FFHandler ()
		{
			if (cb_setViewfinderDimension_FF == null)
				cb_setViewfinderDimension_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_SetViewfinderDimension_FF);
			return cb_setViewfinderDimension_FF;
		}

		/// <summary>
		/// Bridge from Java for the (FF)V form.
		/// </summary>
		static void n_SetViewfinderDimension_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderDimension (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderDimension(FF). The four-float overload has its own
		/// cache below.
		/// </summary>
		static IntPtr id_setViewfinderDimension_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderDimension' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setViewfinderDimension", "(FF)V", "GetSetViewfinderDimension_FFHandler")]
		public virtual unsafe void SetViewfinderDimension (float p0, float p1)
		{
			// JNI tells overloads apart by signature, so (FF)V and (FFFF)V need separate IDs.
			if (id_setViewfinderDimension_FF == IntPtr.Zero)
				id_setViewfinderDimension_FF = JNIEnv.GetMethodID (class_ref, "setViewfinderDimension", "(FF)V");
			// Two float slots.
			JValue* __args = stackalloc JValue [2];
			// p0 fills slot 0 and p1 fills slot 1.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Dispatch choice as above. This overload is virtual, not an override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderDimension_FF, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderDimension", "(FF)V"), __args);
		}

		/// <summary>
		/// Callback cache for the four-float overload of setViewfinderDimension.
		/// </summary>
		static Delegate cb_setViewfinderDimension_FFFF;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of the four-float SetViewfinderDimension.
		/// </summary>
		static Delegate GetSetViewfinderDimension_FFFFHandler ()
		{
			if (cb_setViewfinderDimension_FFFF == null)
				cb_setViewfinderDimension_FFFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, float>) n_SetViewfinderDimension_FFFF);
			return cb_setViewfinderDimension_FFFF;
		}

		/// <summary>
		/// Bridge from Java for the (FFFF)V form.
		/// </summary>
		static void n_SetViewfinderDimension_FFFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2, float p3)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderDimension (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderDimension(FFFF).
		/// </summary>
		static IntPtr id_setViewfinderDimension_FFFF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderDimension' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[Register ("setViewfinderDimension", "(FFFF)V", "GetSetViewfinderDimension_FFFFHandler")]
		public override unsafe void SetViewfinderDimension (float p0, float p1, float p2, float p3)
		{
			// Resolved lazily. Unlike the two-float form, this overload overrides an inherited
			// member.
			if (id_setViewfinderDimension_FFFF == IntPtr.Zero)
				id_setViewfinderDimension_FFFF = JNIEnv.GetMethodID (class_ref, "setViewfinderDimension", "(FFFF)V");
			// Four float slots.
			JValue* __args = stackalloc JValue [4];
			// Slots 0 to 3 follow p0 to p3.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderDimension_FFFF, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderDimension", "(FFFF)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderLandscapeDimension with two float arguments.
		/// </summary>
		static Delegate cb_setViewfinderLandscapeDimension_FF;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetViewfinderLandscapeDimension_FFHandler ()
		{
			if (cb_setViewfinderLandscapeDimension_FF == null)
				cb_setViewfinderLandscapeDimension_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_SetViewfinderLandscapeDimension_FF);
			return cb_setViewfinderLandscapeDimension_FF;
		}

		/// <summary>
		/// Bridge from Java with both floats in order.
		/// </summary>
		static void n_SetViewfinderLandscapeDimension_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderLandscapeDimension (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderLandscapeDimension.
		/// </summary>
		static IntPtr id_setViewfinderLandscapeDimension_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderLandscapeDimension' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setViewfinderLandscapeDimension", "(FF)V", "GetSetViewfinderLandscapeDimension_FFHandler")]
		public override unsafe void SetViewfinderLandscapeDimension (float p0, float p1)
		{
			// (FF)V, resolved on first call. The member overrides an inherited one.
			if (id_setViewfinderLandscapeDimension_FF == IntPtr.Zero)
				id_setViewfinderLandscapeDimension_FF = JNIEnv.GetMethodID (class_ref, "setViewfinderLandscapeDimension", "(FF)V");
			// Two float slots.
			JValue* __args = stackalloc JValue [2];
			// p0 fills slot 0 and p1 fills slot 1.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderLandscapeDimension_FF, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderLandscapeDimension", "(FF)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderLineWidth with an int argument.
		/// </summary>
		static Delegate cb_setViewfinderLineWidth_I;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetViewfinderLineWidth_IHandler ()
		{
			if (cb_setViewfinderLineWidth_I == null)
				cb_setViewfinderLineWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetViewfinderLineWidth_I);
			return cb_setViewfinderLineWidth_I;
		}

		/// <summary>
		/// Bridge from Java into the virtual member.
		/// </summary>
		static void n_SetViewfinderLineWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderLineWidth (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderLineWidth.
		/// </summary>
		static IntPtr id_setViewfinderLineWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderLineWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setViewfinderLineWidth", "(I)V", "GetSetViewfinderLineWidth_IHandler")]
		public virtual unsafe void SetViewfinderLineWidth (int p0)
		{
			// (I)V, resolved lazily.
			if (id_setViewfinderLineWidth_I == IntPtr.Zero)
				id_setViewfinderLineWidth_I = JNIEnv.GetMethodID (class_ref, "setViewfinderLineWidth", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The width goes through as a plain int.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderLineWidth_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderLineWidth", "(I)V"), __args);
		}

		/// <summary>
		/// Callback cache for setViewfinderPortraitDimension, the (FF)V counterpart of the
		/// landscape setter.
		/// </summary>
		static Delegate cb_setViewfinderPortraitDimension_FF;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this setter.
		/// </summary>
		static Delegate GetSetViewfinderPortraitDimension_FFHandler ()
		{
			if (cb_setViewfinderPortraitDimension_FF == null)
				cb_setViewfinderPortraitDimension_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_SetViewfinderPortraitDimension_FF);
			return cb_setViewfinderPortraitDimension_FF;
		}

		/// <summary>
		/// Bridge from Java with both floats in order.
		/// </summary>
		static void n_SetViewfinderPortraitDimension_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderPortraitDimension (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setViewfinderPortraitDimension.
		/// </summary>
		static IntPtr id_setViewfinderPortraitDimension_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='setViewfinderPortraitDimension' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setViewfinderPortraitDimension", "(FF)V", "GetSetViewfinderPortraitDimension_FFHandler")]
		public override unsafe void SetViewfinderPortraitDimension (float p0, float p1)
		{
			// Resolved on first call. The member overrides an inherited one.
			if (id_setViewfinderPortraitDimension_FF == IntPtr.Zero)
				id_setViewfinderPortraitDimension_FF = JNIEnv.GetMethodID (class_ref, "setViewfinderPortraitDimension", "(FF)V");
			// Two float slots.
			JValue* __args = stackalloc JValue [2];
			// Slot order follows p0, p1.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setViewfinderPortraitDimension_FF, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewfinderPortraitDimension", "(FF)V"), __args);
		}

		/// <summary>
		/// Callback cache for showMostLikelyBarcodeUIElement with a boolean argument.
		/// </summary>
		static Delegate cb_showMostLikelyBarcodeUIElement_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of this member.
		/// </summary>
		static Delegate GetShowMostLikelyBarcodeUIElement_ZHandler ()
		{
			if (cb_showMostLikelyBarcodeUIElement_Z == null)
				cb_showMostLikelyBarcodeUIElement_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowMostLikelyBarcodeUIElement_Z);
			return cb_showMostLikelyBarcodeUIElement_Z;
		}

		/// <summary>
		/// Bridge from Java to the virtual member.
		/// </summary>
		static void n_ShowMostLikelyBarcodeUIElement_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowMostLikelyBarcodeUIElement (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for showMostLikelyBarcodeUIElement.
		/// </summary>
		static IntPtr id_showMostLikelyBarcodeUIElement_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='showMostLikelyBarcodeUIElement' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showMostLikelyBarcodeUIElement", "(Z)V", "GetShowMostLikelyBarcodeUIElement_ZHandler")]
		public virtual unsafe void ShowMostLikelyBarcodeUIElement (bool p0)
		{
			// (Z)V, resolved lazily.
			if (id_showMostLikelyBarcodeUIElement_Z == IntPtr.Zero)
				id_showMostLikelyBarcodeUIElement_Z = JNIEnv.GetMethodID (class_ref, "showMostLikelyBarcodeUIElement", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showMostLikelyBarcodeUIElement_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showMostLikelyBarcodeUIElement", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for showSearchBar with a boolean argument.
		/// </summary>
		static Delegate cb_showSearchBar_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of ShowSearchBar.
		/// </summary>
		static Delegate GetShowSearchBar_ZHandler ()
		{
			if (cb_showSearchBar_Z == null)
				cb_showSearchBar_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowSearchBar_Z);
			return cb_showSearchBar_Z;
		}

		/// <summary>
		/// Bridge from Java into the virtual member.
		/// </summary>
		static void n_ShowSearchBar_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowSearchBar (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for showSearchBar.
		/// </summary>
		static IntPtr id_showSearchBar_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='showSearchBar' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showSearchBar", "(Z)V", "GetShowSearchBar_ZHandler")]
		public virtual unsafe void ShowSearchBar (bool p0)
		{
			// (Z)V, resolved on first call.
			if (id_showSearchBar_Z == IntPtr.Zero)
				id_showSearchBar_Z = JNIEnv.GetMethodID (class_ref, "showSearchBar", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The flag goes in one boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showSearchBar_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showSearchBar", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for showTitleBar with a boolean argument.
		/// </summary>
		static Delegate cb_showTitleBar_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of ShowTitleBar.
		/// </summary>
		static Delegate GetShowTitleBar_ZHandler ()
		{
			if (cb_showTitleBar_Z == null)
				cb_showTitleBar_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowTitleBar_Z);
			return cb_showTitleBar_Z;
		}

		/// <summary>
		/// Bridge from Java to the virtual member.
		/// </summary>
		static void n_ShowTitleBar_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowTitleBar (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for showTitleBar.
		/// </summary>
		static IntPtr id_showTitleBar_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='showTitleBar' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showTitleBar", "(Z)V", "GetShowTitleBar_ZHandler")]
		public virtual unsafe void ShowTitleBar (bool p0)
		{
			// (Z)V, resolved lazily.
			if (id_showTitleBar_Z == IntPtr.Zero)
				id_showTitleBar_Z = JNIEnv.GetMethodID (class_ref, "showTitleBar", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// One boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch rule as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showTitleBar_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showTitleBar", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for showToolBar with a boolean argument.
		/// </summary>
		static Delegate cb_showToolBar_Z;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of ShowToolBar.
		/// </summary>
		static Delegate GetShowToolBar_ZHandler ()
		{
			if (cb_showToolBar_Z == null)
				cb_showToolBar_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowToolBar_Z);
			return cb_showToolBar_Z;
		}

		/// <summary>
		/// Bridge from Java into the virtual member.
		/// </summary>
		static void n_ShowToolBar_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowToolBar (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for showToolBar.
		/// </summary>
		static IntPtr id_showToolBar_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='showToolBar' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showToolBar", "(Z)V", "GetShowToolBar_ZHandler")]
		public virtual unsafe void ShowToolBar (bool p0)
		{
			// (Z)V, resolved on first call.
			if (id_showToolBar_Z == IntPtr.Zero)
				id_showToolBar_Z = JNIEnv.GetMethodID (class_ref, "showToolBar", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The flag goes in one boolean slot.
			__args [0] = new JValue (p0);
			// Dispatch choice as above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showToolBar_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showToolBar", "(Z)V"), __args);
		}

		/// <summary>
		/// Callback cache for updateIndicator, through which Java reaches a managed override of the
		/// protected UpdateIndicator.
		/// </summary>
		static Delegate cb_updateIndicator_Lcom_evsanix_recognition_Barcode_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute of UpdateIndicator.
		/// </summary>
		static Delegate GetUpdateIndicator_Lcom_evsanix_recognition_Barcode_Handler ()
		{
			if (cb_updateIndicator_Lcom_evsanix_recognition_Barcode_ == null)
				cb_updateIndicator_Lcom_evsanix_recognition_Barcode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateIndicator_Lcom_evsanix_recognition_Barcode_);
			return cb_updateIndicator_Lcom_evsanix_recognition_Barcode_;
		}

		/// <summary>
		/// Bridge from Java. It converts the Barcode handle and calls the virtual UpdateIndicator.
		/// </summary>
		static void n_UpdateIndicator_Lcom_evsanix_recognition_Barcode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.ScanOverlayImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Maps the Java Barcode handle to a managed DraveLix.Android.Recognition.Barcode and
			// only borrows the reference.
			global::DraveLix.Android.Recognition.Barcode p0 = global::Java.Lang.Object.GetObject<global::DraveLix.Android.Recognition.Barcode> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UpdateIndicator (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, so only subclasses call it. The managed Barcode type sits in a different
		/// namespace from Java's com.evsanix.recognition.Barcode; the Register signature keeps the
		/// Java name, and that is what JNI matches.
		/// </summary>
		static IntPtr id_updateIndicator_Lcom_evsanix_recognition_Barcode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui']/class[@name='ScanOverlayImpl']/method[@name='updateIndicator' and count(parameter)=1 and parameter[1][@type='com.evsanix.recognition.Barcode']]"
		[Register ("updateIndicator", "(Lcom/evsanix/recognition/Barcode;)V", "GetUpdateIndicator_Lcom_evsanix_recognition_Barcode_Handler")]
		protected virtual unsafe void UpdateIndicator (global::DraveLix.Android.Recognition.Barcode p0)
		{
			// (Lcom/evsanix/recognition/Barcode;)V takes one Barcode and returns nothing. It is
			// resolved lazily like the public members.
			if (id_updateIndicator_Lcom_evsanix_recognition_Barcode_ == IntPtr.Zero)
				id_updateIndicator_Lcom_evsanix_recognition_Barcode_ = JNIEnv.GetMethodID (class_ref, "updateIndicator", "(Lcom/evsanix/recognition/Barcode;)V");
			JValue* __args = stackalloc JValue [1];
			// The handle of the Barcode is passed as it is; no local reference is made or freed.
			__args [0] = new JValue (p0);
			// The subclass test matters here too: an override that calls base takes the nonvirtual
			// branch and reaches the Java implementation.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_updateIndicator_Lcom_evsanix_recognition_Barcode_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateIndicator", "(Lcom/evsanix/recognition/Barcode;)V"), __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates a listener implementor bound to this overlay and passes the overlay to its
		/// constructor.
		/// </summary>
		global::Evsanix.Interfaces.ITorsaNexListenerImplementor __CreateITorsaNexListenerImplementor ()
		{
			return new global::Evsanix.Interfaces.ITorsaNexListenerImplementor (this);
		}
#pragma warning restore 0169

		/// <summary>
		/// Weakly holds the one implementor that carries all SearchBar handlers. The add and remove
		/// accessors pass it by ref so EventHelper can create, reuse or clear it.
		/// </summary>
		WeakReference weak_implementor_AddSearchBarListener;

		/// <summary>
		/// A managed event over AddSearchBarListener. Subscribers share one implementor object
		/// instead of each registering separately with Java.
		/// </summary>
		public event EventHandler<global::Evsanix.Interfaces.TorsaNexSearchBarEventArgs> SearchBar {
			add {
				// If the weak reference holds no live implementor, EventHelper builds one with
				// __CreateITorsaNexSearchBarListenerImplementor, stores it and registers it once
				// through AddSearchBarListener. It then adds value to that implementor's Handler.
				// Later subscriptions only add to Handler and make no further Java call.
				global::Java.Interop.EventHelper.AddEventHandler<global::Evsanix.Interfaces.ITorsaNexSearchBarListener, global::Evsanix.Interfaces.ITorsaNexSearchBarListenerImplementor> (
						ref weak_implementor_AddSearchBarListener,
						__CreateITorsaNexSearchBarListenerImplementor,
						AddSearchBarListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes value from the implementor's Handler. When __IsEmpty then reports no
				// handlers left, EventHelper runs the third delegate, which throws
				// NotSupportedException instead of detaching from Java, so removing the last
				// handler raises that exception.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Evsanix.Interfaces.ITorsaNexSearchBarListener, global::Evsanix.Interfaces.ITorsaNexSearchBarListenerImplementor> (
						ref weak_implementor_AddSearchBarListener,
						global::Evsanix.Interfaces.ITorsaNexSearchBarListenerImplementor.__IsEmpty,
						__v => { throw new NotSupportedException ("Cannot unregister from Evsanix.Interfaces.ITorsaNexSearchBarListener.AddSearchBarListener"); },
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// The factory EventHelper calls on the first subscription. The new implementor receives
		/// this overlay in its constructor.
		/// </summary>
		global::Evsanix.Interfaces.ITorsaNexSearchBarListenerImplementor __CreateITorsaNexSearchBarListenerImplementor ()
		{
			return new global::Evsanix.Interfaces.ITorsaNexSearchBarListenerImplementor (this);
		}
	}
}
