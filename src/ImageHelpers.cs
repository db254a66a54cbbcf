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
        private static BitmapFrame DecodeFirstFrame(Stream A_0)
        {
            BitmapDecoder val = BitmapDecoder.Create(A_0, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None);
            BitmapFrame val2 = val.Frames[0];
            return val2;
        }

        
        private static D.Bitmap ToBitmap(BitmapSource A_0)
        {
            D.Bitmap val;
            using (MemoryStream val2 = new MemoryStream())
            {
                BitmapEncoder val3 = new BmpBitmapEncoder();
                val3.Frames.Add(BitmapFrame.Create(A_0));
                val3.Save(val2);
                using (D.Bitmap val4 = new D.Bitmap(val2))
                {
                    val = new D.Bitmap(val4);
                }
            }
            return val;
        }

        public static D.Bitmap LoadBitmap(string A_0)
        {
            using (Stream val = new FileStream(A_0, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BitmapSource val2 = BitmapFrame.Create(val);
                D.Bitmap result = ImageHelpers.ToBitmap(val2);
                return result;
            }
        }

        public static D.Bitmap LoadScaledBitmap(string A_0, int A_1)
        {
            Stream val = new FileStream(A_0, FileMode.Open, FileAccess.Read, FileShare.Read);
            BitmapFrame val2 = BitmapFrame.Create(val);
            // Null when the file has no embedded colour profile.
            ColorContext val3 = val2.ColorContexts != null && val2.ColorContexts.Count > 0 ? val2.ColorContexts[0] : null;
            val2 = null;
            val.Close();
            val.Dispose();
            GC.Collect();
            val = File.Open(A_0, FileMode.Open, FileAccess.Read);
            BitmapFrame val4 = ImageHelpers.DecodeFirstFrame(val);
            double num = 1.0;
            double num3;
            double num4;
            if (val4.PixelWidth > A_1 || val4.PixelHeight > A_1)
            {
                if (val4.PixelWidth > val4.PixelHeight)
                {
                    num3 = (double)A_1;
                    num4 = val4.Height * A_1 / val4.Width;
                    num = num3 * 100.0 / val4.PixelWidth / 100.0;
                }
                else
                {
                    num4 = (double)A_1;
                    num3 = val4.Width * A_1 / val4.Height;
                    double num5 = val4.PixelHeight / 100f;
                    num = num4 / num5 / 100.0;
                }
            }
            else
            {
                num3 = val4.Width;
                num4 = val4.Height;
                num = 1.0;
            }
            ScaleTransform val5 = new ScaleTransform(num, num, 0.0, 0.0);
            TransformedBitmap val6 = new TransformedBitmap(val4, val5);
            BitmapFrame val7 = BitmapFrame.Create(val6);
            if (val3 != null)
            {
                ColorContext val12 = new ColorContext(PixelFormats.Bgra32);
                ColorConvertedBitmap val8 = new ColorConvertedBitmap(val7, val3, val12, PixelFormats.Pbgra32);
                val7 = BitmapFrame.Create(val8);
            }
            byte[] A_2 = ImageHelpers.EncodePng(val7);
            D.ImageConverter val9 = new D.ImageConverter();
            Drawing.Image val10 = (Drawing.Image)val9.ConvertFrom(A_2);
            D.Bitmap val11 = new D.Bitmap(val10);
            val11.SetResolution(350f, 350f);
            val.Close();
            val.Dispose();
            val10.Dispose();
            return val11;
        }

        private static byte[] EncodePng(BitmapFrame A_0)
        {
            MemoryStream val = new MemoryStream();
            PngBitmapEncoder val2 = new PngBitmapEncoder();
            val2.Frames.Add(A_0);
            val2.Save(val);
            val2 = null;
            val.Close();
            val.Dispose();
            byte[] result = val.ToArray();
            return result;
        }
    }
}
