// Stand-in for the Android runtime (Mono.Android): Android.Graphics (Color, Bitmap with PNG output, Canvas, Paint, Path, Typeface, geometry types).
using System;
using System.IO;
using System.IO.Compression;

namespace Android.Graphics
{
	public struct Color
	{
		public Color (int argb) { this.argb = argb; }
		public Color (byte r, byte g, byte b, byte a = 255) { argb = a << 24 | r << 16 | g << 8 | b; }

		readonly int argb;
		public byte A => (byte) (argb >> 24);
		public byte R => (byte) (argb >> 16);
		public byte G => (byte) (argb >> 8);
		public byte B => (byte) argb;
		public int ToArgb () => argb;

		public static Color Rgb (int red, int green, int blue) => new Color ((byte) red, (byte) green, (byte) blue);
		public static Color Argb (int alpha, int red, int green, int blue) => new Color ((byte) red, (byte) green, (byte) blue, (byte) alpha);

		public static Color Black => new Color (unchecked ((int) 0xFF000000));
		public static Color White => new Color (unchecked ((int) 0xFFFFFFFF));
		public static Color Gray => new Color (unchecked ((int) 0xFF888888));
		public static Color Transparent => new Color (0);

		public static implicit operator int (Color c) => c.argb;
		public override string ToString () => "#" + ((uint) argb).ToString ("X8");
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	public class Typeface : Java.Lang.Object
	{
		Typeface (string family) { Family = family; }
		public string Family { get; }
		public static Typeface Default { get; } = new Typeface ("sans-serif");
		public static Typeface SansSerif { get; } = new Typeface ("sans-serif");
		public static Typeface Serif { get; } = new Typeface ("serif");
	}

	/// <summary>ARGB pixels in memory.</summary>
	public sealed class Bitmap : Java.Lang.Object
	{
		readonly int[] pixels;

		Bitmap (int width, int height)
		{
			Width = width;
			Height = height;
			pixels = new int [width * height];
		}

		public enum Config { Argb8888 }

		public enum CompressFormat { Png }

		public int Width { get; }
		public int Height { get; }

		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (width, height);

		public void SetPixel (int x, int y, int color)
		{
			// A point outside the bitmap is skipped silently here, whereas Android throws
			// IllegalArgumentException.
			if (x >= 0 && y >= 0 && x < Width && y < Height)
				pixels [y * Width + x] = color;
		}

		public void EraseColor (int color) => Array.Fill (pixels, color);

		/// <summary>Writes the pixels as a PNG image (RGBA, 8 bits, no filter).</summary>
		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			var raw = new MemoryStream ();
			using (var z = new ZLibStream (raw, CompressionLevel.Optimal, true))
				for (int y = 0; y < Height; y++) {
					z.WriteByte (0);
					for (int x = 0; x < Width; x++) {
						var c = new Color (pixels [y * Width + x]);
						z.Write (new[] { c.R, c.G, c.B, c.A }, 0, 4);
					}
				}
			stream.Write (new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			var header = new MemoryStream ();
			WriteInt (header, Width);
			WriteInt (header, Height);
			header.Write (new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk (stream, "IHDR", header.ToArray ());
			Chunk (stream, "IDAT", raw.ToArray ());
			Chunk (stream, "IEND", new byte [0]);
			return true;
		}

		static void WriteInt (Stream s, int v) => s.Write (new[] { (byte) (v >> 24), (byte) (v >> 16), (byte) (v >> 8), (byte) v }, 0, 4);

		static void Chunk (Stream s, string type, byte[] data)
		{
			var body = new byte [4 + data.Length];
			for (int i = 0; i < 4; i++)
				body [i] = (byte) type [i];
			data.CopyTo (body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (var b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt (s, data.Length);
			s.Write (body, 0, body.Length);
			WriteInt (s, (int) ~crc);
		}
	}

	public class Paint : Java.Lang.Object
	{
		public enum Style { Fill, Stroke, FillAndStroke }

		public bool AntiAlias { get; set; }
		public float StrokeWidth { get; set; }
		public Color Color { get; set; }
		public Style PaintStyle { get; private set; }

		public void SetStyle (Style style) => PaintStyle = style;
	}

	public class Path : Java.Lang.Object
	{
		public enum Direction { Cw, Ccw }

		/// <summary>
		/// The circle is not recorded here, so the path stays empty.
		/// </summary>
		public void AddCircle (float x, float y, float radius, Direction dir) { }
	}

	/// <summary>Draws into a bitmap, if it has one.</summary>
	public class Canvas : Java.Lang.Object
	{
		readonly Bitmap bitmap;

		public Canvas () { }
		public Canvas (Bitmap bitmap) { this.bitmap = bitmap; }

		/// <summary>
		/// Save always returns 1, and ClipPath and DrawPath below do nothing; Android counts nested
		/// saves, clips and draws.
		/// </summary>
		public int Save () => 1;
		public void Restore () { }
		public bool ClipPath (Path path) => true;
		public void DrawPath (Path path, Paint paint) { }

		/// <summary>
		/// The colour replaces every pixel here, whereas Android blends it over the existing
		/// pixels, so a translucent colour behaves differently.
		/// </summary>
		public void DrawColor (Color color) => bitmap?.EraseColor (color);

		/// <summary>A straight line, as wide as the paint's stroke.</summary>
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint)
		{
			if (bitmap == null)
				return;
			int steps = (int) Math.Max (1, Math.Ceiling (Math.Max (Math.Abs (stopX - startX), Math.Abs (stopY - startY))));
			int r = (int) Math.Max (0, paint.StrokeWidth / 2);
			for (int i = 0; i <= steps; i++) {
				int x = (int) Math.Round (startX + (stopX - startX) * i / steps), y = (int) Math.Round (startY + (stopY - startY) * i / steps);
				for (int dx = -r; dx <= r; dx++)
					for (int dy = -r; dy <= r; dy++)
						bitmap.SetPixel (x + dx, y + dy, paint.Color);
			}
		}
	}

	public class Matrix : Java.Lang.Object { }

	public class Point : Java.Lang.Object
	{
		public Point () { }
		public Point (int x, int y) { X = x; Y = y; }
		public int X, Y;
	}

	public class PointF : Java.Lang.Object
	{
		public PointF () { }
		public PointF (float x, float y) { X = x; Y = y; }
		public float X, Y;
	}

	public class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;
	}

	public class RectF : Java.Lang.Object
	{
		public float Left, Top, Right, Bottom;
	}
}
