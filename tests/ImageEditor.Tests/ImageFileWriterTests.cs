using System.Drawing;
using ImageEditor;
using Xunit;

namespace ImageEditor.Tests
{
    public class ImageFileWriterTests
    {
        // Left half dark, right half light: a vertical edge between columns 3 and 4.
        private static Bitmap Edge()
        {
            Bitmap bitmap = new Bitmap(8, 8);
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                    bitmap.SetPixel(x, y, x < 4 ? Color.FromArgb(80, 80, 80) : Color.FromArgb(170, 170, 170));
            return bitmap;
        }

        private static Bitmap Filled(Color color)
        {
            Bitmap bitmap = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        [Fact]
        public void BrightnessUpRaisesEveryChannelAndSaturates()
        {
            Bitmap bitmap = ImageFileWriter.AdjustBrightness(Filled(Color.FromArgb(10, 100, 200)), 80);
            Assert.Equal(Color.FromArgb(90, 180, 255).ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
        }

        [Fact]
        public void ContrastSpreadsValuesAroundTheMiddle()
        {
            Bitmap bitmap = Filled(Color.FromArgb(100, 128, 160));
            ImageFileWriter.AdjustContrast(bitmap, 1.5);
            Assert.Equal(Color.FromArgb(86, 128, 176).ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
        }

        [Fact]
        public void ColorShiftMovesOnlyItsChannel()
        {
            Bitmap bitmap = ImageFileWriter.ShiftColors(Filled(Color.FromArgb(100, 100, 100)), 0, 40, 0);
            Assert.Equal(Color.FromArgb(100, 140, 100).ToArgb(), bitmap.GetPixel(0, 3).ToArgb());
        }

        [Fact]
        public void EffectTurnsColoursGrey()
        {
            Color pixel = ImageFileWriter.ApplyEffect(Filled(Color.FromArgb(200, 40, 30))).GetPixel(1, 1);
            Assert.True(pixel.R == pixel.G && pixel.G == pixel.B && pixel.R > 30 && pixel.R < 200);
        }

        [Fact]
        public void SharpenRaisesAnEdgesContrast()
        {
            Bitmap bitmap = ImageFileWriter.Sharpen(Edge(), 18);
            Assert.True(bitmap.GetPixel(3, 4).R < 80 && bitmap.GetPixel(4, 4).R > 170);
            Assert.Equal(80, bitmap.GetPixel(0, 4).R);
        }

        [Fact]
        public void BlurLowersAnEdgesContrast()
        {
            Bitmap bitmap = ImageFileWriter.Blur(Edge(), 1);
            Assert.True(bitmap.GetPixel(3, 4).R > 80 && bitmap.GetPixel(4, 4).R < 170);
            Assert.Equal(170, bitmap.GetPixel(7, 4).R);
        }

        [Fact]
        public void ZeroAmountsLeaveThePixels()
        {
            Bitmap bitmap = Edge();
            ImageFileWriter.AdjustBrightness(bitmap, 0);
            ImageFileWriter.AdjustContrast(bitmap, 1.0);
            ImageFileWriter.ShiftColors(bitmap, 0, 0, 0);
            Assert.Equal(Color.FromArgb(80, 80, 80).ToArgb(), bitmap.GetPixel(3, 4).ToArgb());
            Assert.Equal(Color.FromArgb(170, 170, 170).ToArgb(), bitmap.GetPixel(4, 4).ToArgb());
        }
    }
}
