/*
 * Loads image files through WPF decoders and returns them as GDI+ Bitmaps. Both LoadBitmap
 * overloads end by encoding a WPF frame into memory, as BMP through ToBitmap or as PNG through
 * EncodePng, then build a Bitmap copy from those bytes so the result depends on no stream. The
 * two-argument overload opens the file twice: the first pass only reads the colour profile, and
 * the second, through DecodeFirstFrame, supplies the pixels for scaling and conversion.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ImageEditor
{
	internal static class BitmapConversion
	{
		private static BitmapFrame DecodeFirstFrame(Stream stream)
		{
			// With BitmapCacheOption.None the frame reads pixels from the stream on demand, so the
			// caller must keep the stream open until they are used.
			BitmapDecoder bitmapDecoder = BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None);
			BitmapFrame frame = bitmapDecoder.Frames[0];
			return frame;
		}

		private static Bitmap ToBitmap(BitmapSource bitmapSource)
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				BitmapEncoder bitmapEncoder = new BmpBitmapEncoder();
				bitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapSource));
				bitmapEncoder.Save(memoryStream);
				// A GDI+ Bitmap built from a stream needs that stream for its whole lifetime;
				// copying it into a new Bitmap lets both the stream and this one be disposed.
				using (Bitmap streamBitmap = new Bitmap(memoryStream))
				{
					return new Bitmap(streamBitmap);
				}
			}
		}

		public static Bitmap LoadBitmap(string path)
		{
			using (Stream imageStreamSource = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// Converted inside the using block because the frame may still read from the file.
				BitmapSource source = BitmapFrame.Create(imageStreamSource);
				return BitmapConversion.ToBitmap(source);
			}
		}

		/// <summary>
		/// Scales the image so its longer side is maxSide, but only if a side exceeds maxSide. It then
		/// converts from the file's first embedded colour profile, if any, to the Bgra32 context and stamps
		/// 350 dpi.
		/// </summary>
		public static Bitmap LoadBitmap(string path, int maxSide)
		{
			Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			BitmapFrame bitmapFrame = BitmapFrame.Create(stream);
			// Null when the file has no embedded colour profile.
			ColorContext colorContext = bitmapFrame.ColorContexts != null && bitmapFrame.ColorContexts.Count > 0 ? bitmapFrame.ColorContexts[0] : null;
			bitmapFrame = null;
			stream.Close();
			stream.Dispose();
			GC.Collect();
			stream = File.Open(path, FileMode.Open, FileAccess.Read);
			BitmapFrame sourceFrame = BitmapConversion.DecodeFirstFrame(stream);
			double scale = 1.0;
			double targetWidth;
			double targetHeight;
			// Equal to maxSide still counts as fitting, so a 1000x800 px image with maxSide 1000
			// keeps a scale of 1.
			bool fitsWithin = sourceFrame.PixelWidth <= maxSide && sourceFrame.PixelHeight <= maxSide;
			if (fitsWithin)
			{
				targetWidth = sourceFrame.Width;
				targetHeight = sourceFrame.Height;
				scale = 1.0;
			}
			else if (sourceFrame.PixelWidth > sourceFrame.PixelHeight)
			{
				targetWidth = maxSide;
				targetHeight = (double)sourceFrame.Height * (double)maxSide / (double)sourceFrame.Width;
				// The *100 and /100 cancel out. For example, 4000x3000 px with maxSide 1000 gives
				// 0.25, which yields 1000x750 px.
				scale = targetWidth * 100.0 / sourceFrame.PixelWidth / 100.0;
			}
			else
			{
				// Square images that exceed maxSide land here too: 2000x2000 px with maxSide 1000
				// gives a scale of 0.5.
				targetHeight = maxSide;
				targetWidth = (double)sourceFrame.Width * (double)maxSide / (double)sourceFrame.Height;
				// Float division. For example, 3000 px with maxSide 1000 gives 30, and a scale of
				// 1000 / 30 / 100 ≈ 0.333.
				double onePercentHeight = sourceFrame.PixelHeight / 100f;
				scale = targetHeight / onePercentHeight / 100.0;
			}
			// One factor for both axes, with the origin at 0,0, keeps the aspect ratio.
			ScaleTransform scaleTransform = new ScaleTransform(scale, scale, 0.0, 0.0);
			TransformedBitmap transformedBitmap = new TransformedBitmap(sourceFrame, scaleTransform);
			BitmapFrame scaledFrame = BitmapFrame.Create(transformedBitmap);
			if (colorContext != null)
			{
				ColorContext targetContext = new ColorContext(System.Windows.Media.PixelFormats.Bgra32);
				ColorConvertedBitmap colorConvertedBitmap = new ColorConvertedBitmap(scaledFrame, colorContext, targetContext, System.Windows.Media.PixelFormats.Pbgra32);
				scaledFrame = BitmapFrame.Create(colorConvertedBitmap);
			}
			byte[] pngBytes = BitmapConversion.EncodePng(scaledFrame);
			System.Drawing.ImageConverter imageConverter = new System.Drawing.ImageConverter();
			Image image = (Image)imageConverter.ConvertFrom(pngBytes);
			Bitmap bitmap = new Bitmap(image);
			// Changes only the stored dpi, not the pixel count.
			bitmap.SetResolution(350f, 350f);
			// Closed only now because the frame decoded with BitmapCacheOption.None reads from
			// this stream until EncodePng has pulled its pixels.
			stream.Close();
			stream.Dispose();
			image.Dispose();
			return bitmap;
		}

		private static byte[] EncodePng(BitmapFrame frame)
		{
			MemoryStream memoryStream = new MemoryStream();
			PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
			pngBitmapEncoder.Frames.Add(frame);
			pngBitmapEncoder.Save(memoryStream);
			pngBitmapEncoder = null;
			memoryStream.Close();
			memoryStream.Dispose();
			// ToArray still returns the written bytes after the MemoryStream is closed.
			return memoryStream.ToArray();
		}
	}
}
