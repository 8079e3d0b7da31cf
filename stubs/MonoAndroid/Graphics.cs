// Stand-in for Mono.Android's Android.Graphics and Android.Media types that the app calls; bitmaps,
// matrices, JPEG output and the EXIF orientation tag hand on to SkiaSharp.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }
		public static Color Rgb(int r, int g, int b) => new Color(r, g, b, 255);
		public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
		public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1 }

	public class Typeface : Java.Lang.Object
	{
		Typeface(string name) { Name = name; }
		public string Name { get; }

		/// <summary>The font file must be among the assets.</summary>
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			AndroidHost.Current.AssetPath(path);
			return new Typeface(path);
		}
	}

	public class Matrix : Java.Lang.Object
	{
		internal SKMatrix Value = SKMatrix.Identity;
		public void PreRotate(float degrees) => Value = Value.PreConcat(SKMatrix.CreateRotationDegrees(degrees));
	}

	public class Bitmap : Java.Lang.Object
	{
		internal SKBitmap Pixels;
		internal Bitmap(SKBitmap pixels) { Pixels = pixels; }
		public int Width => Pixels.Width;
		public int Height => Pixels.Height;

		public enum CompressFormat { Jpeg = 0, Png = 1 }

		/// <summary>The part of source given by x, y, width and height, transformed by the matrix.</summary>
		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			// This stub ignores the filter argument, while Android uses it to smooth the result
			// when the matrix scales or rotates.
			var bounds = m.Value.MapRect(SKRect.Create(width, height));
			var result = new SKBitmap((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height));
			using (var canvas = new SKCanvas(result))
			{
				canvas.SetMatrix(SKMatrix.CreateTranslation(-bounds.Left, -bounds.Top).PreConcat(m.Value));
				canvas.DrawBitmap(source.Pixels, SKRect.Create(x, y, width, height), SKRect.Create(width, height));
			}
			return new Bitmap(result);
		}

		public bool Compress(CompressFormat format, int quality, Stream stream) =>
			Pixels.Encode(stream, format == CompressFormat.Jpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png, quality);

		public override void Dispose() => Pixels.Dispose();
	}

	public static class BitmapFactory
	{
		public class Options
		{
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}

		/// <summary>Null for a missing or unreadable file, or when only the bounds are asked for;
		/// the sample size is taken down to a power of two.</summary>
		public static Bitmap DecodeFile(string pathName, Options opts = null)
		{
			if (pathName == null || !File.Exists(pathName)) return null;
			if (opts != null && opts.InJustDecodeBounds)
			{
				using (var codec = SKCodec.Create(pathName))
				{
					opts.OutWidth = codec?.Info.Width ?? -1;
					opts.OutHeight = codec?.Info.Height ?? -1;
				}
				return null;
			}
			var pixels = SKBitmap.Decode(pathName);
			if (pixels == null) return null;
			var sample = 1;
			while (opts != null && sample * 2 <= opts.InSampleSize) sample *= 2;
			if (sample > 1)
			{
				var smaller = pixels.Resize(new SKImageInfo(pixels.Width / sample, pixels.Height / sample), SKSamplingOptions.Default);
				pixels.Dispose();
				pixels = smaller;
			}
			return new Bitmap(pixels);
		}
	}
}

namespace Android.Media
{
	using Android.Graphics;

	public class ExifInterface
	{
		public const string TagOrientation = "Orientation";
		readonly string _orientation;

		public ExifInterface(string filename)
		{
			using (var codec = SKCodec.Create(filename))
				_orientation = codec == null ? null : ((int)codec.EncodedOrigin).ToString();
		}

		/// <summary>
		/// A file with no orientation tag gives "1" here, because SkiaSharp then reports a top-left
		/// origin, where Android's ExifInterface gives null; an unreadable file gives null here,
		/// while Android's constructor throws an IOException.
		/// </summary>
		public string GetAttribute(string tag) => tag == TagOrientation ? _orientation : null;
	}

	public enum ThumbnailKind { MiniKind = 1, MicroKind = 3 }

	public static class ThumbnailUtils
	{
		/// <summary>No video decoder here: a blank bitmap of the kind's size.</summary>
		public static Task<Bitmap> CreateVideoThumbnailAsync(string filePath, ThumbnailKind kind) =>
			Task.FromResult(kind == ThumbnailKind.MiniKind ? Blank(512, 384) : Blank(96, 96));

		static Bitmap Blank(int width, int height)
		{
			var pixels = new SKBitmap(width, height);
			pixels.Erase(SKColors.Black);
			return new Bitmap(pixels);
		}
	}
}
