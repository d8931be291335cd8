using System;
using Xamarin.Forms;

[assembly: Dependency(typeof(DorsaTra.AlexMobile.Android.TextMeter))]

namespace DorsaTra.AlexMobile.Android
{
    /// <summary>
    /// The height text takes when each of its lines wraps within the given width: characters
    /// about 0.6 font sizes wide, each line 1.4 font sizes high.
    /// </summary>
    public class TextMeter : ITextMeter
    {
        public double MeasureTextSize(string text, double width, double fontSize, string fontName = null)
        {
            double lines = 0;
            foreach (string line in (text ?? "").Split('\n'))
            {
                double lineWidth = line.Length * fontSize * 0.6;
                lines += width > 0 ? Math.Max(1, Math.Ceiling(lineWidth / width)) : 1;
            }
            return lines * fontSize * 1.4;
        }
    }
}
