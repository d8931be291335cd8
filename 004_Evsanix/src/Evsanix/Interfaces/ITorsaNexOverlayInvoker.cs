/*
 * Wraps a Java object that implements the TorsaNexOverlay interface so managed code can call it
 * through ITorsaNexOverlay, and lets Java call back into managed implementations of the same
 * interface. Calls from managed code go through a public method. That method resolves a JNI method
 * ID against the instance's own class reference on first use, packs its arguments into a
 * stack-allocated JValue array and invokes the Java method on Handle. Calls from Java go the other
 * way: a cached delegate wraps a static n_ method, which maps the raw JNI handles back to managed
 * objects without taking ownership and forwards to the interface method. The constructor validates
 * the handle and captures the class reference before any call can run, and Dispose releases that
 * reference.
 */
using System;
using Android.Runtime;
using Android.Graphics;
using Java.Lang;

namespace Evsanix.Interfaces {
	/// <summary>
	/// This invoker gives a managed face to a Java object that implements
	/// com/bridetor/torsanex/interfaces/TorsaNexOverlay but has no managed class of its own.
	/// DoNotGenerateAcw=true means no Java callable wrapper is produced for this type, because the
	/// Java side already exists. The register string must match the Java interface name exactly, or
	/// instances cannot be bound to this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/bridetor/torsanex/interfaces/TorsaNexOverlay", DoNotGenerateAcw=true)]
	internal class ITorsaNexOverlayInvoker : global::Java.Lang.Object, global::Evsanix.Interfaces.ITorsaNexOverlay {

		/// <summary>
		/// Class reference for the interface itself, looked up once when the type is first used and
		/// shared by every instance. Validate tests incoming handles against it, so it must name
		/// the same Java interface as the Register attribute.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/bridetor/torsanex/interfaces/TorsaNexOverlay");

		/// <summary>
		/// Global reference to the runtime class of this particular Java object, which can be any
		/// class implementing the interface. Every method ID below is resolved against it, which is
		/// why those IDs live in instance fields rather than static ones. It is zero only after
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a Java handle, typed as the interface. The transfer
		/// argument decides whether the runtime takes over the JNI reference (for example
		/// TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		public static global::Evsanix.Interfaces.ITorsaNexOverlay GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (handle, transfer);
		}

		/// <summary>
		/// Guards the constructor by checking the handle against the interface class. On failure it
		/// throws an InvalidCastException that names both the object's real Java class and the
		/// expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.bridetor.torsanex.interfaces.TorsaNexOverlay"));
			// The handle is returned unchanged, so the check costs nothing further and the base
			// constructor receives exactly what the caller passed.
			return handle;
		}

		/// <summary>
		/// Frees the per-instance class reference before the base class releases Handle, so no
		/// global reference outlives the wrapper.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after the delete makes a second Dispose skip the release, so the global
			// reference is deleted exactly once.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs as the argument to the base constructor. An object of the wrong class is
		/// therefore rejected before the wrapper is built around its handle.
		/// </summary>
		public ITorsaNexOverlayInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is only valid in the current JNI frame.
			// It is promoted to a global reference that lasts as long as the wrapper.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is dropped as soon as the global copy exists, so constructing
			// many wrappers does not accumulate local references.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this peer stands for. Returning
		/// class_ref ties it to the object's real class rather than to the interface.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass and names this invoker as the managed type the base class
		/// should treat as the peer's own type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ITorsaNexOverlayInvoker); }
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of addListener. It stays null until its getter first
		/// runs and is reused after that.
		/// </summary>
		static Delegate cb_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and returns the same instance on later calls.
		/// JNINativeWrapper.CreateDelegate wraps n_AddListener so that exceptions thrown in managed
		/// code are handled by the runtime rather than unwinding through Java frames.
		/// </summary>
		static Delegate GetAddListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_Handler ()
		{
			if (cb_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ == null)
				cb_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_);
			return cb_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_;
		}

		/// <summary>
		/// Entry point when Java calls addListener on an object whose implementation is managed.
		/// The first two parameters are the JNI environment and the target object, and the third is
		/// the listener argument.
		/// </summary>
		static void n_AddListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The target and the listener arrive as references owned by the Java caller. Both are
			// therefore looked up with DoNotTransfer, and the managed peers never delete them.
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Evsanix.Interfaces.ITorsaNexListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for addListener on class_ref. It is zero until the first call resolves it, and
		/// the same value is used for every later call on this instance.
		/// </summary>
		IntPtr id_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_;
		public unsafe void AddListener (global::Evsanix.Interfaces.ITorsaNexListener p0)
		{
			// JNI finds a method by its name and descriptor together. The descriptor must match
			// the Java declaration exactly, including the full slash-separated listener class
			// name.
			if (id_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ == IntPtr.Zero)
				id_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ = JNIEnv.GetMethodID (class_ref, "addListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexListener;)V");
			// A single JValue slot matches the one parameter in the descriptor. stackalloc places
			// the array on the stack, so it is released automatically when the method returns.
			JValue* __args = stackalloc JValue [1];
			// The JValue holds the listener's JNI handle, so Java receives the very object the
			// managed wrapper represents rather than a copy.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_addListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_, __args);
		}

		/// <summary>
		/// This is the same pattern as addListener, but the registration is keyed on the
		/// TorsaNexSearchBarListener signature.
		/// </summary>
		static Delegate cb_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_;
#pragma warning disable 0169
		/// <summary>
		/// Same caching scheme as the addListener getter, but it wraps the search-bar callback and
		/// keeps its own delegate field.
		/// </summary>
		static Delegate GetAddSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_Handler ()
		{
			if (cb_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_ == null)
				cb_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_);
			return cb_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_;
		}

		/// <summary>
		/// Converts the target and the TorsaNexSearchBarListener argument to managed peers without
		/// taking ownership, then calls the interface method on the target.
		/// </summary>
		static void n_AddSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Evsanix.Interfaces.ITorsaNexSearchBarListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexSearchBarListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddSearchBarListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_;
		/// <summary>
		/// Passes the listener's handle to Java's addSearchBarListener. The method ID is resolved
		/// with a descriptor whose parameter type is TorsaNexSearchBarListener, so it is distinct
		/// from the addListener ID.
		/// </summary>
		public unsafe void AddSearchBarListener (global::Evsanix.Interfaces.ITorsaNexSearchBarListener p0)
		{
			if (id_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_ == IntPtr.Zero)
				id_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_ = JNIEnv.GetMethodID (class_ref, "addSearchBarListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexSearchBarListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_addSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_, __args);
		}

		/// <summary>
		/// The suffix Z in these names mirrors the JNI descriptor letter for a single boolean
		/// parameter.
		/// </summary>
		static Delegate cb_drawViewfinder_Z;
#pragma warning disable 0169
		static Delegate GetDrawViewfinder_ZHandler ()
		{
			if (cb_drawViewfinder_Z == null)
				cb_drawViewfinder_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DrawViewfinder_Z);
			return cb_drawViewfinder_Z;
		}

		/// <summary>
		/// A Java boolean reaches this callback already converted to a managed bool. The only
		/// lookup needed is the target object.
		/// </summary>
		static void n_DrawViewfinder_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DrawViewfinder (p0);
		}
#pragma warning restore 0169

		IntPtr id_drawViewfinder_Z;
		/// <summary>
		/// The descriptor (Z)V means one boolean argument and a void result. For example,
		/// DrawViewfinder(true) puts true in slot 0 and invokes drawViewfinder with it.
		/// </summary>
		public unsafe void DrawViewfinder (bool p0)
		{
			if (id_drawViewfinder_Z == IntPtr.Zero)
				id_drawViewfinder_Z = JNIEnv.GetMethodID (class_ref, "drawViewfinder", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_drawViewfinder_Z, __args);
		}

		/// <summary>
		/// drawViewfinderTextHook has the same boolean shape as drawViewfinder but is a different
		/// Java method. It therefore keeps its own delegate, callback and method ID, and sharing
		/// them would route calls to the wrong method.
		/// </summary>
		static Delegate cb_drawViewfinderTextHook_Z;
#pragma warning disable 0169
		static Delegate GetDrawViewfinderTextHook_ZHandler ()
		{
			if (cb_drawViewfinderTextHook_Z == null)
				cb_drawViewfinderTextHook_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DrawViewfinderTextHook_Z);
			return cb_drawViewfinderTextHook_Z;
		}

		static void n_DrawViewfinderTextHook_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DrawViewfinderTextHook (p0);
		}
#pragma warning restore 0169

		IntPtr id_drawViewfinderTextHook_Z;
		/// <summary>
		/// Forwards the flag to drawViewfinderTextHook. The ID is looked up on first use and then
		/// reused for later calls on this instance.
		/// </summary>
		public unsafe void DrawViewfinderTextHook (bool p0)
		{
			if (id_drawViewfinderTextHook_Z == IntPtr.Zero)
				id_drawViewfinderTextHook_Z = JNIEnv.GetMethodID (class_ref, "drawViewfinderTextHook", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_drawViewfinderTextHook_Z, __args);
		}

		static Delegate cb_removeAllListenes;
#pragma warning disable 0169
		static Delegate GetRemoveAllListenesHandler ()
		{
			// Action<IntPtr, IntPtr> has only the environment and target slots because the Java
			// method takes no arguments.
			if (cb_removeAllListenes == null)
				cb_removeAllListenes = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllListenes);
			return cb_removeAllListenes;
		}

		/// <summary>
		/// Nothing needs converting besides the target, which is fetched without ownership transfer
		/// before RemoveAllListenes is invoked on it.
		/// </summary>
		static void n_RemoveAllListenes (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllListenes ();
		}
#pragma warning restore 0169

		IntPtr id_removeAllListenes;
		/// <summary>
		/// This method needs no unsafe context because, with no arguments, no JValue array is
		/// built.
		/// </summary>
		public void RemoveAllListenes ()
		{
			if (id_removeAllListenes == IntPtr.Zero)
				id_removeAllListenes = JNIEnv.GetMethodID (class_ref, "removeAllListenes", "()V");
			// This CallVoidMethod overload takes no argument array, matching the ()V descriptor
			// resolved above.
			JNIEnv.CallVoidMethod  (Handle, id_removeAllListenes);
		}

		static Delegate cb_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_;
#pragma warning disable 0169
		static Delegate GetRemoveListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_Handler ()
		{
			if (cb_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ == null)
				cb_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_);
			return cb_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_;
		}

		/// <summary>
		/// Mirrors the addListener callback. The listener handle is mapped to its managed peer
		/// without ownership transfer and passed to RemoveListener.
		/// </summary>
		static void n_RemoveListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Evsanix.Interfaces.ITorsaNexListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_;
		/// <summary>
		/// Sends the listener's handle to Java's removeListener. The wrapper keeps no list of its
		/// own, so which listener is removed is decided entirely by the Java object.
		/// </summary>
		public unsafe void RemoveListener (global::Evsanix.Interfaces.ITorsaNexListener p0)
		{
			if (id_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ == IntPtr.Zero)
				id_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_ = JNIEnv.GetMethodID (class_ref, "removeListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_removeListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_, __args);
		}

		static Delegate cb_resetGUI;
#pragma warning disable 0169
		static Delegate GetResetGUIHandler ()
		{
			if (cb_resetGUI == null)
				cb_resetGUI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetGUI);
			return cb_resetGUI;
		}

		/// <summary>
		/// Receives a no-argument call from Java and forwards it to ResetGUI on the managed target.
		/// </summary>
		static void n_ResetGUI (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetGUI ();
		}
#pragma warning restore 0169

		IntPtr id_resetGUI;
		/// <summary>
		/// Calls resetGUI with no arguments, using the ID cached in id_resetGUI after the first
		/// lookup.
		/// </summary>
		public void ResetGUI ()
		{
			if (id_resetGUI == IntPtr.Zero)
				id_resetGUI = JNIEnv.GetMethodID (class_ref, "resetGUI", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_resetGUI);
		}

		static Delegate cb_setBeepEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetBeepEnabled_ZHandler ()
		{
			if (cb_setBeepEnabled_Z == null)
				cb_setBeepEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBeepEnabled_Z);
			return cb_setBeepEnabled_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to SetBeepEnabled on the managed target without any
		/// conversion.
		/// </summary>
		static void n_SetBeepEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBeepEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setBeepEnabled_Z;
		/// <summary>
		/// For example, SetBeepEnabled(false) stores false in slot 0 and calls setBeepEnabled
		/// through the (Z)V descriptor.
		/// </summary>
		public unsafe void SetBeepEnabled (bool p0)
		{
			if (id_setBeepEnabled_Z == IntPtr.Zero)
				id_setBeepEnabled_Z = JNIEnv.GetMethodID (class_ref, "setBeepEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setBeepEnabled_Z, __args);
		}

		static Delegate cb_setCameraSwitchButtonPosition_FFII;
#pragma warning disable 0169
		static Delegate GetSetCameraSwitchButtonPosition_FFIIHandler ()
		{
			if (cb_setCameraSwitchButtonPosition_FFII == null)
				cb_setCameraSwitchButtonPosition_FFII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, int, int>) n_SetCameraSwitchButtonPosition_FFII);
			return cb_setCameraSwitchButtonPosition_FFII;
		}

		/// <summary>
		/// Java floats and ints arrive by value in descriptor order, two floats then two ints, and
		/// are passed on unchanged.
		/// </summary>
		static void n_SetCameraSwitchButtonPosition_FFII (IntPtr jnienv, IntPtr native__this, float p0, float p1, int p2, int p3)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchButtonPosition (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_setCameraSwitchButtonPosition_FFII;
		/// <summary>
		/// The descriptor (FFII)V fixes the argument order as two floats followed by two ints.
		/// </summary>
		public unsafe void SetCameraSwitchButtonPosition (float p0, float p1, int p2, int p3)
		{
			if (id_setCameraSwitchButtonPosition_FFII == IntPtr.Zero)
				id_setCameraSwitchButtonPosition_FFII = JNIEnv.GetMethodID (class_ref, "setCameraSwitchButtonPosition", "(FFII)V");
			// There are four slots, filled in descriptor order. For
			// SetCameraSwitchButtonPosition(12.5f, 40f, 3, 1), slots 0 to 3 hold 12.5f, 40f, 3 and
			// 1. Putting an int where Java expects a float would hand the method a value of the
			// wrong type.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchButtonPosition_FFII, __args);
		}

		static Delegate cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetSetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == null)
				cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_);
			return cb_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Both bitmaps are fetched as Android.Graphics.Bitmap peers without taking ownership. The
		/// order p0 then p1 follows the descriptor.
		/// </summary>
		static void n_SetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchImage (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		/// <summary>
		/// Takes two bitmaps, so the descriptor lists android/graphics/Bitmap twice.
		/// </summary>
		public unsafe void SetCameraSwitchImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1)
		{
			if (id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setCameraSwitchImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V");
			// Each of the two JValue slots carries one bitmap's handle. Java receives the images
			// in the same order the caller passed them.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_, __args);
		}

		static Delegate cb_setCameraSwitchVisibility_I;
#pragma warning disable 0169
		static Delegate GetSetCameraSwitchVisibility_IHandler ()
		{
			if (cb_setCameraSwitchVisibility_I == null)
				cb_setCameraSwitchVisibility_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCameraSwitchVisibility_I);
			return cb_setCameraSwitchVisibility_I;
		}

		/// <summary>
		/// The int argument needs no conversion, so the callback simply forwards it to
		/// SetCameraSwitchVisibility.
		/// </summary>
		static void n_SetCameraSwitchVisibility_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSwitchVisibility (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCameraSwitchVisibility_I;
		/// <summary>
		/// The int is forwarded as given. No range check is made here, so any value the caller
		/// supplies reaches setCameraSwitchVisibility unchanged.
		/// </summary>
		public unsafe void SetCameraSwitchVisibility (int p0)
		{
			if (id_setCameraSwitchVisibility_I == IntPtr.Zero)
				id_setCameraSwitchVisibility_I = JNIEnv.GetMethodID (class_ref, "setCameraSwitchVisibility", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setCameraSwitchVisibility_I, __args);
		}

		static Delegate cb_setGuiStyle_I;
#pragma warning disable 0169
		static Delegate GetSetGuiStyle_IHandler ()
		{
			if (cb_setGuiStyle_I == null)
				cb_setGuiStyle_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetGuiStyle_I);
			return cb_setGuiStyle_I;
		}

		/// <summary>
		/// Passes the int from Java straight to SetGuiStyle on the managed target.
		/// </summary>
		static void n_SetGuiStyle_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetGuiStyle (p0);
		}
#pragma warning restore 0169

		IntPtr id_setGuiStyle_I;
		/// <summary>
		/// Sends one int to setGuiStyle. Whatever values are meaningful are decided by the Java
		/// implementation, not by this wrapper.
		/// </summary>
		public unsafe void SetGuiStyle (int p0)
		{
			if (id_setGuiStyle_I == IntPtr.Zero)
				id_setGuiStyle_I = JNIEnv.GetMethodID (class_ref, "setGuiStyle", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setGuiStyle_I, __args);
		}

		static Delegate cb_setInfoBannerY_F;
#pragma warning disable 0169
		static Delegate GetSetInfoBannerY_FHandler ()
		{
			if (cb_setInfoBannerY_F == null)
				cb_setInfoBannerY_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetInfoBannerY_F);
			return cb_setInfoBannerY_F;
		}

		/// <summary>
		/// The float parameter is a Java float mapped to a managed float, so no widening or
		/// narrowing takes place.
		/// </summary>
		static void n_SetInfoBannerY_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoBannerY (p0);
		}
#pragma warning restore 0169

		IntPtr id_setInfoBannerY_F;
		/// <summary>
		/// The descriptor (F)V takes one float. For example, SetInfoBannerY(0.25f) stores 0.25f in
		/// slot 0 as a Java float, not a double.
		/// </summary>
		public unsafe void SetInfoBannerY (float p0)
		{
			if (id_setInfoBannerY_F == IntPtr.Zero)
				id_setInfoBannerY_F = JNIEnv.GetMethodID (class_ref, "setInfoBannerY", "(F)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setInfoBannerY_F, __args);
		}

		static Delegate cb_setLeftButtonCaption_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLeftButtonCaption_Ljava_lang_String_Handler ()
		{
			if (cb_setLeftButtonCaption_Ljava_lang_String_ == null)
				cb_setLeftButtonCaption_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLeftButtonCaption_Ljava_lang_String_);
			return cb_setLeftButtonCaption_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calling setLeftButtonCaption on a managed implementation. Its string
		/// argument arrives as a JNI reference.
		/// </summary>
		static void n_SetLeftButtonCaption_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string's characters into a new managed string. The JNI
			// reference stays with the caller, as DoNotTransfer requires.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLeftButtonCaption (p0);
		}
#pragma warning restore 0169

		IntPtr id_setLeftButtonCaption_Ljava_lang_String_;
		/// <summary>
		/// Strings cannot be placed in a JValue directly, so this method first creates a Java
		/// string from the managed one.
		/// </summary>
		public unsafe void SetLeftButtonCaption (string p0)
		{
			if (id_setLeftButtonCaption_Ljava_lang_String_ == IntPtr.Zero)
				id_setLeftButtonCaption_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLeftButtonCaption", "(Ljava/lang/String;)V");
			// NewString produces a Java string held by a local reference. The JValue below carries
			// that reference, not the managed string.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setLeftButtonCaption_Ljava_lang_String_, __args);
			// The temporary Java string is released right after the call. Repeated calls would
			// otherwise pile up local references in the current frame.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler ()
		{
			if (cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == null)
				cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_);
			return cb_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		}

		/// <summary>
		/// Same string conversion as the left-button callback, but it forwards to the
		/// keypad-visible variant of the caption setter.
		/// </summary>
		static void n_SetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLeftButtonCaptionWhenKeypadVisible (p0);
		}
#pragma warning restore 0169

		IntPtr id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		/// <summary>
		/// Follows the same create, call and delete order as SetLeftButtonCaption, with its own
		/// method ID for setLeftButtonCaptionWhenKeypadVisible.
		/// </summary>
		public unsafe void SetLeftButtonCaptionWhenKeypadVisible (string p0)
		{
			if (id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == IntPtr.Zero)
				id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLeftButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_, __args);
			// The delete comes after CallVoidMethod because Java must still see the string during
			// the call. Moving it earlier would pass a dangling reference.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setLogoOffsets_IIII;
#pragma warning disable 0169
		static Delegate GetSetLogoOffsets_IIIIHandler ()
		{
			if (cb_setLogoOffsets_IIII == null)
				cb_setLogoOffsets_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int>) n_SetLogoOffsets_IIII);
			return cb_setLogoOffsets_IIII;
		}

		/// <summary>
		/// The four ints arrive in descriptor order and are forwarded unchanged to SetLogoOffsets.
		/// </summary>
		static void n_SetLogoOffsets_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLogoOffsets (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_setLogoOffsets_IIII;
		/// <summary>
		/// The descriptor (IIII)V takes four ints. For SetLogoOffsets(0, 8, 0, 8), slots 0 to 3
		/// hold 0, 8, 0 and 8 in that order.
		/// </summary>
		public unsafe void SetLogoOffsets (int p0, int p1, int p2, int p3)
		{
			if (id_setLogoOffsets_IIII == IntPtr.Zero)
				id_setLogoOffsets_IIII = JNIEnv.GetMethodID (class_ref, "setLogoOffsets", "(IIII)V");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod  (Handle, id_setLogoOffsets_IIII, __args);
		}

		static Delegate cb_setProperty_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetProperty_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_setProperty_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setProperty_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetProperty_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setProperty_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Maps a key and a value from Java. The key is copied into a managed string, while the
		/// value is looked up as a general Java.Lang.Object peer; neither reference is taken over.
		/// </summary>
		static void n_SetProperty_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The value is typed as Java.Lang.Object, so the managed target receives whatever peer
			// matches the Java object's class.
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetProperty (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setProperty_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Mixes a string and an object. The string must be converted to a Java string, while the
		/// object already has a handle.
		/// </summary>
		public unsafe void SetProperty (string p0, global::Java.Lang.Object p1)
		{
			if (id_setProperty_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setProperty_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V");
			// Only the key needs a new Java string. The value p1 is passed by its existing handle
			// in slot 1.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_setProperty_Ljava_lang_String_Ljava_lang_Object_, __args);
			// Only the string's local reference is deleted. The handle in slot 1 belongs to p1's
			// managed peer and must stay alive.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setRightButtonCaption_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetRightButtonCaption_Ljava_lang_String_Handler ()
		{
			if (cb_setRightButtonCaption_Ljava_lang_String_ == null)
				cb_setRightButtonCaption_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRightButtonCaption_Ljava_lang_String_);
			return cb_setRightButtonCaption_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the caption from Java into a managed string and forwards it to
		/// SetRightButtonCaption.
		/// </summary>
		static void n_SetRightButtonCaption_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRightButtonCaption (p0);
		}
#pragma warning restore 0169

		IntPtr id_setRightButtonCaption_Ljava_lang_String_;
		/// <summary>
		/// Mirrors SetLeftButtonCaption for the right button. It resolves setRightButtonCaption and
		/// converts the caption to a Java string for the duration of the call.
		/// </summary>
		public unsafe void SetRightButtonCaption (string p0)
		{
			if (id_setRightButtonCaption_Ljava_lang_String_ == IntPtr.Zero)
				id_setRightButtonCaption_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRightButtonCaption", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setRightButtonCaption_Ljava_lang_String_, __args);
			// Releasing the local reference here keeps the cost of each call to one short-lived
			// Java string.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler ()
		{
			if (cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == null)
				cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_);
			return cb_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards the keypad-visible caption for the right button after copying the Java string
		/// into managed memory.
		/// </summary>
		static void n_SetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRightButtonCaptionWhenKeypadVisible (p0);
		}
#pragma warning restore 0169

		IntPtr id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_;
		/// <summary>
		/// Another string setter with its own method ID. The name and descriptor passed to
		/// GetMethodID must match the Java declaration exactly.
		/// </summary>
		public unsafe void SetRightButtonCaptionWhenKeypadVisible (string p0)
		{
			if (id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ == IntPtr.Zero)
				id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRightButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setSearchBarKeyboardType_I;
#pragma warning disable 0169
		static Delegate GetSetSearchBarKeyboardType_IHandler ()
		{
			if (cb_setSearchBarKeyboardType_I == null)
				cb_setSearchBarKeyboardType_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSearchBarKeyboardType_I);
			return cb_setSearchBarKeyboardType_I;
		}

		/// <summary>
		/// Passes the keyboard-type int from Java straight to the managed implementation.
		/// </summary>
		static void n_SetSearchBarKeyboardType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSearchBarKeyboardType (p0);
		}
#pragma warning restore 0169

		IntPtr id_setSearchBarKeyboardType_I;
		/// <summary>
		/// Forwards one int through (I)V. The values setSearchBarKeyboardType accepts are decided
		/// on the Java side.
		/// </summary>
		public unsafe void SetSearchBarKeyboardType (int p0)
		{
			if (id_setSearchBarKeyboardType_I == IntPtr.Zero)
				id_setSearchBarKeyboardType_I = JNIEnv.GetMethodID (class_ref, "setSearchBarKeyboardType", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setSearchBarKeyboardType_I, __args);
		}

		static Delegate cb_setSearchBarPlaceholderText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSearchBarPlaceholderText_Ljava_lang_String_Handler ()
		{
			if (cb_setSearchBarPlaceholderText_Ljava_lang_String_ == null)
				cb_setSearchBarPlaceholderText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSearchBarPlaceholderText_Ljava_lang_String_);
			return cb_setSearchBarPlaceholderText_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the placeholder text into a managed string before calling
		/// SetSearchBarPlaceholderText on the target.
		/// </summary>
		static void n_SetSearchBarPlaceholderText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSearchBarPlaceholderText (p0);
		}
#pragma warning restore 0169

		IntPtr id_setSearchBarPlaceholderText_Ljava_lang_String_;
		/// <summary>
		/// The placeholder is converted to a Java string, passed in slot 0, and released once
		/// setSearchBarPlaceholderText returns.
		/// </summary>
		public unsafe void SetSearchBarPlaceholderText (string p0)
		{
			if (id_setSearchBarPlaceholderText_Ljava_lang_String_ == IntPtr.Zero)
				id_setSearchBarPlaceholderText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSearchBarPlaceholderText", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setSearchBarPlaceholderText_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTextForBarcodeDecodingInProgress_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ == null)
				cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForBarcodeDecodingInProgress_Ljava_lang_String_);
			return cb_setTextForBarcodeDecodingInProgress_Ljava_lang_String_;
		}

		/// <summary>
		/// Turns the Java string argument into a managed string and forwards it to
		/// SetTextForBarcodeDecodingInProgress.
		/// </summary>
		static void n_SetTextForBarcodeDecodingInProgress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForBarcodeDecodingInProgress (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_;
		/// <summary>
		/// Uses the same temporary-string steps as the other text setters, keyed on the
		/// setTextForBarcodeDecodingInProgress name.
		/// </summary>
		public unsafe void SetTextForBarcodeDecodingInProgress (string p0)
		{
			if (id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForBarcodeDecodingInProgress", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTextForBarcodeDecodingInProgress_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTextForBarcodePresenceDetected_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTextForBarcodePresenceDetected_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForBarcodePresenceDetected_Ljava_lang_String_ == null)
				cb_setTextForBarcodePresenceDetected_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForBarcodePresenceDetected_Ljava_lang_String_);
			return cb_setTextForBarcodePresenceDetected_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string and hands it to SetTextForBarcodePresenceDetected on the managed
		/// target.
		/// </summary>
		static void n_SetTextForBarcodePresenceDetected_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForBarcodePresenceDetected (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTextForBarcodePresenceDetected_Ljava_lang_String_;
		/// <summary>
		/// The Java string created here lives only for the duration of the
		/// setTextForBarcodePresenceDetected call.
		/// </summary>
		public unsafe void SetTextForBarcodePresenceDetected (string p0)
		{
			if (id_setTextForBarcodePresenceDetected_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForBarcodePresenceDetected_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForBarcodePresenceDetected", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTextForBarcodePresenceDetected_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTextForInitialScanScreenState_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTextForInitialScanScreenState_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForInitialScanScreenState_Ljava_lang_String_ == null)
				cb_setTextForInitialScanScreenState_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForInitialScanScreenState_Ljava_lang_String_);
			return cb_setTextForInitialScanScreenState_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string and forwards it to SetTextForInitialScanScreenState.
		/// </summary>
		static void n_SetTextForInitialScanScreenState_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForInitialScanScreenState (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTextForInitialScanScreenState_Ljava_lang_String_;
		/// <summary>
		/// Creates the Java string, calls setTextForInitialScanScreenState with it, then deletes
		/// the local reference.
		/// </summary>
		public unsafe void SetTextForInitialScanScreenState (string p0)
		{
			if (id_setTextForInitialScanScreenState_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForInitialScanScreenState_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForInitialScanScreenState", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTextForInitialScanScreenState_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_Handler ()
		{
			if (cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ == null)
				cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_);
			return cb_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string and forwards it to SetTextForMostLikelyBarcodeUIElement.
		/// </summary>
		static void n_SetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextForMostLikelyBarcodeUIElement (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_;
		/// <summary>
		/// Sets the text through setTextForMostLikelyBarcodeUIElement. Whether that text is shown
		/// depends on ShowMostLikelyBarcodeUIElement only as far as the Java object links them;
		/// this wrapper does not.
		/// </summary>
		public unsafe void SetTextForMostLikelyBarcodeUIElement (string p0)
		{
			if (id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextForMostLikelyBarcodeUIElement", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTextForMostLikelyBarcodeUIElement_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTextIfNoBarcodeWasRecognized_Ljava_lang_String_Handler ()
		{
			if (cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ == null)
				cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextIfNoBarcodeWasRecognized_Ljava_lang_String_);
			return cb_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string and forwards it to SetTextIfNoBarcodeWasRecognized.
		/// </summary>
		static void n_SetTextIfNoBarcodeWasRecognized_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextIfNoBarcodeWasRecognized (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_;
		/// <summary>
		/// Same convert, call and release order as the other text setters, resolved against
		/// setTextIfNoBarcodeWasRecognized.
		/// </summary>
		public unsafe void SetTextIfNoBarcodeWasRecognized (string p0)
		{
			if (id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextIfNoBarcodeWasRecognized", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTextIfNoBarcodeWasRecognized_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTextToSuggestManualEntry_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTextToSuggestManualEntry_Ljava_lang_String_Handler ()
		{
			if (cb_setTextToSuggestManualEntry_Ljava_lang_String_ == null)
				cb_setTextToSuggestManualEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextToSuggestManualEntry_Ljava_lang_String_);
			return cb_setTextToSuggestManualEntry_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string and forwards it to SetTextToSuggestManualEntry.
		/// </summary>
		static void n_SetTextToSuggestManualEntry_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTextToSuggestManualEntry (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTextToSuggestManualEntry_Ljava_lang_String_;
		/// <summary>
		/// Passes the suggestion text as a temporary Java string through the (Ljava/lang/String;)V
		/// descriptor.
		/// </summary>
		public unsafe void SetTextToSuggestManualEntry (string p0)
		{
			if (id_setTextToSuggestManualEntry_Ljava_lang_String_ == IntPtr.Zero)
				id_setTextToSuggestManualEntry_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTextToSuggestManualEntry", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTextToSuggestManualEntry_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTitleMessage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTitleMessage_Ljava_lang_String_Handler ()
		{
			if (cb_setTitleMessage_Ljava_lang_String_ == null)
				cb_setTitleMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitleMessage_Ljava_lang_String_);
			return cb_setTitleMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the title from Java into a managed string before calling SetTitleMessage.
		/// </summary>
		static void n_SetTitleMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTitleMessage (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTitleMessage_Ljava_lang_String_;
		/// <summary>
		/// Sends the title as a temporary Java string. The local reference is released right after
		/// setTitleMessage returns.
		/// </summary>
		public unsafe void SetTitleMessage (string p0)
		{
			if (id_setTitleMessage_Ljava_lang_String_ == IntPtr.Zero)
				id_setTitleMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitleMessage", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTitleMessage_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_setTorchButtonPosition_FFII;
#pragma warning disable 0169
		static Delegate GetSetTorchButtonPosition_FFIIHandler ()
		{
			if (cb_setTorchButtonPosition_FFII == null)
				cb_setTorchButtonPosition_FFII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, int, int>) n_SetTorchButtonPosition_FFII);
			return cb_setTorchButtonPosition_FFII;
		}

		/// <summary>
		/// Same float, float, int, int layout as the camera-switch callback, forwarded to
		/// SetTorchButtonPosition.
		/// </summary>
		static void n_SetTorchButtonPosition_FFII (IntPtr jnienv, IntPtr native__this, float p0, float p1, int p2, int p3)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchButtonPosition (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_setTorchButtonPosition_FFII;
		/// <summary>
		/// Shares the (FFII)V shape with SetCameraSwitchButtonPosition but has its own ID field,
		/// because the method name differs. For SetTorchButtonPosition(5f, 5f, 0, 2), slots 0 to 3
		/// hold 5f, 5f, 0 and 2.
		/// </summary>
		public unsafe void SetTorchButtonPosition (float p0, float p1, int p2, int p3)
		{
			if (id_setTorchButtonPosition_FFII == IntPtr.Zero)
				id_setTorchButtonPosition_FFII = JNIEnv.GetMethodID (class_ref, "setTorchButtonPosition", "(FFII)V");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod  (Handle, id_setTorchButtonPosition_FFII, __args);
		}

		static Delegate cb_setTorchEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetTorchEnabled_ZHandler ()
		{
			if (cb_setTorchEnabled_Z == null)
				cb_setTorchEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorchEnabled_Z);
			return cb_setTorchEnabled_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to SetTorchEnabled.
		/// </summary>
		static void n_SetTorchEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTorchEnabled_Z;
		/// <summary>
		/// Passes the flag to setTorchEnabled as a Java boolean in the single slot.
		/// </summary>
		public unsafe void SetTorchEnabled (bool p0)
		{
			if (id_setTorchEnabled_Z == IntPtr.Zero)
				id_setTorchEnabled_Z = JNIEnv.GetMethodID (class_ref, "setTorchEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTorchEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate for the one-bitmap setTorchOffImage overload. JNI tells the overloads apart
		/// only by descriptor, so each one keeps separate delegate and ID fields.
		/// </summary>
		static Delegate cb_setTorchOffImage_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetSetTorchOffImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOffImage_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOffImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTorchOffImage_Landroid_graphics_Bitmap_);
			return cb_setTorchOffImage_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Looks up the single bitmap peer without ownership and calls the one-argument
		/// SetTorchOffImage overload.
		/// </summary>
		static void n_SetTorchOffImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOffImage (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTorchOffImage_Landroid_graphics_Bitmap_;
		/// <summary>
		/// Resolves setTorchOffImage with the one-bitmap descriptor. The two-bitmap overload below
		/// has a different method ID even though the name is the same.
		/// </summary>
		public unsafe void SetTorchOffImage (global::Android.Graphics.Bitmap p0)
		{
			if (id_setTorchOffImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOffImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOffImage", "(Landroid/graphics/Bitmap;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTorchOffImage_Landroid_graphics_Bitmap_, __args);
		}

		/// <summary>
		/// Delegate for the two-bitmap setTorchOffImage overload. Its Action type has two IntPtr
		/// argument slots after the environment and the target.
		/// </summary>
		static Delegate cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetSetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_);
			return cb_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Maps both bitmap handles to peers in descriptor order and calls the two-argument
		/// overload.
		/// </summary>
		static void n_SetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOffImage (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		/// <summary>
		/// For SetTorchOffImage(a, b), slot 0 holds a's handle and slot 1 holds b's. Swapping them
		/// would swap the images on the Java side.
		/// </summary>
		public unsafe void SetTorchOffImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1)
		{
			if (id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOffImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_setTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_, __args);
		}

		static Delegate cb_setTorchOnImage_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetSetTorchOnImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOnImage_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOnImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTorchOnImage_Landroid_graphics_Bitmap_);
			return cb_setTorchOnImage_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Maps the single bitmap to its peer and calls the one-argument SetTorchOnImage overload.
		/// </summary>
		static void n_SetTorchOnImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOnImage (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTorchOnImage_Landroid_graphics_Bitmap_;
		/// <summary>
		/// One-bitmap overload of setTorchOnImage, kept apart from the two-bitmap form by its
		/// descriptor and its own ID field.
		/// </summary>
		public unsafe void SetTorchOnImage (global::Android.Graphics.Bitmap p0)
		{
			if (id_setTorchOnImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOnImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOnImage", "(Landroid/graphics/Bitmap;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setTorchOnImage_Landroid_graphics_Bitmap_, __args);
		}

		static Delegate cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetSetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == null)
				cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_);
			return cb_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Maps both bitmap handles in order and forwards them to the two-argument SetTorchOnImage
		/// overload.
		/// </summary>
		static void n_SetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetTorchOnImage (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_;
		/// <summary>
		/// Two-bitmap overload. Its ID is resolved with a descriptor listing Bitmap twice, so it
		/// never collides with the single-bitmap ID.
		/// </summary>
		public unsafe void SetTorchOnImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1)
		{
			if (id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setTorchOnImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_setTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_, __args);
		}

		static Delegate cb_setVibrateEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetVibrateEnabled_ZHandler ()
		{
			if (cb_setVibrateEnabled_Z == null)
				cb_setVibrateEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetVibrateEnabled_Z);
			return cb_setVibrateEnabled_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to SetVibrateEnabled.
		/// </summary>
		static void n_SetVibrateEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVibrateEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setVibrateEnabled_Z;
		/// <summary>
		/// Sends the flag through (Z)V. For example, SetVibrateEnabled(true) puts true in slot 0.
		/// </summary>
		public unsafe void SetVibrateEnabled (bool p0)
		{
			if (id_setVibrateEnabled_Z == IntPtr.Zero)
				id_setVibrateEnabled_Z = JNIEnv.GetMethodID (class_ref, "setVibrateEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setVibrateEnabled_Z, __args);
		}

		static Delegate cb_setViewfinderColor_FFF;
#pragma warning disable 0169
		static Delegate GetSetViewfinderColor_FFFHandler ()
		{
			if (cb_setViewfinderColor_FFF == null)
				cb_setViewfinderColor_FFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float>) n_SetViewfinderColor_FFF);
			return cb_setViewfinderColor_FFF;
		}

		/// <summary>
		/// The three floats arrive in descriptor order and go to SetViewfinderColor unchanged.
		/// </summary>
		static void n_SetViewfinderColor_FFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderColor (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_setViewfinderColor_FFF;
		/// <summary>
		/// The descriptor (FFF)V takes three floats. SetViewfinderColor(1f, 0.5f, 0f) fills slots
		/// 0, 1 and 2 with 1f, 0.5f and 0f, and the meaning of each is left to the Java method.
		/// </summary>
		public unsafe void SetViewfinderColor (float p0, float p1, float p2)
		{
			if (id_setViewfinderColor_FFF == IntPtr.Zero)
				id_setViewfinderColor_FFF = JNIEnv.GetMethodID (class_ref, "setViewfinderColor", "(FFF)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_setViewfinderColor_FFF, __args);
		}

		static Delegate cb_setViewfinderDecodedColor_FFF;
#pragma warning disable 0169
		static Delegate GetSetViewfinderDecodedColor_FFFHandler ()
		{
			if (cb_setViewfinderDecodedColor_FFF == null)
				cb_setViewfinderDecodedColor_FFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float>) n_SetViewfinderDecodedColor_FFF);
			return cb_setViewfinderDecodedColor_FFF;
		}

		/// <summary>
		/// Same three-float layout as the viewfinder color callback, forwarded to
		/// SetViewfinderDecodedColor.
		/// </summary>
		static void n_SetViewfinderDecodedColor_FFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderDecodedColor (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_setViewfinderDecodedColor_FFF;
		/// <summary>
		/// Has its own method ID because setViewfinderDecodedColor is a separate Java method, even
		/// though it shares the (FFF)V shape with setViewfinderColor.
		/// </summary>
		public unsafe void SetViewfinderDecodedColor (float p0, float p1, float p2)
		{
			if (id_setViewfinderDecodedColor_FFF == IntPtr.Zero)
				id_setViewfinderDecodedColor_FFF = JNIEnv.GetMethodID (class_ref, "setViewfinderDecodedColor", "(FFF)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_setViewfinderDecodedColor_FFF, __args);
		}

		/// <summary>
		/// Delegate for the two-float setViewfinderDimension overload. The four-float overload
		/// keeps separate fields.
		/// </summary>
		static Delegate cb_setViewfinderDimension_FF;
#pragma warning disable 0169
		static Delegate GetSetViewfinderDimension_FFHandler ()
		{
			if (cb_setViewfinderDimension_FF == null)
				cb_setViewfinderDimension_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_SetViewfinderDimension_FF);
			return cb_setViewfinderDimension_FF;
		}

		/// <summary>
		/// Forwards two floats to the two-argument SetViewfinderDimension overload.
		/// </summary>
		static void n_SetViewfinderDimension_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderDimension (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setViewfinderDimension_FF;
		/// <summary>
		/// The descriptor (FF)V selects the two-float overload. For SetViewfinderDimension(0.8f,
		/// 0.3f), slot 0 holds 0.8f and slot 1 holds 0.3f.
		/// </summary>
		public unsafe void SetViewfinderDimension (float p0, float p1)
		{
			if (id_setViewfinderDimension_FF == IntPtr.Zero)
				id_setViewfinderDimension_FF = JNIEnv.GetMethodID (class_ref, "setViewfinderDimension", "(FF)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_setViewfinderDimension_FF, __args);
		}

		static Delegate cb_setViewfinderDimension_FFFF;
#pragma warning disable 0169
		static Delegate GetSetViewfinderDimension_FFFFHandler ()
		{
			if (cb_setViewfinderDimension_FFFF == null)
				cb_setViewfinderDimension_FFFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, float>) n_SetViewfinderDimension_FFFF);
			return cb_setViewfinderDimension_FFFF;
		}

		/// <summary>
		/// Forwards four floats to the four-argument SetViewfinderDimension overload.
		/// </summary>
		static void n_SetViewfinderDimension_FFFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2, float p3)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetViewfinderDimension (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_setViewfinderDimension_FFFF;
		/// <summary>
		/// The descriptor (FFFF)V selects the four-float overload. Its ID field is separate because
		/// JNI returns a distinct method ID for each descriptor of the same name.
		/// </summary>
		public unsafe void SetViewfinderDimension (float p0, float p1, float p2, float p3)
		{
			if (id_setViewfinderDimension_FFFF == IntPtr.Zero)
				id_setViewfinderDimension_FFFF = JNIEnv.GetMethodID (class_ref, "setViewfinderDimension", "(FFFF)V");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod  (Handle, id_setViewfinderDimension_FFFF, __args);
		}

		static Delegate cb_showMostLikelyBarcodeUIElement_Z;
#pragma warning disable 0169
		static Delegate GetShowMostLikelyBarcodeUIElement_ZHandler ()
		{
			if (cb_showMostLikelyBarcodeUIElement_Z == null)
				cb_showMostLikelyBarcodeUIElement_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowMostLikelyBarcodeUIElement_Z);
			return cb_showMostLikelyBarcodeUIElement_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to ShowMostLikelyBarcodeUIElement.
		/// </summary>
		static void n_ShowMostLikelyBarcodeUIElement_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowMostLikelyBarcodeUIElement (p0);
		}
#pragma warning restore 0169

		IntPtr id_showMostLikelyBarcodeUIElement_Z;
		/// <summary>
		/// Passes the show flag to showMostLikelyBarcodeUIElement in the single JValue slot.
		/// </summary>
		public unsafe void ShowMostLikelyBarcodeUIElement (bool p0)
		{
			if (id_showMostLikelyBarcodeUIElement_Z == IntPtr.Zero)
				id_showMostLikelyBarcodeUIElement_Z = JNIEnv.GetMethodID (class_ref, "showMostLikelyBarcodeUIElement", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_showMostLikelyBarcodeUIElement_Z, __args);
		}

		static Delegate cb_showSearchBar_Z;
#pragma warning disable 0169
		static Delegate GetShowSearchBar_ZHandler ()
		{
			if (cb_showSearchBar_Z == null)
				cb_showSearchBar_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowSearchBar_Z);
			return cb_showSearchBar_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to ShowSearchBar.
		/// </summary>
		static void n_ShowSearchBar_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowSearchBar (p0);
		}
#pragma warning restore 0169

		IntPtr id_showSearchBar_Z;
		/// <summary>
		/// Calls showSearchBar with the flag. Listeners registered through AddSearchBarListener are
		/// not touched by this wrapper.
		/// </summary>
		public unsafe void ShowSearchBar (bool p0)
		{
			if (id_showSearchBar_Z == IntPtr.Zero)
				id_showSearchBar_Z = JNIEnv.GetMethodID (class_ref, "showSearchBar", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_showSearchBar_Z, __args);
		}

		static Delegate cb_showTitleBar_Z;
#pragma warning disable 0169
		static Delegate GetShowTitleBar_ZHandler ()
		{
			if (cb_showTitleBar_Z == null)
				cb_showTitleBar_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowTitleBar_Z);
			return cb_showTitleBar_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to ShowTitleBar.
		/// </summary>
		static void n_ShowTitleBar_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowTitleBar (p0);
		}
#pragma warning restore 0169

		IntPtr id_showTitleBar_Z;
		/// <summary>
		/// Sends the flag to showTitleBar, resolving the method ID on the first call for this
		/// instance.
		/// </summary>
		public unsafe void ShowTitleBar (bool p0)
		{
			if (id_showTitleBar_Z == IntPtr.Zero)
				id_showTitleBar_Z = JNIEnv.GetMethodID (class_ref, "showTitleBar", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_showTitleBar_Z, __args);
		}

		static Delegate cb_showToolBar_Z;
#pragma warning disable 0169
		static Delegate GetShowToolBar_ZHandler ()
		{
			if (cb_showToolBar_Z == null)
				cb_showToolBar_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowToolBar_Z);
			return cb_showToolBar_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to ShowToolBar.
		/// </summary>
		static void n_ShowToolBar_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNexOverlay __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowToolBar (p0);
		}
#pragma warning restore 0169

		IntPtr id_showToolBar_Z;
		/// <summary>
		/// Calls showToolBar with the flag. Like every call here, it runs on Handle, so it must not
		/// be used after Dispose has released the wrapper.
		/// </summary>
		public unsafe void ShowToolBar (bool p0)
		{
			if (id_showToolBar_Z == IntPtr.Zero)
				id_showToolBar_Z = JNIEnv.GetMethodID (class_ref, "showToolBar", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_showToolBar_Z, __args);
		}
	}
}
