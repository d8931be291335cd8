/*
 * Two Xamarin.Forms Android renderers. ALCCylinderImageRenderer draws its image child clipped to a
 * centred circle and then strokes a white ring on that circle. HyperLinkRenderer swaps the label's
 * native view for a TextView that turns recognisable text into clickable links.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using LabelAndroid = Android.Widget.TextView;
using ColorAndroid = Android.Graphics.Color;

namespace DorsaTra.AlexMobile.Android
{
    public class ALCCylinderImageRenderer : ImageRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attachment, when there is no previous element.
            if (e.OldElement == null)
            {
                // Below API level 21 the view is given a software layer, so the path clipping in
                // DrawChild runs on a software canvas.
                if ((int)Build.VERSION.SdkInt < 21)
                {
                    SetLayerType(global::Android.Views.LayerType.Software, null);
                }
            }

        }

        protected override bool DrawChild(Canvas canvas, global::Android.Views.View child, long drawingTime)
        {
            try
            {
                // Integer arithmetic: for Width 200 and Height 150 the radius is 150 / 2 = 75,
                // minus 10 / 2 = 5, giving 70.
                var radius = System.Math.Min(Width, Height) / 2;
                int strokeWidth = 10;
                radius -= strokeWidth / 2;

                //Create path to clip
                Path path = new Path();
                path.AddCircle(Width / 2, Height / 2, radius, Path.Direction.Ccw);
                // Save and Restore bracket the clip so it limits only the child's drawing and not
                // the ring drawn afterwards.
                canvas.Save();
                canvas.ClipPath(path);

                var result = base.DrawChild(canvas, child, drawingTime);
                canvas.Restore();

                path = new Path();
                path.AddCircle(Width / 2, Height / 2, radius, Path.Direction.Ccw);
                Paint paint = new Paint();
                paint.AntiAlias = true;

                // The stroke is 5 px wide and centred on the circle, so it extends 2.5 px on each
                // side and stays within the 5 px taken off the radius.
                paint.StrokeWidth = 5;

                paint.SetStyle(Paint.Style.Stroke);
                paint.Color = ColorAndroid.White;
                canvas.DrawPath(path, paint);
                paint.Dispose();
                path.Dispose();
                return result;
            }
            catch (Exception ex)
            {
            }
            // If any clipping or drawing step throws, the child is drawn again with no clip and no
            // ring.
            return base.DrawChild(canvas, child, drawingTime);
        }
    }
}

namespace DorsaTra.AlexMobile.Android
{
    public class HyperLinkRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // A direct cast, so the renderer throws if its element is a Label that is not a
            // HyperlinkLabel.
            var customLabel = (HyperlinkLabel)Element;

            if (customLabel == null)
                return;

            TextView textView = new TextView(Forms.Context);
            textView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            textView.SetTextColor(customLabel.TextColor.ToAndroid());
            // Makes Android detect web addresses, email addresses, phone numbers and map addresses
            // in the text and make them clickable.
            textView.AutoLinkMask = global::Android.Text.Util.MatchOptions.All;
            textView.Text = customLabel.Text;
            textView.SetTextSize(global::Android.Util.ComplexUnitType.Dip, (float)customLabel.FontSize);

            // The new TextView replaces the native control, so colour, text and size are copied
            // from the element above rather than by the base renderer.
            SetNativeControl(textView);
        }
    }
}
