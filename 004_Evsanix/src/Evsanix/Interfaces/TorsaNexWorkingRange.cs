/*
 * Exposes the Java enum TorsaNex$WorkingRange to C# through JNI. Three static properties read its
 * constants, ValueOf maps a name to a constant, and Values lists them all. Field and method IDs
 * are looked up on first use and cached in static fields. Every lookup runs against class_ref,
 * which keeps one cached handle to the Java class.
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
    /// Managed peer for the Java enum TorsaNex$WorkingRange; it follows the same lazy-lookup pattern
    /// as TorsaNexSymbology but has no Value property.
    /// </summary>
    [Register("com/bridetor/torsanex/interfaces/TorsaNex$WorkingRange", DoNotGenerateAcw = true)]
    public sealed class TorsaNexWorkingRange : Java.Lang.Enum
    {
        /// <summary>
        /// These hold the JNI field IDs of the three constants and stay zero until the matching
        /// property is first read.
        /// </summary>
        static IntPtr HIGH_DENSITY_jfieldId;
        static IntPtr LONG_RANGE_jfieldId;
        static IntPtr STANDARD_RANGE_jfieldId;

        /// <summary>
        /// Reads the HIGH_DENSITY constant. The field name and descriptor strings must match the
        /// Java enum exactly, because a wrong name is only detected when the lookup runs.
        /// </summary>
        [Register("HIGH_DENSITY")]
        public static TorsaNexWorkingRange HighDensity {
            get {
                if (HIGH_DENSITY_jfieldId == IntPtr.Zero)
                    HIGH_DENSITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIGH_DENSITY", "Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;");
                return GetObject<TorsaNexWorkingRange> (JNIEnv.GetStaticObjectField (class_ref, HIGH_DENSITY_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("LONG_RANGE")]
        public static TorsaNexWorkingRange LongRange {
            get {
                if (LONG_RANGE_jfieldId == IntPtr.Zero)
                    LONG_RANGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG_RANGE", "Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;");
                return GetObject<TorsaNexWorkingRange> (JNIEnv.GetStaticObjectField (class_ref, LONG_RANGE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("STANDARD_RANGE")]
        public static TorsaNexWorkingRange StandardRange {
            get {
                if (STANDARD_RANGE_jfieldId == IntPtr.Zero)
                    STANDARD_RANGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STANDARD_RANGE", "Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;");
                return GetObject<TorsaNexWorkingRange> (JNIEnv.GetStaticObjectField (class_ref, STANDARD_RANGE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Filled by FindClass on the first use of class_ref and reused afterwards. It is separate
        /// from the handle in TorsaNexSymbology because the two refer to different Java classes.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/bridetor/torsanex/interfaces/TorsaNex$WorkingRange", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (TorsaNexWorkingRange); }
        }

        /// <summary>
        /// The runtime uses this to wrap WorkingRange references from Java, for instance when
        /// GetObject turns a returned reference into a managed instance.
        /// </summary>
        internal TorsaNexWorkingRange (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        static IntPtr id_valueOf_Ljava_lang_String_;
        static IntPtr id_values;
        /// <summary>
        /// Java's valueOf needs the exact constant name, such as "LONG_RANGE". The temporary Java
        /// string is freed in finally even when valueOf throws.
        /// </summary>
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;", "")]
        public static unsafe TorsaNexWorkingRange ValueOf (string p0)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                return GetObject<TorsaNexWorkingRange> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [Register ("values", "()[Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;", "")]
        public static TorsaNexWorkingRange[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/bridetor/torsanex/interfaces/TorsaNex$WorkingRange;");
            // Each call asks Java for values() again and converts the result into a new array of
            // TorsaNexWorkingRange wrappers, taking over the array's local reference.
            return (TorsaNexWorkingRange[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (TorsaNexWorkingRange));
        }
    }
}
