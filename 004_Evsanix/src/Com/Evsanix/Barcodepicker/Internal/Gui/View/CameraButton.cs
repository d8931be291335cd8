/*
 * Lets C# code use a Java CameraButton view object, and lets Java call back into C# overrides.
 * Each Java method call looks up its JNI method ID once and caches it in a static field. It then
 * packs its arguments into a stack-allocated JValue array and calls through JNIEnv on the object's
 * Handle. Calls from Java arrive at the static n_ methods, which the Register attributes reach
 * through the Get...Handler methods; these find the managed peer and forward to the matching
 * virtual member. Each wrapper compares GetType() with ThresholdType to choose a virtual or a
 * nonvirtual Java call.
 */
using System;
using Android.Runtime;

namespace Com.Evsanix.Barcodepicker.Internal.Gui.View
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']"
	[global::Android.Runtime.Register ("com/evsanix/barcodepicker/internal/gui/view/CameraButton", DoNotGenerateAcw=true)]
	public class CameraButton : global::Com.Evsanix.Base.View.SbRotatableImageButton
	{

		/// <summary>
		/// Cached JNI field ID for the Java int field. Zero means it has not been looked up yet,
		/// and whichever accessor runs first fills it.
		/// </summary>
		static IntPtr mCameraFacingDirection_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/field[@name='mCameraFacingDirection']"
		[Register ("mCameraFacingDirection")]
		public int MCameraFacingDirection {
			// Reads the Java field straight from the object's Handle, so no Java getter runs. The
			// "I" signature means a 32-bit int.
			get {
				if (mCameraFacingDirection_jfieldId == IntPtr.Zero)
					mCameraFacingDirection_jfieldId = JNIEnv.GetFieldID (class_ref, "mCameraFacingDirection", "I");
				return JNIEnv.GetIntField (Handle, mCameraFacingDirection_jfieldId);
			}
			// Writes the field directly without calling any Java method. SetCameraFacingDirection
			// below goes through the Java method instead.
			set {
				if (mCameraFacingDirection_jfieldId == IntPtr.Zero)
					mCameraFacingDirection_jfieldId = JNIEnv.GetFieldID (class_ref, "mCameraFacingDirection", "I");
				JNIEnv.SetField (Handle, mCameraFacingDirection_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached class handle filled by JNIEnv.FindClass. The new modifier hides the base class's
		/// handle, so lookups in this class resolve against CameraButton's Java class, not its
		/// parent's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and returns the cached handle afterwards. Every
		/// ID lookup and every nonvirtual call in this class depends on it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/evsanix/barcodepicker/internal/gui/view/CameraButton", ref java_class_handle);
			}
		}

		/// <summary>
		/// Class used by the nonvirtual branch of each wrapper, which pins the call to
		/// CameraButton's own Java method body.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each wrapper. If they are equal, the object is a plain
		/// CameraButton and a virtual Java call is used. If they differ, a managed subclass is
		/// calling, and it gets a nonvirtual call instead.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CameraButton); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument says whether this wrapper
		/// takes over the JNI reference it is given.
		/// </summary>
		protected CameraButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Z;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/constructor[@name='CameraButton' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(Landroid/content/Context;Z)V", "")]
		public unsafe CameraButton (global::Android.Content.Context p0, bool p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this peer, for example when
			// Java created the object itself. Creating another one here would leave two Java
			// objects for one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// The arguments live on the stack only for this constructor call. JValue(p0) carries
			// the Context's handle and JValue(p1) carries the bool.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// For a class deriving from CameraButton, GetType() names that subclass, so the Java
			// object is created from the subclass's own Java type. The signature string is then
			// resolved against that type on each construction.
			if (GetType () != typeof (CameraButton)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Z)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance only allocates the Java object, and FinishCreateInstance
				// then runs its constructor. Setting the handle in between lets Java callbacks
				// made during construction find this peer.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Z)V", __args);
				return;
			}

			// Exact CameraButton case. The constructor ID is cached once and reused for every
			// later instance.
			if (id_ctor_Landroid_content_Context_Z == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Z = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Z)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Z, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Z, __args);
		}

		/// <summary>
		/// Delegate that Java uses to call getVisibilityIfTorchAvailable into managed code. It is
		/// created once and held in a static field, so it stays alive while Java can still call it.
		/// </summary>
		static Delegate cb_getVisibilityIfTorchAvailable;
#pragma warning disable 0169
		static Delegate GetGetVisibilityIfTorchAvailableHandler ()
		{
			if (cb_getVisibilityIfTorchAvailable == null)
				cb_getVisibilityIfTorchAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVisibilityIfTorchAvailable);
			return cb_getVisibilityIfTorchAvailable;
		}

		/// <summary>
		/// Entry point for calls from Java. It finds the managed peer for native__this without
		/// taking ownership of that reference (DoNotTransfer). It then reads the virtual property,
		/// so a subclass override answers.
		/// </summary>
		static int n_GetVisibilityIfTorchAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.VisibilityIfTorchAvailable;
		}
#pragma warning restore 0169

		static Delegate cb_setVisibilityIfTorchAvailable_I;

		/// <summary>
		/// Method IDs for the getter and the setter. Each is looked up on the first use of its own
		/// accessor.
		/// </summary>
		static IntPtr id_getVisibilityIfTorchAvailable;
		static IntPtr id_setVisibilityIfTorchAvailable_I;
		public virtual unsafe int VisibilityIfTorchAvailable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='getVisibilityIfTorchAvailable' and count(parameter)=0]"
			[Register ("getVisibilityIfTorchAvailable", "()I", "GetGetVisibilityIfTorchAvailableHandler")]
			get {
				if (id_getVisibilityIfTorchAvailable == IntPtr.Zero)
					id_getVisibilityIfTorchAvailable = JNIEnv.GetMethodID (class_ref, "getVisibilityIfTorchAvailable", "()I");
				// In the nonvirtual branch, the ID is looked up on ThresholdClass on every call
				// rather than taken from the cache. CameraButton's Java body runs even when the
				// object's Java class overrides the method, so a managed override that calls base
				// does not loop back into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getVisibilityIfTorchAvailable);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVisibilityIfTorchAvailable", "()I"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='setVisibilityIfTorchAvailable' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setVisibilityIfTorchAvailable", "(I)V", "GetSetVisibilityIfTorchAvailable_IHandler")]
			set {
				// Follows the same dispatch rule as the getter. The value travels unchanged as a
				// single int JValue: setting 4 passes 4 to setVisibilityIfTorchAvailable(I)V.
				if (id_setVisibilityIfTorchAvailable_I == IntPtr.Zero)
					id_setVisibilityIfTorchAvailable_I = JNIEnv.GetMethodID (class_ref, "setVisibilityIfTorchAvailable", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setVisibilityIfTorchAvailable_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVisibilityIfTorchAvailable", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Handler named by the setter's Register attribute. It builds the Action delegate on first
		/// request and returns the cached one after that.
		/// </summary>
		static Delegate GetSetVisibilityIfTorchAvailable_IHandler ()
		{
			if (cb_setVisibilityIfTorchAvailable_I == null)
				cb_setVisibilityIfTorchAvailable_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetVisibilityIfTorchAvailable_I);
			return cb_setVisibilityIfTorchAvailable_I;
		}

		/// <summary>
		/// Setter path from Java. It assigns through the virtual property, so a subclass override
		/// of the setter runs.
		/// </summary>
		static void n_SetVisibilityIfTorchAvailable_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.VisibilityIfTorchAvailable = p0;
		}

		static Delegate cb_adjustPlacement_III;
#pragma warning disable 0169
		/// <summary>
		/// Uses the same lazy handler pattern for adjustPlacement. The delegate shape, two IntPtr
		/// values and three ints, matches the JNI environment, the Java object and the three int
		/// parameters.
		/// </summary>
		static Delegate GetAdjustPlacement_IIIHandler ()
		{
			if (cb_adjustPlacement_III == null)
				cb_adjustPlacement_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_AdjustPlacement_III);
			return cb_adjustPlacement_III;
		}

		/// <summary>
		/// Forwards the three ints in their original order to the virtual AdjustPlacement.
		/// </summary>
		static void n_AdjustPlacement_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AdjustPlacement (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_adjustPlacement_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='adjustPlacement' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("adjustPlacement", "(III)V", "GetAdjustPlacement_IIIHandler")]
		public virtual unsafe void AdjustPlacement (int p0, int p1, int p2)
		{
			if (id_adjustPlacement_III == IntPtr.Zero)
				id_adjustPlacement_III = JNIEnv.GetMethodID (class_ref, "adjustPlacement", "(III)V");
			// The array length of 3 and the order p0, p1, p2 must match the (III)V signature,
			// because JNI reads the arguments by position.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_adjustPlacement_III, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "adjustPlacement", "(III)V"), __args);
		}

		static Delegate cb_restoreDefaults_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for restoreDefaults, created once and cached in the same way as the others.
		/// </summary>
		static Delegate GetRestoreDefaults_Landroid_content_Context_Handler ()
		{
			if (cb_restoreDefaults_Landroid_content_Context_ == null)
				cb_restoreDefaults_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RestoreDefaults_Landroid_content_Context_);
			return cb_restoreDefaults_Landroid_content_Context_;
		}

		static void n_RestoreDefaults_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the JVM's Context reference into a managed Context without taking ownership of
			// that reference.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RestoreDefaults (p0);
		}
#pragma warning restore 0169

		static IntPtr id_restoreDefaults_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='restoreDefaults' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("restoreDefaults", "(Landroid/content/Context;)V", "GetRestoreDefaults_Landroid_content_Context_Handler")]
		public virtual unsafe void RestoreDefaults (global::Android.Content.Context p0)
		{
			if (id_restoreDefaults_Landroid_content_Context_ == IntPtr.Zero)
				id_restoreDefaults_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "restoreDefaults", "(Landroid/content/Context;)V");
			JValue* __args = stackalloc JValue [1];
			// JValue(p0) carries the Context's Java handle to restoreDefaults.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_restoreDefaults_Landroid_content_Context_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "restoreDefaults", "(Landroid/content/Context;)V"), __args);
		}

		static Delegate cb_setCameraFacingDirection_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler for setCameraFacingDirection; the delegate is built on first request.
		/// </summary>
		static Delegate GetSetCameraFacingDirection_IHandler ()
		{
			if (cb_setCameraFacingDirection_I == null)
				cb_setCameraFacingDirection_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCameraFacingDirection_I);
			return cb_setCameraFacingDirection_I;
		}

		static void n_SetCameraFacingDirection_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual method, unlike the MCameraFacingDirection property, which
			// touches the Java field directly.
			__this.SetCameraFacingDirection (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setCameraFacingDirection_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='setCameraFacingDirection' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCameraFacingDirection", "(I)V", "GetSetCameraFacingDirection_IHandler")]
		public virtual unsafe void SetCameraFacingDirection (int p0)
		{
			if (id_setCameraFacingDirection_I == IntPtr.Zero)
				id_setCameraFacingDirection_I = JNIEnv.GetMethodID (class_ref, "setCameraFacingDirection", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The single int is passed unchanged. This path runs the Java method, whereas
			// MCameraFacingDirection only stores the field.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCameraFacingDirection_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraFacingDirection", "(I)V"), __args);
		}

		static Delegate cb_setContentDescriptionWhenBack_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for setContentDescriptionWhenBack. Its delegate takes the Java string as a raw
		/// IntPtr.
		/// </summary>
		static Delegate GetSetContentDescriptionWhenBack_Ljava_lang_String_Handler ()
		{
			if (cb_setContentDescriptionWhenBack_Ljava_lang_String_ == null)
				cb_setContentDescriptionWhenBack_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetContentDescriptionWhenBack_Ljava_lang_String_);
			return cb_setContentDescriptionWhenBack_Ljava_lang_String_;
		}

		static void n_SetContentDescriptionWhenBack_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString builds a managed string from the Java string. DoNotTransfer leaves
			// the JVM's reference under the JVM's control.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetContentDescriptionWhenBack (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setContentDescriptionWhenBack_Ljava_lang_String_;
		/// <summary>
		/// Mirrors the Java STATE_NORMAL constant. As a C# const, its value is copied into calling
		/// assemblies at build time, so changing it means rebuilding them.
		/// </summary>
		[Register ("STATE_NORMAL")]
		public const string StateNormal = (string) "normal";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='setContentDescriptionWhenBack' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setContentDescriptionWhenBack", "(Ljava/lang/String;)V", "GetSetContentDescriptionWhenBack_Ljava_lang_String_Handler")]
		public virtual unsafe void SetContentDescriptionWhenBack (string p0)
		{
			if (id_setContentDescriptionWhenBack_Ljava_lang_String_ == IntPtr.Zero)
				id_setContentDescriptionWhenBack_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setContentDescriptionWhenBack", "(Ljava/lang/String;)V");
			// NewString creates a Java string as a local reference that this method owns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setContentDescriptionWhenBack_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setContentDescriptionWhenBack", "(Ljava/lang/String;)V"), __args);
			} finally {
			// Deletes the local reference even if the Java call throws, so repeated calls do not
			// fill the JNI local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setContentDescriptionWhenFront_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for setContentDescriptionWhenFront, with the same shape as the Back variant.
		/// </summary>
		static Delegate GetSetContentDescriptionWhenFront_Ljava_lang_String_Handler ()
		{
			if (cb_setContentDescriptionWhenFront_Ljava_lang_String_ == null)
				cb_setContentDescriptionWhenFront_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetContentDescriptionWhenFront_Ljava_lang_String_);
			return cb_setContentDescriptionWhenFront_Ljava_lang_String_;
		}

		static void n_SetContentDescriptionWhenFront_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string to a managed one before forwarding it to the virtual
			// method.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetContentDescriptionWhenFront (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setContentDescriptionWhenFront_Ljava_lang_String_;
		/// <summary>
		/// Counterpart of StateNormal, mirroring the Java STATE_PRESSED constant.
		/// </summary>
		[Register ("STATE_PRESSED")]
		public const string StatePressed = (string) "pressed";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='setContentDescriptionWhenFront' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setContentDescriptionWhenFront", "(Ljava/lang/String;)V", "GetSetContentDescriptionWhenFront_Ljava_lang_String_Handler")]
		public virtual unsafe void SetContentDescriptionWhenFront (string p0)
		{
			if (id_setContentDescriptionWhenFront_Ljava_lang_String_ == IntPtr.Zero)
				id_setContentDescriptionWhenFront_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setContentDescriptionWhenFront", "(Ljava/lang/String;)V");
			// Uses the same string handling as SetContentDescriptionWhenBack: the local reference
			// made here is freed in the finally below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setContentDescriptionWhenFront_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setContentDescriptionWhenFront", "(Ljava/lang/String;)V"), __args);
			} finally {
			JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_;
#pragma warning disable 0169
		/// <summary>
		/// Handler for setRelativeRect. Its delegate receives the rectangle as a raw IntPtr.
		/// </summary>
		static Delegate GetSetRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_Handler ()
		{
			if (cb_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_ == null)
				cb_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_);
			return cb_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_;
		}

		static void n_SetRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton __this = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Barcodepicker.Internal.Gui.View.CameraButton> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the SbRectangle argument as a managed peer without taking over the JVM's
			// reference.
			global::Com.Evsanix.Base.Geometry.SbRectangle p0 = global::Java.Lang.Object.GetObject<global::Com.Evsanix.Base.Geometry.SbRectangle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRelativeRect (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker.internal.gui.view']/class[@name='CameraButton']/method[@name='setRelativeRect' and count(parameter)=1 and parameter[1][@type='com.evsanix.base.geometry.SbRectangle']]"
		[Register ("setRelativeRect", "(Lcom/evsanix/base/geometry/SbRectangle;)V", "GetSetRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_Handler")]
		public virtual unsafe void SetRelativeRect (global::Com.Evsanix.Base.Geometry.SbRectangle p0)
		{
			if (id_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_ == IntPtr.Zero)
				id_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_ = JNIEnv.GetMethodID (class_ref, "setRelativeRect", "(Lcom/evsanix/base/geometry/SbRectangle;)V");
			JValue* __args = stackalloc JValue [1];
			// JValue(p0) passes the rectangle's existing Java handle. Unlike the string setters,
			// no local reference is created here, so there is nothing to free afterwards.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setRelativeRect_Lcom_evsanix_base_geometry_SbRectangle_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRelativeRect", "(Lcom/evsanix/base/geometry/SbRectangle;)V"), __args);
		}

	}
}
