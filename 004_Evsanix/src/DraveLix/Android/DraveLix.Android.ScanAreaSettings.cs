/*
 * Exposes a Java scan-area settings object to managed code. Six properties read and write its Java
 * fields directly through cached field IDs. Three static factories return settings built on the
 * Java side, and Clone copies an instance. Every accessor first resolves class_ref, which caches
 * the Java class in java_class_handle, and then looks up its own field or method ID once.
 * Rectangle properties pass Java references across in both directions, while the int properties
 * copy values. Clone has a Java-to-managed callback path so that a managed subclass can override
 * it.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

	namespace DraveLix.Android {
		[global::Android.Runtime.Register ("com/evsanix/barcodepicker/ScanAreaSettings", DoNotGenerateAcw=true)]
		public class ScanAreaSettings : global::Java.Lang.Object {
			/// <summary>
			/// Zero means not yet looked up; the first PrimaryDirection access fills it, and after
			/// that the getter and setter both reuse it.
			/// </summary>
			static IntPtr primaryDirection_jfieldId;

			// AUTO-GENERATING PROPERTY: Field, Java Type: I, Accessor: primaryDirection
			[global::Android.Runtime.Register ("primaryDirection")]
			public int PrimaryDirection {
				// Reads the Java field itself rather than calling a Java getter, so no Java-side
				// logic runs on access.
				get {
					if (primaryDirection_jfieldId == IntPtr.Zero)
						primaryDirection_jfieldId = JNIEnv.GetFieldID (class_ref, "primaryDirection", "I");
					return JNIEnv.GetIntField (Handle, primaryDirection_jfieldId);
				}
				set {
					if (primaryDirection_jfieldId == IntPtr.Zero)
						primaryDirection_jfieldId = JNIEnv.GetFieldID (class_ref, "primaryDirection", "I");
					// Writes the int straight into the Java field; no range check is made here, so
					// the value is stored as given.
					JNIEnv.SetField (Handle, primaryDirection_jfieldId, value);
				}
			}

			static IntPtr searchArea_jfieldId;

			// AUTO-GENERATING PROPERTY: Field, Java Type: Landroid/graphics/RectF;, Accessor: searchArea
			[global::Android.Runtime.Register ("searchArea")]
			public global::Android.Graphics.RectF SearchArea {
				get {
					if (searchArea_jfieldId == IntPtr.Zero)
						searchArea_jfieldId = JNIEnv.GetFieldID (class_ref, "searchArea", "Landroid/graphics/RectF;");
					// The field holds a reference, so the returned RectF wraps the same Java
					// rectangle the settings object holds; changing its edges changes the settings
					// unless a copy is made first.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.GetObjectField (Handle, searchArea_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (searchArea_jfieldId == IntPtr.Zero)
						searchArea_jfieldId = JNIEnv.GetFieldID (class_ref, "searchArea", "Landroid/graphics/RectF;");
					// ToLocalJniHandle makes a new local reference from the wrapper and gives zero
					// for null, so assigning null clears the Java field.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, searchArea_jfieldId, local_value);
					} finally {
						// The Java field now keeps its own reference to the rectangle, so the
						// temporary local reference can go. Deleting it in finally keeps it from
						// leaking when SetField throws.
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			static IntPtr squareCodeLocationArea_jfieldId;

			// AUTO-GENERATING PROPERTY: Field, Java Type: Landroid/graphics/RectF;, Accessor: squareCodeLocationArea
			[global::Android.Runtime.Register ("squareCodeLocationArea")]
			public global::Android.Graphics.RectF SquareCodeLocationArea {
				get {
					if (squareCodeLocationArea_jfieldId == IntPtr.Zero)
						squareCodeLocationArea_jfieldId = JNIEnv.GetFieldID (class_ref, "squareCodeLocationArea", "Landroid/graphics/RectF;");
					// As with SearchArea, the wrapper points at the stored Java rectangle, not at
					// a copy.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.GetObjectField (Handle, squareCodeLocationArea_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (squareCodeLocationArea_jfieldId == IntPtr.Zero)
						squareCodeLocationArea_jfieldId = JNIEnv.GetFieldID (class_ref, "squareCodeLocationArea", "Landroid/graphics/RectF;");
					// Same pattern as the SearchArea setter: a local reference exists only for the
					// duration of the SetField call and is released whatever the outcome.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, squareCodeLocationArea_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			static IntPtr squareCodeLocationConstraint_jfieldId;

			// AUTO-GENERATING PROPERTY: Field, Java Type: I, Accessor: squareCodeLocationConstraint
			[global::Android.Runtime.Register ("squareCodeLocationConstraint")]
			public int SquareCodeLocationConstraint {
				get {
					if (squareCodeLocationConstraint_jfieldId == IntPtr.Zero)
						squareCodeLocationConstraint_jfieldId = JNIEnv.GetFieldID (class_ref, "squareCodeLocationConstraint", "I");
					// A plain int copy out of the Java field; changing the returned value does not
					// affect the settings.
					return JNIEnv.GetIntField (Handle, squareCodeLocationConstraint_jfieldId);
				}
				set {
					if (squareCodeLocationConstraint_jfieldId == IntPtr.Zero)
						squareCodeLocationConstraint_jfieldId = JNIEnv.GetFieldID (class_ref, "squareCodeLocationConstraint", "I");
					JNIEnv.SetField (Handle, squareCodeLocationConstraint_jfieldId, value);
				}
			}

			static IntPtr wideCodeLocationArea_jfieldId;

			// AUTO-GENERATING PROPERTY: Field, Java Type: Landroid/graphics/RectF;, Accessor: wideCodeLocationArea
			[global::Android.Runtime.Register ("wideCodeLocationArea")]
			public global::Android.Graphics.RectF WideCodeLocationArea {
				get {
					if (wideCodeLocationArea_jfieldId == IntPtr.Zero)
						wideCodeLocationArea_jfieldId = JNIEnv.GetFieldID (class_ref, "wideCodeLocationArea", "Landroid/graphics/RectF;");
					// A null Java field comes back as null, since GetObject yields no wrapper for
					// a zero handle.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.GetObjectField (Handle, wideCodeLocationArea_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (wideCodeLocationArea_jfieldId == IntPtr.Zero)
						wideCodeLocationArea_jfieldId = JNIEnv.GetFieldID (class_ref, "wideCodeLocationArea", "Landroid/graphics/RectF;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, wideCodeLocationArea_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			static IntPtr wideCodeLocationConstraint_jfieldId;

			// AUTO-GENERATING PROPERTY: Field, Java Type: I, Accessor: wideCodeLocationConstraint
			[global::Android.Runtime.Register ("wideCodeLocationConstraint")]
			public int WideCodeLocationConstraint {
				get {
					if (wideCodeLocationConstraint_jfieldId == IntPtr.Zero)
						wideCodeLocationConstraint_jfieldId = JNIEnv.GetFieldID (class_ref, "wideCodeLocationConstraint", "I");
					return JNIEnv.GetIntField (Handle, wideCodeLocationConstraint_jfieldId);
				}
				set {
					if (wideCodeLocationConstraint_jfieldId == IntPtr.Zero)
						wideCodeLocationConstraint_jfieldId = JNIEnv.GetFieldID (class_ref, "wideCodeLocationConstraint", "I");
					JNIEnv.SetField (Handle, wideCodeLocationConstraint_jfieldId, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSettings']/field[@name='DIRECTION_HORIZONTAL']"
			[global::Android.Runtime.Register ("DIRECTION_HORIZONTAL")]
			public const int DirectionHorizontal = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSettings']/field[@name='DIRECTION_VERTICAL']"
			[global::Android.Runtime.Register ("DIRECTION_VERTICAL")]
			public const int DirectionVertical = (int) 1;

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// FindClass fills java_class_handle on the first call and returns the cached
					// class afterward.
					return JNIEnv.FindClass ("com/evsanix/barcodepicker/ScanAreaSettings", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType let the binding tell an instance of exactly this
			/// type from a managed subclass. Clone relies on that test to choose its call path.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ScanAreaSettings); }
			}

			protected ScanAreaSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSettings']/constructor[@name='ScanAreaSettings' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ScanAreaSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached, as happens when Java
				// created the instance and the runtime is building its managed wrapper.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass the Java object is created from the subclass's own
					// Java type, so overridden members such as Clone can be reached from Java.
					if (GetType () != typeof (ScanAreaSettings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// The object is first allocated, then bound to this wrapper by SetHandle, and
					// only then has its Java constructor run. Virtual calls made during
					// construction can therefore find the managed peer.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

#pragma warning disable 0109
			/// <summary>
			/// Holds the delegate Java uses to reach the managed Clone. GetCloneHandler builds it
			/// once, and the static field keeps it reachable while Java may still call it.
			/// </summary>
			static Delegate cb_clone;
#pragma warning restore 0109

			static IntPtr id_clone;

			/// <summary>
			/// Named in the Register attribute on Clone, which is how the runtime finds this
			/// callback when a managed subclass overrides Clone.
			/// </summary>
			static Delegate GetCloneHandler ()
			{
				if (cb_clone == null)
					cb_clone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clone);
				return cb_clone;
			}

			/// <summary>
			/// Java calls this when it invokes clone on an object whose managed type overrides it.
			/// native__this belongs to the caller, so it is wrapped without taking ownership. The
			/// result goes back as a new local reference for Java to own.
			/// </summary>
			static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<DraveLix.Android.ScanAreaSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Clone ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSettings']/method[@name='clone' and count(parameter)=0]"
			[global::Android.Runtime.Register ("clone", "()Lcom/evsanix/barcodepicker/ScanAreaSettings;", "GetCloneHandler")]
			public virtual unsafe global::DraveLix.Android.ScanAreaSettings Clone ()
			{
				if (id_clone == IntPtr.Zero)
					id_clone = JNIEnv.GetMethodID (class_ref, "clone", "()Lcom/evsanix/barcodepicker/ScanAreaSettings;");
				try {
					// An object of exactly this type gets a normal virtual Java call. For a
					// subclass, a virtual call would land in n_Clone and go back to the override,
					// looping forever, so the Java implementation is called non-virtually instead.
					// That branch looks up its method ID on every call rather than caching it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<DraveLix.Android.ScanAreaSettings> (JNIEnv.CallObjectMethod (Handle, id_clone), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<DraveLix.Android.ScanAreaSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clone", "()Lcom/evsanix/barcodepicker/ScanAreaSettings;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_createDefaultLandscapeSettings;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSettings']/method[@name='createDefaultLandscapeSettings' and count(parameter)=0]"
			[global::Android.Runtime.Register ("createDefaultLandscapeSettings", "()Lcom/evsanix/barcodepicker/ScanAreaSettings;", "")]
			public static unsafe global::DraveLix.Android.ScanAreaSettings CreateDefaultLandscapeSettings ()
			{
				// Looked up once as a static method ID; static calls go through class_ref rather
				// than an instance handle.
				if (id_createDefaultLandscapeSettings == IntPtr.Zero)
					id_createDefaultLandscapeSettings = JNIEnv.GetStaticMethodID (class_ref, "createDefaultLandscapeSettings", "()Lcom/evsanix/barcodepicker/ScanAreaSettings;");
				try {
					// The factory returns a new local reference, and TransferLocalRef makes the
					// wrapper responsible for it; the portrait factory and CreateWithJson handle
					// their results the same way.
					return global::Java.Lang.Object.GetObject<DraveLix.Android.ScanAreaSettings> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDefaultLandscapeSettings), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_createDefaultPortraitSettings;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSettings']/method[@name='createDefaultPortraitSettings' and count(parameter)=0]"
			[global::Android.Runtime.Register ("createDefaultPortraitSettings", "()Lcom/evsanix/barcodepicker/ScanAreaSettings;", "")]
			public static unsafe global::DraveLix.Android.ScanAreaSettings CreateDefaultPortraitSettings ()
			{
				if (id_createDefaultPortraitSettings == IntPtr.Zero)
					id_createDefaultPortraitSettings = JNIEnv.GetStaticMethodID (class_ref, "createDefaultPortraitSettings", "()Lcom/evsanix/barcodepicker/ScanAreaSettings;");
				try {
					return global::Java.Lang.Object.GetObject<DraveLix.Android.ScanAreaSettings> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDefaultPortraitSettings), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_createWithJson_Lorg_json_JSONObject_;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.barcodepicker']/class[@name='ScanAreaSettings']/method[@name='createWithJson' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
			[global::Android.Runtime.Register ("createWithJson", "(Lorg/json/JSONObject;)Lcom/evsanix/barcodepicker/ScanAreaSettings;", "")]
			public static unsafe global::DraveLix.Android.ScanAreaSettings CreateWithJson (global::Org.Json.JSONObject p0)
			{
				if (id_createWithJson_Lorg_json_JSONObject_ == IntPtr.Zero)
					id_createWithJson_Lorg_json_JSONObject_ = JNIEnv.GetStaticMethodID (class_ref, "createWithJson", "(Lorg/json/JSONObject;)Lcom/evsanix/barcodepicker/ScanAreaSettings;");
				try {
					// The JValue array only needs to live for the duration of the JNI call, so it
					// sits on the stack; p0 is passed by its existing handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					return global::Java.Lang.Object.GetObject<DraveLix.Android.ScanAreaSettings> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createWithJson_Lorg_json_JSONObject_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}
	}
