using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageEditor
{
    /// <summary>
    /// The image functions of the colour dialog (PhotoAdjustForm) and of the sheet print. Each one
    /// changes the bitmap's own pixels and returns that same bitmap.
    /// </summary>
    public static class ImageFileWriter
    {
        /// <summary>
        /// Adds value (the dialog's track bar, -100 to 100) to every channel; results are clipped
        /// to 0-255.
        /// </summary>
        public static Bitmap AdjustBrightness(Bitmap bitmap, int value)
        {
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                table[i] = Clip(i + value);
            }
            return ApplyTables(bitmap, table, table, table);
        }

        /// <summary>
        /// Spreads every channel around the middle (128) by factor: the dialog passes its track bar
        /// value / 10000, so 0.5 halves the contrast, 1.0 leaves it and 1.5 raises it by half.
        /// </summary>
        public static Bitmap AdjustContrast(Bitmap bitmap, double factor)
        {
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                table[i] = Clip((int)Math.Round((i - 128) * factor) + 128);
            }
            return ApplyTables(bitmap, table, table, table);
        }

        /// <summary>
        /// Adds red, green and blue (each -255 to 255) to their own channel only.
        /// </summary>
        public static Bitmap ShiftColors(Bitmap bitmap, int red, int green, int blue)
        {
            byte[] redTable = new byte[256];
            byte[] greenTable = new byte[256];
            byte[] blueTable = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                redTable[i] = Clip(i + red);
                greenTable[i] = Clip(i + green);
                blueTable[i] = Clip(i + blue);
            }
            return ApplyTables(bitmap, redTable, greenTable, blueTable);
        }

        /// <summary>
        /// The dialog's effect box: turns the photo into grey values (luma 0.299 R + 0.587 G +
        /// 0.114 B, as the editor greys), which is why the dialog sets the colour bars back to 0.
        /// </summary>
        public static unsafe Bitmap ApplyEffect(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // Format24bppRgb stores bytes in blue, green, red order.
                    byte* pixel = (byte*)(void*)data.Scan0 + y * data.Stride;
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        byte gray = (byte)(0.299 * pixel[2] + 0.587 * pixel[1] + 0.114 * pixel[0] + 0.5);
                        pixel[0] = gray;
                        pixel[1] = gray;
                        pixel[2] = gray;
                        pixel += 3;
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        /// <summary>
        /// Sharpens with a 3x3 mask: the pixel weighs weight, its four direct neighbours -2 each,
        /// divided by weight - 8. A higher weight sharpens less: the dialog passes 60 per step, the
        /// sheet print 60 normally and 18 when its sharpen menu item is checked.
        /// </summary>
        public static Bitmap Sharpen(Bitmap bitmap, int weight)
        {
            int[] mask = { 0, -2, 0, -2, weight, -2, 0, -2, 0 };
            return Convolve(bitmap, mask, weight - 8);
        }

        /// <summary>
        /// Softens with a 3x3 mask: the eight neighbours weigh 1, the pixel weight, divided by
        /// weight + 8. The dialog passes 1 per step (a plain 3x3 mean).
        /// </summary>
        public static Bitmap Blur(Bitmap bitmap, int weight)
        {
            int[] mask = { 1, 1, 1, 1, weight, 1, 1, 1, 1 };
            return Convolve(bitmap, mask, weight + 8);
        }

        private static byte Clip(int value)
        {
            return (byte)(value < 0 ? 0 : (value > 255 ? 255 : value));
        }

        private static unsafe Bitmap ApplyTables(Bitmap bitmap, byte[] redTable, byte[] greenTable, byte[] blueTable)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    byte* pixel = (byte*)(void*)data.Scan0 + y * data.Stride;
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        pixel[0] = blueTable[pixel[0]];
                        pixel[1] = greenTable[pixel[1]];
                        pixel[2] = redTable[pixel[2]];
                        pixel += 3;
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        /// <summary>
        /// Runs the 3x3 mask (row by row) over every channel. The mask reads a copy of the pixels
        /// taken before the pass, so results do not feed into their neighbours; at the border the
        /// nearest pixel inside stands in for the missing one.
        /// </summary>
        private static unsafe Bitmap Convolve(Bitmap bitmap, int[] mask, int divisor)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                int stride = data.Stride;
                byte[] source = new byte[stride * height];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, source, 0, source.Length);
                byte* target = (byte*)(void*)data.Scan0;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        for (int channel = 0; channel < 3; channel++)
                        {
                            int sum = 0;
                            for (int dy = -1; dy <= 1; dy++)
                            {
                                int row = Math.Min(Math.Max(y + dy, 0), height - 1);
                                for (int dx = -1; dx <= 1; dx++)
                                {
                                    int column = Math.Min(Math.Max(x + dx, 0), width - 1);
                                    sum += mask[(dy + 1) * 3 + dx + 1] * source[row * stride + column * 3 + channel];
                                }
                            }
                            target[y * stride + x * 3 + channel] = Clip((int)Math.Round((double)sum / divisor));
                        }
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
