/*
 * Loads a photo into the editor and moves it around inside the editor panel. Opening a file starts
 * a background thread, which hands the real load back to the UI thread through Invoke. The loaded
 * bitmap is rotated by its EXIF orientation, capped at maxPixelSize and stored as sourceImage,
 * then shown in previewBox on a square canvas sized to its diagonal. Holding an arrow or magnifier
 * button sets moveDirection and enables scrollTimer, and each tick pans or resizes previewBox
 * until the button is released. Thumbnail slot buttons swap the current view with a stored
 * ViewState; orientation changes, pan presses, Alt zoom presses, drag starts and new loads call
 * PushHistory before they change state.
 */
namespace ImageEditor
{
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Leaves portrait only when imageMode is non-zero and portrait is on. The history entry is
        /// pushed before isPortrait changes, so it records the earlier layout.
        /// </summary>
        private void OnFirstModeClicked(object sender, System.EventArgs e)
        {
            if (imageMode != 0)
            {
                if (isPortrait)
                {
                    this.PushHistory();
                    isPortrait = false;
                    this.ApplyLayout();
                }
            }
        }

        /// <summary>
        /// Uses the same guard and steps as OnFirstModeClicked: mode 0, or a layout that is already
        /// non-portrait, leaves everything untouched.
        /// </summary>
        private void OnSecondModeClicked(object sender, System.EventArgs e)
        {
            if (imageMode != 0)
            {
                if (isPortrait)
                {
                    this.PushHistory();
                    isPortrait = false;
                    this.ApplyLayout();
                }
            }
        }

        /// <summary>
        /// Turns portrait on whatever imageMode is. A second click while portrait is already on
        /// does nothing, so no duplicate history entry is pushed.
        /// </summary>
        private void OnPortraitClicked(object sender, System.EventArgs e)
        {
            if (!isPortrait)
            {
                this.PushHistory();
                isPortrait = true;
                this.ApplyLayout();
            }
        }

        /// <summary>
        /// Uses the same guard as OnPortraitClicked, so checking an already active portrait option
        /// adds no history entry.
        /// </summary>
        private void OnPortraitChecked(object sender, System.EventArgs e)
        {
            if (!isPortrait)
            {
                this.PushHistory();
                isPortrait = true;
                this.ApplyLayout();
            }
        }

        /// <summary>
        /// Highlighted state: light green with a single border. ResetBottomPanel restores white
        /// with no border.
        /// </summary>
        private void HighlightBottomPanel(object sender, System.EventArgs e)
        {
            bottomBorderPanel.BackColor = System.Drawing.Color.LightGreen;
            bottomBorderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        private void ResetBottomPanel(object sender, System.EventArgs e)
        {
            bottomBorderPanel.BackColor = System.Drawing.Color.White;
            bottomBorderPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        /// <summary>
        /// Top panel counterpart of the highlight and reset pair for the bottom panel.
        /// </summary>
        private void HighlightTopPanel(object sender, System.EventArgs e)
        {
            topBorderPanel.BackColor = System.Drawing.Color.LightGreen;
            topBorderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        private void ResetTopPanel(object sender, System.EventArgs e)
        {
            topBorderPanel.BackColor = System.Drawing.Color.White;
            topBorderPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        /// <summary>
        /// Hovering deepens the panel to LimeGreen. Leaving returns it to LightGreen, the highlight
        /// colour, not the White that ResetTopPanel sets.
        /// </summary>
        private void OnTopPanelMouseEnter(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            topBorderPanel.BackColor = System.Drawing.Color.LimeGreen;
        }

        private void OnTopPanelMouseLeave(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            topBorderPanel.BackColor = System.Drawing.Color.LightGreen;
        }

        /// <summary>
        /// Same hover pair as for the top panel, applied to bottomBorderPanel.
        /// </summary>
        private void OnBottomPanelMouseEnter(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bottomBorderPanel.BackColor = System.Drawing.Color.LimeGreen;
        }

        private void OnBottomPanelMouseLeave(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bottomBorderPanel.BackColor = System.Drawing.Color.LightGreen;
        }

        /// <summary>
        /// Runs after the form has closed. Mode and orientation are written first, and SaveSettings
        /// sits outside the try, so it still runs if one of the assignments throws.
        /// </summary>
        private void SaveUserSettings(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.BildModus = imageMode;
                PassbildPro.Properties.Settings.Default.HochFormat = isPortrait;

                // Only Normal (stored as 0) and Maximized (stored as 1) are written. A minimized
                // window leaves the previously stored WindowState as it was.
                if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                    PassbildPro.Properties.Settings.Default.WindowState = 0;
                if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    PassbildPro.Properties.Settings.Default.WindowState = 1;
            }
            catch
            {
            }

            SaveSettings();
        }

        private void OnOpenRequested(object sender, System.EventArgs e)
        {
            // Focus moves to the editor panel before the dialog opens, so it has focus again once
            // the dialog closes.
            editorPanel.Focus();
            this.OpenImageFile();
        }

        private void OpenImageFile()
        {
            // isBusy is set by InvokeLoadImage on the loader thread. A request that arrives while
            // a load is being marshalled to the UI thread returns here at once.
            if (isBusy)
                return;

            // -1 means no known orientation. ApplyExifRotation acts only on values above zero, so
            // the orientation of the previous photo cannot affect the new one.
            exifOrientation = -1;
            try
            {
                try
                {
                    // If reading the stored folder throws, the dialog keeps its previous
                    // InitialDirectory.
                    imageOpenDialog.InitialDirectory = PassbildPro.Properties.Settings.Default.LadePfad;
                }
                catch
                {
                }

                // Clearing FileName stops the previous selection from being preselected.
                imageOpenDialog.FileName = "";

                if (imageOpenDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The form is repainted after the dialog closes and before the load starts on
                    // another thread.
                    this.Focus();
                    this.Refresh();
                    // The new thread only unpacks ImageLoadArgs and passes the load back to the UI
                    // thread, so this handler returns right away. The second argument passes true
                    // as the cache flag.
                    System.Threading.ParameterizedThreadStart thread = new System.Threading.ParameterizedThreadStart(this.RunLoadImageThread);
                    System.Threading.Thread thMain = new System.Threading.Thread(thread);
                    thMain.Start(new ImageLoadArgs(imageOpenDialog.FileName, true));
                    return;
                }
                else
                {
                    // On cancel only the focus is restored, and nothing is loaded.
                    editorPanel.Focus();
                }
            }
            catch (System.Exception)
            {
                // If showing the dialog or starting the thread fails, the cursor is reset, an
                // error box is shown and any image in the preview is cleared.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show("", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                editorPanel.Focus();
                if (previewBox.Image != null)
                {
                    previewBox.Image = null;
                }
            }
        }

        /// <summary>
        /// Entry point of the loader thread. state must be an ImageLoadArgs, or the cast throws on
        /// this thread.
        /// </summary>
        private void RunLoadImageThread(object state)
        {
            ImageLoadArgs args;
            args = (ImageLoadArgs)state;
            this.InvokeLoadImage(args.Text, args.Flag);
        }

        /// <summary>
        /// Runs on the loader thread. It fills an ImageLoadWorker and sets isBusy, then Invoke
        /// blocks this thread until worker.Run has finished on the UI thread, where the controls
        /// may safely be changed.
        /// </summary>
        private void InvokeLoadImage(string filePath, bool refreshCache)
        {
            ImageLoadWorker worker = new ImageLoadWorker();

            worker.Owner = this;
            worker.FilePath = filePath;
            worker.RefreshCache = refreshCache;

            isBusy = true;
            this.Invoke(new System.Windows.Forms.MethodInvoker(worker.Run));
        }

        /// <summary>
        /// Loads the file through BitmapConversion.LoadBitmap with maxPixelSize as the cap, which
        /// replaces the bitmap argument set on the task. task.Apply then runs on the UI thread. The
        /// method returns true whenever it completes, and exceptions from loading or Invoke reach
        /// the caller.
        /// </summary>
        private bool TryLoadScaledImage(System.Drawing.Bitmap bitmap, string filePath, bool refreshCache)
        {

            BitmapDisplayTask task;

            task = new BitmapDisplayTask();
            task.Owner = this;
            task.Bitmap = bitmap;
            task.Bitmap = BitmapConversion.LoadBitmap(filePath, maxPixelSize);

            this.Invoke(new System.Windows.Forms.MethodInvoker(task.Apply));
            return true;
        }

        /// <summary>
        /// Writes a thumbnail of the given width with the aspect ratio kept. Example: a 4000x3000
        /// bitmap at width 200 gives onePercent 40 and percent 5, so height is 30 x 5 = 150. Any
        /// failure is swallowed, so nothing is written and no error reaches the caller.
        /// </summary>
        private void SaveThumbnail(System.Drawing.Bitmap bitmap, string filePath, int width)
        {

            try
            {
                double onePercent, percent;
                int height;
                onePercent = bitmap.Width / 100f;
                percent = width / onePercent;

                height = (int)System.Math.Round(bitmap.Height / 100f * percent);

                System.Drawing.Bitmap thumbnail;
                thumbnail = (System.Drawing.Bitmap)bitmap.GetThumbnailImage(width, height, null, System.IntPtr.Zero);

                if ((thumbnail != null))
                {
                    thumbnail.Save(filePath);
                }

                thumbnail.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the upper four bits as a value from 0 to 15. For 0xA7 the result is 10.
        /// </summary>
        private int GetHighNibble(byte value)
        {
            int result;
            result = value >> 4;
            return result;
        }

        /// <summary>
        /// Returns the lower four bits through modulo 16, as a value from 0 to 15. For 0xA7 the
        /// result is 7.
        /// </summary>
        private int GetLowNibble(byte value)
        {
            int result;
            result = value % 16;
            return result;
        }

        /// <summary>
        /// Returns the bitmap unchanged when both sides are at most maxSize. Otherwise it returns a
        /// new bitmap whose longer side is maxSize, with the resolution adjusted so the physical
        /// height stays the same. The input is not disposed here. After an exception, HandleError
        /// is called and whichever bitmap the variable holds at that point is returned.
        /// </summary>
        private System.Drawing.Bitmap ResizeToFit(System.Drawing.Bitmap bitmap, int maxSize)
        {

            double heightCm;
            bool tooLarge;
            int newWidth, newHeight;
            System.Drawing.Bitmap resized;
            System.Drawing.Graphics graphics;

            try
            {
                // Physical height in centimetres (pixels / dpi x 2.54). It is computed before
                // bitmap is replaced, so it describes the original: 3000 px at 300 dpi gives 25.4
                // cm.
                heightCm = (double)bitmap.Height / (double)bitmap.VerticalResolution * 2.54;

                if (bitmap.Width > maxSize || bitmap.Height > maxSize)
                {
                    tooLarge = true;
                }
                else
                {
                    tooLarge = false;
                }

                if (tooLarge == true)
                {
                    newWidth = 0;
                    newHeight = 0;

                    // The expression for the longer side reduces to maxSize. Example: 4000x3000
                    // with maxSize 1000 gives 40 x 25 = 1000 wide, then 1000 x 0.75 = 750 high.
                    // Square images take the height branch.
                    if (bitmap.Width > bitmap.Height)
                    {
                        newWidth = (int)((double)bitmap.Width / 100d * ((double)maxSize * 100d / (double)bitmap.Width));

                        newHeight = (int)((double)newWidth * ((double)bitmap.Height / (double)bitmap.Width));
                    }
                    else
                    {
                        newHeight = (int)((double)bitmap.Height / 100d * ((double)maxSize * 100d / (double)bitmap.Height));

                        newWidth = (int)((double)newHeight * ((double)bitmap.Width / (double)bitmap.Height));
                    }

                    // The source is drawn into the new bitmap with high-quality bicubic
                    // interpolation. The Graphics object is released once bitmap points at the
                    // result.
                    resized = new System.Drawing.Bitmap(newWidth, newHeight);
                    graphics = System.Drawing.Graphics.FromImage(resized);
                    {
                        graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                        graphics.DrawImage(bitmap, new System.Drawing.Rectangle(0, 0, newWidth, newHeight), new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.GraphicsUnit.Pixel);
                        bitmap = resized;
                    }
                    graphics.Dispose();

                    float resolution;
                    // The new dpi keeps heightCm. Example: 750 x 2.54 / 25.4 = 75 dpi, which is
                    // the original 300 dpi scaled by 750/3000.
                    resolution = (float)((double)bitmap.Height * 2.54 / heightCm);

                    bitmap.SetResolution(resolution, resolution);
                }
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
            return bitmap;
        }

        /// <summary>
        /// Installs a freshly loaded bitmap as the editing source. The steps run in this order:
        /// EXIF rotation, size cap, canvas layout, preview setup, settings update, first render,
        /// then slider and position setup. Intermediate copies are disposed after they are cloned,
        /// and any failure goes to HandleError.
        /// </summary>
        private void ApplyLoadedImage(System.Drawing.Bitmap bitmap)
        {
            try
            {
                double scale, heightPercent, widthPercent;
                int sliderValue, scaledHeight, scaledWidth;

                try
                {
                    System.Drawing.Imaging.PropertyItem[] items;
                    int index;
                    // If exifItems is null, the loop throws and the empty catch skips rotation, so
                    // the bitmap stays as loaded.
                    items = this.exifItems;
                    index = 0;

                    for (; index < items.Length; index += 1)
                    {

                        System.Drawing.Imaging.PropertyItem item;
                        item = items[(index)];
                        if (item.Id == 274) // Orientation
                        {
                            // Each Orientation item sets exifOrientation from the first byte of
                            // its value. ApplyExifRotation then replaces bitmap with a rotated
                            // clone.
                            this.exifOrientation = item.Value[0];
                            bitmap = this.ApplyExifRotation(bitmap);
                        }
                    }
                }
                catch
                {
                }

                // History is pushed before the image is replaced. The preview is hidden and moved
                // to the origin while its image, size and position are rebuilt below.
                this.PushHistory();
                previewBox.Visible = false;
                previewBox.Location = new System.Drawing.Point(0, 0);

                // Uses the same fit rule as ResizeToFit, but through the Bitmap(image, width,
                // height) constructor and without changing the resolution. Example: 5000x2000 with
                // maxPixelSize 2500 becomes 2500x1000.
                if (bitmap.Width > maxPixelSize || bitmap.Height > maxPixelSize)
                {
                    int newWidth = 0;
                    int newHeight = 0;
                    System.Drawing.Bitmap resized;
                    if (bitmap.Width > bitmap.Height)
                    {
                        newWidth = (int)(bitmap.Width / 100d * (maxPixelSize * 100d / bitmap.Width));

                        newHeight = (int)(newWidth * ((double)bitmap.Height / (double)bitmap.Width));
                    }
                    else
                    {
                        newHeight = (int)(bitmap.Height / 100d * (maxPixelSize * 100d / bitmap.Height));

                        newWidth = (int)(newHeight * ((double)bitmap.Width / (double)bitmap.Height));
                    }

                    // The resized result is cloned and the intermediate disposed, so bitmap ends
                    // up as a separate object.
                    resized = new System.Drawing.Bitmap(bitmap, newWidth, newHeight);
                    bitmap = (System.Drawing.Bitmap)resized.Clone();
                    resized.Dispose();
                }
                else
                {
                    // Images within the cap are copied too, so the Dispose call further down acts
                    // on this copy and not on the incoming object.
                    System.Drawing.Bitmap copy;
                    copy = new System.Drawing.Bitmap(bitmap);
                    bitmap = (System.Drawing.Bitmap)copy.Clone();
                    copy.Dispose();
                }

                // sourceImage must be set before UpdateCanvasLayout, which reads its width and
                // height to size the canvas.
                this.sourceImage = (System.Drawing.Bitmap)bitmap.Clone();

                this.UpdateCanvasLayout();

                // The preview gets its own clone, and then the local copy is released. sourceImage
                // and previewBox.Image are separate objects.
                previewBox.Image = (System.Drawing.Bitmap)bitmap.Clone();
                bitmap.Dispose();

                // The preview box takes the square canvas size, so a rotated image has room inside
                // it.
                previewBox.Width = this.canvasSize;
                previewBox.Height = this.canvasSize;

                // The mask overlay is stretched over the whole editor panel.
                maskOverlay.Width = editorPanel.Width;
                maskOverlay.Height = editorPanel.Height;
                this.EnableControls();

                try
                {
                    if (imageOpenDialog.FileName != null)
                    {
                        // The folder of the chosen file becomes the starting directory for the
                        // next open. Failures are ignored.
                        PassbildPro.Properties.Settings.Default.LadePfad = System.IO.Path.GetDirectoryName(imageOpenDialog.FileName);

                    }
                }
                catch
                {
                }

                // Settings are saved, then rotation and the resize flag are reset before the first
                // render.
                SaveSettings();
                rotationAngle = 0f;
                isResized = false;
                try
                {
                    rotationAngle = 0f;
                    // If the first render fails, an error box is shown and the method returns with
                    // the preview hidden, skipping the slider and position setup below.
                    RenderRotatedPhoto(true, false);
                }
                catch (System.Exception)
                {
                    previewBox.Visible = true;
                    waitLabel.Visible = false;

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    editorPanel.Focus();
                    previewBox.Visible = false;
                    return;
                }

                // The frame fills the panel height, and the zoom-out button sits on its bottom
                // edge. The slider fills the space from its own top down to half the zoom button's
                // height above that edge.
                imageFrame.Height = editorPanel.Height;
                zoomOutButton.Location = new System.Drawing.Point(zoomOutButton.Location.X, imageFrame.Height - zoomOutButton.Height);
                sizeTrackBar.Height = imageFrame.Height - sizeTrackBar.Location.Y - (zoomOutButton.Height / 2);

                sizeTrackBar.Maximum = maxZoom;
                sizeTrackBar.Minimum = minWidth;


                // heightPercent is how far, in percent, the canvas exceeds the image height,
                // raised by 8 percent; scaledHeight grows the panel height by that share. Example:
                // an 800x600 image has canvas 1020, giving (1020-600)/6 = 70, then x 1.08 = 75.6.
                // A 500 px panel then gives 500 + 5 x 75.6 = 878.
                heightPercent = (this.canvasSize - sourceImage.Height) / (double)(this.sourceImage.Height / 100f);
                heightPercent *= 1.08;

                scaledHeight = (int)System.Math.Round(editorPanel.Height + (editorPanel.Height / 100f * heightPercent));

                // The width term adds 1 before the 1.08 factor. Same example: (1020-800)/8 + 1 =
                // 28.5, then x 1.08 = 30.78. A 600 px panel then gives round(784.68) = 785.
                widthPercent = (this.canvasSize - sourceImage.Width) / (this.sourceImage.Width / 100f) + 1;
                widthPercent *= 1.08;

                scaledWidth = (int)System.Math.Round(editorPanel.Width + (editorPanel.Width / 100f * widthPercent));

                // The larger of the two scaled sizes becomes sliderValue, here 878 from the
                // height. On a tie the width branch wins.
                if (scaledHeight > scaledWidth)
                {
                    scale = heightPercent;
                    sliderValue = scaledHeight;
                }
                else
                {
                    scale = widthPercent;
                    sliderValue = scaledWidth;
                }

                try
                {
                    // The slider is first set to Maximum, and sliderValue + 1 replaces it only
                    // when sliderValue is within range. If sliderValue equals Maximum, the + 1
                    // falls outside the range, TrackBar throws, and the empty catch keeps Maximum.
                    sizeTrackBar.Value = sizeTrackBar.Maximum;

                    if (sliderValue >= sizeTrackBar.Minimum && sliderValue <= sizeTrackBar.Maximum)
                    {
                        sizeTrackBar.Value = sliderValue + 1;
                    }
                }
                catch
                {
                }


                // Centres the canvas-sized preview on the panel with a small shift up and left.
                // Math.Round rounds halves to even, so a 1020 px box in a 600x500 panel lands at X
                // = round(-211.5) = -212 and Y = round(-260.5) = -260.
                previewBox.Location = new System.Drawing.Point((int)System.Math.Round(((double)(previewBox.Width - editorPanel.Width) / 2f * -1f) - 1.5), (int)System.Math.Round(((double)(previewBox.Height - editorPanel.Height) / 2f * -1f) - 0.5));


                // The freshly loaded image counts as unmodified.
                imageModified = false;
                editorPanel.Focus();
            }
            catch (System.Exception exc)
            {
                this.HandleError(exc);
            }
        }

        /// <summary>
        /// Handles only EXIF orientations 6 (rotate 90 degrees clockwise) and 8 (rotate 270
        /// degrees). Any other value, mirrored ones included, returns the bitmap unchanged. For 6
        /// and 8 the incoming object is rotated in place, cloned and then disposed, so the caller
        /// must switch to the returned bitmap.
        /// </summary>
        private System.Drawing.Bitmap ApplyExifRotation(System.Drawing.Bitmap bitmap)
        {
            bool hasOrientation;
            try
            {
                hasOrientation = this.exifOrientation > 0;
                if (hasOrientation)
                {
                    switch (this.exifOrientation)
                    {
                        case 6:

                            System.Drawing.Image rotatedRight;
                            rotatedRight = bitmap;
                            rotatedRight.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                            bitmap = (System.Drawing.Bitmap)rotatedRight.Clone();
                            rotatedRight.Dispose();

                            break;
                        case 8:

                            System.Drawing.Image rotatedLeft;
                            rotatedLeft = bitmap;
                            rotatedLeft.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                            bitmap = (System.Drawing.Bitmap)rotatedLeft.Clone();
                            rotatedLeft.Dispose();

                            break;
                    }
                }
            }
            catch
            {
            }

            return bitmap;
        }

        /// <summary>
        /// Sizes a square canvas to the image diagonal plus the margin, which is the widest extent
        /// the image covers at any rotation angle, and centres the image on it. Example: 800x600
        /// gives canvasSize 1020, canvasCenter 510, and offsets 110 and 210.
        /// </summary>
        private void UpdateCanvasLayout()
        {
            int margin = 20; // abstand 

            canvasSize = (int)(System.Math.Sqrt(sourceImage.Width * sourceImage.Width + sourceImage.Height * sourceImage.Height) + margin);
            canvasCenter = (int)System.Math.Round(canvasSize / 2f);
            imageOffsetX = (int)System.Math.Round((canvasSize - sourceImage.Width) / 2f);
            imageOffsetY = (int)System.Math.Round((canvasSize - sourceImage.Height) / 2f);
        }

        /// <summary>
        /// Takes ownership of the argument: a clone becomes sourceImage, the canvas layout is
        /// recomputed, and the argument is disposed, so callers must not draw from it afterwards.
        /// If the clone itself fails, sourceImage keeps its previous value and the error goes to
        /// HandleError.
        /// </summary>
        private void SetSourceImage(System.Drawing.Bitmap bitmap)
        {
            try
            {
                sourceImage = (System.Drawing.Bitmap)bitmap.Clone();
                this.UpdateCanvasLayout();

                bitmap.Dispose();
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Each thumbnail button's Tag holds its slot index in ThumbnailViews. A filled slot is
        /// swapped with the current view when an image is loaded, or simply restored when none is.
        /// An empty slot stores the current view if the preview is visible. Failures inside are
        /// swallowed, but the slot panel refresh and the cursor reset after the try always run.
        /// </summary>
        private void OnThumbnailClicked(object sender, System.EventArgs e)
        {
            editorPanel.Focus();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                System.Windows.Forms.Button button;
                int index;
                button = (System.Windows.Forms.Button)sender;
                // A null Tag converts to 0. An index outside ThumbnailViews throws into the outer
                // catch.
                index = System.Convert.ToInt32(button.Tag);

                if (ThumbnailViews[index].Picture.Image != null)
                {
                    if (sourceImage != null)
                    {
                        System.Drawing.Bitmap picture;
                        // AcquireImage supplies the picture for the current view. When it returns
                        // null, the whole swap is skipped.
                        picture = this.AcquireImage();

                        if (picture != null)
                        {
                            ViewState state;

                            // A history entry is added only when there are unsaved changes.
                            if (hasUnsavedChanges)
                            {
                                this.PushHistory();
                            }

                            state = new ViewState();

                            // The slot's stored Info is copied into the local state before the
                            // same Info object is passed to CaptureViewState for the current view.
                            // The order of these two steps decides which view ends up where.
                            this.CopyViewState(ThumbnailViews[index].Info, ref state);

                            ThumbnailViews[index].Picture.Image = picture;
                            this.CaptureViewState(ThumbnailViews[index].Info);

                            // If the stored view used the other orientation, the layout is
                            // switched first, using the three-argument ApplyLayout with every flag
                            // false.
                            if (isPortrait != state.KeepAspect)
                            {
                                isPortrait = state.KeepAspect;
                                ApplyLayout(false, false, false);
                            }

                            // Layout is suspended and the mask hidden while the stored size,
                            // position and rotationAngle (taken from state.Zoom) are applied. A
                            // failed render is ignored and the restore continues.
                            previewBox.SuspendLayout();

                            SetSourceImage(state.Bitmap);
                            maskOverlay.Visible = false;

                            previewBox.Width = state.Width;
                            previewBox.Height = state.Height;
                            previewBox.Location = new System.Drawing.Point(state.X, state.Y);
                            rotationAngle = state.Zoom;
                            try
                            {
                                RenderRotatedPhoto();
                            }
                            catch (System.Exception)
                            {
                            }

                            ApplyLayout();

                            maskOverlay.Visible = true;

                            this.UpdateProgressValue();

                            previewBox.ResumeLayout();

                            state.Bitmap.Dispose();
                        }
                    }
                    else if (ThumbnailViews[index].Info != null)
                    {
                        // No image is loaded yet, so the preview is made visible,
                        // imageCheckPending is cleared and the controls are enabled. The stored
                        // view is then restored with the same steps as above, without saving
                        // anything into the slot.
                        ViewState state;

                        previewBox.Visible = true;
                        imageCheckPending = false;
                        this.EnableControls();

                        state = new ViewState();
                        this.CopyViewState(ThumbnailViews[index].Info, ref state);

                        if (isPortrait != state.KeepAspect)
                        {
                            isPortrait = state.KeepAspect;
                            ApplyLayout(false, false, false);
                        }

                        previewBox.SuspendLayout();
                        this.SetSourceImage(state.Bitmap);
                        maskOverlay.Visible = false;

                        previewBox.Width = state.Width;
                        previewBox.Height = state.Height;
                        previewBox.Location = new System.Drawing.Point(state.X, state.Y);
                        rotationAngle = state.Zoom;
                        try
                        {
                            RenderRotatedPhoto();
                        }
                        catch (System.Exception)
                        {
                        }
                        this.ApplyLayout();
                        maskOverlay.Visible = true;

                        this.UpdateProgressValue();

                        previewBox.ResumeLayout();

                        state.Bitmap.Dispose();
                    }
                }
                else if (previewBox.Visible)
                {
                    // Empty slot with a visible preview: the current view is stored in the slot
                    // and nothing is restored.
                    System.Drawing.Bitmap picture;

                    if (hasUnsavedChanges)
                    {
                        this.PushHistory();
                    }

                    picture = this.AcquireImage();

                    if (picture != null)
                    {
                        ThumbnailViews[index].Picture.Image = picture;
                        this.CaptureViewState(ThumbnailViews[index].Info);
                    }
                }

                this.UpdateInfoLabel();
            }
            catch (System.Exception)
            {
            }

            // These run even after an exception inside the try, so the slot panel and the cursor
            // are always reset.
            this.UpdateSlotPanel();
            this.Refresh();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Each arrow button switches between its normal, _enter and _down images as the mouse
        /// enters, leaves and presses.
        /// </summary>
        private void OnNorthButtonEnter(object sender, System.EventArgs e)
        {
            northArrow.Image = PassbildPro.Properties.Resources.N_enter;
        }

        private void OnNorthButtonLeave(object sender, System.EventArgs e)
        {
            northArrow.Image = PassbildPro.Properties.Resources.N;
        }

        /// <summary>
        /// moveDirection 3 makes every scrollTimer tick call PanUp until release. The history entry
        /// records the position before the first step.
        /// </summary>
        private void OnNorthButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.PushHistory();

            northArrow.Image = PassbildPro.Properties.Resources.N_down;
            moveDirection = 3;
            this.StartScrolling();
        }

        /// <summary>
        /// On release the hover image returns, and StopScrolling disables the timer and clears
        /// moveDirection.
        /// </summary>
        private void OnNorthButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            northArrow.Image = PassbildPro.Properties.Resources.N_enter;
            this.StopScrolling();
        }

        private void OnWestButtonEnter(object sender, System.EventArgs e)
        {
            westArrow.Image = PassbildPro.Properties.Resources.W_enter;
        }

        private void OnWestButtonLeave(object sender, System.EventArgs e)
        {
            westArrow.Image = PassbildPro.Properties.Resources.W;
        }

        /// <summary>
        /// moveDirection 5 maps to PanLeft in the timer tick.
        /// </summary>
        private void OnWestButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.PushHistory();

            westArrow.Image = PassbildPro.Properties.Resources.W_down;
            moveDirection = 5;
            this.StartScrolling();
        }

        private void OnWestButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            westArrow.Image = PassbildPro.Properties.Resources.W_enter;
            this.StopScrolling();
        }

        private void OnEastButtonEnter(object sender, System.EventArgs e)
        {
            eastButton.Image = PassbildPro.Properties.Resources.O_enter;
        }

        private void OnEastButtonLeave(object sender, System.EventArgs e)
        {
            eastButton.Image = PassbildPro.Properties.Resources.O;
        }

        /// <summary>
        /// moveDirection 6 maps to PanRight in the timer tick.
        /// </summary>
        private void OnEastButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.PushHistory();
            eastButton.Image = PassbildPro.Properties.Resources.O_down;
            moveDirection = 6;
            this.StartScrolling();
        }

        private void OnEastButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            eastButton.Image = PassbildPro.Properties.Resources.O_enter;
            this.StopScrolling();
        }

        private void OnSouthButtonEnter(object sender, System.EventArgs e)
        {
            southArrow.Image = PassbildPro.Properties.Resources.S_enter;
        }

        private void OnSouthButtonLeave(object sender, System.EventArgs e)
        {
            southArrow.Image = PassbildPro.Properties.Resources.S;
        }

        /// <summary>
        /// moveDirection 4 maps to PanDown in the timer tick.
        /// </summary>
        private void OnSouthButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.PushHistory();
            southArrow.Image = PassbildPro.Properties.Resources.S_down;
            moveDirection = 4;
            this.StartScrolling();
        }

        private void OnSouthButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            southArrow.Image = PassbildPro.Properties.Resources.S_enter;
            this.StopScrolling();
        }

        private void OnZoomOutButtonEnter(object sender, System.EventArgs e)
        {
            zoomOutButton.Image = PassbildPro.Properties.Resources.LupeMinus_enter;
        }

        private void OnZoomOutButtonLeave(object sender, System.EventArgs e)
        {
            zoomOutButton.Image = PassbildPro.Properties.Resources.LupeMinus;
        }

        /// <summary>
        /// moveDirection 2 runs ZoomOut once per tick while the button is held.
        /// </summary>
        private void OnZoomOutButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            zoomOutButton.Image = PassbildPro.Properties.Resources.LupeMinus_down;
            moveDirection = 2;
            this.StartScrolling();
        }

        private void OnZoomOutButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            zoomOutButton.Image = PassbildPro.Properties.Resources.LupeMinus_enter;
            this.StopScrolling();
        }

        private void OnZoomInButtonEnter(object sender, System.EventArgs e)
        {
            zoomInButton.Image = PassbildPro.Properties.Resources.LupePlus_enter;
        }

        private void OnZoomInButtonLeave(object sender, System.EventArgs e)
        {
            zoomInButton.Image = PassbildPro.Properties.Resources.LupePlus;
        }

        /// <summary>
        /// moveDirection 1 runs ZoomIn once per tick while the button is held.
        /// </summary>
        private void OnZoomInButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            zoomInButton.Image = PassbildPro.Properties.Resources.LupePlus_down;
            moveDirection = 1;
            this.StartScrolling();
        }

        private void OnZoomInButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            zoomInButton.Image = PassbildPro.Properties.Resources.LupePlus_enter;
            this.StopScrolling();
        }

        /// <summary>
        /// The Alt zoom-out button pushes history first, then drives the same direction code 2 as
        /// the main one.
        /// </summary>
        private void OnZoomOutAltButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.PushHistory();
            zoomOutAltButton.Image = PassbildPro.Properties.Resources.LupeMinus_down;
            moveDirection = 2;
            this.StartScrolling();
        }

        private void OnZoomOutAltButtonEnter(object sender, System.EventArgs e)
        {
            zoomOutAltButton.Image = PassbildPro.Properties.Resources.LupeMinus_enter;
        }

        private void OnZoomOutAltButtonLeave(object sender, System.EventArgs e)
        {
            zoomOutAltButton.Image = PassbildPro.Properties.Resources.LupeMinus;
        }

        private void OnZoomOutAltButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            zoomOutAltButton.Image = PassbildPro.Properties.Resources.LupeMinus_enter;
            this.StopScrolling();
        }

        /// <summary>
        /// The Alt zoom-in button pushes history first, then drives direction code 1.
        /// </summary>
        private void OnZoomInAltButtonMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.PushHistory();
            zoomInAltButton.Image = PassbildPro.Properties.Resources.LupePlus_down;
            moveDirection = 1;
            this.StartScrolling();
        }

        private void OnZoomInAltButtonEnter(object sender, System.EventArgs e)
        {
            zoomInAltButton.Image = PassbildPro.Properties.Resources.LupePlus_enter;
        }

        private void OnZoomInAltButtonLeave(object sender, System.EventArgs e)
        {
            zoomInAltButton.Image = PassbildPro.Properties.Resources.LupePlus;
        }

        private void OnZoomInAltButtonMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            zoomInAltButton.Image = PassbildPro.Properties.Resources.LupePlus_enter;
            this.StopScrolling();
        }

        private void StartScrolling()
        {
            // Only enables the timer. The caller must set moveDirection beforehand, or the ticks
            // do nothing.
            scrollTimer.Enabled = true;
        }

        private void StopScrolling()
        {
            scrollTimer.Enabled = false;
            // Resetting the direction makes any tick that still arrives fall into the default
            // case.
            moveDirection = 0;
        }

        /// <summary>
        /// Each tick performs one step for moveDirection, but only while the preview is visible. 0
        /// and unknown codes do nothing.
        /// </summary>
        private void OnScrollTimerTick(object sender, System.EventArgs e)
        {
            if (previewBox.Visible)
            {
                switch (moveDirection)
                {
                    case 1:
                        this.ZoomIn();
                        break;
                    case 2:
                        this.ZoomOut();
                        break;
                    case 3:
                        this.PanUp();
                        break;
                    case 4:
                        this.PanDown();
                        break;
                    case 5:
                        this.PanLeft();
                        break;
                    case 6:
                        this.PanRight();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Grows previewBox by wheelStep in both dimensions and shifts it up and left by half a
        /// step so its centre stays put. With wheelStep 20, a 1000 px box at X -200 becomes 1020 px
        /// at X -210. Growth stops 5 below the slider's Maximum, and because the maxZoom test runs
        /// before growing, the width can end up to one step above maxZoom.
        /// </summary>
        private void ZoomIn()
        {
            if (previewBox.Image != null && sizeTrackBar.Value < sizeTrackBar.Maximum - 5)
            {
                try
                {
                    if (previewBox.Width <= maxZoom)
                    {
                        previewBox.SuspendLayout();

                        previewBox.Width = previewBox.Width + wheelStep;
                        previewBox.Height = previewBox.Height + wheelStep;
                        previewBox.Location = new System.Drawing.Point(((int)System.Math.Round(((double)(previewBox.Location.X - wheelStep / 2f)))), ((int)System.Math.Round(((double)(previewBox.Location.Y - wheelStep / 2f)))));
                        previewBox.ResumeLayout();
                        this.UpdateProgressValue();
                    }
                    else
                    {
                        // Once the width is past maxZoom, the slider is pinned to its Maximum, and
                        // a failure there is ignored.
                        try
                        {
                            sizeTrackBar.Value = sizeTrackBar.Maximum;
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    this.HandleError(ex);
                }
            }
        }

        /// <summary>
        /// Shrinks by wheelStep and shifts down and right by half a step to keep the centre. This
        /// happens only while both sides exceed minWidth and the box still reaches boundsMargin
        /// into the panel past its top, bottom and left edges.
        /// </summary>
        private void ZoomOut()
        {
            if (previewBox.Image != null)
            {
                try
                {
                    if (previewBox.Height > minWidth && previewBox.Width > minWidth)
                    {
                        if (previewBox.Location.Y > (previewBox.Height - boundsMargin) * -1)
                        {
                            if (previewBox.Location.Y < editorPanel.Height - boundsMargin)
                            {
                                if (previewBox.Location.X > (previewBox.Width - boundsMargin) * -1)
                                {
                                    previewBox.SuspendLayout();

                                    previewBox.Width = previewBox.Width - wheelStep;
                                    previewBox.Height = previewBox.Height - wheelStep;
                                    previewBox.Location = new System.Drawing.Point(((int)System.Math.Round(((double)(previewBox.Location.X + wheelStep / 2f)))), ((int)System.Math.Round(((double)(previewBox.Location.Y + wheelStep / 2f)))));
                                    // The box is repainted before layout resumes.
                                    previewBox.Refresh();
                                    previewBox.ResumeLayout();
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    this.HandleError(ex);
                }
            }
        }

        /// <summary>
        /// Moves the box up by moveIndex while more than boundsMargin of it stays below the panel's
        /// top edge. Example: a 1000 px box with boundsMargin 50 stops moving once Y is -950 or
        /// less. The test runs before the step, so the box can overshoot by up to moveIndex.
        /// </summary>
        private void PanUp()
        {
            try
            {
                if (previewBox.Location.Y > (previewBox.Height - boundsMargin) * -1)
                {
                    // The mask is hidden while the box moves and shown again afterwards.
                    maskOverlay.Visible = false;
                    previewBox.Location = new System.Drawing.Point(previewBox.Location.X, previewBox.Location.Y - moveIndex);
                    maskOverlay.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Moves down while the box's top edge is more than boundsMargin above the panel's bottom
        /// edge.
        /// </summary>
        private void PanDown()
        {
            try
            {
                if (previewBox.Location.Y < editorPanel.Height - boundsMargin)
                {
                    maskOverlay.Visible = false;
                    previewBox.Location = new System.Drawing.Point(previewBox.Location.X, previewBox.Location.Y + moveIndex);
                    maskOverlay.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Moves left while more than boundsMargin of the box's width lies right of the panel's
        /// left edge.
        /// </summary>
        private void PanLeft()
        {
            try
            {
                if (previewBox.Location.X > (previewBox.Width - boundsMargin) * -1)
                {
                    maskOverlay.Visible = false;
                    previewBox.Location = new System.Drawing.Point(previewBox.Location.X - moveIndex, previewBox.Location.Y);
                    maskOverlay.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Receives exceptions caught by the load, resize, zoom and pan code. Its body is empty, so
        /// every caller simply carries on after its catch.
        /// </summary>
        private void HandleError(System.Exception ex)
        {
        }

        /// <summary>
        /// Moves right while the box's left edge stays more than boundsMargin left of the panel's
        /// right edge.
        /// </summary>
        private void PanRight()
        {
            try
            {
                if (previewBox.Location.X < editorPanel.Width - boundsMargin)
                {
                    maskOverlay.Visible = false;
                    previewBox.Location = new System.Drawing.Point(previewBox.Location.X + moveIndex, previewBox.Location.Y);
                    maskOverlay.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Pressing on the overlay pushes history and sets isDragging. It also stores the cursor's
        /// screen position and the box location at the moment of the press.
        /// </summary>
        private void OnOverlayMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.PushHistory();
            isDragging = true;
            maskOverlay.Cursor = MiscHelpers.GetWaitCursor();

            dragStartCursor = System.Windows.Forms.Cursor.Position;
            dragOriginPoint = previewBox.Location;

        }
    }
}
