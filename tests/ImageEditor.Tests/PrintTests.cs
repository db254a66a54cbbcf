using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ImageEditor;
using Xunit;
using static ImageEditor.Tests.MainFormTestHelpers;

namespace ImageEditor.Tests
{
    // The pages are drawn by the forms' PrintPage handlers onto 100 dpi images (no printer needed).
    [Collection("WinForms")]
    public class PrintTests
    {
        private static Bitmap Photo(Color color)
        {
            Bitmap bmp = new Bitmap(70, 90);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(color);
            return bmp;
        }

        private static AppSession Sheet(int count, params Color[] photos)
        {
            AppSession sheet = new AppSession { Mode = 0, PhotoCount = new ArrayList { count, count, -1, -1, -1, -1, -1, -1, -1, -1 }, FrameColor = Color.Red, OutputMode = photos.Length > 1 ? 1 : 0 };
            for (int i = 0; i < photos.Length; i++)
                sheet.Images[i] = Photo(photos[i]);
            return sheet;
        }

        // Lengths in pixels of the runs of a colour along a row (y fixed) or column (x fixed).
        private static List<int> Runs(Bitmap page, int fixedPos, bool row, Color color)
        {
            List<int> runs = new List<int>();
            int run = 0, length = row ? page.Width : page.Height;
            for (int i = 0; i <= length; i++)
            {
                Color c = i < length ? (row ? page.GetPixel(i, fixedPos) : page.GetPixel(fixedPos, i)) : Color.White;
                bool hit = System.Math.Abs(c.R - color.R) < 40 && System.Math.Abs(c.G - color.G) < 40 && System.Math.Abs(c.B - color.B) < 40;
                if (hit) run++;
                else if (run > 0) { runs.Add(run); run = 0; }
            }
            return runs;
        }

        private const float PxPerMm = 100f / 25.4f;

        [Fact]
        public void SheetOfTemplate0PutsFourPhotosOf35x45mm()
        {
            using (Bitmap page = Sheet(4, Color.Blue).RenderPage())
            {
                int middleOfFirstRow = (int)((10 + 22.5) * PxPerMm);
                List<int> across = Runs(page, middleOfFirstRow, true, Color.Blue);
                Assert.Equal(4, across.Count);
                Assert.All(across, w => Assert.InRange(w, 35 * PxPerMm - 2, 35 * PxPerMm + 2));
                List<int> down = Runs(page, (int)((10 + 17.5) * PxPerMm), false, Color.Blue);
                Assert.Single(down);
                Assert.InRange(down[0], 45 * PxPerMm - 2, 45 * PxPerMm + 2);
            }
        }

        [Fact]
        public void FrameIsDrawnOnlyWhenShowFrameIsSet()
        {
            AppSession sheet = Sheet(1, Color.Blue);
            int x = (int)((10 + 17.5) * PxPerMm);
            using (Bitmap page = sheet.RenderPage())
                Assert.Empty(Runs(page, x, false, Color.Red));
            sheet.ShowFrame = true;
            using (Bitmap page = sheet.RenderPage())
                Assert.Equal(2, Runs(page, x, false, Color.Red).Count);
        }

        [Fact]
        public void MultiPhotoOutputPutsEachSlotPhotoOnTheSheet()
        {
            AppSession sheet = Sheet(1, Color.Blue, Color.Lime);
            int y = (int)((10 + 22.5) * PxPerMm);
            using (Bitmap page = sheet.RenderPage())
            {
                Assert.Single(Runs(page, y, true, Color.Blue));
                Assert.Single(Runs(page, y, true, Color.Lime));
            }
            sheet.OutputMode = 0;
            using (Bitmap page = sheet.RenderPage())
                Assert.Empty(Runs(page, y, true, Color.Lime));
        }

        [Fact]
        public void CorrectionFactorWidensAndNarrowsThePhotoByItsPercentage()
        {
            AppSession sheet = Sheet(1, Color.Blue);
            int y = (int)((10 + 22.5) * PxPerMm);
            foreach (double factor in new[] { 5d, -5d })
            {
                sheet.PrintCorrectionFactor = factor;
                using (Bitmap page = sheet.RenderPage())
                {
                    float expected = (float)(35 * (1 + factor / 100) * PxPerMm);
                    Assert.InRange(Runs(page, y, true, Color.Blue)[0], expected - 2, expected + 2);
                }
            }
        }

        [Fact]
        public void ImageProfilePrintsTheImageAtTheSizeItsResolutionGives()
        {
            Bitmap photo = Photo(Color.Blue);
            photo.SetResolution(50.8f, 50.8f);   // 70 x 90 px -> 35 x 45 mm
            ImageProfile profile = new ImageProfile { PrintImage = photo };
            using (Bitmap page = profile.RenderPage())
            {
                List<int> across = Runs(page, (int)(30 * PxPerMm), true, Color.Blue);
                Assert.Single(across);
                Assert.InRange(across[0], 35 * PxPerMm - 2, 35 * PxPerMm + 2);
                Assert.InRange(Runs(page, (int)(20 * PxPerMm), false, Color.Blue)[0], 45 * PxPerMm - 2, 45 * PxPerMm + 2);
            }
        }

        [Fact]
        public void UnlicensedSheetFromTheMultiPrintButtonCarriesTheDemoMark()
        {
            using (MainForm form = StartWithPhoto())
            {
                AppSession sheet = Get<AppSession>(form, "License");
                Bitmap[] pages = new Bitmap[2];
                Timer timer = Answer(form);
                for (int licensed = 0; licensed < 2; licensed++)
                {
                    sheet.IsLicensed = licensed == 1;
                    Click(form, "OnMultiPrintClick");
                    pages[licensed] = sheet.RenderPage();
                }
                timer.Stop();
                sheet.IsLicensed = false;
                // The mark is the one difference between the two pages (wherever a printer puts the page).
                int differing = 0;
                for (int x = 0; x < pages[0].Width; x++)
                    for (int y = 0; y < pages[0].Height; y++)
                        if (pages[0].GetPixel(x, y).ToArgb() != pages[1].GetPixel(x, y).ToArgb())
                            differing++;
                Assert.True(differing > 50, differing + " pixels differ");
            }
        }
    }
}
