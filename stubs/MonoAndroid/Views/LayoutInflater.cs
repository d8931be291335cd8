// Stand-in for the Android runtime (Mono.Android): LayoutInflater, which builds a view tree from a layout resource of the app (Resources/layout/NAME.xml, embedded in the app's assembly or beside it).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;

namespace Android.Views
{
	/// <summary>
	/// Builds a view tree by reading a layout's XML at run time and creating each element's type by
	/// reflection. Unlike Android's LayoutInflater, it is static and takes no root view. It reads
	/// only android:id and android:text, and throws InvalidOperationException where Android throws
	/// InflateException.
	/// </summary>
	public static class LayoutInflater
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		/// <summary>The layout whose id Resource.Layout holds, with each view's android:id taken from Resource.Id.</summary>
		public static View Inflate (Context context, int layoutId)
		{
			var assembly = context.GetType ().Assembly;
			var resource = assembly.GetTypes ().FirstOrDefault (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null)
				?? throw new InvalidOperationException ("No Resource class in " + assembly.GetName ().Name);
			var name = Constant (resource.GetNestedType ("Layout"), layoutId)
				?? throw new InvalidOperationException ("No layout with id " + layoutId);
			var manifestName = assembly.GetManifestResourceNames ().FirstOrDefault (n => n.EndsWith (".layout." + name + ".xml", StringComparison.OrdinalIgnoreCase));
			XDocument doc;
			if (manifestName != null)
				using (var s = assembly.GetManifestResourceStream (manifestName))
					doc = XDocument.Load (s);
			else
				doc = XDocument.Load (Path.Combine (Path.GetDirectoryName (assembly.Location), "Resources", "layout", name + ".xml"));
			return Build (context, doc.Root, resource.GetNestedType ("Id"));
		}

		static string Constant (Type holder, int value)
		{
			return holder?.GetFields (BindingFlags.Public | BindingFlags.Static)
				.FirstOrDefault (f => f.FieldType == typeof (int) && (int) f.GetValue (null) == value)?.Name;
		}

		static View Build (Context context, XElement e, Type ids)
		{
			var typeName = e.Name.LocalName;
			var type = typeName.Contains (".")
				? AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (typeName, false, true)).FirstOrDefault (t => t != null)
				: new[] { "Android.Widget.", "Android.Views." }.Select (ns => typeof (View).Assembly.GetType (ns + typeName)).FirstOrDefault (t => t != null);
			if (type == null)
				throw new InvalidOperationException ("Unknown view in layout: " + typeName);
			var view = (View) Activator.CreateInstance (type, context);
			var id = (string) e.Attribute (android + "id");
			if (id != null) {
				var field = ids?.GetField (id.Substring (id.IndexOf ('/') + 1));
				view.Id = field == null ? 0 : (int) field.GetValue (null);
			}
			var text = (string) e.Attribute (android + "text");
			if (text != null && view is Android.Widget.TextView tv)
				tv.Text = text;
			if (view is ViewGroup group)
				foreach (var child in e.Elements ())
					group.AddView (Build (context, child, ids));
			return view;
		}
	}
}
