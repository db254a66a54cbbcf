using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ImageEditor;
using Xunit;

namespace ImageEditor.Tests
{
    public class ImageSizeReaderTests
    {
        [Fact]
        public void ReadsWidthAndHeightOfEachFormat()
        {
            foreach (ImageFormat format in new[] { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Jpeg })
            {
                string path = Path.Combine(Path.GetTempPath(), "size-test." + format);
                using (Bitmap bitmap = new Bitmap(37, 21))
                    bitmap.Save(path, format);
                Size size = ImageSizeReader.ReadSize(path);
                Assert.Equal(new Size(37, 21), size);
            }
        }
    }
}
