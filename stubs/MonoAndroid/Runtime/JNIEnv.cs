// Stand-in for the Android runtime (Mono.Android): JNIEnv keeps Java objects, class refs, method and field ids in tables; a Java class with no registered stand-in answers every call with the default value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	/// <summary>The Java side of a class: called with the receiver (zero for static calls), the Java method name ("&lt;init&gt;" for constructors), its JNI signature and the arguments.</summary>
	public delegate object JavaMethodHandler (IntPtr self, string name, string signature, JValue[] args);

	/// <summary>
	/// Keeps every Java object, class and member id as an entry in in-process tables keyed by
	/// handle numbers it makes up, with no Java VM behind it. Unlike JNI, GetMethodID and
	/// GetFieldID never fail: an unknown name gets a fresh id where JNI throws NoSuchMethodError or
	/// NoSuchFieldError.
	/// </summary>
	public static class JNIEnv
	{
		class JavaRef
		{
			public string Class;
			public object Value;
			public WeakReference<IJavaObject> Peer;
			public readonly Dictionary<string, object> Fields = new Dictionary<string, object> ();
		}

		class Member
		{
			public string Class, Name, Signature;
		}

		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, JavaRef> refs = new Dictionary<IntPtr, JavaRef> ();
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<IntPtr, Member> members = new Dictionary<IntPtr, Member> ();
		static readonly Dictionary<string, IntPtr> memberIds = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, JavaMethodHandler> handlers = new Dictionary<string, JavaMethodHandler> ();
		static readonly Dictionary<string, string[]> supertypes = new Dictionary<string, string[]> ();
		static long next = 0x10000;

		/// <summary>Makes a stand-in's Java class answer the calls made on its objects (and its static calls).</summary>
		public static void RegisterClass (string className, JavaMethodHandler handler, params string[] superTypes)
		{
			lock (gate) {
				handlers [className] = handler;
				supertypes [className] = superTypes ?? new string [0];
			}
		}

		/// <summary>A new Java object of the class, made by the Java side (no managed peer yet).</summary>
		public static IntPtr NewObject (string className, object value = null)
		{
			lock (gate) {
				var h = new IntPtr (++next);
				refs [h] = new JavaRef { Class = className, Value = value };
				return h;
			}
		}

		/// <summary>The value a Java object carries (a string, an array, or what its stand-in put there).</summary>
		public static object GetValue (IntPtr handle)
		{
			return Find (handle)?.Value;
		}

		/// <summary>The managed peer of a Java object, if one has been made.</summary>
		public static IJavaObject GetPeer (IntPtr handle)
		{
			IJavaObject peer = null;
			Find (handle)?.Peer?.TryGetTarget (out peer);
			return peer;
		}

		/// <summary>The Java class name (with '/') of an object.</summary>
		public static string GetClassName (IntPtr handle)
		{
			return Find (handle)?.Class;
		}

		static JavaRef Find (IntPtr handle)
		{
			lock (gate)
				return handle != IntPtr.Zero && refs.TryGetValue (handle, out var r) ? r : null;
		}

		internal static void SetPeer (IntPtr handle, IJavaObject peer)
		{
			var r = Find (handle);
			if (r != null && GetPeer (handle) == null)
				r.Peer = new WeakReference<IJavaObject> (peer);
		}

		internal static string JavaName (Type type)
		{
			return type.GetCustomAttribute<RegisterAttribute> (false)?.Name ?? type.FullName.Replace ('.', '/');
		}

		internal static IntPtr NewPeerHandle (IJavaObject peer)
		{
			var h = NewObject (JavaName (peer.GetType ()));
			SetPeer (h, peer);
			return h;
		}

		// ---- classes, methods, fields

		public static IntPtr FindClass (string classname)
		{
			lock (gate) {
				if (!classes.TryGetValue (classname, out var h)) {
					h = new IntPtr (++next);
					refs [h] = new JavaRef { Class = "java/lang/Class", Value = classname };
					classes [classname] = h;
				}
				return h;
			}
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		static string ClassOf (IntPtr classHandle)
		{
			return GetValue (classHandle) as string;
		}

		static IntPtr MemberId (IntPtr kls, string name, string sig)
		{
			var m = new Member { Class = ClassOf (kls), Name = name, Signature = sig };
			var key = m.Class + "." + name + sig;
			lock (gate) {
				if (!memberIds.TryGetValue (key, out var id)) {
					id = new IntPtr (++next);
					memberIds [key] = id;
					members [id] = m;
				}
				return id;
			}
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => MemberId (kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => MemberId (kls, name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => MemberId (kls, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => MemberId (kls, name, signature);

		static Member MemberOf (IntPtr id)
		{
			lock (gate)
				return members.TryGetValue (id, out var m) ? m : new Member { Name = "", Signature = "()V" };
		}

		// ---- calls

		/// <summary>Reads the JValues of a call as its JNI signature lays them out.</summary>
		static unsafe JValue[] Args (string signature, JValue* parms)
		{
			int n = ParameterCount (signature);
			var a = new JValue [n];
			for (int i = 0; i < n && parms != null; i++)
				a [i] = parms [i];
			return a;
		}

		static int ParameterCount (string sig)
		{
			int n = 0, i = sig.IndexOf ('(') + 1;
			while (i > 0 && i < sig.Length && sig [i] != ')') {
				while (sig [i] == '[')
					i++;
				i = sig [i] == 'L' ? sig.IndexOf (';', i) + 1 : i + 1;
				n++;
			}
			return n;
		}

		static object Dispatch (IntPtr self, string firstClass, Member m, JValue[] args)
		{
			JavaMethodHandler h = null;
			lock (gate) {
				foreach (var c in new[] { firstClass, GetClassName (self), m.Class })
					if (c != null && handlers.TryGetValue (c, out h))
						break;
			}
			return h?.Invoke (self, m.Name, m.Signature, args);
		}

		static unsafe object Call (IntPtr self, IntPtr kls, IntPtr id, JValue* parms)
		{
			var m = MemberOf (id);
			return Dispatch (self, kls == IntPtr.Zero ? null : ClassOf (kls), m, Args (m.Signature, parms));
		}

		static unsafe object CallArray (IntPtr self, IntPtr kls, IntPtr id, JValue[] parms)
		{
			fixed (JValue* p = parms)
				return Call (self, kls, id, p);
		}

		static IntPtr ToHandle (object o)
		{
			switch (o) {
			case null: return IntPtr.Zero;
			case IntPtr h: return h;
			case string s: return NewString (s);
			case IJavaObject j: return j.Handle;
			case Array a: return NewObject ("[" + a.GetType ().GetElementType ().Name, a.Clone ());
			default: return NewObject ("java/lang/Object", o);
			}
		}

		static T To<T> (object o) where T : struct => o == null ? default (T) : (T) Convert.ChangeType (o, typeof (T));

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Call (jobject, IntPtr.Zero, jmethod, null);
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (jobject, IntPtr.Zero, jmethod, parms);
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => ToHandle (Call (jobject, IntPtr.Zero, jmethod, null));
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => ToHandle (Call (jobject, IntPtr.Zero, jmethod, parms));
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod) => To<int> (Call (jobject, IntPtr.Zero, jmethod, null));
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => To<int> (Call (jobject, IntPtr.Zero, jmethod, parms));
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => To<bool> (Call (jobject, IntPtr.Zero, jmethod, null));
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => To<bool> (Call (jobject, IntPtr.Zero, jmethod, parms));

		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call (jobject, jclass, jmethod, null);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (jobject, jclass, jmethod, parms);
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => ToHandle (Call (jobject, jclass, jmethod, null));
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => ToHandle (Call (jobject, jclass, jmethod, parms));
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => To<int> (Call (jobject, jclass, jmethod, null));
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => To<int> (Call (jobject, jclass, jmethod, parms));

		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => ToHandle (Call (IntPtr.Zero, jclass, jmethod, null));
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => ToHandle (Call (IntPtr.Zero, jclass, jmethod, parms));
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => ToHandle (CallArray (IntPtr.Zero, jclass, jmethod, parms));
		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => To<int> (Call (IntPtr.Zero, jclass, jmethod, parms));
		public static unsafe long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => To<long> (Call (IntPtr.Zero, jclass, jmethod, parms));
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod) => To<bool> (Call (IntPtr.Zero, jclass, jmethod, null));
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => To<bool> (Call (IntPtr.Zero, jclass, jmethod, parms));
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (IntPtr.Zero, jclass, jmethod, parms);

		// ---- object creation: Start allocates the object, Finish runs its Java constructor

		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => NewObject (JavaName (type));
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters) => NewObject (JavaName (type));
		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => NewObject (ClassOf (jclass));
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => NewObject (ClassOf (jclass));

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
			Dispatch (instance, null, new Member { Name = "<init>", Signature = jniCtorSignature }, Args (jniCtorSignature, constructorParameters));
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jniCtorSignature, p);
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => Call (instance, jclass, constructorId, constructorParameters);
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => CallArray (instance, jclass, constructorId, constructorParameters);

		// ---- fields

		static object GetField (IntPtr obj, IntPtr id)
		{
			var r = Find (obj);
			lock (gate)
				return r != null && r.Fields.TryGetValue (MemberOf (id).Name, out var v) ? v : null;
		}

		static void SetFieldValue (IntPtr obj, IntPtr id, object value)
		{
			var r = Find (obj);
			if (r != null)
				lock (gate)
					r.Fields [MemberOf (id).Name] = value;
		}

		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) => To<int> (GetField (jobject, jfieldID));
		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => ToHandle (GetField (jobject, jfieldID));
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) => SetFieldValue (jobject, jfieldID, val);
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) => SetFieldValue (jobject, jfieldID, val);
		// No stand-in sets a static field, so each reads as its default.
		public static int GetStaticIntField (IntPtr jclass, IntPtr jfieldID) => 0;
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => IntPtr.Zero;

		// ---- references, strings, arrays

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : NewObject ("java/lang/String", text);

		/// <summary>
		/// The ownership argument is ignored, so a TransferLocalRef handle is not deleted after
		/// reading, as Mono.Android does.
		/// </summary>
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => GetValue (value)?.ToString ();

		/// <summary>
		/// Deleting a reference does nothing and NewGlobalRef hands back the same handle, so every
		/// handle stays valid and its table entry is never freed. In Mono.Android a deleted handle
		/// becomes invalid and a global ref is a new handle.
		/// </summary>
		public static void DeleteLocalRef (IntPtr jobject) { }
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

		public static IntPtr GetObjectClass (IntPtr jobject) => FindClass (GetClassName (jobject) ?? "java/lang/Object");

		public static string GetClassNameFromInstance (IntPtr jobject) => GetClassName (jobject)?.Replace ('/', '.');

		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass)
		{
			var r = Find (jobject);
			var want = ClassOf (jclass);
			if (r == null || want == null)
				return false;
			var peer = GetPeer (jobject);
			if (peer != null) {
				var type = peer.GetType ();
				return type.GetInterfaces ().Concat (Ancestors (type))
					.Any (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == want) || JavaName (type) == want;
			}
			lock (gate)
				return r.Class == want || !handlers.ContainsKey (r.Class) || supertypes [r.Class].Contains (want);
		}

		static IEnumerable<Type> Ancestors (Type t)
		{
			for (; t != null; t = t.BaseType)
				yield return t;
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr NewArray (byte[] array) => array == null ? IntPtr.Zero : NewObject ("[B", (byte[]) array.Clone ());

		public static void CopyArray (IntPtr src, byte[] dest)
		{
			if (GetValue (src) is byte[] a)
				Array.Copy (a, dest, Math.Min (a.Length, dest.Length));
		}

		public static void CopyArray (byte[] src, IntPtr dest)
		{
			if (GetValue (dest) is byte[] a)
				Array.Copy (src, a, Math.Min (a.Length, src.Length));
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var a = GetValue (array_ptr) as Array;
			return a == null ? null : (Array) a.Clone ();
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate unchanged; Mono.Android wraps it so that an exception thrown inside
		/// reaches its unhandled-exception handling. Nothing here ever raises
		/// UnhandledExceptionRaiser.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct JValue
	{
		[System.Runtime.InteropServices.FieldOffset (0)] byte z;
		[System.Runtime.InteropServices.FieldOffset (0)] int i;
		[System.Runtime.InteropServices.FieldOffset (0)] long j;
		[System.Runtime.InteropServices.FieldOffset (0)] float f;
		[System.Runtime.InteropServices.FieldOffset (0)] double d;
		[System.Runtime.InteropServices.FieldOffset (0)] IntPtr l;

		public JValue (bool value) { this = default (JValue); z = (byte) (value ? 1 : 0); }
		public JValue (int value) { this = default (JValue); i = value; }
		public JValue (long value) { this = default (JValue); j = value; }
		public JValue (float value) { this = default (JValue); f = value; }
		public JValue (double value) { this = default (JValue); d = value; }
		public JValue (IntPtr value) { this = default (JValue); l = value; }
		public JValue (IJavaObject value) { this = default (JValue); l = value == null ? IntPtr.Zero : value.Handle; }

		public bool Z => z != 0;
		public int I => i;
		public long J => j;
		public float F => f;
		public double D => d;
		public IntPtr L => l;
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	/// <summary>A Java array seen as a managed list (a copy of its elements).</summary>
	public class JavaArray<T> : List<T>
	{
		JavaArray (IEnumerable<T> items) : base (items) { }

		public static JavaArray<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return JNIEnv.GetValue (handle) is IEnumerable<T> items ? new JavaArray<T> (items) : null;
		}
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs (Exception exception) { Exception = exception; }
		public Exception Exception { get; }
		public bool Handled { get; set; }
	}

	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
	}
}
