// Stands in for Android.Graphics and Android.Graphics.Drawables (Mono.Android): colours, paints and drawables as plain values.
using System;
using System.Globalization;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;
		public Color(int argb) { this.argb = argb; }
		public int ToArgb() => argb;

		public static Color Transparent => new Color(0);
		public static Color DarkGray => new Color(unchecked((int)0xFF444444));

		/// <summary>Parses #RGB, #ARGB, #RRGGBB or #AARRGGBB.</summary>
		public static Color ParseColor(string text)
		{
			var hex = text.Trim().TrimStart('#');
			// Also expands #RGB and #ARGB, which Android's parseColor rejects, while colour names
			// such as "red", which Android accepts, fail here.
			if (hex.Length <= 4) hex = string.Concat(Array.ConvertAll(hex.ToCharArray(), c => new string(c, 2)));
			if (hex.Length == 6) hex = "FF" + hex;
			return new Color(unchecked((int)uint.Parse(hex, NumberStyles.HexNumber)));
		}

		public override string ToString() => "#" + argb.ToString("X8");
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1, UnderlineText = 8 }

	public class Paint : Java.Lang.Object
	{
		public Paint(PaintFlags flags) { Flags = flags; }
		public PaintFlags Flags { get; }
		public Shader Shader { get; private set; }
		public Shader SetShader(Shader shader) => Shader = shader;
	}

	public class Shader : Java.Lang.Object
	{
		public sealed class TileMode : Java.Lang.Object
		{
			public static TileMode Clamp { get; } = new TileMode();
		}
	}

	public class BitmapShader : Shader
	{
		public BitmapShader(Bitmap bitmap, TileMode tileX, TileMode tileY) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; }
	}

	public class Bitmap : Java.Lang.Object { }

	public class Canvas : Java.Lang.Object
	{
		public int Width { get; set; }
		public int Height { get; set; }
		/// <summary>
		/// Draws nothing here; Android paints the circle onto the canvas.
		/// </summary>
		public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
	}

	public class Typeface : Java.Lang.Object { }
	public enum TypefaceStyle { Normal = 0, Bold = 1 }
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		/// <summary>The drawable resource it came from, 0 when made in code.</summary>
		public int ResourceId { get; internal set; }
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color) { Color = color; }
		public Color Color { get; }
	}
}

namespace Android.Graphics.Pdf { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }
