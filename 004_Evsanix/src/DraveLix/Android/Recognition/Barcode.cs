/*
 * Exposes a Java barcode-result class to managed code through JNI: constant values are read from
 * the Java class's static fields, instance properties call the Java getters on the wrapped object,
 * and the public constructor creates a new Java object. Every member looks up its JNI field or
 * method ID once and keeps it in its own static IntPtr, treating zero as "not yet looked up". Each
 * lookup goes through class_ref, which resolves the Java class on first use and stores it in
 * java_class_handle. Object results come back as local references and are passed on with
 * TransferLocalRef, so the converting helper takes over and frees them. Instance members call
 * through Handle, so they need a wrapper built by one of the constructors.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DraveLix.Android.Recognition {

	/// <summary>
	/// Binds this managed type to the Java class name given here; DoNotGenerateAcw=true tells the
	/// Android build not to produce a Java callable wrapper for it, because the Java class named
	/// here is used as the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/evsanix/recognition/Barcode", DoNotGenerateAcw=true)]
	public sealed class Barcode : NativeHandle {
		/// <summary>
		/// Cached JNI field ID for ALL_SYMBOLOGIES; zero means the lookup has not run yet, and the
		/// same pattern holds for every *_jfieldId field below.
		/// </summary>
		static IntPtr ALL_SYMBOLOGIES_jfieldId;

		[Register ("ALL_SYMBOLOGIES")]
		public static global::System.Collections.Generic.IList<int> AllSymbologies {
			get {
				// The ID is looked up only when the cache is zero; after that each read reuses it
				// and skips the name-and-signature search.
				if (ALL_SYMBOLOGIES_jfieldId == IntPtr.Zero)
					ALL_SYMBOLOGIES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL_SYMBOLOGIES", "[I");
				// "[I" is the JNI signature for int[]; the array is fetched from Java on every
				// call (only the ID is cached) and wrapped as an IList<int>, with the wrapper
				// taking ownership of the local reference returned by GetStaticObjectField.
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, ALL_SYMBOLOGIES_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for the Java int constant read by ScCompositeFlagGs1A, filled on first
		/// access.
		/// </summary>
		static IntPtr SC_COMPOSITE_FLAG_GS1_A_jfieldId;
		[Register ("SC_COMPOSITE_FLAG_GS1_A")]
		public static int ScCompositeFlagGs1A {
			get {
				if (SC_COMPOSITE_FLAG_GS1_A_jfieldId == IntPtr.Zero)
					SC_COMPOSITE_FLAG_GS1_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SC_COMPOSITE_FLAG_GS1_A", "I");
				// "I" marks an int field; the value itself is read from Java on every access, so
				// nothing here holds a managed copy of the constant.
				return JNIEnv.GetStaticIntField (class_ref, SC_COMPOSITE_FLAG_GS1_A_jfieldId);
			}
		}

		static IntPtr SC_COMPOSITE_FLAG_GS1_B_jfieldId;
		[Register ("SC_COMPOSITE_FLAG_GS1_B")]
		public static int ScCompositeFlagGs1B {
			get {
				if (SC_COMPOSITE_FLAG_GS1_B_jfieldId == IntPtr.Zero)
					SC_COMPOSITE_FLAG_GS1_B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SC_COMPOSITE_FLAG_GS1_B", "I");
				return JNIEnv.GetStaticIntField (class_ref, SC_COMPOSITE_FLAG_GS1_B_jfieldId);
			}
		}

		/// <summary>
		/// Same lazy ID-then-read pattern as the other composite flag constants, with the Java
		/// field named SC_COMPOSITE_FLAG_GS1_C.
		/// </summary>
		static IntPtr SC_COMPOSITE_FLAG_GS1_C_jfieldId;
		[Register ("SC_COMPOSITE_FLAG_GS1_C")]
		public static int ScCompositeFlagGs1C {
			get {
				if (SC_COMPOSITE_FLAG_GS1_C_jfieldId == IntPtr.Zero)
					SC_COMPOSITE_FLAG_GS1_C_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SC_COMPOSITE_FLAG_GS1_C", "I");
				return JNIEnv.GetStaticIntField (class_ref, SC_COMPOSITE_FLAG_GS1_C_jfieldId);
			}
		}

		static IntPtr SC_COMPOSITE_FLAG_LINKED_jfieldId;
		[Register ("SC_COMPOSITE_FLAG_LINKED")]
		public static int ScCompositeFlagLinked {
			get {
				if (SC_COMPOSITE_FLAG_LINKED_jfieldId == IntPtr.Zero)
					SC_COMPOSITE_FLAG_LINKED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SC_COMPOSITE_FLAG_LINKED", "I");
				return JNIEnv.GetStaticIntField (class_ref, SC_COMPOSITE_FLAG_LINKED_jfieldId);
			}
		}

		/// <summary>
		/// Backs ScCompositeFlagNone; like its neighbours it reads an int static field whose value
		/// is defined only on the Java side.
		/// </summary>
		static IntPtr SC_COMPOSITE_FLAG_NONE_jfieldId;
		[Register ("SC_COMPOSITE_FLAG_NONE")]
		public static int ScCompositeFlagNone {
			get {
				if (SC_COMPOSITE_FLAG_NONE_jfieldId == IntPtr.Zero)
					SC_COMPOSITE_FLAG_NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SC_COMPOSITE_FLAG_NONE", "I");
				return JNIEnv.GetStaticIntField (class_ref, SC_COMPOSITE_FLAG_NONE_jfieldId);
			}
		}

		static IntPtr SC_COMPOSITE_FLAG_UNKNOWN_jfieldId;
		[Register ("SC_COMPOSITE_FLAG_UNKNOWN")]
		public static int ScCompositeFlagUnknown {
			get {
				if (SC_COMPOSITE_FLAG_UNKNOWN_jfieldId == IntPtr.Zero)
					SC_COMPOSITE_FLAG_UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SC_COMPOSITE_FLAG_UNKNOWN", "I");
				return JNIEnv.GetStaticIntField (class_ref, SC_COMPOSITE_FLAG_UNKNOWN_jfieldId);
			}
		}

		/// <summary>
		/// The SYMBOLOGY_* constants that follow each keep their own field ID cache and read their
		/// int value from Java per access, exactly like the composite flag constants above.
		/// </summary>
		static IntPtr SYMBOLOGY_AZTEC_jfieldId;
		[Register ("SYMBOLOGY_AZTEC")]
		public static int SymbologyAztec {
			get {
				if (SYMBOLOGY_AZTEC_jfieldId == IntPtr.Zero)
					SYMBOLOGY_AZTEC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_AZTEC", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_AZTEC_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_CODABAR_jfieldId;
		[Register ("SYMBOLOGY_CODABAR")]
		public static int SymbologyCodabar {
			get {
				if (SYMBOLOGY_CODABAR_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODABAR", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_CODABAR_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_CODE11_jfieldId;
		[Register ("SYMBOLOGY_CODE11")]
		public static int SymbologyCode11 {
			get {
				if (SYMBOLOGY_CODE11_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE11_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE11", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_CODE11_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_CODE128_jfieldId;
		[Register ("SYMBOLOGY_CODE128")]
		public static int SymbologyCode128 {
			get {
				if (SYMBOLOGY_CODE128_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE128", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_CODE128_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_CODE25_jfieldId;
		[Register ("SYMBOLOGY_CODE25")]
		public static int SymbologyCode25 {
			get {
				if (SYMBOLOGY_CODE25_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE25_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE25", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_CODE25_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_CODE39_jfieldId;
		[Register ("SYMBOLOGY_CODE39")]
		public static int SymbologyCode39 {
			get {
				if (SYMBOLOGY_CODE39_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE39", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_CODE39_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_CODE93_jfieldId;
		[Register ("SYMBOLOGY_CODE93")]
		public static int SymbologyCode93 {
			get {
				if (SYMBOLOGY_CODE93_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE93", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_CODE93_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_DATA_MATRIX_jfieldId;
		[Register ("SYMBOLOGY_DATA_MATRIX")]
		public static int SymbologyDataMatrix {
			get {
				if (SYMBOLOGY_DATA_MATRIX_jfieldId == IntPtr.Zero)
					SYMBOLOGY_DATA_MATRIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_DATA_MATRIX", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_DATA_MATRIX_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_EAN13_jfieldId;
		[Register ("SYMBOLOGY_EAN13")]
		public static int SymbologyEan13 {
			get {
				if (SYMBOLOGY_EAN13_jfieldId == IntPtr.Zero)
					SYMBOLOGY_EAN13_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_EAN13", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_EAN13_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_EAN8_jfieldId;
		[Register ("SYMBOLOGY_EAN8")]
		public static int SymbologyEan8 {
			get {
				if (SYMBOLOGY_EAN8_jfieldId == IntPtr.Zero)
					SYMBOLOGY_EAN8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_EAN8", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_EAN8_jfieldId);
			}
		}

		/// <summary>
		/// Backs SymbologyFiveDigitAddOn; the Java field name is passed verbatim, so a renamed Java
		/// field makes GetStaticFieldID fail on first access rather than at load time.
		/// </summary>
		static IntPtr SYMBOLOGY_FIVE_DIGIT_ADD_ON_jfieldId;
		[Register ("SYMBOLOGY_FIVE_DIGIT_ADD_ON")]
		public static int SymbologyFiveDigitAddOn {
			get {
				if (SYMBOLOGY_FIVE_DIGIT_ADD_ON_jfieldId == IntPtr.Zero)
					SYMBOLOGY_FIVE_DIGIT_ADD_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_FIVE_DIGIT_ADD_ON", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_FIVE_DIGIT_ADD_ON_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_GS1_DATABAR_jfieldId;
		[Register ("SYMBOLOGY_GS1_DATABAR")]
		public static int SymbologyGs1Databar {
			get {
				if (SYMBOLOGY_GS1_DATABAR_jfieldId == IntPtr.Zero)
					SYMBOLOGY_GS1_DATABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_GS1_DATABAR", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_GS1_DATABAR_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_GS1_DATABAR_EXPANDED_jfieldId;
		[Register ("SYMBOLOGY_GS1_DATABAR_EXPANDED")]
		public static int SymbologyGs1DatabarExpanded {
			get {
				if (SYMBOLOGY_GS1_DATABAR_EXPANDED_jfieldId == IntPtr.Zero)
					SYMBOLOGY_GS1_DATABAR_EXPANDED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_GS1_DATABAR_EXPANDED", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_GS1_DATABAR_EXPANDED_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_GS1_DATABAR_LIMITED_jfieldId;
		[Register ("SYMBOLOGY_GS1_DATABAR_LIMITED")]
		public static int SymbologyGs1DatabarLimited {
			get {
				if (SYMBOLOGY_GS1_DATABAR_LIMITED_jfieldId == IntPtr.Zero)
					SYMBOLOGY_GS1_DATABAR_LIMITED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_GS1_DATABAR_LIMITED", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_GS1_DATABAR_LIMITED_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_INTERLEAVED_2_OF_5_jfieldId;
		[Register ("SYMBOLOGY_INTERLEAVED_2_OF_5")]
		public static int SymbologyInterleaved2Of5 {
			get {
				if (SYMBOLOGY_INTERLEAVED_2_OF_5_jfieldId == IntPtr.Zero)
					SYMBOLOGY_INTERLEAVED_2_OF_5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_INTERLEAVED_2_OF_5", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_INTERLEAVED_2_OF_5_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_KIX_jfieldId;
		[Register ("SYMBOLOGY_KIX")]
		public static int SymbologyKix {
			get {
				if (SYMBOLOGY_KIX_jfieldId == IntPtr.Zero)
					SYMBOLOGY_KIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_KIX", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_KIX_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_MAXICODE_jfieldId;
		[Register ("SYMBOLOGY_MAXICODE")]
		public static int SymbologyMaxicode {
			get {
				if (SYMBOLOGY_MAXICODE_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MAXICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MAXICODE", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_MAXICODE_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_MICRO_PDF417_jfieldId;
		[Register ("SYMBOLOGY_MICRO_PDF417")]
		public static int SymbologyMicroPdf417 {
			get {
				if (SYMBOLOGY_MICRO_PDF417_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MICRO_PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MICRO_PDF417", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_MICRO_PDF417_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_MSI_PLESSEY_jfieldId;
		[Register ("SYMBOLOGY_MSI_PLESSEY")]
		public static int SymbologyMsiPlessey {
			get {
				if (SYMBOLOGY_MSI_PLESSEY_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MSI_PLESSEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MSI_PLESSEY", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_MSI_PLESSEY_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_PDF417_jfieldId;
		[Register ("SYMBOLOGY_PDF417")]
		public static int SymbologyPdf417 {
			get {
				if (SYMBOLOGY_PDF417_jfieldId == IntPtr.Zero)
					SYMBOLOGY_PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_PDF417", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_PDF417_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_QR_jfieldId;
		[Register ("SYMBOLOGY_QR")]
		public static int SymbologyQr {
			get {
				if (SYMBOLOGY_QR_jfieldId == IntPtr.Zero)
					SYMBOLOGY_QR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_QR", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_QR_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_RM4SCC_jfieldId;
		[Register ("SYMBOLOGY_RM4SCC")]
		public static int SymbologyRm4scc {
			get {
				if (SYMBOLOGY_RM4SCC_jfieldId == IntPtr.Zero)
					SYMBOLOGY_RM4SCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_RM4SCC", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_RM4SCC_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_TWO_DIGIT_ADD_ON_jfieldId;
		[Register ("SYMBOLOGY_TWO_DIGIT_ADD_ON")]
		public static int SymbologyTwoDigitAddOn {
			get {
				if (SYMBOLOGY_TWO_DIGIT_ADD_ON_jfieldId == IntPtr.Zero)
					SYMBOLOGY_TWO_DIGIT_ADD_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_TWO_DIGIT_ADD_ON", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_TWO_DIGIT_ADD_ON_jfieldId);
			}
		}

		/// <summary>
		/// Backs SymbologyUnknown, read with the same cached-ID lookup as every other symbology
		/// constant.
		/// </summary>
		static IntPtr SYMBOLOGY_UNKNOWN_jfieldId;
		[Register ("SYMBOLOGY_UNKNOWN")]
		public static int SymbologyUnknown {
			get {
				if (SYMBOLOGY_UNKNOWN_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UNKNOWN", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_UNKNOWN_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_UPCA_jfieldId;
		[Register ("SYMBOLOGY_UPCA")]
		public static int SymbologyUpca {
			get {
				if (SYMBOLOGY_UPCA_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UPCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UPCA", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_UPCA_jfieldId);
			}
		}

		static IntPtr SYMBOLOGY_UPCE_jfieldId;
		[Register ("SYMBOLOGY_UPCE")]
		public static int SymbologyUpce {
			get {
				if (SYMBOLOGY_UPCE_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UPCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UPCE", "I");
				return JNIEnv.GetStaticIntField (class_ref, SYMBOLOGY_UPCE_jfieldId);
			}
		}

		/// <summary>
		/// Holds the resolved Java class reference; JNIEnv.FindClass fills it through the ref
		/// parameter on first use and returns the stored value afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method ID lookup in this class passes through this property, so the Java
		/// class is resolved on the first member access of any kind.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/evsanix/recognition/Barcode", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports this class's Java class reference to the binding base, paired with ThresholdType
		/// below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Names Barcode as the managed type matching ThresholdClass, letting the base compare it
		/// with the runtime type of the instance.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Barcode); }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer tells the base whether the wrapper takes
		/// ownership of javaReference or leaves it with the caller.
		/// </summary>
		internal Barcode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached method ID of the Java (int, String) constructor, used only on the direct path
		/// when the instance is exactly a Barcode.
		/// </summary>
		static IntPtr id_ctor_ILjava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/constructor[@name='Barcode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe Barcode (int p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is given a zero handle, so a nonzero Handle here means a Java
			// object is already attached and creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Converts p1 to a Java string local reference; the finally block below deletes it
			// whether creation succeeds or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Arguments are laid out in the order of the signature (ILjava/lang/String;)V: the
				// int first, then the string reference.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// When the runtime type is a managed subclass, the Java object is created from
				// that type by signature string, because the cached constructor ID belongs to this
				// class only; the return then skips the direct path.
				if (((object) this).GetType () != typeof (Barcode)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(ILjava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// The handle is set before FinishCreateInstance runs the Java constructor, so
					// the Java object is attached to this wrapper before its constructor body
					// executes.
					JNIEnv.FinishCreateInstance (Handle, "(ILjava/lang/String;)V", __args);
					return;
				}

				// Direct path for an exact Barcode: the constructor ID is looked up once and
				// reused by later constructions.
				if (id_ctor_ILjava_lang_String_ == IntPtr.Zero)
					id_ctor_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(ILjava/lang/String;)V");
				// StartCreateInstance allocates the Java object and SetHandle takes over its local
				// reference; FinishCreateInstance then invokes the constructor on that same
				// object.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_ILjava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_ILjava_lang_String_, __args);
			} finally {
				// Frees only the temporary string reference; the new Java object stays referenced
				// through Handle.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached method ID for getCompositeFlag; like every instance getter below, the call goes
		/// through Handle, so it works only on a wrapper attached to a Java object.
		/// </summary>
		static IntPtr id_getCompositeFlag;
		public int CompositeFlag {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getCompositeFlag' and count(parameter)=0]"
			[Register ("getCompositeFlag", "()I", "GetGetCompositeFlagHandler")]
			get {
				if (id_getCompositeFlag == IntPtr.Zero)
					id_getCompositeFlag = JNIEnv.GetMethodID (class_ref, "getCompositeFlag", "()I");
				// Each access is a fresh JNI call; the int is not stored on the managed side.
				return JNIEnv.CallIntMethod (Handle, id_getCompositeFlag);
			}
		}

		static IntPtr id_getData;
		public string Data {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getData' and count(parameter)=0]"
			[Register ("getData", "()Ljava/lang/String;", "GetGetDataHandler")]
			get {
				if (id_getData == IntPtr.Zero)
					id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()Ljava/lang/String;");
				// GetString turns the returned local reference into a managed string and releases
				// that reference, so repeated reads each make a new call and a new string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getData), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getFrameId;
		public int FrameId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getFrameId' and count(parameter)=0]"
			[Register ("getFrameId", "()I", "GetGetFrameIdHandler")]
			get {
				if (id_getFrameId == IntPtr.Zero)
					id_getFrameId = JNIEnv.GetMethodID (class_ref, "getFrameId", "()I");
				// Reads the int from Java on each access, with the method ID looked up on first
				// use.
				return JNIEnv.CallIntMethod (Handle, id_getFrameId);
			}
		}

		static IntPtr id_isGs1DataCarrier;
		public bool IsGs1DataCarrier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='isGs1DataCarrier' and count(parameter)=0]"
			[Register ("isGs1DataCarrier", "()Z", "GetIsGs1DataCarrierHandler")]
			get {
				if (id_isGs1DataCarrier == IntPtr.Zero)
					id_isGs1DataCarrier = JNIEnv.GetMethodID (class_ref, "isGs1DataCarrier", "()Z");
				// "()Z" is a boolean-returning method; CallBooleanMethod hands back the Java
				// result as a bool.
				return JNIEnv.CallBooleanMethod (Handle, id_isGs1DataCarrier);
			}
		}

		static IntPtr id_isRecognized;
		public bool IsRecognized {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='isRecognized' and count(parameter)=0]"
			[Register ("isRecognized", "()Z", "GetIsRecognizedHandler")]
			get {
				if (id_isRecognized == IntPtr.Zero)
					id_isRecognized = JNIEnv.GetMethodID (class_ref, "isRecognized", "()Z");
				// Same lazy ID then CallBooleanMethod pattern as IsGs1DataCarrier, against the
				// Java isRecognized method.
				return JNIEnv.CallBooleanMethod (Handle, id_isRecognized);
			}
		}

		static IntPtr id_getLocation;
		public global::DraveLix.Android.Recognition.Quadrilateral Location {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getLocation' and count(parameter)=0]"
			[Register ("getLocation", "()Lcom/evsanix/recognition/Quadrilateral;", "GetGetLocationHandler")]
			get {
				if (id_getLocation == IntPtr.Zero)
					id_getLocation = JNIEnv.GetMethodID (class_ref, "getLocation", "()Lcom/evsanix/recognition/Quadrilateral;");
				// GetObject returns a managed Quadrilateral wrapper for the returned Java object
				// and takes ownership of the local reference passed to it.
				return Java.Lang.Object.GetObject<global::DraveLix.Android.Recognition.Quadrilateral> (JNIEnv.CallObjectMethod (Handle, id_getLocation), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getSymbolCount;
		public int SymbolCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getSymbolCount' and count(parameter)=0]"
			[Register ("getSymbolCount", "()I", "GetGetSymbolCountHandler")]
			get {
				if (id_getSymbolCount == IntPtr.Zero)
					id_getSymbolCount = JNIEnv.GetMethodID (class_ref, "getSymbolCount", "()I");
				// Returns the Java int result directly, looked up with the ID cached in
				// id_getSymbolCount.
				return JNIEnv.CallIntMethod (Handle, id_getSymbolCount);
			}
		}

		static IntPtr id_getSymbology;
		public int Symbology {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getSymbology' and count(parameter)=0]"
			[Register ("getSymbology", "()I", "GetGetSymbologyHandler")]
			get {
				if (id_getSymbology == IntPtr.Zero)
					id_getSymbology = JNIEnv.GetMethodID (class_ref, "getSymbology", "()I");
				// Each access calls getSymbology on the Java object; the int is returned as is,
				// with no mapping to a managed type.
				return JNIEnv.CallIntMethod (Handle, id_getSymbology);
			}
		}

		static IntPtr id_getSymbologyName;
		public string SymbologyName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getSymbologyName' and count(parameter)=0]"
			[Register ("getSymbologyName", "()Ljava/lang/String;", "GetGetSymbologyNameHandler")]
			get {
				if (id_getSymbologyName == IntPtr.Zero)
					id_getSymbologyName = JNIEnv.GetMethodID (class_ref, "getSymbologyName", "()Ljava/lang/String;");
				// Converts the Java string result like Data does, freeing the local reference
				// after conversion.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSymbologyName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getRawData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='getRawData' and count(parameter)=0]"
		[Register ("getRawData", "()[B", "")]
		public byte[] GetRawData ()
		{
			if (id_getRawData == IntPtr.Zero)
				id_getRawData = JNIEnv.GetMethodID (class_ref, "getRawData", "()[B");
			// "()[B" returns a Java byte[]; GetArray converts it to a managed array of element
			// type byte and releases the local reference, and the cast is needed because GetArray
			// is typed as Array.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getRawData), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Cached method ID for the Java release(long) method.
		/// </summary>
		static IntPtr id_release_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='release' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("release", "(J)V", "")]
		protected override unsafe void Release (long p0)
		{
			if (id_release_J == IntPtr.Zero)
				id_release_J = JNIEnv.GetMethodID (class_ref, "release", "(J)V");
			// One JValue slot holds the long argument, matching the (J)V signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_release_J, __args);
		}

		/// <summary>
		/// Cached static method ID; unlike the instance IDs it is resolved with GetStaticMethodID.
		/// </summary>
		static IntPtr id_symbologyToString_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Barcode']/method[@name='symbologyToString' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("symbologyToString", "(I)Ljava/lang/String;", "")]
		public static unsafe string SymbologyToString (int p0)
		{
			if (id_symbologyToString_I == IntPtr.Zero)
				id_symbologyToString_I = JNIEnv.GetStaticMethodID (class_ref, "symbologyToString", "(I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The int is passed as the single argument, and the returned Java string local
			// reference is converted to a managed string and released by GetString.
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_symbologyToString_I, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
