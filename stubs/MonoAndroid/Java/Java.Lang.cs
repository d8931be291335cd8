// Stand-in for the Android runtime (Mono.Android): Java.Lang.Object and the Java.Lang, Java.Interop, Java.IO and Org.Json types that the bindings name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		/// <summary>A managed object gets its Java peer at once.</summary>
		public Object ()
		{
			handle = JNIEnv.NewPeerHandle (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			JNIEnv.SetPeer (value, this);
		}

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object");

		protected virtual Type ThresholdType => typeof (Object);

		/// <summary>Keeps the peer and its event handlers: a disposed wrapper's Java object lives on.</summary>
		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing) { }

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		/// <summary>The managed peer of a Java object: the one already made, else one of the managed type bound to its Java class.</summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			if (JNIEnv.GetPeer (handle) is T peer)
				return peer;
			var type = Java.Interop.TypeManager.GetJavaToManagedType (JNIEnv.GetClassName (handle));
			if (type == null || !typeof (T).IsAssignableFrom (type) || type.IsAbstract)
				type = typeof (T);
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker") ?? type;
			return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
		}

		public override string ToString () => JNIEnv.GetValue (handle)?.ToString () ?? base.ToString ();
	}

	public abstract class Enum : Object
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public interface IRunnable : IJavaObject
	{
		void Run ();
	}
}

namespace Java.Lang.Reflect
{
	public class Method : Java.Lang.Object { }
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File (string path) { Path = path; }
		public File (File dir, string name) { Path = System.IO.Path.Combine (dir.Path, name); }
		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public bool Exists () => System.IO.File.Exists (Path) || System.IO.Directory.Exists (Path);
		public override string ToString () => Path;
	}
}

namespace Org.Json
{
	/// <summary>
	/// No members here, unlike org.json.JSONObject, which holds and serializes name/value pairs.
	/// </summary>
	public class JSONObject : Java.Lang.Object { }
}

namespace Java.Interop
{
	public static class TypeManager
	{
		static readonly List<(string[] packages, Converter<string, Type>[] lookups)> registered = new List<(string[], Converter<string, Type>[])> ();
		static readonly Dictionary<string, Type> bound = new Dictionary<string, Type> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (registered)
				registered.Add ((packages, lookups));
		}

		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			var prefix = javaType + ":";
			return mappings.FirstOrDefault (m => m.StartsWith (prefix, StringComparison.Ordinal))?.Substring (prefix.Length);
		}

		/// <summary>The managed class bound to a Java class: from the registered packages, else the class whose [Register] names it.</summary>
		public static Type GetJavaToManagedType (string javaClass)
		{
			if (javaClass == null)
				return null;
			lock (registered) {
				if (bound.TryGetValue (javaClass, out var t))
					return t;
				var package = javaClass.Substring (0, Math.Max (0, javaClass.LastIndexOf ('/')));
				foreach (var (packages, lookups) in registered)
					for (int i = 0; i < packages.Length && t == null; i++)
						if (packages [i] == package)
							t = lookups [i] (javaClass);
				t = t ?? AppDomain.CurrentDomain.GetAssemblies ().Where (Binds).SelectMany (Types)
					.FirstOrDefault (c => c.IsClass && c.GetCustomAttribute<RegisterAttribute> (false)?.Name == javaClass);
				return bound [javaClass] = t;
			}
		}

		static bool Binds (Assembly a)
		{
			return !a.IsDynamic && a.GetReferencedAssemblies ().Any (n => n.Name == typeof (TypeManager).Assembly.GetName ().Name);
		}

		static IEnumerable<Type> Types (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string[] typeParameters) { TypeParameters = typeParameters; }
		public string[] TypeParameters { get; }
	}

	public static class EventHelper
	{
		/// <summary>One implementor per event source: made and registered on the first handler, then each handler is added to it.</summary>
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl);
		}

		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null)
				return;
			remove (impl);
			if (empty (impl)) {
				unsetListener (impl);
				implementor = null;
			}
		}
	}
}
