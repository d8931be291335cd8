// Stand-in for the Android runtime (Mono.Android): Android.Views (View tree, ViewGroup and its layout params, Window, Display, window manager) and Android.Views.InputMethods.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	/// <summary>
	/// Keeps the view tree as plain in-memory objects, with no layout or drawing. Measure only
	/// calls OnMeasure, whose base body does nothing, so MeasuredHeight stays 0 unless a subclass
	/// sets it; Android's default records measured sizes. Width and Height are plain settable
	/// values.
	/// </summary>
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum LayerType
	{
		None = 0,
		Software = 1,
		Hardware = 2,
	}

	[Flags]
	public enum StatusBarVisibility
	{
		Visible = 0,
		Hidden = 1,
	}

	public enum TextAlignment
	{
		Inherit = 0,
		Gravity = 1,
		TextStart = 2,
		TextEnd = 3,
		Center = 4,
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		Left = 3,
		Right = 5,
		Top = 48,
		Bottom = 80,
		CenterVertical = 16,
		CenterHorizontal = 1,
		Center = 17,
	}

	public enum WindowFeatures
	{
		NoTitle = 1,
	}

	[Flags]
	public enum WindowManagerFlags
	{
		Fullscreen = 0x400,
		KeepScreenOn = 0x80,
	}

	public enum MeasureSpecMode
	{
		Unspecified = 0,
		Exactly = 0x40000000,
		AtMost = unchecked ((int) 0x80000000),
	}

	public class View : Java.Lang.Object
	{
		public View (Context context) { Context = context; }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; }
		public int Id { get; set; }
		public ViewGroup Parent { get; internal set; }
		public ViewStates Visibility { get; set; }
		public string ContentDescription { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public StatusBarVisibility SystemUiVisibility { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public Color BackgroundColor { get; private set; }
		public bool IsFocused { get; private set; }
		public Android.OS.IBinder WindowToken { get; } = new Android.OS.Binder ();

		public event EventHandler Click;

		/// <summary>A tap on the view: runs its Click handlers; false when it has none.</summary>
		public virtual bool PerformClick ()
		{
			var click = Click;
			click?.Invoke (this, EventArgs.Empty);
			return click != null;
		}

		public void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public virtual void SetBackgroundColor (Color color) => BackgroundColor = color;

		/// <summary>
		/// Ignores the layer type, whereas Android records it for drawing and reports it back.
		/// </summary>
		public virtual void SetLayerType (LayerType layerType, Paint paint) { }

		public bool RequestFocus ()
		{
			IsFocused = true;
			return true;
		}

		public T FindViewById<T> (int id) where T : View => FindViewTraversal (id) as T;

		public int MeasuredHeight { get; protected set; }

		public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);

		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec) { }

		public static class MeasureSpec
		{
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int) mode;
			public static int GetSize (int measureSpec) => measureSpec & 0x3FFFFFFF;
		}

		protected internal virtual View FindViewTraversal (int id) => Id == id ? this : null;
	}

	public class ViewGroup : View
	{
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount {
			get {
				lock (children)
					return children.Count;
			}
		}

		public View GetChildAt (int index)
		{
			lock (children)
				return index >= 0 && index < children.Count ? children [index] : null;
		}

		public virtual void AddView (View child) => AddView (child, child.LayoutParameters);

		/// <summary>
		/// Unlike Android, which throws when the child already has a parent, this adds the child
		/// again and repoints Parent. RemoveView leaves the removed child's Parent set.
		/// </summary>
		public virtual void AddView (View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			child.Parent = this;
			lock (children)
				children.Add (child);
		}

		public virtual void RemoveView (View view)
		{
			lock (children)
				children.Remove (view);
		}

		protected virtual bool DrawChild (Canvas canvas, View child, long drawingTime) => true;

		protected internal override View FindViewTraversal (int id)
		{
			if (Id == id)
				return this;
			for (int i = 0; i < ChildCount; i++) {
				var v = GetChildAt (i)?.FindViewTraversal (id);
				if (v != null)
					return v;
			}
			return null;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }

			public int LeftMargin, TopMargin, RightMargin, BottomMargin;

			public void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }

		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask) => Flags = Flags & ~mask | flags & mask;
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	internal class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display ();
	}

	/// <summary>The device's screen: a 1080 x 1920 phone at 3x density.</summary>
	public class Display : Java.Lang.Object
	{
		public void GetMetrics (Android.Util.DisplayMetrics outMetrics)
		{
			outMetrics.WidthPixels = 1080;
			outMetrics.HeightPixels = 1920;
			outMetrics.Density = 3f;
		}
	}
}

namespace Android.Views.InputMethods
{
	[Flags]
	public enum ShowFlags
	{
		Implicit = 1,
		Forced = 2,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}

	/// <summary>The soft keyboard: the host's typing stands in for it.</summary>
	public class InputMethodManager : Java.Lang.Object
	{
		public void ToggleSoftInput (ShowFlags showFlags, HideSoftInputFlags hideFlags) { }

		public bool HideSoftInputFromWindow (Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;
	}
}
