// Stand-in for the Android runtime (Mono.Android): Android.Widget (TextView, Button, EditText, ImageView, RelativeLayout).
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	/// <summary>
	/// Imitates Android's TextView, Button, EditText, ImageView and RelativeLayout as plain
	/// properties, and estimates text height when measuring.
	/// </summary>
	public class TextView : View
	{
		public TextView (Context context) : base (context) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual string Text { get; set; } = "";
		public string Hint { get; set; }
		public float TextSize { get; set; } = 14;
		public Color TextColor { get; private set; } = Color.Black;
		public Typeface Typeface { get; private set; }
		public GravityFlags Gravity { get; set; }
		public TextAlignment TextAlignment { get; set; }
		public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }

		public void SetTextColor (Color color) => TextColor = color;
		/// <summary>
		/// This stub ignores the unit and stores the size as given, whereas Android converts it,
		/// for example from sp, to pixels.
		/// </summary>
		public void SetTextSize (Android.Util.ComplexUnitType unit, float size) => TextSize = size;
		public void SetTypeface (Typeface tf, TypefaceStyle style) => Typeface = tf;
		public void SetWidth (int pixels) => Width = pixels;

		/// <summary>The height the text takes when each of its lines wraps within the width: characters about 0.6 text
		/// sizes wide, each line 1.4 text sizes high (nothing is drawn here to measure with).</summary>
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			double width = MeasureSpec.GetSize (widthMeasureSpec), lines = 0;
			foreach (string line in (Text ?? "").Split ('\n'))
				lines += width > 0 ? Math.Max (1, Math.Ceiling (line.Length * TextSize * 0.6 / width)) : 1;
			MeasuredHeight = (int) Math.Ceiling (lines * TextSize * 1.4);
		}
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public enum LayoutRules
	{
		AlignParentBottom = 12,
		CenterInParent = 13,
		CenterHorizontal = 14,
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
		protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int w, int h) : base (w, h) { }

			/// <summary>
			/// This stub does nothing here, unlike Android, which keeps the rule and uses it to
			/// place the child.
			/// </summary>
			public void AddRule (LayoutRules verb) { }
		}
	}
}
