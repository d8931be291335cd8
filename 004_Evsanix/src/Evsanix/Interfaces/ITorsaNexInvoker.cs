/*
 * Lets managed code call methods on a Java object that implements the scanner interface, and lets
 * Java call into a managed implementation of that same interface. For an outgoing call, a member
 * looks up its JNI method ID against class_ref the first time it is used, caches the ID in its own
 * id_ field, packs the arguments into a stack JValue array, calls through JNIEnv and converts the
 * result back. For an incoming call, a Get...Handler builds a delegate over the matching static n_
 * callback once, and that callback finds the managed peer and forwards the call. The static
 * java_class_ref serves only the type check. The per-instance class_ref global reference is taken
 * in the constructor and released in Dispose, so calls belong between those two points.
 */
using System;
using Android.Runtime;


namespace Evsanix.Interfaces
{
	/// <summary>
	/// Binds this type to the Java interface named in the attribute. DoNotGenerateAcw keeps a
	/// Java-side wrapper class from being produced for it, because the type wraps Java instances
	/// instead of exposing managed ones to Java.
	/// </summary>
	[Register ("com/bridetor/torsanex/interfaces/TorsaNex", DoNotGenerateAcw=true)]
	internal class ITorsaNexInvoker : global::Java.Lang.Object, ITorsaNex {

		/// <summary>
		/// Resolved once, when the type is first initialized, and held for the life of the process.
		/// It is the interface class itself, not the implementing class, and only Validate uses it.
		/// Method IDs are never looked up against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/bridetor/torsanex/interfaces/TorsaNex");

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, set in the constructor.
		/// Every method ID below is resolved against it, so each lookup finds the implementing
		/// class's method. This instance owns the reference until Dispose, which sets it back to
		/// zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Reports the per-instance concrete class to the Java.Lang.Object base. After Dispose this
		/// returns zero.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Always the invoker type, whichever concrete Java class sits behind the handle.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ITorsaNexInvoker); }
		}

		/// <summary>
		/// Hides the base GetObject so callers get the interface type directly. transfer decides
		/// who owns the passed reference. With TransferLocalRef the wrapper takes over the caller's
		/// local reference and deletes it. With DoNotTransfer the caller keeps it.
		/// </summary>
		public static new global::Evsanix.Interfaces.ITorsaNex GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException naming the handle's real Java class when it does not
		/// implement the interface. The text reads like "Unable to convert instance of type 'X' to
		/// type 'com.bridetor.torsanex.interfaces.TorsaNex'."
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// IsInstanceOf accepts any Java class that implements the interface, so any
			// implementation passes this check, not just one specific class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.bridetor.torsanex.interfaces.TorsaNex"));
			// The handle comes back unchanged so the call can sit inline as the base constructor's
			// argument.
			return handle;
		}

		/// <summary>
		/// Releases the global class reference first and then lets the base dispose the object
		/// handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check, together with the reset below, makes a second Dispose skip the
			// delete, so the global reference is freed exactly once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Setting the field to zero also marks this instance as released for ThresholdClass
			// and for any later method lookup.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs while the base constructor's argument is evaluated, so a handle of the
		/// wrong class throws before the base wraps it and before any class reference is taken.
		/// transfer passes through unchanged.
		/// </summary>
		public ITorsaNexInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns the object's actual class, which may be a concrete
			// implementation rather than the interface. It comes back as a local reference that is
			// valid only in the current JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// Promoted to a global reference so it stays valid across calls and threads until
			// Dispose deletes it.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// Once the global reference exists the local one is not needed. Deleting it keeps the
			// local reference table from growing when many invokers are built in one frame.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static and shared by all instances: the delegate is built on first request and reused
		/// afterwards. Each interface member below repeats the same trio: a cb_ cache, a
		/// Get...Handler that fills it, and an n_ callback that the delegate wraps.
		/// </summary>
		static Delegate cb_getCameraFacingDirection;
#pragma warning disable 0169
		/// <summary>
		/// The cast to Func&lt;IntPtr, IntPtr, int&gt; fixes the native shape of the callback: JNI
		/// environment, target object and an int result.
		/// </summary>
		static Delegate GetGetCameraFacingDirectionHandler ()
		{
			// A null check without a lock. Two threads that arrive together may each build a
			// delegate, and the last assignment is kept.
			if (cb_getCameraFacingDirection == null)
				cb_getCameraFacingDirection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCameraFacingDirection);
			return cb_getCameraFacingDirection;
		}

		/// <summary>
		/// Entry point when Java reads the facing direction on an object backed by a managed
		/// implementation. It returns the managed property's value as the Java int.
		/// </summary>
		static int n_GetCameraFacingDirection (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the target reference belongs to the Java caller's frame and
			// must not be deleted here.
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CameraFacingDirection;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the method ID, where IntPtr.Zero means not yet looked up. It is
		/// per instance because it is resolved against this instance's class_ref rather than the
		/// shared interface class.
		/// </summary>
		IntPtr id_getCameraFacingDirection;
		/// <summary>
		/// Read-only, so only a getter is bound; nothing here can set the direction.
		/// </summary>
		public int CameraFacingDirection {
			get {
				if (id_getCameraFacingDirection == IntPtr.Zero)
					id_getCameraFacingDirection = JNIEnv.GetMethodID (class_ref, "getCameraFacingDirection", "()I");
				// There are no arguments, so CallIntMethod is used without a JValue array and
				// nothing is allocated.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getCameraFacingDirection);
			}
		}

		/// <summary>
		/// Delegate cache for Java-side reads of the preview height, shared across instances.
		/// </summary>
		static Delegate cb_getCameraPreviewImageHeight;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the facing-direction handler. The int from the managed property
		/// becomes the Java int result as is.
		/// </summary>
		static Delegate GetGetCameraPreviewImageHeightHandler ()
		{
			if (cb_getCameraPreviewImageHeight == null)
				cb_getCameraPreviewImageHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCameraPreviewImageHeight);
			return cb_getCameraPreviewImageHeight;
		}

		/// <summary>
		/// Forwards straight to the managed property. No conversion is needed because int crosses
		/// JNI unchanged.
		/// </summary>
		static int n_GetCameraPreviewImageHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CameraPreviewImageHeight;
		}
#pragma warning restore 0169

		/// <summary>
		/// Filled on the first read of the property on this instance and reused for every later
		/// read.
		/// </summary>
		IntPtr id_getCameraPreviewImageHeight;
		public int CameraPreviewImageHeight {
			get {
				if (id_getCameraPreviewImageHeight == IntPtr.Zero)
					id_getCameraPreviewImageHeight = JNIEnv.GetMethodID (class_ref, "getCameraPreviewImageHeight", "()I");
				// Each read calls into Java and nothing is cached, so the value reflects the Java
				// object's state at the moment of the read.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getCameraPreviewImageHeight);
			}
		}

		/// <summary>
		/// Delegate cache for Java-side reads of the preview width.
		/// </summary>
		static Delegate cb_getCameraPreviewImageWidth;
#pragma warning disable 0169
		static Delegate GetGetCameraPreviewImageWidthHandler ()
		{
			if (cb_getCameraPreviewImageWidth == null)
				cb_getCameraPreviewImageWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCameraPreviewImageWidth);
			return cb_getCameraPreviewImageWidth;
		}

		/// <summary>
		/// Mirrors the height callback. The managed value goes back to Java unchanged.
		/// </summary>
		static int n_GetCameraPreviewImageWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CameraPreviewImageWidth;
		}
#pragma warning restore 0169

		IntPtr id_getCameraPreviewImageWidth;
		/// <summary>
		/// Width and height come from two separate Java calls. If the preview changes between the
		/// two reads, the caller can get a mismatched pair, for example a new width with an old
		/// height.
		/// </summary>
		public int CameraPreviewImageWidth {
			get {
				if (id_getCameraPreviewImageWidth == IntPtr.Zero)
					id_getCameraPreviewImageWidth = JNIEnv.GetMethodID (class_ref, "getCameraPreviewImageWidth", "()I");
				// Reads through the cached ID with CallIntMethod and no arguments.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getCameraPreviewImageWidth);
			}
		}

		/// <summary>
		/// Delegate cache for Java-side queries of the scanning state.
		/// </summary>
		static Delegate cb_isScanning;
#pragma warning disable 0169
		static Delegate GetIsScanningHandler ()
		{
			if (cb_isScanning == null)
				cb_isScanning = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScanning);
			return cb_isScanning;
		}

		/// <summary>
		/// The managed bool result goes back to Java as a boolean, matching the Z in the
		/// descriptor.
		/// </summary>
		static bool n_IsScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsScanning;
		}
#pragma warning restore 0169

		IntPtr id_isScanning;
		/// <summary>
		/// Each read asks Java. The flag is not mirrored on the managed side.
		/// </summary>
		public bool IsScanning {
			get {
				// ()Z means no arguments and a boolean result, which is why CallBooleanMethod is
				// used below.
				if (id_isScanning == IntPtr.Zero)
					id_isScanning = JNIEnv.GetMethodID (class_ref, "isScanning", "()Z");
				// Calls the Java method on the wrapped handle through the instance's cached ID.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isScanning);
			}
		}

		/// <summary>
		/// Delegate cache for Java-side requests for the overlay object.
		/// </summary>
		static Delegate cb_getOverlayView;
#pragma warning disable 0169
		static Delegate GetGetOverlayViewHandler ()
		{
			if (cb_getOverlayView == null)
				cb_getOverlayView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOverlayView);
			return cb_getOverlayView;
		}

		/// <summary>
		/// The result crosses back to Java as an object reference rather than a primitive.
		/// </summary>
		static IntPtr n_GetOverlayView (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a fresh local reference to the overlay's Java object,
			// which the Java caller's frame then owns.
			return JNIEnv.ToLocalJniHandle (__this.OverlayView);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for the overlay getter.
		/// </summary>
		IntPtr id_getOverlayView;
		public global::Evsanix.Interfaces.ITorsaNexOverlay OverlayView {
			get {
				// The return type in the descriptor is the overlay interface written with slashes,
				// an L prefix and a closing semicolon, the form JNI requires for object types.
				if (id_getOverlayView == IntPtr.Zero)
					id_getOverlayView = JNIEnv.GetMethodID (class_ref, "getOverlayView", "()Lcom/bridetor/torsanex/interfaces/TorsaNexOverlay;");
				// CallObjectMethod yields a local reference. TransferLocalRef hands it to the
				// wrapper, which deletes it, so repeated reads do not pile up local references.
				return global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOverlay> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getOverlayView), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for Java calls that register a scan listener.
		/// </summary>
		static Delegate cb_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_;
#pragma warning disable 0169
		static Delegate GetAddOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_Handler ()
		{
			// The cast to Action<IntPtr, IntPtr, IntPtr> fixes the callback shape: environment,
			// target and one object argument, with no result.
			if (cb_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_ == null)
				cb_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_);
			return cb_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_;
		}

		/// <summary>
		/// Both the target reference and the listener reference belong to the Java caller, hence
		/// DoNotTransfer on each wrapper lookup.
		/// </summary>
		static void n_AddOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener is wrapped as the managed interface so the managed implementation
			// receives a typed object.
			global::Evsanix.Interfaces.ITorsaNexOnScanListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexOnScanListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddOnScanListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for adding a scan listener.
		/// </summary>
		IntPtr id_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_;
		public unsafe void AddOnScanListener (global::Evsanix.Interfaces.ITorsaNexOnScanListener p0)
		{
			if (id_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_ == IntPtr.Zero)
				id_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_ = JNIEnv.GetMethodID (class_ref, "addOnScanListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexOnScanListener;)V");
			// A one-slot argument array on the stack that lives only for this call. Using it is
			// why the method is marked unsafe.
			JValue* __args = stackalloc JValue [1];
			// The listener is passed by its Java handle, so Java receives the same object the
			// managed wrapper stands for, not a copy.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addOnScanListener_Lcom_bridetor_torsanex_interfaces_TorsaNexOnScanListener_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls that register a processing listener.
		/// </summary>
		static Delegate cb_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_;
#pragma warning disable 0169
		static Delegate GetAddProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_Handler ()
		{
			if (cb_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_ == null)
				cb_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_);
			return cb_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_;
		}

		/// <summary>
		/// Same shape as the scan-listener callback, with the processing-listener type on the
		/// argument.
		/// </summary>
		static void n_AddProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Evsanix.Interfaces.ITorsaNexProcessingListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexProcessingListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddProcessingListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for adding a processing listener.
		/// </summary>
		IntPtr id_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_;
		public unsafe void AddProcessingListener (global::Evsanix.Interfaces.ITorsaNexProcessingListener p0)
		{
			// The descriptor must name the processing-listener interface exactly, or the lookup
			// fails.
			if (id_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_ == IntPtr.Zero)
				id_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_ = JNIEnv.GetMethodID (class_ref, "addProcessingListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexProcessingListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addProcessingListener_Lcom_bridetor_torsanex_interfaces_TorsaNexProcessingListener_, __args);
		}

		/// <summary>
		/// Delegate cache for Java calls that change the facing. The callback returns a bool.
		/// </summary>
		static Delegate cb_changeCameraFacing_I;
#pragma warning disable 0169
		static Delegate GetChangeCameraFacing_IHandler ()
		{
			if (cb_changeCameraFacing_I == null)
				cb_changeCameraFacing_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_ChangeCameraFacing_I);
			return cb_changeCameraFacing_I;
		}

		/// <summary>
		/// The int argument arrives unchanged, and the managed bool result is handed back to Java.
		/// </summary>
		static bool n_ChangeCameraFacing_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ChangeCameraFacing (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for changing the facing.
		/// </summary>
		IntPtr id_changeCameraFacing_I;
		public unsafe bool ChangeCameraFacing (int p0)
		{
			// (I)Z means one int argument and a boolean result. Which int values are accepted is
			// decided on the Java side.
			if (id_changeCameraFacing_I == IntPtr.Zero)
				id_changeCameraFacing_I = JNIEnv.GetMethodID (class_ref, "changeCameraFacing", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The Java boolean is returned to the caller rather than discarded, so a refused
			// change shows up as false.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_changeCameraFacing_I, __args);
		}

		/// <summary>
		/// Delegate cache for the forced 2D recognition toggle.
		/// </summary>
		static Delegate cb_force2dRecognition_Z;
#pragma warning disable 0169
		static Delegate GetForce2dRecognition_ZHandler ()
		{
			if (cb_force2dRecognition_Z == null)
				cb_force2dRecognition_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Force2dRecognition_Z);
			return cb_force2dRecognition_Z;
		}

		/// <summary>
		/// The boolean flag from Java is passed straight to the managed implementation.
		/// </summary>
		static void n_Force2dRecognition_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Force2dRecognition (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for the toggle.
		/// </summary>
		IntPtr id_force2dRecognition_Z;
		public unsafe void Force2dRecognition (bool p0)
		{
			// (Z)V means one boolean argument and no result.
			if (id_force2dRecognition_Z == IntPtr.Zero)
				id_force2dRecognition_Z = JNIEnv.GetMethodID (class_ref, "force2dRecognition", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// JValue(bool) fills the boolean slot that the descriptor expects.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_force2dRecognition_Z, __args);
		}

		/// <summary>
		/// Delegate cache for Java requests for the image of the first recognition.
		/// </summary>
		static Delegate cb_getCameraPreviewImageOfFirstBarcodeRecognition;
#pragma warning disable 0169
		static Delegate GetGetCameraPreviewImageOfFirstBarcodeRecognitionHandler ()
		{
			if (cb_getCameraPreviewImageOfFirstBarcodeRecognition == null)
				cb_getCameraPreviewImageOfFirstBarcodeRecognition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCameraPreviewImageOfFirstBarcodeRecognition);
			return cb_getCameraPreviewImageOfFirstBarcodeRecognition;
		}

		/// <summary>
		/// Converts the managed result into a Java array.
		/// </summary>
		static IntPtr n_GetCameraPreviewImageOfFirstBarcodeRecognition (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the managed byte[] into a new Java array and returns its local
			// reference to Java. Later changes to the managed array do not reach Java.
			return JNIEnv.NewArray (__this.GetCameraPreviewImageOfFirstBarcodeRecognition ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for fetching the first-recognition image.
		/// </summary>
		IntPtr id_getCameraPreviewImageOfFirstBarcodeRecognition;
		public byte[] GetCameraPreviewImageOfFirstBarcodeRecognition ()
		{
			// ()[B means no arguments and a Java byte array result.
			if (id_getCameraPreviewImageOfFirstBarcodeRecognition == IntPtr.Zero)
				id_getCameraPreviewImageOfFirstBarcodeRecognition = JNIEnv.GetMethodID (class_ref, "getCameraPreviewImageOfFirstBarcodeRecognition", "()[B");
			// GetArray copies the Java array into a new managed byte[], and TransferLocalRef then
			// releases the Java local reference. Each call copies the whole buffer across, so a
			// large image costs a full copy every time.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getCameraPreviewImageOfFirstBarcodeRecognition), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Delegate cache for Java requests for the latest preview image.
		/// </summary>
		static Delegate cb_getMostRecentCameraPreviewImage;
#pragma warning disable 0169
		static Delegate GetGetMostRecentCameraPreviewImageHandler ()
		{
			if (cb_getMostRecentCameraPreviewImage == null)
				cb_getMostRecentCameraPreviewImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMostRecentCameraPreviewImage);
			return cb_getMostRecentCameraPreviewImage;
		}

		/// <summary>
		/// Same copy-out path as the first-recognition callback: the managed array is copied into a
		/// new Java array.
		/// </summary>
		static IntPtr n_GetMostRecentCameraPreviewImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetMostRecentCameraPreviewImage ());
		}
#pragma warning restore 0169

		IntPtr id_getMostRecentCameraPreviewImage;
		public byte[] GetMostRecentCameraPreviewImage ()
		{
			if (id_getMostRecentCameraPreviewImage == IntPtr.Zero)
				id_getMostRecentCameraPreviewImage = JNIEnv.GetMethodID (class_ref, "getMostRecentCameraPreviewImage", "()[B");
			// Each call returns a fresh managed copy. A held array is a snapshot taken at the time
			// of the call and does not follow later frames.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getMostRecentCameraPreviewImage), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Delegate cache for Java-side property reads by name.
		/// </summary>
		static Delegate cb_getProperty_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetProperty_Ljava_lang_String_Handler ()
		{
			if (cb_getProperty_Ljava_lang_String_ == null)
				cb_getProperty_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetProperty_Ljava_lang_String_);
			return cb_getProperty_Ljava_lang_String_;
		}

		/// <summary>
		/// Fetches the target, converts the key and returns the managed result as a Java reference.
		/// </summary>
		static IntPtr n_GetProperty_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string key becomes a managed string. DoNotTransfer leaves the Java
			// reference with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed result into a local reference that the Java
			// caller owns.
			return JNIEnv.ToLocalJniHandle (__this.GetProperty (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for the property getter.
		/// </summary>
		IntPtr id_getProperty_Ljava_lang_String_;
		public unsafe global::Java.Lang.Object GetProperty (string p0)
		{
			// The descriptor takes a String and returns a plain Object, so results arrive as
			// Java.Lang.Object whatever their actual Java type.
			if (id_getProperty_Ljava_lang_String_ == IntPtr.Zero)
				id_getProperty_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getProperty", "(Ljava/lang/String;)Ljava/lang/Object;");
			// NewString creates a Java string holding the key's characters, as a local reference
			// owned by this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// TransferLocalRef lets the wrapper release the result's local reference. The key's
			// reference is still alive at this point.
			global::Java.Lang.Object __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getProperty_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed only after the call has returned, because Java reads the key during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the aspect-ratio call. It takes no arguments and returns nothing.
		/// </summary>
		static Delegate cb_ignorePreviewAspectRatio;
#pragma warning disable 0169
		static Delegate GetIgnorePreviewAspectRatioHandler ()
		{
			if (cb_ignorePreviewAspectRatio == null)
				cb_ignorePreviewAspectRatio = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_IgnorePreviewAspectRatio);
			return cb_ignorePreviewAspectRatio;
		}

		/// <summary>
		/// Plain forward with no arguments to convert.
		/// </summary>
		static void n_IgnorePreviewAspectRatio (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.IgnorePreviewAspectRatio ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for the aspect-ratio call.
		/// </summary>
		IntPtr id_ignorePreviewAspectRatio;
		public unsafe void IgnorePreviewAspectRatio ()
		{
			if (id_ignorePreviewAspectRatio == IntPtr.Zero)
				id_ignorePreviewAspectRatio = JNIEnv.GetMethodID (class_ref, "ignorePreviewAspectRatio", "()V");
			// No arguments, so no JValue array is allocated and CallVoidMethod takes only the
			// handle and ID.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_ignorePreviewAspectRatio);
		}

		/// <summary>
		/// Delegate cache for Java-side pause requests.
		/// </summary>
		static Delegate cb_pauseScanning;
#pragma warning disable 0169
		static Delegate GetPauseScanningHandler ()
		{
			if (cb_pauseScanning == null)
				cb_pauseScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PauseScanning);
			return cb_pauseScanning;
		}

		/// <summary>
		/// Forwards the pause to the managed implementation.
		/// </summary>
		static void n_PauseScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PauseScanning ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Pause, resume, start and stop each keep their own cached ID.
		/// </summary>
		IntPtr id_pauseScanning;
		public unsafe void PauseScanning ()
		{
			if (id_pauseScanning == IntPtr.Zero)
				id_pauseScanning = JNIEnv.GetMethodID (class_ref, "pauseScanning", "()V");
			// A void call with no arguments on the wrapped handle.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_pauseScanning);
		}

		/// <summary>
		/// Delegate cache for image-processing calls coming from Java.
		/// </summary>
		static Delegate cb_processImageAsync_arrayBII;
#pragma warning disable 0169
		static Delegate GetProcessImageAsync_arrayBIIHandler ()
		{
			if (cb_processImageAsync_arrayBII == null)
				cb_processImageAsync_arrayBII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_ProcessImageAsync_arrayBII);
			return cb_processImageAsync_arrayBII;
		}

		/// <summary>
		/// Java hands in its own array, which is round-tripped through a managed copy.
		/// </summary>
		static void n_ProcessImageAsync_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java array's contents into a new managed byte[]. The Java
			// reference stays with the caller.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The managed implementation works on the copy, not on the Java array itself.
			__this.ProcessImageAsync (p0, p1, p2);
			// When the conversion produced an array, CopyArray writes the managed contents back so
			// Java sees any in-place writes made during the call. When it produced null, the
			// copy-back is skipped.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for image processing.
		/// </summary>
		IntPtr id_processImageAsync_arrayBII;
		public unsafe void ProcessImageAsync (byte[] p0, int p1, int p2)
		{
			// ([BII)V means a byte array followed by two ints, with no result. The argument slots
			// below follow that order.
			if (id_processImageAsync_arrayBII == IntPtr.Zero)
				id_processImageAsync_arrayBII = JNIEnv.GetMethodID (class_ref, "processImageAsync", "([BII)V");
			// NewArray copies the whole managed buffer into a new Java array, held here as a local
			// reference.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Three slots filled in descriptor order. For example, ProcessImageAsync(buf, 640,
			// 480) sends the array handle, then 640, then 480.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_processImageAsync_arrayBII, __args);
			// After Java returns, the Java array is copied back into p0, so changes made during
			// the call are seen. The copy happens once, here, so writes Java makes after returning
			// do not reach p0.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for Java-side reset calls.
		/// </summary>
		static Delegate cb_reset;
#pragma warning disable 0169
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Forwards the reset to the managed implementation. There are no arguments.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}
#pragma warning restore 0169

		IntPtr id_reset;
		/// <summary>
		/// Resolved lazily like the other calls that take no arguments.
		/// </summary>
		public unsafe void Reset ()
		{
			if (id_reset == IntPtr.Zero)
				id_reset = JNIEnv.GetMethodID (class_ref, "reset", "()V");
			// A void call with no arguments and no result to convert.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_reset);
		}

		/// <summary>
		/// Delegate cache for the scanning-area restriction flag.
		/// </summary>
		static Delegate cb_restrictActiveScanningArea_Z;
#pragma warning disable 0169
		static Delegate GetRestrictActiveScanningArea_ZHandler ()
		{
			if (cb_restrictActiveScanningArea_Z == null)
				cb_restrictActiveScanningArea_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_RestrictActiveScanningArea_Z);
			return cb_restrictActiveScanningArea_Z;
		}

		static void n_RestrictActiveScanningArea_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RestrictActiveScanningArea (p0);
		}
#pragma warning restore 0169

		IntPtr id_restrictActiveScanningArea_Z;
		/// <summary>
		/// (Z)V: the flag is the only argument, packed into a one-slot array.
		/// </summary>
		public unsafe void RestrictActiveScanningArea (bool p0)
		{
			if (id_restrictActiveScanningArea_Z == IntPtr.Zero)
				id_restrictActiveScanningArea_Z = JNIEnv.GetMethodID (class_ref, "restrictActiveScanningArea", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Passes the boolean straight to Java. Nothing is read back.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_restrictActiveScanningArea_Z, __args);
		}

		/// <summary>
		/// Delegate cache for Java-side resume calls.
		/// </summary>
		static Delegate cb_resumeScanning;
#pragma warning disable 0169
		static Delegate GetResumeScanningHandler ()
		{
			if (cb_resumeScanning == null)
				cb_resumeScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResumeScanning);
			return cb_resumeScanning;
		}

		static void n_ResumeScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResumeScanning ();
		}
#pragma warning restore 0169

		IntPtr id_resumeScanning;
		/// <summary>
		/// Has its own cached ID, separate from the pause call.
		/// </summary>
		public unsafe void ResumeScanning ()
		{
			if (id_resumeScanning == IntPtr.Zero)
				id_resumeScanning = JNIEnv.GetMethodID (class_ref, "resumeScanning", "()V");
			// A void call with no arguments.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_resumeScanning);
		}

		/// <summary>
		/// Delegate cache for the 1D toggle. Each symbology toggle below keeps its own cache and
		/// ID.
		/// </summary>
		static Delegate cb_set1DScanningEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSet1DScanningEnabled_ZHandler ()
		{
			if (cb_set1DScanningEnabled_Z == null)
				cb_set1DScanningEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Set1DScanningEnabled_Z);
			return cb_set1DScanningEnabled_Z;
		}

		static void n_Set1DScanningEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Set1DScanningEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_set1DScanningEnabled_Z;
		/// <summary>
		/// Same (Z)V pattern as the other boolean toggles: a one-slot array holding the flag.
		/// </summary>
		public unsafe void Set1DScanningEnabled (bool p0)
		{
			if (id_set1DScanningEnabled_Z == IntPtr.Zero)
				id_set1DScanningEnabled_Z = JNIEnv.GetMethodID (class_ref, "set1DScanningEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_set1DScanningEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the 2D toggle.
		/// </summary>
		static Delegate cb_set2DScanningEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSet2DScanningEnabled_ZHandler ()
		{
			if (cb_set2DScanningEnabled_Z == null)
				cb_set2DScanningEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Set2DScanningEnabled_Z);
			return cb_set2DScanningEnabled_Z;
		}

		static void n_Set2DScanningEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Set2DScanningEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_set2DScanningEnabled_Z;
		/// <summary>
		/// Its ID is separate from the 1D toggle, so setting one does not look up the other.
		/// </summary>
		public unsafe void Set2DScanningEnabled (bool p0)
		{
			if (id_set2DScanningEnabled_Z == IntPtr.Zero)
				id_set2DScanningEnabled_Z = JNIEnv.GetMethodID (class_ref, "set2DScanningEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_set2DScanningEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for setting the active area. It takes an int and a rectangle.
		/// </summary>
		static Delegate cb_setActiveScanningArea_ILandroid_graphics_RectF_;
#pragma warning disable 0169
		static Delegate GetSetActiveScanningArea_ILandroid_graphics_RectF_Handler ()
		{
			if (cb_setActiveScanningArea_ILandroid_graphics_RectF_ == null)
				cb_setActiveScanningArea_ILandroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_SetActiveScanningArea_ILandroid_graphics_RectF_);
			return cb_setActiveScanningArea_ILandroid_graphics_RectF_;
		}

		/// <summary>
		/// Forwards the int unchanged and wraps the rectangle before calling the managed
		/// implementation.
		/// </summary>
		static void n_SetActiveScanningArea_ILandroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The RectF is wrapped from the Java caller's reference without taking ownership of
			// it.
			global::Android.Graphics.RectF p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetActiveScanningArea (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setActiveScanningArea_ILandroid_graphics_RectF_;
		/// <summary>
		/// Per-instance ID for the area setter.
		/// </summary>
		public unsafe void SetActiveScanningArea (int p0, global::Android.Graphics.RectF p1)
		{
			if (id_setActiveScanningArea_ILandroid_graphics_RectF_ == IntPtr.Zero)
				id_setActiveScanningArea_ILandroid_graphics_RectF_ = JNIEnv.GetMethodID (class_ref, "setActiveScanningArea", "(ILandroid/graphics/RectF;)V");
			// Two slots, the int first and the RectF second, matching
			// (ILandroid/graphics/RectF;)V.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// The rectangle is passed by its Java handle, so Java receives the caller's RectF
			// object itself rather than a copy.
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setActiveScanningArea_ILandroid_graphics_RectF_, __args);
		}

		/// <summary>
		/// Delegate cache for the Aztec toggle.
		/// </summary>
		static Delegate cb_setAztecEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetAztecEnabled_ZHandler ()
		{
			if (cb_setAztecEnabled_Z == null)
				cb_setAztecEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAztecEnabled_Z);
			return cb_setAztecEnabled_Z;
		}

		static void n_SetAztecEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAztecEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setAztecEnabled_Z;
		/// <summary>
		/// (Z)V toggle: one flag, no result.
		/// </summary>
		public unsafe void SetAztecEnabled (bool p0)
		{
			if (id_setAztecEnabled_Z == IntPtr.Zero)
				id_setAztecEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAztecEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setAztecEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the capture listener. Its callback takes one object argument.
		/// </summary>
		static Delegate cb_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_;
#pragma warning disable 0169
		static Delegate GetSetCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_Handler ()
		{
			if (cb_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_ == null)
				cb_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_);
			return cb_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_;
		}

		static void n_SetCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Evsanix.Interfaces.ITorsaNexCaptureListener p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNexCaptureListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCaptureListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_;
		/// <summary>
		/// Passes the listener's Java handle as the single argument.
		/// </summary>
		public unsafe void SetCaptureListener (global::Evsanix.Interfaces.ITorsaNexCaptureListener p0)
		{
			if (id_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_ == IntPtr.Zero)
				id_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_ = JNIEnv.GetMethodID (class_ref, "setCaptureListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexCaptureListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setCaptureListener_Lcom_bridetor_torsanex_interfaces_TorsaNexCaptureListener_, __args);
		}

		/// <summary>
		/// Delegate cache for the Codabar toggle.
		/// </summary>
		static Delegate cb_setCodabarEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCodabarEnabled_ZHandler ()
		{
			if (cb_setCodabarEnabled_Z == null)
				cb_setCodabarEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCodabarEnabled_Z);
			return cb_setCodabarEnabled_Z;
		}

		static void n_SetCodabarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCodabarEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCodabarEnabled_Z;
		public unsafe void SetCodabarEnabled (bool p0)
		{
			if (id_setCodabarEnabled_Z == IntPtr.Zero)
				id_setCodabarEnabled_Z = JNIEnv.GetMethodID (class_ref, "setCodabarEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setCodabarEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the Code 11 toggle.
		/// </summary>
		static Delegate cb_setCode11Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCode11Enabled_ZHandler ()
		{
			if (cb_setCode11Enabled_Z == null)
				cb_setCode11Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCode11Enabled_Z);
			return cb_setCode11Enabled_Z;
		}

		static void n_SetCode11Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCode11Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCode11Enabled_Z;
		public unsafe void SetCode11Enabled (bool p0)
		{
			if (id_setCode11Enabled_Z == IntPtr.Zero)
				id_setCode11Enabled_Z = JNIEnv.GetMethodID (class_ref, "setCode11Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setCode11Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the Code 128 toggle.
		/// </summary>
		static Delegate cb_setCode128Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCode128Enabled_ZHandler ()
		{
			if (cb_setCode128Enabled_Z == null)
				cb_setCode128Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCode128Enabled_Z);
			return cb_setCode128Enabled_Z;
		}

		static void n_SetCode128Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCode128Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCode128Enabled_Z;
		public unsafe void SetCode128Enabled (bool p0)
		{
			if (id_setCode128Enabled_Z == IntPtr.Zero)
				id_setCode128Enabled_Z = JNIEnv.GetMethodID (class_ref, "setCode128Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setCode128Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the Code 25 toggle.
		/// </summary>
		static Delegate cb_setCode25Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCode25Enabled_ZHandler ()
		{
			if (cb_setCode25Enabled_Z == null)
				cb_setCode25Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCode25Enabled_Z);
			return cb_setCode25Enabled_Z;
		}

		static void n_SetCode25Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCode25Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCode25Enabled_Z;
		public unsafe void SetCode25Enabled (bool p0)
		{
			if (id_setCode25Enabled_Z == IntPtr.Zero)
				id_setCode25Enabled_Z = JNIEnv.GetMethodID (class_ref, "setCode25Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setCode25Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the Code 39 toggle.
		/// </summary>
		static Delegate cb_setCode39Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCode39Enabled_ZHandler ()
		{
			if (cb_setCode39Enabled_Z == null)
				cb_setCode39Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCode39Enabled_Z);
			return cb_setCode39Enabled_Z;
		}

		static void n_SetCode39Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCode39Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCode39Enabled_Z;
		public unsafe void SetCode39Enabled (bool p0)
		{
			if (id_setCode39Enabled_Z == IntPtr.Zero)
				id_setCode39Enabled_Z = JNIEnv.GetMethodID (class_ref, "setCode39Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setCode39Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the Code 93 toggle.
		/// </summary>
		static Delegate cb_setCode93Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCode93Enabled_ZHandler ()
		{
			if (cb_setCode93Enabled_Z == null)
				cb_setCode93Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCode93Enabled_Z);
			return cb_setCode93Enabled_Z;
		}

		static void n_SetCode93Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCode93Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCode93Enabled_Z;
		public unsafe void SetCode93Enabled (bool p0)
		{
			if (id_setCode93Enabled_Z == IntPtr.Zero)
				id_setCode93Enabled_Z = JNIEnv.GetMethodID (class_ref, "setCode93Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setCode93Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the Data Matrix toggle.
		/// </summary>
		static Delegate cb_setDataMatrixEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetDataMatrixEnabled_ZHandler ()
		{
			if (cb_setDataMatrixEnabled_Z == null)
				cb_setDataMatrixEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDataMatrixEnabled_Z);
			return cb_setDataMatrixEnabled_Z;
		}

		static void n_SetDataMatrixEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDataMatrixEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setDataMatrixEnabled_Z;
		public unsafe void SetDataMatrixEnabled (bool p0)
		{
			if (id_setDataMatrixEnabled_Z == IntPtr.Zero)
				id_setDataMatrixEnabled_Z = JNIEnv.GetMethodID (class_ref, "setDataMatrixEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDataMatrixEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for setting the device name from Java. The argument is a Java string.
		/// </summary>
		static Delegate cb_setDeviceName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetDeviceName_Ljava_lang_String_Handler ()
		{
			if (cb_setDeviceName_Ljava_lang_String_ == null)
				cb_setDeviceName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDeviceName_Ljava_lang_String_);
			return cb_setDeviceName_Ljava_lang_String_;
		}

		static void n_SetDeviceName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converted to a managed string. The Java reference stays with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDeviceName (p0);
		}
#pragma warning restore 0169

		IntPtr id_setDeviceName_Ljava_lang_String_;
		/// <summary>
		/// Per-instance ID for the name setter.
		/// </summary>
		public unsafe void SetDeviceName (string p0)
		{
			if (id_setDeviceName_Ljava_lang_String_ == IntPtr.Zero)
				id_setDeviceName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDeviceName", "(Ljava/lang/String;)V");
			// NewString makes a Java copy of the name, as a local reference this method owns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDeviceName_Ljava_lang_String_, __args);
			// The string's local reference is freed once Java has returned from the call.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for the combined EAN-13 and UPC-A toggle. A single flag covers both.
		/// </summary>
		static Delegate cb_setEan13AndUpc12Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetEan13AndUpc12Enabled_ZHandler ()
		{
			if (cb_setEan13AndUpc12Enabled_Z == null)
				cb_setEan13AndUpc12Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEan13AndUpc12Enabled_Z);
			return cb_setEan13AndUpc12Enabled_Z;
		}

		static void n_SetEan13AndUpc12Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEan13AndUpc12Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setEan13AndUpc12Enabled_Z;
		public unsafe void SetEan13AndUpc12Enabled (bool p0)
		{
			if (id_setEan13AndUpc12Enabled_Z == IntPtr.Zero)
				id_setEan13AndUpc12Enabled_Z = JNIEnv.GetMethodID (class_ref, "setEan13AndUpc12Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setEan13AndUpc12Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the EAN-8 toggle.
		/// </summary>
		static Delegate cb_setEan8Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetEan8Enabled_ZHandler ()
		{
			if (cb_setEan8Enabled_Z == null)
				cb_setEan8Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEan8Enabled_Z);
			return cb_setEan8Enabled_Z;
		}

		static void n_SetEan8Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEan8Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setEan8Enabled_Z;
		public unsafe void SetEan8Enabled (bool p0)
		{
			if (id_setEan8Enabled_Z == IntPtr.Zero)
				id_setEan8Enabled_Z = JNIEnv.GetMethodID (class_ref, "setEan8Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setEan8Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the five-digit add-on toggle.
		/// </summary>
		static Delegate cb_setFiveDigitAddOnEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetFiveDigitAddOnEnabled_ZHandler ()
		{
			if (cb_setFiveDigitAddOnEnabled_Z == null)
				cb_setFiveDigitAddOnEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFiveDigitAddOnEnabled_Z);
			return cb_setFiveDigitAddOnEnabled_Z;
		}

		static void n_SetFiveDigitAddOnEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFiveDigitAddOnEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setFiveDigitAddOnEnabled_Z;
		public unsafe void SetFiveDigitAddOnEnabled (bool p0)
		{
			if (id_setFiveDigitAddOnEnabled_Z == IntPtr.Zero)
				id_setFiveDigitAddOnEnabled_Z = JNIEnv.GetMethodID (class_ref, "setFiveDigitAddOnEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setFiveDigitAddOnEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the GS1 DataBar toggle. The Expanded and Limited variants each have
		/// their own toggle below.
		/// </summary>
		static Delegate cb_setGS1DataBarEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetGS1DataBarEnabled_ZHandler ()
		{
			if (cb_setGS1DataBarEnabled_Z == null)
				cb_setGS1DataBarEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetGS1DataBarEnabled_Z);
			return cb_setGS1DataBarEnabled_Z;
		}

		static void n_SetGS1DataBarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetGS1DataBarEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setGS1DataBarEnabled_Z;
		public unsafe void SetGS1DataBarEnabled (bool p0)
		{
			if (id_setGS1DataBarEnabled_Z == IntPtr.Zero)
				id_setGS1DataBarEnabled_Z = JNIEnv.GetMethodID (class_ref, "setGS1DataBarEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setGS1DataBarEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the GS1 DataBar Expanded toggle.
		/// </summary>
		static Delegate cb_setGS1DataBarExpandedEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetGS1DataBarExpandedEnabled_ZHandler ()
		{
			if (cb_setGS1DataBarExpandedEnabled_Z == null)
				cb_setGS1DataBarExpandedEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetGS1DataBarExpandedEnabled_Z);
			return cb_setGS1DataBarExpandedEnabled_Z;
		}

		static void n_SetGS1DataBarExpandedEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetGS1DataBarExpandedEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setGS1DataBarExpandedEnabled_Z;
		public unsafe void SetGS1DataBarExpandedEnabled (bool p0)
		{
			if (id_setGS1DataBarExpandedEnabled_Z == IntPtr.Zero)
				id_setGS1DataBarExpandedEnabled_Z = JNIEnv.GetMethodID (class_ref, "setGS1DataBarExpandedEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setGS1DataBarExpandedEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the GS1 DataBar Limited toggle.
		/// </summary>
		static Delegate cb_setGS1DataBarLimitedEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetGS1DataBarLimitedEnabled_ZHandler ()
		{
			if (cb_setGS1DataBarLimitedEnabled_Z == null)
				cb_setGS1DataBarLimitedEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetGS1DataBarLimitedEnabled_Z);
			return cb_setGS1DataBarLimitedEnabled_Z;
		}

		static void n_SetGS1DataBarLimitedEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetGS1DataBarLimitedEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setGS1DataBarLimitedEnabled_Z;
		public unsafe void SetGS1DataBarLimitedEnabled (bool p0)
		{
			if (id_setGS1DataBarLimitedEnabled_Z == IntPtr.Zero)
				id_setGS1DataBarLimitedEnabled_Z = JNIEnv.GetMethodID (class_ref, "setGS1DataBarLimitedEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setGS1DataBarLimitedEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the inverse recognition toggle.
		/// </summary>
		static Delegate cb_setInverseRecognitionEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetInverseRecognitionEnabled_ZHandler ()
		{
			if (cb_setInverseRecognitionEnabled_Z == null)
				cb_setInverseRecognitionEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInverseRecognitionEnabled_Z);
			return cb_setInverseRecognitionEnabled_Z;
		}

		static void n_SetInverseRecognitionEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetInverseRecognitionEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setInverseRecognitionEnabled_Z;
		public unsafe void SetInverseRecognitionEnabled (bool p0)
		{
			if (id_setInverseRecognitionEnabled_Z == IntPtr.Zero)
				id_setInverseRecognitionEnabled_Z = JNIEnv.GetMethodID (class_ref, "setInverseRecognitionEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setInverseRecognitionEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the ITF toggle.
		/// </summary>
		static Delegate cb_setItfEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetItfEnabled_ZHandler ()
		{
			if (cb_setItfEnabled_Z == null)
				cb_setItfEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetItfEnabled_Z);
			return cb_setItfEnabled_Z;
		}

		static void n_SetItfEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetItfEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setItfEnabled_Z;
		public unsafe void SetItfEnabled (bool p0)
		{
			if (id_setItfEnabled_Z == IntPtr.Zero)
				id_setItfEnabled_Z = JNIEnv.GetMethodID (class_ref, "setItfEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setItfEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the per-frame code limit, which takes an int.
		/// </summary>
		static Delegate cb_setMaxNumCodesPerFrame_I;
#pragma warning disable 0169
		static Delegate GetSetMaxNumCodesPerFrame_IHandler ()
		{
			if (cb_setMaxNumCodesPerFrame_I == null)
				cb_setMaxNumCodesPerFrame_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxNumCodesPerFrame_I);
			return cb_setMaxNumCodesPerFrame_I;
		}

		static void n_SetMaxNumCodesPerFrame_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxNumCodesPerFrame (p0);
		}
#pragma warning restore 0169

		IntPtr id_setMaxNumCodesPerFrame_I;
		/// <summary>
		/// (I)V: one int and no result. The accepted range is checked, if at all, on the Java side.
		/// </summary>
		public unsafe void SetMaxNumCodesPerFrame (int p0)
		{
			if (id_setMaxNumCodesPerFrame_I == IntPtr.Zero)
				id_setMaxNumCodesPerFrame_I = JNIEnv.GetMethodID (class_ref, "setMaxNumCodesPerFrame", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The int is forwarded unchanged, so a value such as 0 or -1 reaches Java as is.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setMaxNumCodesPerFrame_I, __args);
		}

		/// <summary>
		/// Delegate cache for the MaxiCode toggle.
		/// </summary>
		static Delegate cb_setMaxiCodeEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetMaxiCodeEnabled_ZHandler ()
		{
			if (cb_setMaxiCodeEnabled_Z == null)
				cb_setMaxiCodeEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetMaxiCodeEnabled_Z);
			return cb_setMaxiCodeEnabled_Z;
		}

		static void n_SetMaxiCodeEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxiCodeEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setMaxiCodeEnabled_Z;
		public unsafe void SetMaxiCodeEnabled (bool p0)
		{
			if (id_setMaxiCodeEnabled_Z == IntPtr.Zero)
				id_setMaxiCodeEnabled_Z = JNIEnv.GetMethodID (class_ref, "setMaxiCodeEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setMaxiCodeEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the Micro Data Matrix toggle.
		/// </summary>
		static Delegate cb_setMicroDataMatrixEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetMicroDataMatrixEnabled_ZHandler ()
		{
			if (cb_setMicroDataMatrixEnabled_Z == null)
				cb_setMicroDataMatrixEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetMicroDataMatrixEnabled_Z);
			return cb_setMicroDataMatrixEnabled_Z;
		}

		static void n_SetMicroDataMatrixEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMicroDataMatrixEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setMicroDataMatrixEnabled_Z;
		public unsafe void SetMicroDataMatrixEnabled (bool p0)
		{
			if (id_setMicroDataMatrixEnabled_Z == IntPtr.Zero)
				id_setMicroDataMatrixEnabled_Z = JNIEnv.GetMethodID (class_ref, "setMicroDataMatrixEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setMicroDataMatrixEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the MicroPDF417 toggle.
		/// </summary>
		static Delegate cb_setMicroPdf417Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetMicroPdf417Enabled_ZHandler ()
		{
			if (cb_setMicroPdf417Enabled_Z == null)
				cb_setMicroPdf417Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetMicroPdf417Enabled_Z);
			return cb_setMicroPdf417Enabled_Z;
		}

		static void n_SetMicroPdf417Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMicroPdf417Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setMicroPdf417Enabled_Z;
		public unsafe void SetMicroPdf417Enabled (bool p0)
		{
			if (id_setMicroPdf417Enabled_Z == IntPtr.Zero)
				id_setMicroPdf417Enabled_Z = JNIEnv.GetMethodID (class_ref, "setMicroPdf417Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setMicroPdf417Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the MSI Plessey checksum type, which is passed as an int.
		/// </summary>
		static Delegate cb_setMsiPlesseyChecksumType_I;
#pragma warning disable 0169
		static Delegate GetSetMsiPlesseyChecksumType_IHandler ()
		{
			if (cb_setMsiPlesseyChecksumType_I == null)
				cb_setMsiPlesseyChecksumType_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMsiPlesseyChecksumType_I);
			return cb_setMsiPlesseyChecksumType_I;
		}

		static void n_SetMsiPlesseyChecksumType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMsiPlesseyChecksumType (p0);
		}
#pragma warning restore 0169

		IntPtr id_setMsiPlesseyChecksumType_I;
		/// <summary>
		/// (I)V: the checksum type travels as a raw int with no mapping on this side.
		/// </summary>
		public unsafe void SetMsiPlesseyChecksumType (int p0)
		{
			if (id_setMsiPlesseyChecksumType_I == IntPtr.Zero)
				id_setMsiPlesseyChecksumType_I = JNIEnv.GetMethodID (class_ref, "setMsiPlesseyChecksumType", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setMsiPlesseyChecksumType_I, __args);
		}

		/// <summary>
		/// Delegate cache for the MSI Plessey toggle. It is separate from the checksum-type setter.
		/// </summary>
		static Delegate cb_setMsiPlesseyEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetMsiPlesseyEnabled_ZHandler ()
		{
			if (cb_setMsiPlesseyEnabled_Z == null)
				cb_setMsiPlesseyEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetMsiPlesseyEnabled_Z);
			return cb_setMsiPlesseyEnabled_Z;
		}

		static void n_SetMsiPlesseyEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMsiPlesseyEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setMsiPlesseyEnabled_Z;
		public unsafe void SetMsiPlesseyEnabled (bool p0)
		{
			if (id_setMsiPlesseyEnabled_Z == IntPtr.Zero)
				id_setMsiPlesseyEnabled_Z = JNIEnv.GetMethodID (class_ref, "setMsiPlesseyEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setMsiPlesseyEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the PDF417 toggle.
		/// </summary>
		static Delegate cb_setPdf417Enabled_Z;
#pragma warning disable 0169
		static Delegate GetSetPdf417Enabled_ZHandler ()
		{
			if (cb_setPdf417Enabled_Z == null)
				cb_setPdf417Enabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPdf417Enabled_Z);
			return cb_setPdf417Enabled_Z;
		}

		static void n_SetPdf417Enabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPdf417Enabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setPdf417Enabled_Z;
		public unsafe void SetPdf417Enabled (bool p0)
		{
			if (id_setPdf417Enabled_Z == IntPtr.Zero)
				id_setPdf417Enabled_Z = JNIEnv.GetMethodID (class_ref, "setPdf417Enabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setPdf417Enabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for Java-side property writes, which take a name and a value.
		/// </summary>
		static Delegate cb_setProperty_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetProperty_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_setProperty_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setProperty_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetProperty_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setProperty_Ljava_lang_String_Ljava_lang_Object_;
		}

		static void n_SetProperty_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Fetches the target, converts the name to a managed string and wraps the value object
			// before forwarding.
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The value is wrapped without taking ownership of the caller's reference.
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetProperty (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setProperty_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Per-instance ID for the property setter.
		/// </summary>
		public unsafe void SetProperty (string p0, global::Java.Lang.Object p1)
		{
			if (id_setProperty_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setProperty_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V");
			// Only the name needs a new Java string. The value already has a Java handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			// The value goes by its Java handle, so Java stores the same object rather than a
			// copy.
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setProperty_Ljava_lang_String_Ljava_lang_Object_, __args);
			// Only the name's local reference is deleted here. The value's handle belongs to its
			// wrapper.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for the QR toggle.
		/// </summary>
		static Delegate cb_setQrEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetQrEnabled_ZHandler ()
		{
			if (cb_setQrEnabled_Z == null)
				cb_setQrEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetQrEnabled_Z);
			return cb_setQrEnabled_Z;
		}

		static void n_SetQrEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetQrEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setQrEnabled_Z;
		public unsafe void SetQrEnabled (bool p0)
		{
			if (id_setQrEnabled_Z == IntPtr.Zero)
				id_setQrEnabled_Z = JNIEnv.GetMethodID (class_ref, "setQrEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setQrEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the hot spot setter, which takes two floats.
		/// </summary>
		static Delegate cb_setScanningHotSpot_FF;
#pragma warning disable 0169
		static Delegate GetSetScanningHotSpot_FFHandler ()
		{
			if (cb_setScanningHotSpot_FF == null)
				cb_setScanningHotSpot_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_SetScanningHotSpot_FF);
			return cb_setScanningHotSpot_FF;
		}

		static void n_SetScanningHotSpot_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScanningHotSpot (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setScanningHotSpot_FF;
		/// <summary>
		/// Per-instance ID for the two-float hot spot setter.
		/// </summary>
		public unsafe void SetScanningHotSpot (float p0, float p1)
		{
			if (id_setScanningHotSpot_FF == IntPtr.Zero)
				id_setScanningHotSpot_FF = JNIEnv.GetMethodID (class_ref, "setScanningHotSpot", "(FF)V");
			JValue* __args = stackalloc JValue [2];
			// Slots in descriptor order (FF)V, so p0 goes first and p1 second. For example,
			// SetScanningHotSpot(0.5f, 0.25f) sends 0.5 and then 0.25.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setScanningHotSpot_FF, __args);
		}

		/// <summary>
		/// Delegate cache for the hot spot height, a single float.
		/// </summary>
		static Delegate cb_setScanningHotSpotHeight_F;
#pragma warning disable 0169
		static Delegate GetSetScanningHotSpotHeight_FHandler ()
		{
			if (cb_setScanningHotSpotHeight_F == null)
				cb_setScanningHotSpotHeight_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetScanningHotSpotHeight_F);
			return cb_setScanningHotSpotHeight_F;
		}

		static void n_SetScanningHotSpotHeight_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScanningHotSpotHeight (p0);
		}
#pragma warning restore 0169

		IntPtr id_setScanningHotSpotHeight_F;
		/// <summary>
		/// (F)V: one float and no result, with its own cached ID.
		/// </summary>
		public unsafe void SetScanningHotSpotHeight (float p0)
		{
			if (id_setScanningHotSpotHeight_F == IntPtr.Zero)
				id_setScanningHotSpotHeight_F = JNIEnv.GetMethodID (class_ref, "setScanningHotSpotHeight", "(F)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setScanningHotSpotHeight_F, __args);
		}

		/// <summary>
		/// Delegate cache for the two-digit add-on toggle.
		/// </summary>
		static Delegate cb_setTwoDigitAddOnEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetTwoDigitAddOnEnabled_ZHandler ()
		{
			if (cb_setTwoDigitAddOnEnabled_Z == null)
				cb_setTwoDigitAddOnEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTwoDigitAddOnEnabled_Z);
			return cb_setTwoDigitAddOnEnabled_Z;
		}

		static void n_SetTwoDigitAddOnEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTwoDigitAddOnEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTwoDigitAddOnEnabled_Z;
		public unsafe void SetTwoDigitAddOnEnabled (bool p0)
		{
			if (id_setTwoDigitAddOnEnabled_Z == IntPtr.Zero)
				id_setTwoDigitAddOnEnabled_Z = JNIEnv.GetMethodID (class_ref, "setTwoDigitAddOnEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setTwoDigitAddOnEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the UPC-E toggle.
		/// </summary>
		static Delegate cb_setUpceEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetUpceEnabled_ZHandler ()
		{
			if (cb_setUpceEnabled_Z == null)
				cb_setUpceEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUpceEnabled_Z);
			return cb_setUpceEnabled_Z;
		}

		static void n_SetUpceEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUpceEnabled (p0);
		}
#pragma warning restore 0169

		IntPtr id_setUpceEnabled_Z;
		public unsafe void SetUpceEnabled (bool p0)
		{
			if (id_setUpceEnabled_Z == IntPtr.Zero)
				id_setUpceEnabled_Z = JNIEnv.GetMethodID (class_ref, "setUpceEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setUpceEnabled_Z, __args);
		}

		/// <summary>
		/// Delegate cache for the working range setter, which takes one object argument.
		/// </summary>
		static Delegate cb_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_;
#pragma warning disable 0169
		static Delegate GetSetWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_Handler ()
		{
			if (cb_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_ == null)
				cb_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_);
			return cb_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_;
		}

		/// <summary>
		/// Fetches the target and wraps the range value before forwarding.
		/// </summary>
		static void n_SetWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The range object is wrapped from the Java caller's reference without taking
			// ownership.
			global::Evsanix.Interfaces.TorsaNexWorkingRange p0 = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.TorsaNexWorkingRange> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetWorkingRange (p0);
		}
#pragma warning restore 0169

		IntPtr id_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_;
		public unsafe void SetWorkingRange (global::Evsanix.Interfaces.TorsaNexWorkingRange p0)
		{
			// The nested Java type appears as TorsaNex$WorkingRange in the signature. Writing it
			// with a dot or a slash instead of the dollar sign makes the lookup fail.
			if (id_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_ == IntPtr.Zero)
				id_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_ = JNIEnv.GetMethodID (class_ref, "setWorkingRange", "(Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWorkingRange_Lcom_bridetor_torsanex_interfaces_TorsaNex_WorkingRange_, __args);
		}

		/// <summary>
		/// Delegate cache for the float zoom. The int overload keeps its own separate cache.
		/// </summary>
		static Delegate cb_setZoom_F;
#pragma warning disable 0169
		static Delegate GetSetZoom_FHandler ()
		{
			if (cb_setZoom_F == null)
				cb_setZoom_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetZoom_F);
			return cb_setZoom_F;
		}

		static void n_SetZoom_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZoom (p0);
		}
#pragma warning restore 0169

		IntPtr id_setZoom_F;
		/// <summary>
		/// C# overload resolution chooses between the two zoom methods by argument type.
		/// SetZoom(2f) goes here and uses (F)V, while SetZoom(2) takes the int overload and uses
		/// (I)V.
		/// </summary>
		public unsafe void SetZoom (float p0)
		{
			if (id_setZoom_F == IntPtr.Zero)
				id_setZoom_F = JNIEnv.GetMethodID (class_ref, "setZoom", "(F)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setZoom_F, __args);
		}

		/// <summary>
		/// Delegate cache for the int zoom overload.
		/// </summary>
		static Delegate cb_setZoom_I;
#pragma warning disable 0169
		static Delegate GetSetZoom_IHandler ()
		{
			if (cb_setZoom_I == null)
				cb_setZoom_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetZoom_I);
			return cb_setZoom_I;
		}

		static void n_SetZoom_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZoom (p0);
		}
#pragma warning restore 0169

		IntPtr id_setZoom_I;
		/// <summary>
		/// Kept apart from the float overload because Java tells the two apart only by descriptor.
		/// Mixing up the IDs would call the wrong overload.
		/// </summary>
		public unsafe void SetZoom (int p0)
		{
			if (id_setZoom_I == IntPtr.Zero)
				id_setZoom_I = JNIEnv.GetMethodID (class_ref, "setZoom", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setZoom_I, __args);
		}

		/// <summary>
		/// Delegate cache for the parameterless start.
		/// </summary>
		static Delegate cb_startScanning;
#pragma warning disable 0169
		static Delegate GetStartScanningHandler ()
		{
			if (cb_startScanning == null)
				cb_startScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScanning);
			return cb_startScanning;
		}

		static void n_StartScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartScanning ();
		}
#pragma warning restore 0169

		IntPtr id_startScanning;
		/// <summary>
		/// Parameterless overload. Its ID is cached apart from the overload taking
		/// TorsaNexScanSettings, because the two signatures differ.
		/// </summary>
		public unsafe void StartScanning ()
		{
			if (id_startScanning == IntPtr.Zero)
				id_startScanning = JNIEnv.GetMethodID (class_ref, "startScanning", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startScanning);
		}

		/// <summary>
		/// Delegate cache for the start call that takes a settings object.
		/// </summary>
		static Delegate cb_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_;
#pragma warning disable 0169
		static Delegate GetStartScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_Handler ()
		{
			if (cb_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_ == null)
				cb_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_);
			return cb_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_;
		}

		/// <summary>
		/// Wraps the settings object and forwards the call to the managed overload that takes
		/// settings.
		/// </summary>
		static void n_StartScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The settings object is wrapped from the Java caller's reference without taking
			// ownership.
			TorsaNexScanSettings p0 = global::Java.Lang.Object.GetObject<TorsaNexScanSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartScanning (p0);
		}
#pragma warning restore 0169

		IntPtr id_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_;
		/// <summary>
		/// Passes a settings object to Java's startScanning.
		/// </summary>
		public unsafe void StartScanning (TorsaNexScanSettings p0)
		{
			if (id_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_ == IntPtr.Zero)
				id_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_ = JNIEnv.GetMethodID (class_ref, "startScanning", "(Lcom/bridetor/torsanex/TorsaNexScanSettings;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startScanning_Lcom_bridetor_torsanex_TorsaNexScanSettings_, __args);
		}

		/// <summary>
		/// Delegate cache for Java-side stop calls.
		/// </summary>
		static Delegate cb_stopScanning;
#pragma warning disable 0169
		static Delegate GetStopScanningHandler ()
		{
			if (cb_stopScanning == null)
				cb_stopScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopScanning);
			return cb_stopScanning;
		}

		static void n_StopScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopScanning ();
		}
#pragma warning restore 0169

		IntPtr id_stopScanning;
		/// <summary>
		/// A void call with no arguments, with its own cached ID.
		/// </summary>
		public unsafe void StopScanning ()
		{
			if (id_stopScanning == IntPtr.Zero)
				id_stopScanning = JNIEnv.GetMethodID (class_ref, "stopScanning", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_stopScanning);
		}

		/// <summary>
		/// Delegate cache for facing-support queries: an int in and a bool out.
		/// </summary>
		static Delegate cb_supportsCameraFacing_I;
#pragma warning disable 0169
		static Delegate GetSupportsCameraFacing_IHandler ()
		{
			if (cb_supportsCameraFacing_I == null)
				cb_supportsCameraFacing_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_SupportsCameraFacing_I);
			return cb_supportsCameraFacing_I;
		}

		static bool n_SupportsCameraFacing_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SupportsCameraFacing (p0);
		}
#pragma warning restore 0169

		IntPtr id_supportsCameraFacing_I;
		/// <summary>
		/// (I)Z: the facing value is checked on the Java side, and the boolean answer is returned
		/// as is.
		/// </summary>
		public unsafe bool SupportsCameraFacing (int p0)
		{
			if (id_supportsCameraFacing_I == IntPtr.Zero)
				id_supportsCameraFacing_I = JNIEnv.GetMethodID (class_ref, "supportsCameraFacing", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_supportsCameraFacing_I, __args);
		}

		/// <summary>
		/// Delegate cache for switching the facing with no argument. It returns a bool.
		/// </summary>
		static Delegate cb_switchCameraFacing;
#pragma warning disable 0169
		static Delegate GetSwitchCameraFacingHandler ()
		{
			if (cb_switchCameraFacing == null)
				cb_switchCameraFacing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_SwitchCameraFacing);
			return cb_switchCameraFacing;
		}

		static bool n_SwitchCameraFacing (IntPtr jnienv, IntPtr native__this)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SwitchCameraFacing ();
		}
#pragma warning restore 0169

		IntPtr id_switchCameraFacing;
		/// <summary>
		/// ()Z with no arguments, so no JValue array is needed and the method is not marked unsafe.
		/// </summary>
		public bool SwitchCameraFacing ()
		{
			if (id_switchCameraFacing == IntPtr.Zero)
				id_switchCameraFacing = JNIEnv.GetMethodID (class_ref, "switchCameraFacing", "()Z");
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_switchCameraFacing);
		}

		/// <summary>
		/// Delegate cache for the torch switch, a single boolean.
		/// </summary>
		static Delegate cb_switchTorchOn_Z;
#pragma warning disable 0169
		static Delegate GetSwitchTorchOn_ZHandler ()
		{
			if (cb_switchTorchOn_Z == null)
				cb_switchTorchOn_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SwitchTorchOn_Z);
			return cb_switchTorchOn_Z;
		}

		static void n_SwitchTorchOn_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Evsanix.Interfaces.ITorsaNex __this = global::Java.Lang.Object.GetObject<global::Evsanix.Interfaces.ITorsaNex> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SwitchTorchOn (p0);
		}
#pragma warning restore 0169

		IntPtr id_switchTorchOn_Z;
		/// <summary>
		/// (Z)V: the flag is the only argument. Nothing is returned, so the caller gets no
		/// confirmation from this call.
		/// </summary>
		public unsafe void SwitchTorchOn (bool p0)
		{
			if (id_switchTorchOn_Z == IntPtr.Zero)
				id_switchTorchOn_Z = JNIEnv.GetMethodID (class_ref, "switchTorchOn", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_switchTorchOn_Z, __args);
		}

	}
}
