using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImageEditor
{
    public partial class EditorForm : Form
    {
        /// <summary>
        /// Builds the pointer image for a tool kind and assigns it to imageBox.Cursor. Kinds 1 to 4
        /// draw a translucent circle of the brush diameter: kind 2 adds an X, kind 3 an inner ring
        /// and kind 4 a cross. Kind 5 reuses the brush panel picture. Kind 6 draws an offset
        /// marker, and for it size and offsetY are signed distances rather than a diameter. Any
        /// other kind sets nothing. The select handlers pass a combo item's Tag as size, and the
        /// mouse-down handler passes LastX and LastY for kind 6.
        /// </summary>
        private void BuildToolCursor(int tool, int size, int offsetY)
        {
            int diameter = size;
            // For every kind except 6, a size below 1 leaves the current cursor in place. Kind 6
            // allows a zero or negative size because there it is an offset.
            if (diameter < 1 && tool != 6)
            {
                return;
            }
            // Small brushes are enlarged to a 6-pixel circle so the cursor stays visible. For
            // example, size 2 becomes diameter 6, with center 3 and the point passed to
            // CreateCursor at 4,4.
            if (diameter < 6)
            {
                diameter = 6;
            }

            Bitmap cursorImage;
            Graphics graphics;
            Color fillColor;
            Color lineColor;
            int center;

            if (tool == 1)
            {
                cursorImage = new Bitmap(diameter, diameter, PixelFormat.Format32bppArgb);
                graphics = Graphics.FromImage(cursorImage);
                graphics.InterpolationMode = InterpolationMode.High;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                fillColor = Color.FromArgb(50, Color.Blue);
                lineColor = Color.FromArgb(100, Color.White);
                using (SolidBrush brush = new SolidBrush(fillColor))
                {
                    // The rectangle is diameter - 1 wide so the ellipse outline ends on the last
                    // pixel of the bitmap instead of being clipped.
                    graphics.FillEllipse(brush, new Rectangle(0, 0, diameter - 1, diameter - 1));
                }
                using (Pen pen = new Pen(lineColor))
                {
                    graphics.DrawEllipse(pen, new Rectangle(0, 0, diameter - 1, diameter - 1));
                }
                // Math.Round rounds halves to even. Diameter 15 gives 7.5 and center 8, while
                // diameter 13 gives 6.5 and center 6. The point passed to CreateCursor is then one
                // pixel further right and down.
                center = (int)Math.Round(diameter / 2d);
                imageBox.Cursor = CreateCursor(cursorImage, center + 1, center + 1);
                // The bitmap and its Graphics are disposed once CreateCursor has been called with
                // them; each branch that creates them does the same.
                cursorImage.Dispose();
                graphics.Dispose();
            }
            else if (tool == 2)
            {
                cursorImage = new Bitmap(diameter, diameter, PixelFormat.Format32bppArgb);
                graphics = Graphics.FromImage(cursorImage);
                graphics.InterpolationMode = InterpolationMode.High;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                fillColor = Color.FromArgb(70, Color.Red);
                lineColor = Color.FromArgb(100, Color.White);
                using (SolidBrush brush = new SolidBrush(fillColor))
                {
                    graphics.FillEllipse(brush, new Rectangle(0, 0, diameter - 1, diameter - 1));
                }
                using (Pen pen = new Pen(lineColor))
                {
                    graphics.DrawEllipse(pen, new Rectangle(0, 0, diameter - 1, diameter - 1));
                    // The X spans the middle half of the circle. For diameter 20, lineStart is 5
                    // and lineEnd is Round(14) = 14, giving diagonals from (5,5) to (14,14) and
                    // from (5,14) to (14,5).
                    int lineStart = (int)Math.Round(diameter / 4d);
                    int lineEnd = (int)Math.Round(diameter / 4d * 3d - 1d);
                    graphics.DrawLine(pen, lineStart, lineStart, lineEnd, lineEnd);
                    graphics.DrawLine(pen, lineStart, lineEnd, lineEnd, lineStart);
                }
                center = (int)Math.Round(diameter / 2d);
                imageBox.Cursor = CreateCursor(cursorImage, center + 1, center + 1);
                cursorImage.Dispose();
                graphics.Dispose();
            }
            else if (tool == 3)
            {
                cursorImage = new Bitmap(diameter, diameter, PixelFormat.Format32bppArgb);
                graphics = Graphics.FromImage(cursorImage);
                graphics.InterpolationMode = InterpolationMode.High;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                fillColor = Color.FromArgb(50, Color.Blue);
                lineColor = Color.FromArgb(100, Color.White);
                using (SolidBrush brush = new SolidBrush(fillColor))
                {
                    graphics.FillEllipse(brush, new Rectangle(0, 0, diameter - 1, diameter - 1));
                }
                using (Pen pen = new Pen(lineColor))
                {
                    graphics.DrawEllipse(pen, new Rectangle(0, 0, diameter - 1, diameter - 1));
                    // The inner ring has half the outer diameter. For diameter 20 it starts at 5
                    // with size Round(9) = 9, covering pixels 5 to 14.
                    int innerStart = (int)Math.Round(diameter / 4d);
                    int innerSize = (int)Math.Round(diameter / 2d - 1d);
                    graphics.DrawEllipse(pen, new Rectangle(innerStart, innerStart, innerSize, innerSize));
                }
                center = (int)Math.Round(diameter / 2d);
                imageBox.Cursor = CreateCursor(cursorImage, center + 1, center + 1);
                cursorImage.Dispose();
                graphics.Dispose();
            }
            else if (tool == 4)
            {
                cursorImage = new Bitmap(diameter, diameter, PixelFormat.Format32bppArgb);
                graphics = Graphics.FromImage(cursorImage);
                graphics.InterpolationMode = InterpolationMode.High;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                fillColor = Color.FromArgb(50, Color.Blue);
                lineColor = Color.FromArgb(100, Color.White);
                using (SolidBrush brush = new SolidBrush(fillColor))
                {
                    graphics.FillEllipse(brush, new Rectangle(0, 0, diameter - 1, diameter - 1));
                }
                using (Pen pen = new Pen(lineColor))
                {
                    graphics.DrawEllipse(pen, new Rectangle(0, 0, diameter - 1, diameter - 1));
                    // Both cross lines pass through diameter / 2 using integer division, which is
                    // 7 for diameter 15, and run across the full bitmap.
                    graphics.DrawLine(pen, diameter / 2, 0, diameter / 2, diameter);
                    graphics.DrawLine(pen, 0, diameter / 2, diameter, diameter / 2);
                }
                center = (int)Math.Round(diameter / 2d);
                imageBox.Cursor = CreateCursor(cursorImage, center + 1, center + 1);
                cursorImage.Dispose();
                graphics.Dispose();
            }
            else if (tool == 5)
            {
                // Kind 5 ignores the size when drawing and uses a copy of the brush panel's
                // background image with the fixed point 12,39. The size still has to be at least 1
                // to reach this branch.
                cursorImage = (Bitmap)brushPanel.BackgroundImage.Clone();
                imageBox.Cursor = CreateCursor(cursorImage, 12, 39);
                cursorImage.Dispose();
            }
            else if (tool == 6)
            {
                // The bitmap is 20 pixels larger than the offsets in each direction so a 20-pixel
                // cross fits at one corner. Size 30 and offsetY -15 give a 50 by 35 bitmap.
                int width = Math.Abs(size) + 20;
                int height = Math.Abs(offsetY) + 20;
                cursorImage = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                graphics = Graphics.FromImage(cursorImage);
                graphics.InterpolationMode = InterpolationMode.High;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                fillColor = Color.Black;
                lineColor = Color.White;
                int markX;
                int markY;
                using (SolidBrush lineBrush = new SolidBrush(fillColor))
                using (SolidBrush dotBrush = new SolidBrush(lineColor))
                {
                    // Each of the four sign cases puts the marker at one corner and the cursor
                    // point 10 pixels in from the opposite corner, so the marker appears at the
                    // pointer minus (size, offsetY). Tracing size 30 and offsetY -15: the marker
                    // is at (10,25) and the point at (40,10), so the marker shows 30 pixels left
                    // of and 15 below the pointer. With both offsets zero, the last case gives a
                    // 20 by 20 bitmap with marker and point both at (10,10).
                    if (size > 0)
                    {
                        if (offsetY > 0)
                        {
                            markX = 10;
                            markY = 10;
                            // The white dot, 10 pixels across, is drawn first. The black 20-pixel
                            // cross lines are then drawn over it, centered on the marker.
                            graphics.FillEllipse(dotBrush, new Rectangle(markX - 5, markY - 5, 10, 10));
                            graphics.FillRectangle(lineBrush, new Rectangle(0, 10, 20, 1));
                            graphics.FillRectangle(lineBrush, new Rectangle(10, 0, 1, 20));
                            imageBox.Cursor = CreateCursor(cursorImage, width - 10, height - 10);
                        }
                        else
                        {
                            markX = 10;
                            markY = Math.Abs(offsetY) + 10;
                            graphics.FillEllipse(dotBrush, new Rectangle(markX - 5, markY - 5, 10, 10));
                            graphics.FillRectangle(lineBrush, new Rectangle(0, markY, 20, 1));
                            graphics.FillRectangle(lineBrush, new Rectangle(10, markY - 10, 1, 20));
                            imageBox.Cursor = CreateCursor(cursorImage, width - 10, 10);
                        }
                    }
                    else
                    {
                        if (offsetY > 0)
                        {
                            markX = Math.Abs(size) + 10;
                            markY = 10;
                            graphics.FillEllipse(dotBrush, new Rectangle(markX - 5, markY - 5, 10, 10));
                            graphics.FillRectangle(lineBrush, new Rectangle(markX - 10, 10, 20, 1));
                            graphics.FillRectangle(lineBrush, new Rectangle(markX, 0, 1, 20));
                            imageBox.Cursor = CreateCursor(cursorImage, 10, height - 10);
                        }
                        else
                        {
                            markX = Math.Abs(size) + 10;
                            markY = Math.Abs(offsetY) + 10;
                            graphics.FillEllipse(dotBrush, new Rectangle(markX - 5, markY - 5, 10, 10));
                            graphics.FillRectangle(lineBrush, new Rectangle(markX - 10, markY, 20, 1));
                            graphics.FillRectangle(lineBrush, new Rectangle(markX, markY - 10, 1, 20));
                            imageBox.Cursor = CreateCursor(cursorImage, 10, 10);
                        }
                    }
                }
                cursorImage.Dispose();
                graphics.Dispose();
            }
        }

        /// <summary>
        /// This switches to the hand pointer only while the hand tool is selected. For other tools,
        /// the cursor built by BuildToolCursor is left alone.
        /// </summary>
        private void ShowHandCursor(object sender, EventArgs e)
        {
            if (RadioHandTool.Checked)
            {
                imageBox.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Uses the same guard as ShowHandCursor and restores the default pointer only when the
        /// hand tool is selected.
        /// </summary>
        private void ShowDefaultCursor(object sender, EventArgs e)
        {
            if (RadioHandTool.Checked)
            {
                imageBox.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the place-tool options and restores their selected index from the
        /// iWerkzeugZeichnen setting. It then builds a kind 4 cursor whose diameter is the selected
        /// item's Tag.
        /// </summary>
        private void SelectPlaceTool(object sender, EventArgs e)
        {
            ResetFillPanel();
            ShowDrawControls(false);
            ShowRedEyeControls(true);
            placeOptions.Visible = true;
            // The stored index must be valid for the list. ComboBox.SelectedIndex throws for
            // values outside -1 to Count - 1, and with -1 SelectedItem is null, so the cast on the
            // next line fails.
            placeOptions.SelectedIndex = PassbildPro.Properties.Settings.Default.iWerkzeugZeichnen;
            BuildToolCursor(4, ((ComboItem)placeOptions.SelectedItem).Tag, 0);
        }

        private void SelectPaintTool(object sender, EventArgs e)
        {
            // Storing the tool number is wrapped so a failing settings write does not stop the
            // panel switch below. The paint, copy and erase handlers write 1, 3 and 5.
            try
            {
                PassbildPro.Properties.Settings.Default.iAktWerkzeug = 1;
            }
            catch (Exception)
            {
            }
            // The paint handler hides the option groups and builds no cursor, so imageBox keeps
            // whatever cursor it had.
            ResetFillPanel();
            ShowRedEyeControls(false);
            ShowDrawControls(false);
            ShowCopyControls(false);
            deleteOptions.Visible = false;
        }

        private void SelectCopyTool(object sender, EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.iAktWerkzeug = 3;
            }
            catch (Exception)
            {
            }
            ResetFillPanel();
            ShowDrawControls(false);
            ShowRedEyeControls(false);
            ShowCopyControls(true);
            // The copy option index comes from iWerkzeugKopieren, and its Tag becomes the diameter
            // of a kind 3 (inner ring) cursor.
            copyOptions.SelectedIndex = PassbildPro.Properties.Settings.Default.iWerkzeugKopieren;
            BuildToolCursor(3, ((ComboItem)copyOptions.SelectedItem).Tag, 0);
        }

        private void SelectEraseTool(object sender, EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.iAktWerkzeug = 5;
            }
            catch (Exception)
            {
            }
            ResetFillPanel();
            ShowDrawControls(false);
            ShowRedEyeControls(false);
            ShowCopyControls(false);
            deleteOptions.Visible = true;
            // The erase option index comes from iWerkzeugLoeschen, and its Tag becomes the
            // diameter of a kind 2 (X) cursor. ApplyWarp reads the same deleteOptions item for its
            // brush size.
            deleteOptions.SelectedIndex = PassbildPro.Properties.Settings.Default.iWerkzeugLoeschen;
            BuildToolCursor(2, ((ComboItem)deleteOptions.SelectedItem).Tag, 0);
        }

        /// <summary>
        /// Compares the image and box aspect ratios and writes a margin into at most one of the two
        /// ref values; equal ratios leave both at 0, and incoming values are ignored. Tracing a 400
        /// by 200 image (ratio 2) in a 300 by 300 box (ratio 1): scaledWidth is 600 and offsetX is
        /// (600 - 300) / 2 / 2 = 75. That is half of the 150 pixels of height left over when the
        /// image fits the box width. imageBox.Image must be set, and a zero dimension makes the
        /// ratios infinite or NaN.
        /// </summary>
        private void ComputeCenteringOffsets(ref double offsetX, ref double offsetY)
        {
            offsetX = 0d;
            offsetY = 0d;
            double imageRatio = imageBox.Image.Width / (double)imageBox.Image.Height;
            double inverseRatio = imageBox.Image.Height / (double)imageBox.Image.Width;
            double boxRatio = imageBox.Width / (double)imageBox.Height;
            if (imageRatio > boxRatio)
            {
                double scaledWidth = imageBox.Height * imageRatio;
                offsetX = (scaledWidth - imageBox.Width) / imageRatio / 2d;
            }
            else
            {
                // A taller image mirrors this. A 200 by 400 image in a 300 by 300 box gives
                // scaledHeight 600 and offsetY 75, which is half of the unused width.
                double scaledHeight = imageBox.Width * inverseRatio;
                offsetY = (scaledHeight - imageBox.Height) / inverseRatio / 2d;
            }
        }

        /// <summary>
        /// Dispatches a mouse press to the selected tool, testing each tool in its own if. The left
        /// button starts the tool's action, and any other button with a drawing tool selected
        /// switches to the move cursor instead. Every exception in the handler is caught and
        /// discarded.
        /// </summary>
        private void OnCanvasMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Setting PrevX and PrevY to -1 marks that no earlier point exists. ApplyWarp's
                // first call of the press then draws a single dab instead of joining it to the end
                // of the last stroke.
                PrevX = -1d;
                PrevY = -1d;
                if (RadioHandTool.Checked)
                {
                    EnableMoveCursor();
                }

                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (RadioPlaceTool.Checked)
                    {
                        // The system pointer is hidden before the snapshot and stamp, and this
                        // handler does not show it again.
                        System.Windows.Forms.Cursor.Hide();
                        SaveSnapshot();
                        PlaceStamp(e.X, e.Y);
                    }

                    if (RadioEraseTool.Checked)
                    {
                        // The modifier test uses equality, so only Alt alone or Control alone
                        // counts; Alt plus Shift falls through. A LimeGreen ModeButton selects the
                        // same branch without any key.
                        Keys modifiers = System.Windows.Forms.Control.ModifierKeys;
                        if (modifiers == Keys.Alt || System.Windows.Forms.Control.ModifierKeys == Keys.Control || ModeButton.BackColor == Color.LimeGreen)
                        {
                            // This branch only sets cursorHidden and hands the press point to
                            // BeginStroke. It takes no snapshot and locks no bitmap.
                            cursorHidden = true;
                            BeginStroke(e.X, e.Y);
                        }
                        else if (AnchorX == 0d || AnchorY == 0d)
                        {
                            // If AnchorX or AnchorY is exactly 0, the press only shows this
                            // message and changes nothing else.
                            System.Windows.Forms.MessageBox.Show(StringDecoder.DecodeString("ProzessAbbruch"), StringDecoder.DecodeString("ProzessAbbruch"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // The snapshot is taken before the working clone is made. The clone is
                            // locked as 24-bit RGB for ReadWrite, its stride and first-scan
                            // pointer are kept in fields, and this handler does not unlock it.
                            SaveSnapshot();
                            WorkBitmap = (Bitmap)imageBox.Image.Clone();
                            WorkWidth = WorkBitmap.Width;
                            WorkHeight = WorkBitmap.Height;
                            LockedData = WorkBitmap.LockBits(new Rectangle(0, 0, WorkBitmap.Width, WorkBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                            Stride = LockedData.Stride;
                            ScanStart = LockedData.Scan0;
                            ContinueStroke(e.X, e.Y);
                            // After ContinueStroke, the kind 6 cursor is rebuilt from LastX and
                            // LastY, which BuildToolCursor treats as signed horizontal and
                            // vertical offsets.
                            BuildToolCursor(6, LastX, LastY);
                        }
                    }

                    if (RadioWarpTool.Checked)
                    {
                        // The warp path locks two buffers as 24-bit RGB: a clone of the shown
                        // image (sourceData) and OriginalImage itself (displayData). BlendBrushAt
                        // hands pointers into both to its worker, and ApplyWarp relocks only the
                        // clone.
                        SaveSnapshot();
                        sourceBitmap = (Bitmap)imageBox.Image.Clone();
                        workWidth = sourceBitmap.Width;
                        workHeight = sourceBitmap.Height;
                        sourceData = sourceBitmap.LockBits(new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        workStride = sourceData.Stride;
                        workScan0 = sourceData.Scan0;
                        displayData = OriginalImage.LockBits(new Rectangle(0, 0, OriginalImage.Width, OriginalImage.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        overlayStride = displayData.Stride;
                        overlayScan0 = displayData.Scan0;
                        ApplyWarp(e.X, e.Y);
                    }

                    if (RadioPaintTool.Checked)
                    {
                        // With fitToWindow set, the paint tool acts as a color picker, reading the
                        // screen pixel under the mouse into colorPanel. Otherwise it hides the
                        // pointer, saves a snapshot and passes the press to ComputeBrushPosition.
                        if (fitToWindow)
                        {
                            colorPanel.BackColor = GetScreenPixel(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
                        }
                        else
                        {
                            System.Windows.Forms.Cursor.Hide();
                            SaveSnapshot();
                            ComputeBrushPosition(e.X, e.Y);
                        }
                    }
                }
                else if (RadioWarpTool.Checked || RadioPlaceTool.Checked || RadioEraseTool.Checked || RadioPaintTool.Checked)
                {
                    EnableMoveCursor();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Used for the hand tool and for non-left presses with a drawing tool.
        /// </summary>
        private void EnableMoveCursor()
        {
            moveCursorActive = true;
            defaultCursorShown = false;
            imageBox.Cursor = System.Windows.Forms.Cursors.NoMove2D;
        }

        /// <summary>
        /// Maps a box point to image pixels, scales the placeOptions size the same way, and calls
        /// ApplyRegionEffect on the shown image. When OffsetX is zero, OffsetY is removed from y,
        /// and y is scaled by the image height over the box height minus both margins; x is scaled
        /// by the full widths. The other branch swaps the roles of x and y.
        /// </summary>
        private void PlaceStamp(int x, int y)
        {
            double size = ((ComboItem)placeOptions.SelectedItem).Tag;

            double pointX = x - 1;
            double pointY = y - 1;
            double scale;
            double relativeSize;
            double imageUnit;

            if (OffsetX == 0d)
            {
                pointY -= OffsetY;
                pointY *= imageBox.Image.Height / (imageBox.Height - OffsetY * 2d);
                pointX = pointX * imageBox.Image.Width / imageBox.Width;
                // The size becomes a percentage of the usable box height, then the same percentage
                // of the image height. For Tag 20, box height 500 and OffsetY 50: scale is 4 and
                // relativeSize 5. An image height of 1000 then gives imageUnit 10 and a size of 50
                // pixels.
                scale = (imageBox.Height - OffsetY * 2d) / 100d;
                relativeSize = size / scale;
                imageUnit = imageBox.Image.Height / 100d;
                size = imageUnit * relativeSize;
            }
            else
            {
                pointX -= OffsetX;
                pointX *= imageBox.Image.Width / (imageBox.Width - OffsetX * 2d);
                pointY = pointY * imageBox.Image.Height / imageBox.Height;
                scale = (imageBox.Width - OffsetX * 2d) / 100d;
                relativeSize = size / scale;
                imageUnit = imageBox.Image.Width / 100d;
                size = imageUnit * relativeSize;
            }

            // Only values below 0.9 are rejected, which drops presses in the left or top margin;
            // no upper bound is tested here.
            if (pointX < 0.9 || pointY < 0.9)
            {
                return;
            }

            // The coordinates are rounded to whole pixels, while size keeps its fraction.
            pointX = Math.Round(pointX);
            pointY = Math.Round(pointY);
            ApplyRegionEffect((Bitmap)imageBox.Image, pointX, pointY, size);
        }

        /// <summary>
        /// Places one warp dab at the mapped point and fills the gap to the previous dab of the
        /// same press. It then shows the modified clone and locks a fresh clone for the next call.
        /// The box-to-image mapping matches PlaceStamp with the branches in the opposite order, and
        /// the size comes from deleteOptions. It relies on sourceBitmap, sourceData and the overlay
        /// lock set up by OnCanvasMouseDown.
        /// </summary>
        private void ApplyWarp(int x, int y)
        {
            double size = ((ComboItem)deleteOptions.SelectedItem).Tag;

            double pointX = x - 1;
            double pointY = y - 1;
            double scale;
            double relativeSize;
            double imageUnit;
            if (OffsetX != 0d)
            {
                pointX -= OffsetX;
                pointX *= imageBox.Image.Width / (imageBox.Width - OffsetX * 2d);
                pointY = pointY * imageBox.Image.Height / imageBox.Height;
                scale = (imageBox.Width - OffsetX * 2d) / 100d;
                relativeSize = size / scale;
                imageUnit = imageBox.Image.Width / 100d;
                size = imageUnit * relativeSize;
            }
            else
            {
                pointY -= OffsetY;
                pointY *= imageBox.Image.Height / (imageBox.Height - OffsetY * 2d);
                pointX = pointX * imageBox.Image.Width / imageBox.Width;
                scale = (imageBox.Height - OffsetY * 2d) / 100d;
                relativeSize = size / scale;
                imageUnit = imageBox.Image.Height / 100d;
                size = imageUnit * relativeSize;
            }
            if (pointX < 0.9 || pointY < 0.9)
            {
                return;
            }

            BlendBrushAt(pointX, pointY, size);
            // A PrevX or PrevY above zero means an earlier dab exists. The gap is filled one pixel
            // at a time along the longer axis, starting from the smaller coordinate. Tracing Prev
            // (10,10) to (20,14): distanceX is 10, distanceY 4, slope 0.4 and intercept Round(6) =
            // 6. Dabs land at x 10 to 19 with y = Round(0.4x + 6), so x 15 gives 12 and x 19 gives
            // 14.
            if (PrevX > 0d || PrevY > 0d)
            {
                int distanceX = (int)Math.Abs(PrevX - pointX);
                int distanceY = (int)Math.Abs(PrevY - pointY);
                // The slope is infinite for a purely vertical move, and the vertical loops then
                // use PrevX. It is NaN when the point repeats, but the distances are then zero, so
                // no loop runs.
                double slope = (pointY - PrevY) / (pointX - PrevX);
                int intercept = (int)Math.Round(PrevY - slope * PrevX);

                if (distanceX > distanceY)
                {
                    if (pointX >= PrevX)
                    {
                        for (int step = 0; step < distanceX; step++)
                        {
                            int stepY = (int)Math.Round(slope * (PrevX + step) + intercept);
                            BlendBrushAt(PrevX + step, stepY, size);
                        }
                    }
                    else
                    {
                        for (int step = 0; step < distanceX; step++)
                        {
                            int stepY = (int)Math.Round(slope * (pointX + step) + intercept);
                            BlendBrushAt(pointX + step, stepY, size);
                        }
                    }
                }
                else if (pointY >= PrevY)
                {
                    for (int step = 0; step < distanceY; step++)
                    {
                        int stepX = double.IsInfinity(slope) ? (int)Math.Round(PrevX) : (int)Math.Round((PrevY + step - intercept) / slope);
                        BlendBrushAt(stepX, PrevY + step, size);
                    }
                }
                else
                {
                    for (int step = 0; step < distanceY; step++)
                    {
                        int stepX = double.IsInfinity(slope) ? (int)Math.Round(PrevX) : (int)Math.Round((pointY + step - intercept) / slope);
                        BlendBrushAt(stepX, pointY + step, size);
                    }
                }
            }

            // The current point becomes the start of the next segment.
            PrevX = pointX;
            PrevY = pointY;
            try
            {
                // The clone is unlocked before it is copied for display. A failing unlock is
                // ignored and the rest still runs.
                try
                {
                    sourceBitmap.UnlockBits(sourceData);
                }
                catch (Exception)
                {
                }

                // The shown image is replaced by a copy of the worked clone, the old image goes to
                // ReleaseShownImage, and the clone is disposed. Refresh repaints at once, then a
                // new clone of the shown image is locked, so each call works on the latest result.
                Image oldImage = imageBox.Image;
                imageBox.Image = (Bitmap)sourceBitmap.Clone();
                ReleaseShownImage(oldImage);
                if (sourceBitmap != null)
                    sourceBitmap.Dispose();

                imageBox.Refresh();
                sourceBitmap = (Bitmap)imageBox.Image.Clone();
                sourceData = sourceBitmap.LockBits(new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                workStride = sourceData.Stride;
                workScan0 = sourceData.Scan0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the square of side Round(size) centered on (x, y) from OriginalImage into the
        /// same square of target, then repaints imageBox at once. Tracing x 100, y 50 and size 21:
        /// half is 10.5, and halves round to even, so left is Round(89.5) = 90 and top is
        /// Round(39.5) = 40.
        /// </summary>
        private void DrawOverlayStamp(Image target, double x, double y, double size)
        {
            double half = size / 2d;
            Graphics graphics = Graphics.FromImage(target);
            int side = (int)Math.Round(size);
            int left = (int)Math.Round(x - half);
            int top = (int)Math.Round(y - half);
            Rectangle area = new Rectangle(left, top, side, side);
            graphics.DrawImage(OriginalImage, area, area, GraphicsUnit.Pixel);
            imageBox.Invalidate();
            imageBox.Update();
        }

        /// <summary>
        /// Describes one circular dab as a BrushJob and runs BrushWorker.ProcessRow over its rows,
        /// using the buffers locked at workScan0 and overlayScan0. The box is the brush square
        /// padded by 3 pixels on each side. For x 50 and size 10 it runs from StartX 42 to EndX 58.
        /// </summary>
        private unsafe void BlendBrushAt(double x, double y, double size)
        {
            BrushJob job = new BrushJob();
            job.Owner = this;
            job.StartX = (int)Math.Round(x - size / 2d) - 3;
            job.EndX = (int)Math.Round(x + size / 2d) + 3;
            job.StartY = (int)Math.Round(y - size / 2d) - 3;
            int endY = (int)Math.Round(y + size / 2d) + 3;
            job.Radius = size / 2d;
            job.CenterY = (int)x;
            job.CenterX = (int)y;
            // This simplifies to 1 / (Radius + 1), so size 18 gives Radius 9 and Falloff 0.1.
            job.Falloff = 100d / (job.Radius + 1d) / 100d;
            try
            {
                BrushWorker worker = new BrushWorker();
                worker.Settings = job;
                // Channels receives the image width in pixels, so Channels * 3 is the row length
                // in bytes for 24-bit pixels.
                worker.Channels = workWidth;
                worker.SourcePixels = (byte*)(void*)workScan0;
                worker.TargetPixels = (byte*)(void*)overlayScan0;
                // padding is the count of filler bytes at the end of each row, so StartY rows of
                // Channels * 3 + padding bytes equal StartY * workStride. For width 101, stride
                // 304, StartY 10 and StartX 5, both pointers move by 3030 + 10 + 15 = 3055 = 10 *
                // 304 + 15. Both pointers use the working buffer's stride.
                int padding = workStride - worker.Channels * 3;
                worker.SourcePixels += (long)(job.StartY * worker.Channels) * 3 + (long)job.StartY * padding;
                worker.TargetPixels += (long)(job.StartY * worker.Channels) * 3 + (long)job.StartY * padding;
                worker.SourcePixels += (long)job.StartX * 3;
                worker.TargetPixels += (long)job.StartX * 3;
                // Parallel.For calls ProcessRow once for each row from StartY to endY - 1,
                // possibly on several threads at once; endY is exclusive. Any exception, including
                // the AggregateException that Parallel.For raises, is caught and ignored.
                Parallel.For(job.StartY, endY, worker.ProcessRow);
            }
            catch (Exception)
            {
            }
        }
    }
}
