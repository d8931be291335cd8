using Android.Widget;
using Xamarin.Forms;

[assembly: Dependency(typeof(DorsaTra.AlexMobile.Android.TextMeter))]

namespace DorsaTra.AlexMobile.Android
{
    /// <summary>
    /// The height text takes when it wraps within the given width, measured by a TextView
    /// (in pixels, converted from and back to Forms units).
    /// </summary>
    public class TextMeter : ITextMeter
    {
        public double MeasureTextSize(string text, double width, double fontSize, string fontName = null)
        {
            var context = global::Android.App.Application.Context;
            float density = context.Resources.DisplayMetrics.Density;
            var textView = new TextView(context) { Text = text };
            textView.SetTextSize(global::Android.Util.ComplexUnitType.Px, (float)(fontSize * density));
            textView.Measure(global::Android.Views.View.MeasureSpec.MakeMeasureSpec((int)(width * density), global::Android.Views.MeasureSpecMode.AtMost),
                global::Android.Views.View.MeasureSpec.MakeMeasureSpec(0, global::Android.Views.MeasureSpecMode.Unspecified));
            return textView.MeasuredHeight / density;
        }
    }
}
