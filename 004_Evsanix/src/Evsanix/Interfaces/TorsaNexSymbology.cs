/*
 * Exposes the Java enum TorsaNex$Symbology to C# through JNI. Each static property reads one enum
 * constant from the Java class, while Value, ValueOf and Values call the enum's own Java methods.
 * Every member goes through class_ref, which finds the Java class once and then reuses the cached
 * handle. Each member also looks up its own field or method ID on first use and stores it in a
 * static IntPtr. Each returned Java object is wrapped by GetObject, which takes over the local JNI
 * reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Android.Views;
using Java.Lang.Reflect;
using Android.Graphics;

namespace Evsanix.Interfaces
{
    /// <summary>
    /// Managed peer for the Java enum TorsaNex$Symbology; instances are only obtained from Java,
    /// never constructed in C#, so no Android callable wrapper is generated.
    /// </summary>
    [Register("com/bridetor/torsanex/interfaces/TorsaNex$Symbology", DoNotGenerateAcw = true)]
    public sealed class TorsaNexSymbology : Java.Lang.Enum
    {
        /// <summary>
        /// Each of these holds the JNI field ID of the enum constant with the matching name.
        /// IntPtr.Zero means the ID has not been looked up yet; once it is set, every later read of
        /// that property reuses it.
        /// </summary>
        static IntPtr AZTEC_jfieldId;
        static IntPtr CODABAR_jfieldId;
        static IntPtr CODE11_jfieldId;
        static IntPtr CODE128_jfieldId;
        static IntPtr CODE25_jfieldId;
        static IntPtr CODE39_jfieldId;
        static IntPtr CODE93_jfieldId;
        static IntPtr DATAMATRIX_jfieldId;
        static IntPtr EAN13_jfieldId;
        static IntPtr EAN8_jfieldId;
        static IntPtr FIVE_DIGIT_ADD_ON_jfieldId;
        static IntPtr GS1_DATABAR_jfieldId;
        static IntPtr GS1_DATABAR_EXPANDED_jfieldId;
        static IntPtr GS1_DATABAR_LIMITED_jfieldId;
        static IntPtr ITF_jfieldId;
        static IntPtr KIX_jfieldId;
        static IntPtr MAXICODE_jfieldId;
        static IntPtr MICRO_PDF417_jfieldId;
        static IntPtr MSI_PLESSEY_jfieldId;
        static IntPtr PDF417_jfieldId;
        static IntPtr QR_jfieldId;
        static IntPtr RM4SCC_jfieldId;
        static IntPtr TWO_DIGIT_ADD_ON_jfieldId;
        static IntPtr UPC12_jfieldId;
        static IntPtr UPCE_jfieldId;

        /// <summary>
        /// Every constant property below follows one pattern: look up the field ID on first use,
        /// read the static field, then wrap the returned local reference as a TorsaNexSymbology.
        /// Only the ID is cached, so each read calls into JNI again.
        /// </summary>
        [Register("AZTEC")]
        public static TorsaNexSymbology Aztec {
            get {
                // The descriptor L...; names an object type, and $ marks Symbology as nested in
                // TorsaNex, so the field must be declared with the enum's own type. Per the JNI
                // spec, this lookup also initializes the Java class if it is not yet initialized.
                if (AZTEC_jfieldId == IntPtr.Zero)
                    AZTEC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AZTEC", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                // TransferLocalRef hands the local reference from GetStaticObjectField over to
                // GetObject, so this getter has nothing to release afterwards.
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, AZTEC_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("CODABAR")]
        public static TorsaNexSymbology Codabar {
            get {
                // The name string must match the Java field exactly; a misspelling compiles fine
                // and only fails when this lookup runs.
                if (CODABAR_jfieldId == IntPtr.Zero)
                    CODABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODABAR", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, CODABAR_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("CODE11")]
        public static TorsaNexSymbology Code11 {
            get {
                if (CODE11_jfieldId == IntPtr.Zero)
                    CODE11_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE11", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, CODE11_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The Register attribute and the string literal keep the Java spelling CODE128, while the
        /// C# property uses its own Pascal-case name.
        /// </summary>
        [Register("CODE128")]
        public static TorsaNexSymbology Code128 {
            get {
                if (CODE128_jfieldId == IntPtr.Zero)
                    CODE128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE128", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, CODE128_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("CODE25")]
        public static TorsaNexSymbology Code25 {
            get {
                if (CODE25_jfieldId == IntPtr.Zero)
                    CODE25_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE25", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, CODE25_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("CODE39")]
        public static TorsaNexSymbology Code39 {
            get {
                if (CODE39_jfieldId == IntPtr.Zero)
                    CODE39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE39", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, CODE39_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("CODE93")]
        public static TorsaNexSymbology Code93 {
            get {
                if (CODE93_jfieldId == IntPtr.Zero)
                    CODE93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODE93", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, CODE93_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("DATAMATRIX")]
        public static TorsaNexSymbology Datamatrix {
            get {
                if (DATAMATRIX_jfieldId == IntPtr.Zero)
                    DATAMATRIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATAMATRIX", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, DATAMATRIX_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("EAN13")]
        public static TorsaNexSymbology Ean13 {
            get {
                if (EAN13_jfieldId == IntPtr.Zero)
                    EAN13_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN13", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, EAN13_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("EAN8")]
        public static TorsaNexSymbology Ean8 {
            get {
                if (EAN8_jfieldId == IntPtr.Zero)
                    EAN8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN8", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, EAN8_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Multi-word Java names such as FIVE_DIGIT_ADD_ON must appear unchanged, underscores
        /// included, in both the Register attribute and the lookup string.
        /// </summary>
        [Register("FIVE_DIGIT_ADD_ON")]
        public static TorsaNexSymbology FiveDigitAddOn {
            get {
                if (FIVE_DIGIT_ADD_ON_jfieldId == IntPtr.Zero)
                    FIVE_DIGIT_ADD_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FIVE_DIGIT_ADD_ON", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, FIVE_DIGIT_ADD_ON_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("GS1_DATABAR")]
        public static TorsaNexSymbology Gs1Databar {
            get {
                if (GS1_DATABAR_jfieldId == IntPtr.Zero)
                    GS1_DATABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GS1_DATABAR", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, GS1_DATABAR_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("GS1_DATABAR_EXPANDED")]
        public static TorsaNexSymbology Gs1DatabarExpanded {
            get {
                if (GS1_DATABAR_EXPANDED_jfieldId == IntPtr.Zero)
                    GS1_DATABAR_EXPANDED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GS1_DATABAR_EXPANDED", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, GS1_DATABAR_EXPANDED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("GS1_DATABAR_LIMITED")]
        public static TorsaNexSymbology Gs1DatabarLimited {
            get {
                if (GS1_DATABAR_LIMITED_jfieldId == IntPtr.Zero)
                    GS1_DATABAR_LIMITED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GS1_DATABAR_LIMITED", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, GS1_DATABAR_LIMITED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("ITF")]
        public static TorsaNexSymbology Itf {
            get {
                if (ITF_jfieldId == IntPtr.Zero)
                    ITF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ITF", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, ITF_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("KIX")]
        public static TorsaNexSymbology Kix {
            get {
                if (KIX_jfieldId == IntPtr.Zero)
                    KIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KIX", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, KIX_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("MAXICODE")]
        public static TorsaNexSymbology Maxicode {
            get {
                if (MAXICODE_jfieldId == IntPtr.Zero)
                    MAXICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAXICODE", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, MAXICODE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("MICRO_PDF417")]
        public static TorsaNexSymbology MicroPdf417 {
            get {
                if (MICRO_PDF417_jfieldId == IntPtr.Zero)
                    MICRO_PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MICRO_PDF417", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, MICRO_PDF417_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("MSI_PLESSEY")]
        public static TorsaNexSymbology MsiPlessey {
            get {
                if (MSI_PLESSEY_jfieldId == IntPtr.Zero)
                    MSI_PLESSEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MSI_PLESSEY", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, MSI_PLESSEY_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("PDF417")]
        public static TorsaNexSymbology Pdf417 {
            get {
                if (PDF417_jfieldId == IntPtr.Zero)
                    PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PDF417", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, PDF417_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("QR")]
        public static TorsaNexSymbology Qr {
            get {
                if (QR_jfieldId == IntPtr.Zero)
                    QR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QR", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, QR_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("RM4SCC")]
        public static TorsaNexSymbology Rm4scc {
            get {
                if (RM4SCC_jfieldId == IntPtr.Zero)
                    RM4SCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RM4SCC", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, RM4SCC_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("TWO_DIGIT_ADD_ON")]
        public static TorsaNexSymbology TwoDigitAddOn {
            get {
                if (TWO_DIGIT_ADD_ON_jfieldId == IntPtr.Zero)
                    TWO_DIGIT_ADD_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TWO_DIGIT_ADD_ON", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, TWO_DIGIT_ADD_ON_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("UPC12")]
        public static TorsaNexSymbology Upc12 {
            get {
                if (UPC12_jfieldId == IntPtr.Zero)
                    UPC12_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPC12", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, UPC12_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// This is the last constant property. A new constant needs its own static ID field plus
        /// this same lookup, read and wrap sequence with the exact Java name.
        /// </summary>
        [Register("UPCE")]
        public static TorsaNexSymbology Upce {
            get {
                if (UPCE_jfieldId == IntPtr.Zero)
                    UPCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPCE", "Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
                return GetObject<TorsaNexSymbology> (JNIEnv.GetStaticObjectField (class_ref, UPCE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// This global class handle is filled by JNIEnv.FindClass on the first access of class_ref
        /// and passed back by ref on later ones, so the class is looked up only once.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every field and method lookup in this type runs against class_ref, so this Java class
        /// name is the single link between the managed type and the Java enum.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/bridetor/torsanex/interfaces/TorsaNex$Symbology", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report this binding's Java class and managed type to
        /// the Java.Lang.Object base, which uses them for its own handling of calls on instances.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (TorsaNexSymbology); }
        }

        /// <summary>
        /// This is the activation constructor. The runtime calls it when it must wrap a Java
        /// reference, for example inside GetObject, and transfer says whether the new wrapper takes
        /// over that reference.
        /// </summary>
        internal TorsaNexSymbology (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        /// <summary>
        /// These cache the method IDs for the static valueOf and values, using the same
        /// zero-means-unresolved rule as the field IDs.
        /// </summary>
        static IntPtr id_valueOf_Ljava_lang_String_;
        static IntPtr id_values;

        /// <summary>
        /// This caches the method ID of the instance method getValue and is filled on the first
        /// read of Value.
        /// </summary>
        static IntPtr id_getValue;

        /// <summary>
        /// Returns the int produced by the Java getValue method for this constant. That is a
        /// separate Java call, not the Ordinal property inherited from Java.Lang.Enum.
        /// </summary>
        public int Value {
            [Register ("getValue", "()I", "GetGetValueHandler")]
            get {
                if (id_getValue == IntPtr.Zero)
                    id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
                return JNIEnv.CallIntMethod  (Handle, id_getValue);
            }
        }

        /// <summary>
        /// Turns a constant name such as "QR" into the matching enum object by calling Java's
        /// static valueOf. The name must use the Java spelling, so "Qr" makes Java throw, and the
        /// exception reaches the caller.
        /// </summary>
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;", "")]
        public static unsafe TorsaNexSymbology ValueOf (string p0)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
            // The managed string is copied into a new Java string, held by a local reference that
            // this method owns and must release.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                return GetObject<TorsaNexSymbology> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deleting the argument's reference in finally frees it whether valueOf returns or
                // throws. The result's reference is left alone because GetObject has already taken
                // it over.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Returns every constant of the Java enum in a new managed array, in the order Java's
        /// values() supplies, which is the Java declaration order.
        /// </summary>
        [Register ("values", "()[Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;", "")]
        public static TorsaNexSymbology[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/bridetor/torsanex/interfaces/TorsaNex$Symbology;");
            // GetArray converts the Java object array into TorsaNexSymbology wrappers and takes
            // over the array's local reference. The cast is needed because GetArray returns a
            // general Array.
            return (TorsaNexSymbology[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (TorsaNexSymbology));
        }
    }
}
