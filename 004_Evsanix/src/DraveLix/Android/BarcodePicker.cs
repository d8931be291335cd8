/*
 * Wraps a Java barcode-picker view so managed code can create it, drive scanning, set options and
 * receive its callbacks, with each managed member forwarding to the Java method of the same
 * signature through JNI. The Java class reference and the method IDs are looked up on first use
 * and cached in static fields. Java calls to overridable methods on a managed subclass enter
 * through static n_ trampolines, which find the managed peer and call the virtual member so the
 * override runs. Calls out to Java branch on the runtime type: an exact BarcodePicker dispatches
 * virtually, a subclass dispatches nonvirtually. Four listener setters are also exposed as three
 * .NET events and one handler property, backed by listener implementors that the picker holds only
 * weakly.
 */
using System;
using Android.Runtime;
using Com.Evsanix.Barcodepicker.Ocr;
using Android.Graphics;
using Java.Lang;
using Android.Content;
using Android.Widget;

namespace DraveLix.Android {
	/// <summary>
	/// Ties this managed type to its Java class name; DoNotGenerateAcw means no Java callable
	/// wrapper is produced for this type itself, so the named Java class is used as it is.
	/// </summary>
	[Register ("com/evsanix/barcodepicker/BarcodePicker", DoNotGenerateAcw = true)]
	public class BarcodePicker : RelativeLayout, Com.Evsanix.Barcodepicker.Internal.IBarcodePickerInterface {

		/// <summary>
		/// Global reference to the Java class, filled in by class_ref on first access and reused
		/// afterwards; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Each id_ field caches the JNI method ID of one Java overload, named after its signature;
		/// IntPtr.Zero means not yet resolved, and the member that uses it resolves it lazily
		/// against class_ref, so the lookup cost is paid once per process.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Lcom_evsanix_barcodepicker_ScanSettings_;
		/// <summary>
		/// Each cb_ field caches the delegate that its matching Get...Handler returns, so every
		/// registration for a subclass receives the same delegate instance instead of a fresh one.
		/// </summary>
		static System.Delegate cb_getOverlayView;
		static IntPtr id_getOverlayView;
		static System.Delegate cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_;
		static IntPtr id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_;
		static System.Delegate cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_;
		static IntPtr id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_;
		/// <summary>
		/// This ID has no cb_ partner because the static method it names has no handler and cannot
		/// be overridden from managed code.
		/// </summary>
		static IntPtr id_canRunPortraitPicker;
		static System.Delegate cb_convertPointToPickerCoordinates_Landroid_graphics_Point_;
		static IntPtr id_convertPointToPickerCoordinates_Landroid_graphics_Point_;
		static System.Delegate cb_pauseScanning;
		static IntPtr id_pauseScanning;
		static System.Delegate cb_pauseScanning_Ljava_lang_Runnable_;
		static IntPtr id_pauseScanning_Ljava_lang_Runnable_;
		static System.Delegate cb_resumeScanning;
		static IntPtr id_resumeScanning;
		static System.Delegate cb_resumeScanning_Ljava_lang_Runnable_;
		static IntPtr id_resumeScanning_Ljava_lang_Runnable_;
		static System.Delegate cb_setAutoFocusOnTapEnabled_Z;
		static IntPtr id_setAutoFocusOnTapEnabled_Z;
		static System.Delegate cb_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_;
		static IntPtr id_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_;
		static System.Delegate cb_setPinchToZoomEnabled_Z;
		static IntPtr id_setPinchToZoomEnabled_Z;
		static System.Delegate cb_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_;
		static IntPtr id_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_;
		static System.Delegate cb_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_;
		static IntPtr id_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_;
		static System.Delegate cb_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_;
		static IntPtr id_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_;
		static System.Delegate cb_startScanning;
		static IntPtr id_startScanning;
		static System.Delegate cb_startScanning_Z;
		static IntPtr id_startScanning_Z;
		static System.Delegate cb_startScanning_ZLjava_lang_Runnable_;
		static IntPtr id_startScanning_ZLjava_lang_Runnable_;
		static System.Delegate cb_stopScanning;
		static IntPtr id_stopScanning;
		static System.Delegate cb_stopScanning_Ljava_lang_Runnable_;
		static IntPtr id_stopScanning_Ljava_lang_Runnable_;
		static System.Delegate cb_switchTorchOn_Z;
		static IntPtr id_switchTorchOn_Z;

		/// <summary>
		/// Weak references to the listener implementors behind the Scan, ProcessFrame and
		/// PropertyChange events and the TextRecognition property. The picker does not keep an
		/// implementor alive by itself; once one is collected, the next add or set builds a fresh
		/// implementor and passes it to the matching Java setter again.
		/// </summary>
		WeakReference weak_implementor_SetOnScanListener;
		WeakReference weak_implementor_SetProcessFrameListener;
		WeakReference weak_implementor_SetPropertyChangeListener;
		WeakReference weak_implementor_TextRecognition;

		/// <summary>
		/// FindClass with the ref field resolves the class on the first call and returns the cached
		/// handle afterwards, so every method-ID lookup in this type shares one class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/evsanix/barcodepicker/BarcodePicker", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the line between this wrapper and managed
		/// subclasses: each member compares GetType() with ThresholdType and, when they differ,
		/// calls the Java method nonvirtually on ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (BarcodePicker); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference, and no Java constructor runs.
		/// </summary>
		protected BarcodePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
		}

		/// <summary>
		/// Creates a Java picker for the given context and binds this managed object to it. The
		/// base call passes IntPtr.Zero so that no handle is set yet, and the body then picks one
		/// of two ways to create the Java object.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe BarcodePicker (Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// A handle that is already set means the Java object came first and this managed peer
			// is being activated for it; building a second Java object would orphan that one, so
			// the constructor returns.
			if (Handle != IntPtr.Zero)
				return;

			// The argument array lives on the stack and is read only by the JNI calls below, so it
			// does not need to outlive the constructor.
			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			// For a managed subclass the Java object has to be an instance of the subclass's own
			// Java wrapper class, so creation is keyed by GetType() and the constructor signature
			// instead of the cached base-class ID. StartCreateInstance allocates the object,
			// FinishCreateInstance runs its constructor, and TransferLocalRef lets SetHandle take
			// over the local reference it returns.
			if (GetType () != typeof (BarcodePicker)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", args);
				return;
			}

			// Exact BarcodePicker instances use the Java class directly; the constructor is looked
			// up under the JNI name "<init>" once and reused for every later instance.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, args);
		}

		/// <summary>
		/// Same two creation paths as the single-argument constructor, with the scan settings
		/// passed as the second constructor argument in a two-slot array.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Lcom/evsanix/barcodepicker/ScanSettings;)V", "")]
		public unsafe BarcodePicker (Context p0, ScanSettings p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;

			JValue* args = stackalloc JValue [2];
			args [0] = new JValue (p0);
			args [1] = new JValue (p1);
			if (GetType () != typeof (BarcodePicker)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/evsanix/barcodepicker/ScanSettings;)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/evsanix/barcodepicker/ScanSettings;)V", args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Lcom_evsanix_barcodepicker_ScanSettings_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Lcom_evsanix_barcodepicker_ScanSettings_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/evsanix/barcodepicker/ScanSettings;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_evsanix_barcodepicker_ScanSettings_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_evsanix_barcodepicker_ScanSettings_, args);
		}

		/// <summary>
		/// Supplies the delegate through which Java reaches n_GetOverlayView when a managed
		/// subclass overrides OverlayView; the Register attribute on the getter names this method.
		/// The delegate is built on the first request and cached in cb_getOverlayView.
		/// </summary>
		static System.Delegate GetGetOverlayViewHandler () {
			if (cb_getOverlayView == null)
				cb_getOverlayView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOverlayView);
			return cb_getOverlayView;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer for the Java this pointer, reads
		/// OverlayView through virtual dispatch so a subclass override runs, and returns the result
		/// as a new local reference owned by the Java caller. DoNotTransfer is used because the
		/// incoming reference belongs to the JNI call frame, not to the wrapper.
		/// </summary>
		static IntPtr n_GetOverlayView (IntPtr jnienv, IntPtr native__this) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (picker.OverlayView);
		}

		public virtual ScanOverlay OverlayView {
			[Register ("getOverlayView", "()Lcom/evsanix/barcodepicker/ScanOverlay;", "GetGetOverlayViewHandler")]
			get {
				// The cached ID serves only the virtual branch; the subclass branch below looks up
				// the ID against ThresholdClass on every call.
				if (id_getOverlayView == IntPtr.Zero)
					id_getOverlayView = JNIEnv.GetMethodID (class_ref, "getOverlayView", "()Lcom/evsanix/barcodepicker/ScanOverlay;");

				// For an exact BarcodePicker a virtual JNI call reaches the Java implementation.
				// For a subclass a virtual call would resolve to the Java wrapper's override,
				// which calls back into the managed override and recurses without end when that
				// override calls base; the nonvirtual call pins dispatch to the Java BarcodePicker
				// method. TransferLocalRef lets GetObject take over the returned local reference.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<ScanOverlay> (JNIEnv.CallObjectMethod (Handle, id_getOverlayView), JniHandleOwnership.TransferLocalRef);
				return Java.Lang.Object.GetObject<ScanOverlay> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOverlayView", "()Lcom/evsanix/barcodepicker/ScanOverlay;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handler for Java calls to the one-argument applyScanSettings on a subclass. Like every
		/// Get...Handler in this type, it builds the wrapped delegate once and keeps it in its cb_
		/// field.
		/// </summary>
		static System.Delegate GetApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Handler () {
			if (cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_ == null)
				cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_);
			return cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_;
		}

		/// <summary>
		/// Wraps the Java this pointer and the settings object without taking ownership of either,
		/// then calls the virtual ApplyScanSettings so a managed override receives them.
		/// </summary>
		static void n_ApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ScanSettings settings = Java.Lang.Object.GetObject<ScanSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.ApplyScanSettings (settings);
		}

		/// <summary>
		/// Forwards the settings to the Java applyScanSettings, choosing between virtual and
		/// nonvirtual dispatch in the same way as OverlayView.
		/// </summary>
		[Register ("applyScanSettings", "(Lcom/evsanix/barcodepicker/ScanSettings;)V", "GetApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Handler")]
		public virtual unsafe void ApplyScanSettings (ScanSettings p0) {
			if (id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_ == IntPtr.Zero)
				id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_ = JNIEnv.GetMethodID (class_ref, "applyScanSettings", "(Lcom/evsanix/barcodepicker/ScanSettings;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "applyScanSettings", "(Lcom/evsanix/barcodepicker/ScanSettings;)V"), args);
		}

		/// <summary>
		/// Handler for the overload that also takes a Runnable; its delegate type has one more
		/// IntPtr for the second argument.
		/// </summary>
		static System.Delegate GetApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_Handler () {
			if (cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_ == null)
				cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_);
			return cb_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Unwraps the settings and the Runnable as the managed types the two-argument overload
		/// expects, then dispatches to that virtual overload.
		/// </summary>
		static void n_ApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ScanSettings settings = Java.Lang.Object.GetObject<ScanSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
			IRunnable callback = Java.Lang.Object.GetObject<IRunnable> (native_p1, JniHandleOwnership.DoNotTransfer);
			picker.ApplyScanSettings (settings, callback);
		}

		/// <summary>
		/// Passes both arguments in a two-slot stack array in the order the JNI signature lists
		/// them: the settings first, then the Runnable.
		/// </summary>
		[Register ("applyScanSettings", "(Lcom/evsanix/barcodepicker/ScanSettings;Ljava/lang/Runnable;)V", "GetApplyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_Handler")]
		public virtual unsafe void ApplyScanSettings (ScanSettings p0, IRunnable p1) {
			if (id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "applyScanSettings", "(Lcom/evsanix/barcodepicker/ScanSettings;Ljava/lang/Runnable;)V");

			JValue* args = stackalloc JValue [2];
			args [0] = new JValue (p0);
			args [1] = new JValue (p1);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_applyScanSettings_Lcom_evsanix_barcodepicker_ScanSettings_Ljava_lang_Runnable_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "applyScanSettings", "(Lcom/evsanix/barcodepicker/ScanSettings;Ljava/lang/Runnable;)V"), args);
		}

		/// <summary>
		/// Static query forwarded to the Java static method. It has no handler because static
		/// methods are not overridden, and no virtual/nonvirtual branch because no instance is
		/// involved.
		/// </summary>
		[Register ("canRunPortraitPicker", "()Z", "")]
		public static bool CanRunPortraitPicker () {
			if (id_canRunPortraitPicker == IntPtr.Zero)
				id_canRunPortraitPicker = JNIEnv.GetStaticMethodID (class_ref, "canRunPortraitPicker", "()Z");
			return JNIEnv.CallStaticBooleanMethod (class_ref, id_canRunPortraitPicker);
		}

		/// <summary>
		/// Handler for Java calls to convertPointToPickerCoordinates on a subclass.
		/// </summary>
		static System.Delegate GetConvertPointToPickerCoordinates_Landroid_graphics_Point_Handler () {
			if (cb_convertPointToPickerCoordinates_Landroid_graphics_Point_ == null)
				cb_convertPointToPickerCoordinates_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ConvertPointToPickerCoordinates_Landroid_graphics_Point_);
			return cb_convertPointToPickerCoordinates_Landroid_graphics_Point_;
		}

		/// <summary>
		/// Unwraps the incoming point, runs the managed conversion (an override if there is one),
		/// and hands its result back to Java as a new local reference.
		/// </summary>
		static IntPtr n_ConvertPointToPickerCoordinates_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Point point = Java.Lang.Object.GetObject<Point> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (picker.ConvertPointToPickerCoordinates (point));
		}

		/// <summary>
		/// Sends the point to Java and wraps the Point that Java returns; TransferLocalRef gives
		/// the returned local reference to the wrapper so managed code releases it. Both branches
		/// assign result, and one shared return follows.
		/// </summary>
		[Register ("convertPointToPickerCoordinates", "(Landroid/graphics/Point;)Landroid/graphics/Point;", "GetConvertPointToPickerCoordinates_Landroid_graphics_Point_Handler")]
		public virtual unsafe Point ConvertPointToPickerCoordinates (Point p0) {
			if (id_convertPointToPickerCoordinates_Landroid_graphics_Point_ == IntPtr.Zero)
				id_convertPointToPickerCoordinates_Landroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "convertPointToPickerCoordinates", "(Landroid/graphics/Point;)Landroid/graphics/Point;");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			Point result;
			if (GetType () == ThresholdType) {
				result = Java.Lang.Object.GetObject<Point> (JNIEnv.CallObjectMethod (Handle, id_convertPointToPickerCoordinates_Landroid_graphics_Point_, args), JniHandleOwnership.TransferLocalRef);
			} else {
				result = Java.Lang.Object.GetObject<Point> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "convertPointToPickerCoordinates", "(Landroid/graphics/Point;)Landroid/graphics/Point;"), args), JniHandleOwnership.TransferLocalRef);
			}
			return result;
		}

		/// <summary>
		/// Handler for the pauseScanning overload without arguments.
		/// </summary>
		static System.Delegate GetPauseScanningHandler () {
			if (cb_pauseScanning == null)
				cb_pauseScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PauseScanning);
			return cb_pauseScanning;
		}

		/// <summary>
		/// Forwards a Java pauseScanning call to the managed virtual method so an override runs.
		/// </summary>
		static void n_PauseScanning (IntPtr jnienv, IntPtr native__this) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.PauseScanning ();
		}

		/// <summary>
		/// The Java method takes no parameters, so no argument array is built and the
		/// CallVoidMethod overloads without arguments are used.
		/// </summary>
		[Register ("pauseScanning", "()V", "GetPauseScanningHandler")]
		public virtual void PauseScanning () {
			if (id_pauseScanning == IntPtr.Zero)
				id_pauseScanning = JNIEnv.GetMethodID (class_ref, "pauseScanning", "()V");

			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_pauseScanning);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pauseScanning", "()V"));
		}

		/// <summary>
		/// Handler for the pauseScanning overload that takes a Runnable.
		/// </summary>
		static System.Delegate GetPauseScanning_Ljava_lang_Runnable_Handler () {
			if (cb_pauseScanning_Ljava_lang_Runnable_ == null)
				cb_pauseScanning_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PauseScanning_Ljava_lang_Runnable_);
			return cb_pauseScanning_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Wraps the Runnable without taking ownership and passes it to the managed overload.
		/// </summary>
		static void n_PauseScanning_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IRunnable callback = Java.Lang.Object.GetObject<IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.PauseScanning (callback);
		}

		/// <summary>
		/// Hands the Runnable to Java as it is; when and whether Java runs it is decided by the
		/// Java implementation.
		/// </summary>
		[Register ("pauseScanning", "(Ljava/lang/Runnable;)V", "GetPauseScanning_Ljava_lang_Runnable_Handler")]
		public virtual unsafe void PauseScanning (IRunnable p0) {
			if (id_pauseScanning_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_pauseScanning_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "pauseScanning", "(Ljava/lang/Runnable;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_pauseScanning_Ljava_lang_Runnable_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pauseScanning", "(Ljava/lang/Runnable;)V"), args);
		}

		/// <summary>
		/// Handler for the resumeScanning overload without arguments.
		/// </summary>
		static System.Delegate GetResumeScanningHandler () {
			if (cb_resumeScanning == null)
				cb_resumeScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResumeScanning);
			return cb_resumeScanning;
		}

		/// <summary>
		/// Forwards a Java resumeScanning call to the managed virtual method.
		/// </summary>
		static void n_ResumeScanning (IntPtr jnienv, IntPtr native__this) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.ResumeScanning ();
		}

		/// <summary>
		/// Same virtual/nonvirtual split as PauseScanning, with no arguments to marshal.
		/// </summary>
		[Register ("resumeScanning", "()V", "GetResumeScanningHandler")]
		public virtual void ResumeScanning () {
			if (id_resumeScanning == IntPtr.Zero)
				id_resumeScanning = JNIEnv.GetMethodID (class_ref, "resumeScanning", "()V");

			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_resumeScanning);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resumeScanning", "()V"));
		}

		/// <summary>
		/// Handler for the resumeScanning overload that takes a Runnable.
		/// </summary>
		static System.Delegate GetResumeScanning_Ljava_lang_Runnable_Handler () {
			if (cb_resumeScanning_Ljava_lang_Runnable_ == null)
				cb_resumeScanning_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ResumeScanning_Ljava_lang_Runnable_);
			return cb_resumeScanning_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Wraps the Runnable without taking ownership and dispatches to the managed overload.
		/// </summary>
		static void n_ResumeScanning_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IRunnable callback = Java.Lang.Object.GetObject<IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.ResumeScanning (callback);
		}

		/// <summary>
		/// Passes the Runnable through to the Java resumeScanning in a one-slot array.
		/// </summary>
		[Register ("resumeScanning", "(Ljava/lang/Runnable;)V", "GetResumeScanning_Ljava_lang_Runnable_Handler")]
		public virtual unsafe void ResumeScanning (IRunnable p0) {
			if (id_resumeScanning_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_resumeScanning_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "resumeScanning", "(Ljava/lang/Runnable;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_resumeScanning_Ljava_lang_Runnable_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resumeScanning", "(Ljava/lang/Runnable;)V"), args);
		}

		/// <summary>
		/// Handler for setAutoFocusOnTapEnabled; its delegate type takes a bool directly because a
		/// JNI boolean arrives as a value, not as a reference.
		/// </summary>
		static System.Delegate GetSetAutoFocusOnTapEnabled_ZHandler () {
			if (cb_setAutoFocusOnTapEnabled_Z == null)
				cb_setAutoFocusOnTapEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAutoFocusOnTapEnabled_Z);
			return cb_setAutoFocusOnTapEnabled_Z;
		}

		/// <summary>
		/// The flag needs no unwrapping, so it goes straight to the managed setter.
		/// </summary>
		static void n_SetAutoFocusOnTapEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.SetAutoFocusOnTapEnabled (p0);
		}

		/// <summary>
		/// The bool is stored in the JValue slot as a Java boolean, matching the "(Z)V" signature
		/// used for the lookup.
		/// </summary>
		[Register ("setAutoFocusOnTapEnabled", "(Z)V", "GetSetAutoFocusOnTapEnabled_ZHandler")]
		public virtual unsafe void SetAutoFocusOnTapEnabled (bool p0) {
			if (id_setAutoFocusOnTapEnabled_Z == IntPtr.Zero)
				id_setAutoFocusOnTapEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAutoFocusOnTapEnabled", "(Z)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setAutoFocusOnTapEnabled_Z, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAutoFocusOnTapEnabled", "(Z)V"), args);
		}

		/// <summary>
		/// Handler for Java calls to setOnScanListener on a subclass.
		/// </summary>
		static System.Delegate GetSetOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_Handler () {
			if (cb_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_ == null)
				cb_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_);
			return cb_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_;
		}

		/// <summary>
		/// Wraps the listener as the managed interface without taking ownership and dispatches to
		/// the managed setter.
		/// </summary>
		static void n_SetOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IOnScanListener listener = Java.Lang.Object.GetObject<IOnScanListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.SetOnScanListener (listener);
		}

		/// <summary>
		/// Besides direct callers, the Scan event's accessors call this method: add passes a new
		/// implementor and remove passes null.
		/// </summary>
		[Register ("setOnScanListener", "(Lcom/evsanix/barcodepicker/OnScanListener;)V", "GetSetOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_Handler")]
		public virtual unsafe void SetOnScanListener (IOnScanListener p0) {
			if (id_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_ == IntPtr.Zero)
				id_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_ = JNIEnv.GetMethodID (class_ref, "setOnScanListener", "(Lcom/evsanix/barcodepicker/OnScanListener;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setOnScanListener_Lcom_evsanix_barcodepicker_OnScanListener_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnScanListener", "(Lcom/evsanix/barcodepicker/OnScanListener;)V"), args);
		}

		/// <summary>
		/// Handler for setPinchToZoomEnabled; like the other bool setters, the flag arrives as a
		/// plain value.
		/// </summary>
		static System.Delegate GetSetPinchToZoomEnabled_ZHandler () {
			if (cb_setPinchToZoomEnabled_Z == null)
				cb_setPinchToZoomEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPinchToZoomEnabled_Z);
			return cb_setPinchToZoomEnabled_Z;
		}

		/// <summary>
		/// Forwards the flag to the managed setter so an override runs.
		/// </summary>
		static void n_SetPinchToZoomEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.SetPinchToZoomEnabled (p0);
		}

		/// <summary>
		/// Sends the flag to Java with the same dispatch choice as the other setters.
		/// </summary>
		[Register ("setPinchToZoomEnabled", "(Z)V", "GetSetPinchToZoomEnabled_ZHandler")]
		public virtual unsafe void SetPinchToZoomEnabled (bool p0) {
			if (id_setPinchToZoomEnabled_Z == IntPtr.Zero)
				id_setPinchToZoomEnabled_Z = JNIEnv.GetMethodID (class_ref, "setPinchToZoomEnabled", "(Z)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setPinchToZoomEnabled_Z, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPinchToZoomEnabled", "(Z)V"), args);
		}

		/// <summary>
		/// Handler for Java calls to setProcessFrameListener on a subclass.
		/// </summary>
		static System.Delegate GetSetProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_Handler () {
			if (cb_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_ == null)
				cb_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_);
			return cb_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_;
		}

		/// <summary>
		/// Wraps the listener without taking ownership and dispatches to the managed setter.
		/// </summary>
		static void n_SetProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IProcessFrameListener listener = Java.Lang.Object.GetObject<IProcessFrameListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.SetProcessFrameListener (listener);
		}

		/// <summary>
		/// The ProcessFrame event accessors call this with a new implementor on the first add and
		/// with null once the last handler is removed.
		/// </summary>
		[Register ("setProcessFrameListener", "(Lcom/evsanix/barcodepicker/ProcessFrameListener;)V", "GetSetProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_Handler")]
		public virtual unsafe void SetProcessFrameListener (IProcessFrameListener p0) {
			if (id_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_ == IntPtr.Zero)
				id_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_ = JNIEnv.GetMethodID (class_ref, "setProcessFrameListener", "(Lcom/evsanix/barcodepicker/ProcessFrameListener;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setProcessFrameListener_Lcom_evsanix_barcodepicker_ProcessFrameListener_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProcessFrameListener", "(Lcom/evsanix/barcodepicker/ProcessFrameListener;)V"), args);
		}

		/// <summary>
		/// Handler for Java calls to setPropertyChangeListener on a subclass.
		/// </summary>
		static System.Delegate GetSetPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_Handler () {
			if (cb_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_ == null)
				cb_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_);
			return cb_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_;
		}

		/// <summary>
		/// Wraps the listener without taking ownership and dispatches to the managed setter.
		/// </summary>
		static void n_SetPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IPropertyChangeListener listener = Java.Lang.Object.GetObject<IPropertyChangeListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.SetPropertyChangeListener (listener);
		}

		/// <summary>
		/// The PropertyChange event accessors call this with a new implementor or with null, in the
		/// same way as Scan.
		/// </summary>
		[Register ("setPropertyChangeListener", "(Lcom/evsanix/barcodepicker/PropertyChangeListener;)V", "GetSetPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_Handler")]
		public virtual unsafe void SetPropertyChangeListener (IPropertyChangeListener p0) {
			if (id_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_ == IntPtr.Zero)
				id_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_ = JNIEnv.GetMethodID (class_ref, "setPropertyChangeListener", "(Lcom/evsanix/barcodepicker/PropertyChangeListener;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setPropertyChangeListener_Lcom_evsanix_barcodepicker_PropertyChangeListener_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPropertyChangeListener", "(Lcom/evsanix/barcodepicker/PropertyChangeListener;)V"), args);
		}

		/// <summary>
		/// Handler for Java calls to setTextRecognitionListener on a subclass.
		/// </summary>
		static System.Delegate GetSetTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_Handler () {
			if (cb_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_ == null)
				cb_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_);
			return cb_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_;
		}

		/// <summary>
		/// Wraps the listener without taking ownership and dispatches to the managed setter.
		/// </summary>
		static void n_SetTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ITextRecognitionListener listener = Java.Lang.Object.GetObject<ITextRecognitionListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.SetTextRecognitionListener (listener);
		}

		/// <summary>
		/// The TextRecognition property setter calls this once for each implementor it creates.
		/// </summary>
		[Register ("setTextRecognitionListener", "(Lcom/evsanix/barcodepicker/ocr/TextRecognitionListener;)V", "GetSetTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_Handler")]
		public virtual unsafe void SetTextRecognitionListener (ITextRecognitionListener p0) {
			if (id_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_ == IntPtr.Zero)
				id_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_ = JNIEnv.GetMethodID (class_ref, "setTextRecognitionListener", "(Lcom/evsanix/barcodepicker/ocr/TextRecognitionListener;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_setTextRecognitionListener_Lcom_evsanix_barcodepicker_ocr_TextRecognitionListener_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextRecognitionListener", "(Lcom/evsanix/barcodepicker/ocr/TextRecognitionListener;)V"), args);
		}

		/// <summary>
		/// Handler for the startScanning overload without arguments.
		/// </summary>
		static System.Delegate GetStartScanningHandler () {
			if (cb_startScanning == null)
				cb_startScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScanning);
			return cb_startScanning;
		}

		/// <summary>
		/// Forwards a Java startScanning call to the managed virtual method.
		/// </summary>
		static void n_StartScanning (IntPtr jnienv, IntPtr native__this) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.StartScanning ();
		}

		/// <summary>
		/// Starts through the Java method without arguments, using the same dispatch choice as the
		/// other members.
		/// </summary>
		[Register ("startScanning", "()V", "GetStartScanningHandler")]
		public virtual void StartScanning () {
			if (id_startScanning == IntPtr.Zero)
				id_startScanning = JNIEnv.GetMethodID (class_ref, "startScanning", "()V");

			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_startScanning);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startScanning", "()V"));
		}

		/// <summary>
		/// Handler for the startScanning overload that takes a bool.
		/// </summary>
		static System.Delegate GetStartScanning_ZHandler () {
			if (cb_startScanning_Z == null)
				cb_startScanning_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_StartScanning_Z);
			return cb_startScanning_Z;
		}

		/// <summary>
		/// Passes the flag straight to the managed overload.
		/// </summary>
		static void n_StartScanning_Z (IntPtr jnienv, IntPtr native__this, bool p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.StartScanning (p0);
		}

		/// <summary>
		/// Sends the flag to the "(Z)V" overload; the three StartScanning overloads each keep their
		/// own cached method ID.
		/// </summary>
		[Register ("startScanning", "(Z)V", "GetStartScanning_ZHandler")]
		public virtual unsafe void StartScanning (bool p0) {
			if (id_startScanning_Z == IntPtr.Zero)
				id_startScanning_Z = JNIEnv.GetMethodID (class_ref, "startScanning", "(Z)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_startScanning_Z, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startScanning", "(Z)V"), args);
		}

		/// <summary>
		/// The delegate type lists bool before IntPtr to match the "(ZLjava/lang/Runnable;)V" order
		/// of the Java parameters.
		/// </summary>
		static System.Delegate GetStartScanning_ZLjava_lang_Runnable_Handler () {
			if (cb_startScanning_ZLjava_lang_Runnable_ == null)
				cb_startScanning_ZLjava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr>) n_StartScanning_ZLjava_lang_Runnable_);
			return cb_startScanning_ZLjava_lang_Runnable_;
		}

		/// <summary>
		/// Only the Runnable needs wrapping; the flag is passed through as it arrives.
		/// </summary>
		static void n_StartScanning_ZLjava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IRunnable callback = Java.Lang.Object.GetObject<IRunnable> (native_p1, JniHandleOwnership.DoNotTransfer);
			picker.StartScanning (p0, callback);
		}

		/// <summary>
		/// The array holds the flag in slot 0 and the Runnable in slot 1, in signature order.
		/// </summary>
		[Register ("startScanning", "(ZLjava/lang/Runnable;)V", "GetStartScanning_ZLjava_lang_Runnable_Handler")]
		public virtual unsafe void StartScanning (bool p0, IRunnable p1) {
			if (id_startScanning_ZLjava_lang_Runnable_ == IntPtr.Zero)
				id_startScanning_ZLjava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "startScanning", "(ZLjava/lang/Runnable;)V");

			JValue* args = stackalloc JValue [2];
			args [0] = new JValue (p0);
			args [1] = new JValue (p1);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_startScanning_ZLjava_lang_Runnable_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startScanning", "(ZLjava/lang/Runnable;)V"), args);
		}

		/// <summary>
		/// Handler for the stopScanning overload without arguments.
		/// </summary>
		static System.Delegate GetStopScanningHandler () {
			if (cb_stopScanning == null)
				cb_stopScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopScanning);
			return cb_stopScanning;
		}

		/// <summary>
		/// Forwards a Java stopScanning call to the managed virtual method.
		/// </summary>
		static void n_StopScanning (IntPtr jnienv, IntPtr native__this) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.StopScanning ();
		}

		/// <summary>
		/// Stops through the Java method without arguments, with the usual virtual/nonvirtual
		/// choice.
		/// </summary>
		[Register ("stopScanning", "()V", "GetStopScanningHandler")]
		public virtual void StopScanning () {
			if (id_stopScanning == IntPtr.Zero)
				id_stopScanning = JNIEnv.GetMethodID (class_ref, "stopScanning", "()V");

			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_stopScanning);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopScanning", "()V"));
		}

		/// <summary>
		/// Handler for the stopScanning overload that takes a Runnable.
		/// </summary>
		static System.Delegate GetStopScanning_Ljava_lang_Runnable_Handler () {
			if (cb_stopScanning_Ljava_lang_Runnable_ == null)
				cb_stopScanning_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StopScanning_Ljava_lang_Runnable_);
			return cb_stopScanning_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Wraps the Runnable without taking ownership and dispatches to the managed overload.
		/// </summary>
		static void n_StopScanning_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IRunnable callback = Java.Lang.Object.GetObject<IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
			picker.StopScanning (callback);
		}

		/// <summary>
		/// Passes the Runnable through to the Java stopScanning in a one-slot array.
		/// </summary>
		[Register ("stopScanning", "(Ljava/lang/Runnable;)V", "GetStopScanning_Ljava_lang_Runnable_Handler")]
		public virtual unsafe void StopScanning (IRunnable p0) {
			if (id_stopScanning_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_stopScanning_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "stopScanning", "(Ljava/lang/Runnable;)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_stopScanning_Ljava_lang_Runnable_, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopScanning", "(Ljava/lang/Runnable;)V"), args);
		}

		/// <summary>
		/// Handler for switchTorchOn.
		/// </summary>
		static System.Delegate GetSwitchTorchOn_ZHandler () {
			if (cb_switchTorchOn_Z == null)
				cb_switchTorchOn_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SwitchTorchOn_Z);
			return cb_switchTorchOn_Z;
		}

		/// <summary>
		/// Passes the flag straight to the managed method so an override runs.
		/// </summary>
		static void n_SwitchTorchOn_Z (IntPtr jnienv, IntPtr native__this, bool p0) {
			BarcodePicker picker = Java.Lang.Object.GetObject<BarcodePicker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			picker.SwitchTorchOn (p0);
		}

		/// <summary>
		/// Sends the flag to the Java "(Z)V" method.
		/// </summary>
		[Register ("switchTorchOn", "(Z)V", "GetSwitchTorchOn_ZHandler")]
		public virtual unsafe void SwitchTorchOn (bool p0) {
			if (id_switchTorchOn_Z == IntPtr.Zero)
				id_switchTorchOn_Z = JNIEnv.GetMethodID (class_ref, "switchTorchOn", "(Z)V");

			JValue* args = stackalloc JValue [1];
			args [0] = new JValue (p0);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_switchTorchOn_Z, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "switchTorchOn", "(Z)V"), args);
		}

		/// <summary>
		/// Exposes the scan listener as a .NET event. On add, EventHelper reuses the implementor in
		/// the weak reference while it is alive; otherwise it builds one with the factory below,
		/// registers it through SetOnScanListener and stores it weakly. The handler is then added
		/// to the implementor, so all subscribers share one Java listener.
		/// </summary>
		public event EventHandler<ScanEventArgs> Scan {
			add {
				Java.Interop.EventHelper.AddEventHandler<IOnScanListener, IOnScanListenerImplementor> (
					ref weak_implementor_SetOnScanListener,
					__CreateIOnScanListenerImplementor,
					SetOnScanListener,
					__h => __h.Handler += value);
			}
			// Removes the handler from the implementor; once __IsEmpty reports no handlers left,
			// SetOnScanListener(null) detaches the Java listener.
			remove {
				Java.Interop.EventHelper.RemoveEventHandler<IOnScanListener, IOnScanListenerImplementor> (
					ref weak_implementor_SetOnScanListener,
					IOnScanListenerImplementor.__IsEmpty,
					__v => SetOnScanListener (null),
					__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory that EventHelper calls when no live implementor exists; the new implementor
		/// receives this picker.
		/// </summary>
		IOnScanListenerImplementor __CreateIOnScanListenerImplementor () {
			return new IOnScanListenerImplementor (this);
		}

		/// <summary>
		/// Same add pattern as Scan: one shared implementor registered through
		/// SetProcessFrameListener, with each subscriber added to its Handler.
		/// </summary>
		public event EventHandler<ProcessFrameEventArgs> ProcessFrame {
			add {
				Java.Interop.EventHelper.AddEventHandler<IProcessFrameListener, IProcessFrameListenerImplementor> (
					ref weak_implementor_SetProcessFrameListener,
					__CreateIProcessFrameListenerImplementor,
					SetProcessFrameListener,
					__h => __h.Handler += value);
			}
			// When the last handler is removed, the Java frame listener is cleared with null.
			remove {
				Java.Interop.EventHelper.RemoveEventHandler<IProcessFrameListener, IProcessFrameListenerImplementor> (
					ref weak_implementor_SetProcessFrameListener,
					IProcessFrameListenerImplementor.__IsEmpty,
					__v => SetProcessFrameListener (null),
					__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the frame-listener implementor; it receives this picker.
		/// </summary>
		IProcessFrameListenerImplementor __CreateIProcessFrameListenerImplementor () {
			return new IProcessFrameListenerImplementor (this);
		}

		/// <summary>
		/// Same add pattern as Scan, registering the shared implementor through
		/// SetPropertyChangeListener.
		/// </summary>
		public event EventHandler<PropertyChangeEventArgs> PropertyChange {
			add {
				Java.Interop.EventHelper.AddEventHandler<IPropertyChangeListener, IPropertyChangeListenerImplementor> (
					ref weak_implementor_SetPropertyChangeListener,
					__CreateIPropertyChangeListenerImplementor,
					SetPropertyChangeListener,
					__h => __h.Handler += value);
			}
			// Clears the Java property-change listener with null once the implementor has no
			// handlers left.
			remove {
				Java.Interop.EventHelper.RemoveEventHandler<IPropertyChangeListener, IPropertyChangeListenerImplementor> (
					ref weak_implementor_SetPropertyChangeListener,
					IPropertyChangeListenerImplementor.__IsEmpty,
					__v => SetPropertyChangeListener (null),
					__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the property-change implementor; it receives this picker.
		/// </summary>
		IPropertyChangeListenerImplementor __CreateIPropertyChangeListenerImplementor () {
			return new IPropertyChangeListenerImplementor (this);
		}

		/// <summary>
		/// The getter returns null when nothing was stored, when the implementor has been
		/// collected, or when the target is not of the implementor type.
		/// </summary>
		ITextRecognitionListenerImplementor ImplTextRecognition {
			get {
				if (weak_implementor_TextRecognition == null || !weak_implementor_TextRecognition.IsAlive)
					return null;
				return weak_implementor_TextRecognition.Target as ITextRecognitionListenerImplementor;
			}
			set {
				// trackResurrection is true, so the reference keeps tracking the implementor while
				// it is being finalized, until its memory is reclaimed.
				weak_implementor_TextRecognition = new WeakReference (value, true);
			}
		}

		/// <summary>
		/// Reads the handler of the live implementor, or null when there is no live implementor.
		/// </summary>
		public TextRecognitionHandler TextRecognition {
			get {
				if (ImplTextRecognition != null) {
					return ImplTextRecognition.Handler;
				} else {
					return null;
				}
			}
			// Setting the handler reuses the live implementor if there is one, and otherwise
			// creates and stores a new one. Assigning null keeps the implementor but clears its
			// handler. A newly created implementor is passed to SetTextRecognitionListener.
			set {
				ITextRecognitionListenerImplementor impl = ImplTextRecognition;
				if (impl == null) {
					// Unlike the event implementors, this one is built without a reference to the
					// picker.
					impl = new ITextRecognitionListenerImplementor ();
					ImplTextRecognition = impl;
					SetTextRecognitionListener (impl);
				}
				impl.Handler = value;
			}
		}
	}
}
