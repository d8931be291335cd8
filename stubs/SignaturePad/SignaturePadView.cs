// Stands in for SignaturePad (the Android signature pad control): it keeps the strokes drawn on it (the host draws them with AddStroke) and renders them in GetImage.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using DrawingPoint = System.Drawing.PointF;

namespace SignaturePad
{
    public class SignaturePadView : RelativeLayout
    {
        const float StrokeWidth = 2f;
        readonly List<DrawingPoint[]> strokes = new List<DrawingPoint[]>();

        public SignaturePadView(Context context) : base(context)
        {
            Caption = new TextView(context);
            SignaturePrompt = new TextView(context);
            ClearLabel = new TextView(context);
            BackgroundImageView = new ImageView(context);
            AddView(BackgroundImageView);
            AddView(Caption);
            AddView(SignaturePrompt);
            AddView(ClearLabel);
            ClearLabel.Click += (sender, e) => Clear();
        }

        public TextView Caption { get; }

        public TextView SignaturePrompt { get; }

        public TextView ClearLabel { get; }

        public ImageView BackgroundImageView { get; }

        public new Color BackgroundColor { get; set; } = Color.White;

        public Color StrokeColor { get; set; } = Color.Black;

        public bool IsBlank
        {
            get
            {
                lock (strokes)
                    return strokes.Count == 0;
            }
        }

        /// <summary>The points of every stroke, in the order drawn.</summary>
        public DrawingPoint[] Points
        {
            get
            {
                lock (strokes)
                    return strokes.SelectMany(s => s).ToArray();
            }
        }

        /// <summary>A finger stroke through the given points, in the pad's pixels (what the host's sign command draws).</summary>
        public void AddStroke(params DrawingPoint[] points)
        {
            if (points.Length == 0)
                return;
            lock (strokes)
                strokes.Add(points.ToArray());
        }

        public void Clear()
        {
            lock (strokes)
                strokes.Clear();
        }

        /// <summary>
        /// The strokes on the pad's background. shouldCrop cuts the image to the strokes (plus the
        /// stroke width); keepAspectRatio then widens that box to the pad's proportions.
        /// </summary>
        public Bitmap GetImage(bool shouldCrop, bool keepAspectRatio)
        {
            float padWidth = Width > 0 ? Width : 1000, padHeight = Height > 0 ? Height : 400;
            float left = 0, top = 0, right = padWidth, bottom = padHeight;
            DrawingPoint[] points = Points;
            if (shouldCrop && points.Length > 0)
            {
                left = points.Min(p => p.X) - StrokeWidth;
                top = points.Min(p => p.Y) - StrokeWidth;
                right = points.Max(p => p.X) + StrokeWidth;
                bottom = points.Max(p => p.Y) + StrokeWidth;
                if (keepAspectRatio)
                {
                    float ratio = padWidth / padHeight;
                    if ((right - left) / (bottom - top) < ratio)
                    {
                        float grow = (bottom - top) * ratio - (right - left);
                        left -= grow / 2;
                        right += grow / 2;
                    }
                    else
                    {
                        float grow = (right - left) / ratio - (bottom - top);
                        top -= grow / 2;
                        bottom += grow / 2;
                    }
                }
            }
            Bitmap image = Bitmap.CreateBitmap((int)Math.Ceiling(right - left), (int)Math.Ceiling(bottom - top), Bitmap.Config.Argb8888);
            var canvas = new Canvas(image);
            canvas.DrawColor(BackgroundColor);
            var paint = new Paint { Color = StrokeColor, StrokeWidth = StrokeWidth, AntiAlias = true };
            lock (strokes)
                foreach (DrawingPoint[] stroke in strokes)
                    for (int i = 0; i < stroke.Length; i++)
                    {
                        DrawingPoint from = stroke[Math.Max(0, i - 1)], to = stroke[i];
                        canvas.DrawLine(from.X - left, from.Y - top, to.X - left, to.Y - top, paint);
                    }
            return image;
        }
    }
}
