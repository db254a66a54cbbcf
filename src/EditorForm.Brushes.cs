/*
 * Maps mouse positions on the letterboxed imageBox into image pixel coordinates and applies round
 * brush dabs there. The dabs are a color fill drawn with GDI+, a stamp that hands row workers
 * pointers into a locked 24-bit working bitmap, and two tools that recolor a disc from
 * OriginalImage. Each mapper subtracts whichever of OffsetX/OffsetY is nonzero, rescales by image
 * size over displayed size, and converts the combo-box brush size by the same factor. BeginStroke
 * records an anchor, the first ContinueStroke turns it into DeltaX/DeltaY, and later calls stamp
 * along the line from PrevX/PrevY to the new point. ContinueStroke expects WorkBitmap to be
 * locked, with LockedData, Stride and ScanStart describing it, and relocks it after showing a copy
 * so the stamp methods can write through ScanStart.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace ImageEditor
{
    public partial class EditorForm : Form
    {
        /// <summary>
        /// Paints one color dab at a screen point. Example with OffsetX=100 on an 800-wide box
        /// showing a 1200-wide image: the displayed width is 600 and the factor is 2, so px=402
        /// gives ox=(400-100)*2=600, and a size of 10 becomes 10/6*12=20 image pixels.
        /// </summary>
        private void ComputeBrushPosition(int px, int py)
        {
            double z = ((ComboItem)ScaleCombo.SelectedItem).Tag;

            // The 2-pixel shift is applied here only, not in BeginStroke or ContinueStroke.
            double ox = px - 2;
            double oy = py - 2;

            int w = imageBox.Width;
            int h = imageBox.Height;

            // A nonzero OffsetX means bars at left and right, so only x is shifted by the margin
            // and scaled by the displayed width, while y uses the full box height. Otherwise the
            // bars are above and below and the roles swap.
            if (OffsetX != 0)
            {
                ox -= OffsetX;
                ox *= imageBox.Image.Width / ((double)imageBox.Width - OffsetX * 2);
                oy = oy * imageBox.Image.Height / (double)imageBox.Height;

                // The two divisions by 100 cancel, so z ends as z times image width over displayed
                // width, the same factor applied to ox.
                double dpi = ((double)imageBox.Width - OffsetX * 2) / 100d;
                double translatedSize = (double)z / dpi;

                double dpi2 = (double)imageBox.Image.Width / 100d;
                z = dpi2 * translatedSize;
            }
            else
            {
                oy -= OffsetY;
                oy *= imageBox.Image.Height / ((double)imageBox.Height - OffsetY * 2);
                ox = ox * imageBox.Image.Width / (double)imageBox.Width;

                double dpi = ((double)imageBox.Height - OffsetY * 2) / 100d;
                double translatedSize = (double)z / dpi;

                double dpi2 = (double)imageBox.Image.Height / 100d;
                z = dpi2 * translatedSize;
            }

            // Points in the left or top margin map below about 1 and are dropped. Points past the
            // right or bottom edge are not rejected here.
            if (ox < 0.90 || oy < 0.90)
            {
                return;
            }

            DrawBrushStroke(imageBox.Image, ox, oy, z);
            PrevX = ox;
            PrevY = oy;
        }

        /// <summary>
        /// Fills a disc of diameter z centered on (i, j) in image coordinates with the color shown
        /// in colorPanel. When a previous point exists, it also joins that point with a line of
        /// width (int)z, so fast mouse moves leave a continuous stroke rather than separate dots.
        /// </summary>
        private void DrawBrushStroke(Image x, double i, double j, double z)
        {
            int ison = (int)Math.Round(i - z / 2d) - 3, ish = (int)Math.Round(i + z / 2d) + 3, isos = (int)Math.Round(j - z / 2d) - 3, isol = (int)Math.Round(j + z / 2d) + 3;

            if (ison < 0) ison = 0;
            if (ish > x.Width) ish = x.Width;
            if (isos < 0) isos = 0;
            if (isol > x.Height) isol = x.Height;

            Graphics g = Graphics.FromImage(x);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            double od = z / 2d;
            using (SolidBrush brush = new SolidBrush(colorPanel.BackColor))
            {
                g.FillEllipse(brush, (float)(i - od), (float)(j - od), (float)z, (float)z);
            }

            // A value of -1 in either coordinate is treated as no earlier dab to connect to.
            if (PrevX != -1 && PrevY != -1)
            {
                g = Graphics.FromImage(x);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (Pen p = new Pen(colorPanel.BackColor, (int)z))
                {
                    g.DrawLine(p, (float)PrevX, (float)PrevY, (float)i, (float)j);
                }
            }

            // Repaints right away so the dab shows while the mouse is still moving; any failure
            // while repainting is ignored.
            try
            {
                imageBox.Invalidate();
                imageBox.Update();
            }
            catch
            {
            }

            // Kept as the start of the next connecting line.
            PrevX = i;
            PrevY = j;

            g.Dispose();
        }

        /// <summary>
        /// Records the point that the next stroke measures its offset from. It maps the screen
        /// point like ComputeBrushPosition, but without the 2-pixel shift and with its size taken
        /// from copyOptions. A point in the margin returns before the anchor is touched.
        /// </summary>
        private void BeginStroke(int px, int py)
        {
            IsPainting = true;

            double z = ((ComboItem)copyOptions.SelectedItem).Tag;

            double ox = px;
            double oy = py;

            int w = imageBox.Width;
            int h = imageBox.Height;

            if (OffsetX != 0)
            {
                ox -= OffsetX;
                ox *= imageBox.Image.Width / ((double)imageBox.Width - OffsetX * 2);
                oy = oy * imageBox.Image.Height / (double)imageBox.Height;

                double dpi = ((double)imageBox.Width - OffsetX * 2) / 100d;
                double translatedSize = (double)z / dpi;

                double dpi2 = (double)imageBox.Image.Width / 100d;
                z = dpi2 * translatedSize;
            }
            else
            {
                oy -= OffsetY;
                oy *= imageBox.Image.Height / ((double)imageBox.Height - OffsetY * 2);
                ox = ox * imageBox.Image.Width / (double)imageBox.Width;

                double dpi = ((double)imageBox.Height - OffsetY * 2) / 100d;
                double translatedSize = (double)z / dpi;

                double dpi2 = (double)imageBox.Image.Height / 100d;
                z = dpi2 * translatedSize;
            }

            if (ox < 0.90 || oy < 0.90)
            {
                return;
            }

            // Screen coordinates are kept so the first ContinueStroke can turn them into a
            // screen-space distance.
            LastX = px;
            LastY = py;

            // Rounded image coordinates of the anchor; ContinueStroke compares its first rounded
            // point against these.
            AnchorX = Math.Round(ox);
            AnchorY = Math.Round(oy);

            // Tells the next ContinueStroke to fix DeltaX/DeltaY from its own point.
            IsFirstPoint = true;

            ModeButton.BackColor = Color.White;
            IsPainting = false;
        }

        /// <summary>
        /// Stamps at a new mouse point and fills the gap from the previous point, then shows the
        /// working bitmap and relocks a fresh copy. The mapping matches BeginStroke with the two
        /// branches in the other order.
        /// </summary>
        private void ContinueStroke(int px, int py)
        {
            double z = ((ComboItem)copyOptions.SelectedItem).Tag;

            double ox = px;
            double oy = py;

            int w = imageBox.Width;
            int h = imageBox.Height;

            if (OffsetX == 0)
            {
                oy -= OffsetY;
                oy *= imageBox.Image.Height / ((double)imageBox.Height - OffsetY * 2);
                ox = ox * imageBox.Image.Width / (double)imageBox.Width;

                double dpi = ((double)imageBox.Height - OffsetY * 2) / 100d;
                double translatedSize = (double)z / dpi;

                double dpi2 = (double)imageBox.Image.Height / 100d;
                z = dpi2 * translatedSize;
            }
            else
            {
                ox -= OffsetX;
                ox *= imageBox.Image.Width / ((double)imageBox.Width - OffsetX * 2);
                oy = oy * imageBox.Image.Height / (double)imageBox.Height;

                double dpi = ((double)imageBox.Width - OffsetX * 2) / 100d;
                double translatedSize = (double)z / dpi;

                double dpi2 = (double)imageBox.Image.Width / 100d;
                z = dpi2 * translatedSize;
            }

            if (ox < 0.90 || oy < 0.90)
            {
                return;
            }

            // Rounding makes the line walk below move in whole-pixel steps.
            ox = Math.Round(ox);
            oy = Math.Round(oy);

            // Only the first move after BeginStroke sets the offset. Example: anchor (50,40) and
            // first point (80,45) give DeltaX=30 and DeltaY=5, which hold for the rest of the
            // stroke. LastX/LastY change from a screen point into the screen distance from it.
            if (IsFirstPoint)
            {
                IsFirstPoint = false;
                DeltaX = ox - AnchorX;
                DeltaY = oy - AnchorY;
                LastX = px - LastX;
                LastY = py - LastY;
            }

            ApplyBlurStamp(ox, oy, z);

            // Skipped while both previous coordinates are 0 or below, so no line starts from an
            // unset point.
            if (PrevX > 0 || PrevY > 0)
            {
                // g and h2 are the pixel distances along each axis. The larger one picks the axis
                // that is stepped one pixel at a time, so shallow and steep lines alike get a
                // stamp in every column or row.
                int g = (int)Math.Abs(PrevX - ox);
                int h2 = (int)Math.Abs(PrevY - oy);
                // Line through both points as y = gradient*x + b. A vertical move gives an
                // infinite gradient, which the y-stepping branch handles by holding x at ox. When
                // the point has not moved, both counts are 0 and no loop runs.
                double gradient = (oy - PrevY) / (ox - PrevX);
                int b = (int)Math.Round((double)(PrevY - gradient * PrevX));

                // Example: previous (10,10) and current (20,14) give g=10, h2=4, gradient 0.4 and
                // b=6. The loop starts at the smaller x, 10, and stamps x=10..19 with
                // y=round(0.4x+6), running from 10 up to 14.
                if (g > h2)
                {
                    if (ox < PrevX)
                    {
                        for (int p = 0; p < g; ++p)
                        {
                            int newY = (int)Math.Round(gradient * (ox + p) + b);
                            ApplyBlurStamp(ox + p, newY, z);
                        }
                    }
                    else
                    {
                        for (int p = 0; p < g; ++p)
                        {
                            int newY = (int)Math.Round(gradient * (PrevX + p) + b);
                            ApplyBlurStamp(PrevX + p, newY, z);
                        }
                    }
                }
                else
                {
                    // Steps from the smaller y upward, solving x=(y-b)/gradient.
                    if (oy < PrevY)
                    {
                        for (int p = 0; p < h2; ++p)
                        {
                            int newX = double.IsInfinity(gradient) ? (int)ox : (int)Math.Round((double)((oy + p - b) / gradient));
                            ApplyBlurStamp(newX, oy + p, z);
                        }
                    }
                    else
                    {
                        for (int p = 0; p < h2; ++p)
                        {
                            int newX = double.IsInfinity(gradient) ? (int)ox : (int)Math.Round((double)((PrevY + p - b) / gradient));
                            ApplyBlurStamp(newX, PrevY + p, z);
                        }
                    }
                }
            }

            PrevX = ox;
            PrevY = oy;

            // Shows the stamped pixels. The bits are unlocked before cloning, the clone becomes
            // the shown image, and the old shown image goes to ReleaseShownImage. A fresh clone of
            // the shown image then becomes WorkBitmap, so editing goes on in a copy the picture
            // box does not hold.
            try
            {
                try
                {
                    // A failure here, such as when the bitmap was not locked, is ignored.
                    WorkBitmap.UnlockBits(LockedData);
                }
                catch
                {
                }

                Image oldImage = imageBox.Image;
                imageBox.Image = (Bitmap)WorkBitmap.Clone();
                ReleaseShownImage(oldImage);
                if (WorkBitmap != null) WorkBitmap.Dispose();

                imageBox.Refresh();

                // A new lock is needed because the stamp methods write through ScanStart and
                // Stride, which described the disposed bitmap.
                WorkBitmap = (Bitmap)imageBox.Image.Clone();

                WorkWidth = WorkBitmap.Width;
                WorkHeight = WorkBitmap.Height;

                // Format24bppRgb stores 3 bytes per pixel in blue, green, red order, which the
                // stamp methods' pointer arithmetic relies on.
                LockedData = WorkBitmap.LockBits(new Rectangle(0, 0, WorkBitmap.Width, WorkBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                Stride = LockedData.Stride;
                ScanStart = LockedData.Scan0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets up a worker for one brush dab and runs it row by row in parallel over the locked
        /// WorkBitmap. The box reaches 3 pixels past the disc on every side. Only the box shifted
        /// back by DeltaX/DeltaY is tested against WorkWidth/WorkHeight, and if any side of it
        /// falls outside, nothing is done.
        /// </summary>
        private unsafe void ApplyBlurStamp(double i, double j, double z)
        {
            BlurJob job = new BlurJob();
            job.Owner = this;
            job.StartX = (int)Math.Round(i - z / 2d) - 3;
            job.EndX = (int)Math.Round(i + z / 2d) + 3;
            job.StartY = (int)Math.Round(j - z / 2d) - 3;
            int isol = (int)Math.Round(j + z / 2d) + 3;

            double spotX = i - DeltaX;
            double spotY = j - DeltaY;

            int onsetON = (int)Math.Round(spotX - z / 2d) - 3, onsetH = (int)Math.Round(spotX + z / 2d) + 3, onsetOS = (int)Math.Round(spotY - z / 2d) - 3, onsetL = (int)Math.Round(spotY + z / 2d) + 3;

            if (onsetON < 0) return;
            if (onsetH > WorkWidth) return;
            if (onsetOS < 0) return;
            if (onsetL > WorkHeight) return;

            // Example: z=20 gives Radius 10 and Falloff 100/11/100 = 1/11, about 0.091.
            job.Radius = z / 2d;
            job.CenterY = (int)i;
            job.CenterX = (int)j;
            job.Falloff = 100 / (1 + job.Radius) / (double)100;

            try
            {
                BlurWorker worker = new BlurWorker();
                worker.Settings = job;
                // Channels is given the width in pixels, and each pixel is 3 bytes.
                worker.Channels = WorkWidth;
                // Both pointers start in the same locked buffer. One is moved to the top-left of
                // the box at the brush, the other to the top-left of the shifted box.
                worker.SourcePixels = (byte*)(void*)ScanStart;
                worker.TargetPixels = (byte*)(void*)ScanStart;

                // n is the padding at the end of each row, so StartY*width*3 + StartY*n equals
                // StartY*Stride. Example: width 101 gives 303 bytes of pixels, a 4-byte-aligned
                // stride of 304 and n=1.
                int n = Stride - worker.Channels * 3;

                worker.SourcePixels += job.StartY * worker.Channels * 3 + job.StartY * n;
                worker.TargetPixels += onsetOS * worker.Channels * 3 + onsetOS * n;

                worker.SourcePixels += job.StartX * 3;
                worker.TargetPixels += onsetON * 3;

                // Rows StartY to isol-1 go to ProcessRow concurrently on the shared buffer, and
                // any exception is swallowed.
                Parallel.For(job.StartY, isol, new Action<int>(worker.ProcessRow));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same setup as ApplyBlurStamp with GlowSettings and GlowWorker. The box at the
        /// brush is also checked against the working bitmap's size, so both boxes must lie fully
        /// inside or nothing happens.
        /// </summary>
        private unsafe void ApplyShadeStamp(double i, double j, double z)
        {
            GlowSettings job = new GlowSettings();
            job.Owner = this;
            job.StartX = (int)Math.Round(i - z / 2d) - 3;
            job.EndX = (int)Math.Round(i + z / 2d) + 3;
            job.StartY = (int)Math.Round(j - z / 2d) - 3;
            int isol = (int)Math.Round(j + z / 2d) + 3;

            if (job.StartX < 0) return;
            if (job.EndX > WorkWidth) return;
            if (job.StartY < 0) return;
            if (isol > WorkHeight) return;

            double spotX = i - DeltaX;
            double spotY = j - DeltaY;

            int onsetON = (int)Math.Round(spotX - z / 2d) - 3, onsetH = (int)Math.Round(spotX + z / 2d) + 3, onsetOS = (int)Math.Round(spotY - z / 2d) - 3, onsetL = (int)Math.Round(spotY + z / 2d) + 3;

            if (onsetON < 0) return;
            if (onsetH > WorkWidth) return;
            if (onsetOS < 0) return;
            if (onsetL > WorkHeight) return;

            job.Radius = z / 2d;
            job.CenterY = (int)i;
            job.CenterX = (int)j;
            job.Falloff = 100 / (1 + job.Radius) / (double)100;

            try
            {
                GlowWorker worker = new GlowWorker();
                worker.Settings = job;
                worker.Channels = WorkWidth;
                worker.SourcePixels = (byte*)(void*)ScanStart;
                worker.TargetPixels = (byte*)(void*)ScanStart;

                int n = Stride - worker.Channels * 3;

                worker.SourcePixels += job.StartY * worker.Channels * 3 + job.StartY * n;
                worker.TargetPixels += onsetOS * worker.Channels * 3 + onsetOS * n;

                worker.SourcePixels += job.StartX * 3;
                worker.TargetPixels += onsetON * 3;

                Parallel.For(job.StartY, isol, new Action<int>(worker.ProcessRow));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Within the disc of diameter z around (i, j), replaces pixels of x with a gray computed
        /// from the pixel at the same place in OriginalImage, but only where the original passes
        /// three slider tests. Both bitmaps are locked whole as 24bpp and unlocked in the finally
        /// block.
        /// </summary>
        private unsafe void BlendFromOriginal(Bitmap x, double i, double j, double z)
        {
            int ison = (int)Math.Round(i - z / 2d) - 3, ish = (int)Math.Round(i + z / 2d) + 3, isos = (int)Math.Round(j - z / 2d) - 3, isol = (int)Math.Round(j + z / 2d) + 3;

            // Clamping keeps the scan inside x, so a brush lying partly off the image is cut at
            // the edge.
            if (ison < 0) ison = 0;
            if (ish > x.Width) ish = x.Width;
            if (isos < 0) isos = 0;
            if (isol > x.Height) isol = x.Height;

            Bitmap dis = x;
            Bitmap dor = OriginalImage;
            BitmapData bis = dis.LockBits(new Rectangle(0, 0, dis.Width, dis.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            BitmapData bor = dor.LockBits(new Rectangle(0, 0, dor.Width, dor.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int disrs = bis.Stride;
            int dorrs = bor.Stride;

            IntPtr phis = bis.Scan0;
            IntPtr phor = bor.Scan0;

            double odo = z / 2d;

            int isoh = (int)i, isol2 = (int)j;

            int sg = MinThresholdBar.Value;
            int sr = MaxThresholdBar.Value;
            int sb = SaturationBar.Value;

            // StrengthBar is read in thousandths, and sn is 0.30 below it. Example: 500 gives
            // sm=0.5 and sn=0.2.
            double sm = (double)StrengthBar.Value / (double)1000f;
            double sn = sm - 0.30;

            try
            {
                byte* pis = (byte*)(void*)phis;
                byte* pon = (byte*)(void*)phor;

                // The row padding of x is used for both pointers, so OriginalImage is expected to
                // share the width and stride of x.
                int scp = disrs - dis.Width * 3;

                pis = pis + (isos * dis.Width * 3) + (isos * scp);
                pon = pon + (isos * dor.Width * 3) + (isos * scp);

                pis = pis + (ison * 3);
                pon = pon + (ison * 3);

                for (int q = isos; q < isol; ++q)
                {
                    for (int o = ison; o < ish; ++o)
                    {
                        double squarex = (o - isoh) * (o - isoh);
                        double squarey = (q - isol2) * (q - isol2);
                        double h = Math.Sqrt(squarex + squarey);

                        if (h <= odo)
                        {
                            // 24bpp data is stored as blue, green, red.
                            byte b = *pon;
                            byte g = *(pon + 1);
                            byte r = *(pon + 2);

                            // Red must exceed MinThresholdBar, green must stay below
                            // MaxThresholdBar and blue below SaturationBar. Example with sm=0.5:
                            // r=200, g=100, b=50 gives gray=2+50+10=62, written to all three
                            // channels.
                            if (r > sg && g < sr && b < sb)
                            {
                                byte gray = (byte)(0.01 * r + sm * g + sn * b);
                                *(pis + 2) = gray;
                                *(pis + 1) = gray;
                                *pis = gray;
                            }
                        }

                        pis += 3;
                        pon += 3;
                    }

                    // After the inner loop the pointer sits at column ish. This skips the rest of
                    // the row, the padding and the first ison pixels of the next row.
                    pis += (scp + (dis.Width - ish) * 3 + ison * 3);
                    pon += (scp + (OriginalImage.Width - ish) * 3 + ison * 3);
                }
            }
            finally
            {
                try
                {
                    dis.UnlockBits(bis);
                    dor.UnlockBits(bor);
                }
                catch
                {
                }
            }

            imageBox.Invalidate();
            imageBox.Update();
        }

        /// <summary>
        /// Blends a soft-edged disc of x toward a gray taken from OriginalImage. The gray is the
        /// luma of the original pixel (weights 0.299, 0.587, 0.114) scaled by StrengthBar/1000.
        /// Original pixels with all three channels at 220 or above leave x untouched.
        /// </summary>
        private unsafe void DesaturateRegion(Bitmap x, double i, double j, double z)
        {
            int ison = (int)Math.Round(i - z / 2d) - 3, ish = (int)Math.Round(i + z / 2d) + 3, isos = (int)Math.Round(j - z / 2d) - 3, isol = (int)Math.Round(j + z / 2d) + 3;

            if (ison < 0) ison = 0;
            if (ish > x.Width) ish = x.Width;
            if (isos < 0) isos = 0;
            if (isol > x.Height) isol = x.Height;

            Bitmap dis = x;
            Bitmap dor = OriginalImage;
            BitmapData bis = dis.LockBits(new Rectangle(0, 0, dis.Width, dis.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            BitmapData bor = dor.LockBits(new Rectangle(0, 0, dor.Width, dor.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int disrs = bis.Stride;
            int dorrs = bor.Stride;

            IntPtr phis = bis.Scan0;
            IntPtr phor = bor.Scan0;

            double odo = z / 2d;

            int isoh = (int)i, isol2 = (int)j;

            int sg = MinThresholdBar.Value;
            int sr = MaxThresholdBar.Value;
            int sb = SaturationBar.Value;

            double sm = (double)StrengthBar.Value / (double)1000f;
            double sn = sm - 0.30;
            double so = sm - 0.60;

            // cord is 1/(radius+1), so m=(1-h*cord)*6, clamped to 0..1, gives full weight near the
            // center and falls to 0 at h=radius+1. Example: z=20 gives radius 10 and cord 1/11, so
            // m is 1 up to h≈9.17, about 0.55 at h=10, and 0 at h=11.
            double cord = 100 / (odo + 1f) / (double)100;

            try
            {
                byte* pis = (byte*)(void*)phis;
                byte* pon = (byte*)(void*)phor;

                int scp = disrs - dis.Width * 3;

                pis = pis + (isos * dis.Width * 3) + (isos * scp);
                pon = pon + (isos * dor.Width * 3) + (isos * scp);

                pis = pis + (ison * 3);
                pon = pon + (ison * 3);

                byte fgb = 0;

                for (int q = isos; q < isol; ++q)
                {
                    for (int o = ison; o < ish; ++o)
                    {
                        double squarex = (o - isoh) * (o - isoh);
                        double squarey = (q - isol2) * (q - isol2);
                        double h = Math.Sqrt(squarex + squarey);

                        if (!(o < 0 || o >= ish))
                        {
                            byte b = *pon;
                            byte g = *(pon + 1);
                            byte r = *(pon + 2);

                            double m = (1d - h * cord) * 6;

                            if (m > 1d) m = 1d;
                            if (m < 0d) m = 0d;

                            if (!(b >= 220 && g >= 220 && r >= 220))
                            {
                                // Example: an original pixel of 100,100,100 with sm=0.5 gives
                                // fgb=50. At m≈0.55, a channel of x at 100 becomes
                                // 0.55*50+0.45*100, which truncates to 72.
                                fgb = (byte)((0.299 * r + 0.587 * g + 0.114 * b) * sm);

                                *pis = (byte)(m * fgb + (1 - m) * *pis);
                                *(pis + 1) = (byte)(m * fgb + (1 - m) * *(pis + 1));
                                *(pis + 2) = (byte)(m * fgb + (1 - m) * *(pis + 2));
                            }
                        }

                        pis += 3;
                        pon += 3;
                    }

                    // The same row skip as in BlendFromOriginal, moving to column ison of the next
                    // row.
                    pis += (scp + (dis.Width - ish) * 3 + ison * 3);
                    pon += (scp + (OriginalImage.Width - ish) * 3 + ison * 3);
                }
            }
            finally
            {
                try
                {
                    dis.UnlockBits(bis);
                    dor.UnlockBits(bor);
                }
                catch
                {
                }
            }

            // Repaints at once so the recolored disc shows during the drag.
            imageBox.Invalidate();
            imageBox.Update();
        }
    }
}
