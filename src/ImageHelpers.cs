/*
 * Loads image files through WPF decoders and returns them as System.Drawing bitmaps. LoadBitmap
 * converts the first decoded frame unchanged. LoadScaledBitmap reads the file twice: first to take
 * any embedded colour profile, then to decode, shrink the image so its longer side fits a limit,
 * convert its colour and re-encode it. Both paths end by copying the pixels into a new GDI+
 * bitmap, so the result no longer depends on any stream.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using D = System.Drawing;
using Color = System.Windows.Media.Color;
using System.Windows;
using CP = System.Windows.Media.Imaging.ColorConvertedBitmap;
using Drawing = System.Drawing;
using System.Linq;

namespace ImageEditor
{
    internal static class ImageHelpers
    {
        /// <summary>
        /// Decoding uses no cache, so pixels are read from the stream lazily, and callers must keep
        /// the stream open until the frame has been encoded.
        /// </summary>
        private static BitmapFrame DecodeFirstFrame(Stream stream)
        {
            BitmapDecoder bitmapDecoder = BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None);
            return bitmapDecoder.Frames[0];
        }

        
        /// <summary>
        /// Encodes the source to an in-memory BMP and loads it with GDI+. The second Bitmap copy
        /// lets the memory stream be disposed, because a stream-backed GDI+ bitmap needs its stream
        /// for its whole lifetime.
        /// </summary>
        private static D.Bitmap ToBitmap(BitmapSource bitmapSource)
        {
            D.Bitmap bitmap;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BitmapEncoder bitmapEncoder = new BmpBitmapEncoder();
                bitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                bitmapEncoder.Save(memoryStream);
                using (D.Bitmap streamBitmap = new D.Bitmap(memoryStream))
                {
                    bitmap = new D.Bitmap(streamBitmap);
                }
            }
            return bitmap;
        }

        public static D.Bitmap LoadBitmap(string path)
        {
            using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BitmapSource source = BitmapFrame.Create(stream);
                // The conversion runs inside the using block, so the frame is read while the file
                // is still open.
                return ImageHelpers.ToBitmap(source);
            }
        }

        public static D.Bitmap LoadScaledBitmap(string path, int maxSide)
        {
            // This first stream is used only to read the colour profile, and it is closed before
            // the file is opened again for decoding.
            Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            BitmapFrame bitmapFrame = BitmapFrame.Create(stream);
            // Null when the file has no embedded colour profile.
            ColorContext colorContext = bitmapFrame.ColorContexts != null && bitmapFrame.ColorContexts.Count > 0 ? bitmapFrame.ColorContexts[0] : null;
            bitmapFrame = null;
            stream.Close();
            stream.Dispose();
            GC.Collect();
            stream = File.Open(path, FileMode.Open, FileAccess.Read);
            BitmapFrame sourceFrame = ImageHelpers.DecodeFirstFrame(stream);
            double scale = 1.0;
            double targetWidth;
            double targetHeight;
            // Only images with a side larger than maxSide are shrunk, by one uniform factor of
            // maxSide over the longer pixel side; for 4000 x 3000 with maxSide 1000, scale = 1000
            // / 4000 = 0.25.
            if (sourceFrame.PixelWidth > maxSide || sourceFrame.PixelHeight > maxSide)
            {
                if (sourceFrame.PixelWidth > sourceFrame.PixelHeight)
                {
                    targetWidth = maxSide;
                    targetHeight = sourceFrame.Height * maxSide / sourceFrame.Width;
                    scale = targetWidth * 100.0 / sourceFrame.PixelWidth / 100.0;
                }
                else
                {
                    targetHeight = maxSide;
                    targetWidth = sourceFrame.Width * maxSide / sourceFrame.Height;
                    // This is the same factor computed through percentages: 3000 x 4000 gives
                    // onePercentHeight 40, and scale = 1000 / 40 / 100 = 0.25.
                    double onePercentHeight = sourceFrame.PixelHeight / 100f;
                    scale = targetHeight / onePercentHeight / 100.0;
                }
            }
            else
            {
                targetWidth = sourceFrame.Width;
                targetHeight = sourceFrame.Height;
                scale = 1.0;
            }
            ScaleTransform scaleTransform = new ScaleTransform(scale, scale, 0.0, 0.0);
            TransformedBitmap transformedBitmap = new TransformedBitmap(sourceFrame, scaleTransform);
            BitmapFrame scaledFrame = BitmapFrame.Create(transformedBitmap);
            // With a profile, pixels are converted from it to a context built from Bgra32, with
            // premultiplied Pbgra32 output; without a profile they pass through unconverted.
            if (colorContext != null)
            {
                ColorContext targetContext = new ColorContext(PixelFormats.Bgra32);
                ColorConvertedBitmap colorConvertedBitmap = new ColorConvertedBitmap(scaledFrame, colorContext, targetContext, PixelFormats.Pbgra32);
                scaledFrame = BitmapFrame.Create(colorConvertedBitmap);
            }
            // Renders the frame to PNG bytes and reads them back with GDI+, then copies the result
            // so the intermediate Image can be disposed.
            byte[] pngBytes = ImageHelpers.EncodePng(scaledFrame);
            D.ImageConverter imageConverter = new D.ImageConverter();
            Drawing.Image image = (Drawing.Image)imageConverter.ConvertFrom(pngBytes);
            D.Bitmap bitmap = new D.Bitmap(image);
            bitmap.SetResolution(350f, 350f);
            stream.Close();
            stream.Dispose();
            image.Dispose();
            return bitmap;
        }

        /// <summary>
        /// MemoryStream.ToArray still returns the written bytes after the stream has been closed.
        /// </summary>
        private static byte[] EncodePng(BitmapFrame frame)
        {
            MemoryStream memoryStream = new MemoryStream();
            PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
            pngBitmapEncoder.Frames.Add(frame);
            pngBitmapEncoder.Save(memoryStream);
            pngBitmapEncoder = null;
            memoryStream.Close();
            memoryStream.Dispose();
            return memoryStream.ToArray();
        }
    }
}
