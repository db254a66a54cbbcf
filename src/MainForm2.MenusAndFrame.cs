/*
 * Handles the editor window's menu, dialog and frame actions for the working photo held in
 * sourceImage, with previewBox showing it and maskOverlay drawn on top. Menu handlers keep one
 * item checked per group by clearing the group first, and the resolution group stores an index in
 * Settings.Default.DPI that SetDpiMenuChecked and GetPixelSizeForIndex both read. Edit dialogs get
 * a clone or a rotated copy of sourceImage, and an accepted result is written back, rotated back
 * when needed, before RenderRotatedPhoto redraws the preview. DrawFrame and ApplyFaceMask each
 * replace maskOverlay.Image with their own drawing, so the overlay shows the result of whichever
 * ran last.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PassbildPro.Properties;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Unchecks all fourteen mode menu items so the caller can then check just the chosen one.
        /// </summary>
        private void ClearModeMenuChecks()
        {
            this.modeMenuItem01.Checked = false;
            this.modeMenuItem02.Checked = false;
            this.modeMenuItem03.Checked = false;
            this.modeMenuItem04.Checked = false;
            this.modeMenuItem05.Checked = false;
            this.modeMenuItem06.Checked = false;
            this.modeMenuItem07.Checked = false;
            this.modeMenuItem08.Checked = false;
            this.modeMenuItem09.Checked = false;
            this.modeMenuItem10.Checked = false;
            this.modeMenuItem11.Checked = false;
            this.modeMenuItem12.Checked = false;
            this.modeMenuItem13.Checked = false;
            this.modeMenuItem14.Checked = false;
        }

        /// <summary>
        /// Each preset handler puts one fixed string from StringDecoder.bzq into moveBox and then
        /// calls ApplyMoveSelection, so the selection takes effect at once and does not wait for a
        /// combo box event.
        /// </summary>
        private void SelectPreset2(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("2\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPreset1(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("1\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPreset0(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("0\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPreset7(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("7\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPreset6(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("6\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPreset5(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("5\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPreset4(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("4\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPresetC(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq(";\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPresetD(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq(":\u0152ɹ");
            this.ApplyMoveSelection();
        }

        private void SelectPresetE(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("\u0152");
            this.ApplyMoveSelection();
        }

        private void SelectPresetF(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("\u0152");
            this.ApplyMoveSelection();
        }

        private void SelectPresetG(object sender, EventArgs e)
        {
            this.moveBox.SelectedItem = StringDecoder.bzq("\u0152");
            this.ApplyMoveSelection();
        }

        /// <summary>
        /// Unchecks all twelve colour menu items, the same clear-then-check pattern as the mode
        /// menu.
        /// </summary>
        private void ClearColorMenuChecks()
        {
            this.colorMenuItem01.Checked = false;
            this.colorMenuItem02.Checked = false;
            this.colorMenuItem03.Checked = false;
            this.colorMenuItem04.Checked = false;
            this.colorMenuItem05.Checked = false;
            this.colorMenuItem06.Checked = false;
            this.colorMenuItem07.Checked = false;
            this.colorMenuItem08.Checked = false;
            this.colorMenuItem09.Checked = false;
            this.colorMenuItem10.Checked = false;
            this.colorMenuItem11.Checked = false;
            this.colorMenuItem12.Checked = false;
        }

        /// <summary>
        /// Shortcut for AcquireImage(true), which passes crop = true to CreatePhotoBitmap.
        /// </summary>
        private Bitmap AcquireImage()
        {
            Bitmap result = this.AcquireImage(true);
            return result;
        }

        /// <summary>
        /// Builds the output bitmap through CreatePhotoBitmap and stamps a resolution on it derived
        /// from ComputeScale(). It returns null when CreatePhotoBitmap gives null or when anything
        /// throws, and in the throwing case the error first goes to HandleError.
        /// </summary>
        private Bitmap AcquireImage(bool crop)
        {
            try
            {
                Bitmap bitmap = this.CreatePhotoBitmap(false, crop, false);
                bool flag = bitmap != null;
                if (flag)
                {
                    // Points the save dialog at the stored save folder whenever a bitmap is
                    // produced, so a later save opens there.
                    this.saveDialog.InitialDirectory = Settings.Default.SpeicherPfad;
                    // The longer side sets the resolution: width for landscape, height otherwise,
                    // which includes square images. Both axes get the same value.
                    bool flag2 = (double)bitmap.Width > (double)bitmap.Height;
                    if (flag2)
                    {
                        // Resolution = round(side / (ComputeScale() / 2.54)). For example, width
                        // 1000 and ComputeScale() 5.08 give 1000 / 2.0 = 500.
                        bitmap.SetResolution((float)Math.Round((double)bitmap.Width / (this.ComputeScale() / 2.54), 0), (float)Math.Round((double)bitmap.Width / (this.ComputeScale() / 2.54), 0));
                    }
                    else
                    {
                        bitmap.SetResolution((float)Math.Round((double)bitmap.Height / (this.ComputeScale() / 2.54), 0), (float)Math.Round((double)bitmap.Height / (this.ComputeScale() / 2.54), 0));
                    }
                    return bitmap;
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
            return null;
        }

        /// <summary>
        /// Opens the MainForm editor on the current photo and re-renders the preview afterwards.
        /// Nothing happens unless previewBox is visible, but editorPanel gets focus in every case.
        /// </summary>
        private void ShowImageEditor(object sender, EventArgs e)
        {
            bool visible = this.previewBox.Visible;
            if (visible)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Saves the frame checkbox state and unchecks it while the editor is open. It
                    // is restored only on the path where a bitmap was obtained.
                    bool @checked = this.borderCheck.Checked;
                    this.borderCheck.Checked = false;
                    MainForm form = new MainForm();
                    Bitmap bitmap;
                    // When the preview is shifted right or down (a positive location), the editor
                    // gets a plain clone of sourceImage. Otherwise it gets the composed bitmap
                    // from AcquireImage.
                    if (this.previewBox.Location.X > 0 || this.previewBox.Location.Y > 0)
                    {
                        bitmap = (Bitmap)this.sourceImage.Clone();
                    }
                    else
                    {
                        bitmap = this.AcquireImage(true);
                    }
                    bool flag2 = bitmap != null;
                    if (flag2)
                    {
                        this.Cursor = Cursors.Default;
                        // The editor receives both the working bitmap and sourceImage, and it is
                        // shown modally against this form.
                        form.SetImages(bitmap, (Bitmap)this.sourceImage);
                        form.ShowDialog(this);
                        this.Cursor = Cursors.WaitCursor;
                        // Layout is suspended while the editor is disposed and the photo
                        // re-rendered, then resumed and refreshed so the preview repaints once
                        // with the new content.
                        this.previewBox.SuspendLayout();
                        form.Dispose();
                        form = null;
                        this.RenderRotatedPhoto();
                        this.previewBox.ResumeLayout();
                        this.previewBox.Refresh();
                        this.previewBox.Visible = true;
                        this.Cursor = Cursors.Default;
                        this.borderCheck.Checked = @checked;
                    }
                }
                catch (Exception ex)
                {
                    // On failure the preview is resumed, refreshed and made visible again before
                    // the error is reported, so the panel is not left hidden or frozen.
                    this.previewBox.ResumeLayout();
                    this.previewBox.Refresh();
                    this.previewBox.Visible = true;
                    this.Cursor = Cursors.Default;
                    this.HandleError(ex);
                }
            }
            this.editorPanel.Focus();
        }

        /// <summary>
        /// Runs the ImageEditorForm dialog on the photo in its current orientation and writes an
        /// accepted result back into sourceImage.
        /// </summary>
        private void ShowRotateImageDialog(object sender, EventArgs e)
        {
            bool visible = this.previewBox.Visible;
            bool flag = visible;
            if (flag)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    ImageEditorForm dialog = new ImageEditorForm();
                    // History is pushed before the dialog opens, so an undo entry exists even when
                    // the dialog is cancelled.
                    this.PushHistory();
                    // With no rotation, the dialog's OriginalImage is sourceImage itself and only
                    // the preview gets a clone. With a rotation, both come from a rotated copy
                    // made by RotateBitmap.
                    bool flag2 = this.rotationAngle == 0f;
                    if (flag2)
                    {
                        dialog.OriginalImage = (Bitmap)this.sourceImage;
                        dialog.PreviewBox.Image = (Image)((Bitmap)this.sourceImage.Clone());
                    }
                    else
                    {
                        dialog.OriginalImage = this.RotateBitmap((Bitmap)this.sourceImage, this.rotationAngle);
                        dialog.PreviewBox.Image = (Image)((Bitmap)dialog.OriginalImage.Clone());
                    }
                    this.Cursor = Cursors.Default;
                    dialog.ShowDialog();
                    bool flag3 = dialog.DialogAccepted;
                    if (flag3)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.previewBox.Visible = false;
                        // An unrotated result is simply cloned into sourceImage. A rotated one
                        // goes through RotateImageInPlace, which turns it back by the negated
                        // angle and writes it into sourceImage.
                        bool flag4 = this.rotationAngle == 0f;
                        if (flag4)
                        {
                            this.sourceImage = (Bitmap)dialog.PreviewBox.Image.Clone();
                        }
                        else
                        {
                            this.sourceImage = this.RotateImageInPlace((Bitmap)dialog.PreviewBox.Image.Clone(), this.rotationAngle);
                        }
                        this.RenderRotatedPhoto();
                        this.previewBox.Refresh();
                        this.previewBox.Visible = true;
                        // In the unrotated case, OriginalImage is the previous sourceImage, which
                        // has already been replaced above. The preview's image reference is
                        // cleared before the dialog is disposed.
                        dialog.OriginalImage.Dispose();
                        dialog.PreviewBox.Image = null;
                        this.Cursor = Cursors.Default;
                    }
                    dialog.Dispose();
                }
                catch (Exception ex)
                {
                    // If anything throws, the preview is made visible again, because it may have
                    // been hidden just before the image swap.
                    this.previewBox.Visible = true;
                    this.HandleError(ex);
                }
            }
            this.editorPanel.Focus();
        }

        /// <summary>
        /// Draws this.sourceImage onto a new square canvas of canvasSize pixels, rotated by
        /// this.rotationAngle about (canvasCenter, canvasCenter) and placed at (imageOffsetX,
        /// imageOffsetY). The canvas takes its resolution from the image argument. It returns null
        /// after HandleError on failure.
        /// </summary>
        public Bitmap RotateBitmap(Bitmap image, float iWinkel)
        {
            Bitmap result;
            try
            {
                Bitmap bitmap = new Bitmap(this.canvasSize, this.canvasSize);
                bitmap.SetResolution(image.HorizontalResolution, image.HorizontalResolution);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                // PixelOffsetMode.None here differs from the HighQuality setting used in
                // RotateImageInPlace.
                graphics.PixelOffsetMode = PixelOffsetMode.None;
                Matrix matrix = new Matrix();
                matrix.RotateAt(this.rotationAngle, new Point(this.canvasCenter, this.canvasCenter));
                graphics.Transform = matrix;
                graphics.DrawImageUnscaled(this.sourceImage, new Point(this.imageOffsetX, this.imageOffsetY));
                matrix.Dispose();
                graphics.Dispose();
                result = bitmap;
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Rotates the given image by the negated angle about (canvasCenter, canvasCenter) onto a
        /// same-sized bitmap, then copies the centred sourceImage-sized region of that bitmap into
        /// sourceImage. It disposes the input image and returns sourceImage itself, so the caller's
        /// assignment leaves the same object in place.
        /// </summary>
        public Bitmap RotateImageInPlace(Bitmap image, float iWinkel)
        {
            Bitmap result;
            try
            {
                // Negating the angle undoes the rotation that RotateBitmap applied before the edit
                // dialog, so the edited pixels return to the unrotated orientation.
                iWinkel *= -1f;
                Bitmap bitmap = new Bitmap(image.Width, image.Height);
                bitmap.SetResolution(image.HorizontalResolution, image.HorizontalResolution);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                Matrix matrix = new Matrix();
                matrix.RotateAt(iWinkel, new Point(this.canvasCenter, this.canvasCenter));
                graphics.Transform = matrix;
                graphics.DrawImageUnscaled(image, new Point(0, 0));
                matrix.Dispose();
                graphics.Dispose();
                Graphics graphics2 = Graphics.FromImage(this.sourceImage);
                graphics2.CompositingQuality = CompositingQuality.HighQuality;
                graphics2.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics2.SmoothingMode = SmoothingMode.HighQuality;
                graphics2.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // The source rectangle is centred: its offset is (bitmap size - sourceImage size)
                // / 2 on each axis. For example, a 1200-pixel-wide bitmap and a 1000-pixel-wide
                // sourceImage give an x offset of 100, and equal sizes give 0.
                graphics2.DrawImage(bitmap, new Rectangle(0, 0, this.sourceImage.Width, this.sourceImage.Height), new Rectangle((int)Math.Round((double)((float)(bitmap.Width - this.sourceImage.Width) / 2f)), (int)Math.Round((double)((float)(bitmap.Height - this.sourceImage.Height) / 2f)), this.sourceImage.Width, this.sourceImage.Height), GraphicsUnit.Pixel);
                bitmap.Dispose();
                graphics.Dispose();
                graphics2.Dispose();
                image.Dispose();
                result = (Bitmap)this.sourceImage;
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Every scroll event on the offset slider redraws the face mask, which also stores the new
        /// offset in settings, and then returns focus to editorPanel.
        /// </summary>
        private void OnOffsetScroll(object sender, ScrollEventArgs e)
        {
            this.ApplyFaceMask();
            this.editorPanel.Focus();
        }

        /// <summary>
        /// Redraws the face-guide mask chosen by maskType, shifted vertically by the offset slider,
        /// into a new image the size of the current overlay. It does nothing when maskOverlay has
        /// no image, so DrawFrame or another caller must have created one first.
        /// </summary>
        private void ApplyFaceMask()
        {
            bool flag = this.maskOverlay.Image == null;
            bool flag2 = !flag;
            if (flag2)
            {
                try
                {
                    Bitmap bitmap;
                    // maskTypes 1/3 and 2/4 select the large masks and store the offset under
                    // iYoffsetGross. Types 5/7 and 6/8 select the small masks and store it under
                    // iYoffsetKlein. Any other type returns without touching the overlay.
                    switch (this.maskType)
                    {
                        case 1:
                        case 3:
                            bitmap = (Bitmap)Resources.maske_gross_gesicht_ohne.Clone();
                            try
                            {
                                // The settings write is wrapped in its own empty catch, so a
                                // failure there does not stop the mask from being drawn.
                                Settings.Default.iYoffsetGross = this.offsetSlider.Value;
                            }
                            catch
                            {
                            }
                            break;
                        case 2:
                        case 4:
                            bitmap = (Bitmap)Resources.maske_gross_gesicht_mit.Clone();
                            try
                            {
                                Settings.Default.iYoffsetGross = this.offsetSlider.Value;
                            }
                            catch
                            {
                            }
                            break;
                        case 5:
                        case 7:
                            bitmap = (Bitmap)Resources.maske_klein_gesicht_ohne.Clone();
                            try
                            {
                                Settings.Default.iYoffsetKlein = this.offsetSlider.Value;
                            }
                            catch
                            {
                            }
                            break;
                        case 6:
                        case 8:
                            bitmap = (Bitmap)Resources.maske_klein_gesicht_mit.Clone();
                            try
                            {
                                Settings.Default.iYoffsetKlein = this.offsetSlider.Value;
                            }
                            catch
                            {
                            }
                            break;
                        default:
                            return;
                    }
                    // Shift = round(overlayHeight / 100 * slider / 100). For example, a 600-pixel
                    // overlay with the slider at 50 gives scale 0.5 and a shift of 3 pixels
                    // downward.
                    this.faceOffsetScale = (double)this.offsetSlider.Value / 100.0;
                    int num2 = (int)Math.Round((double)this.maskOverlay.Image.Height / 100.0 * this.faceOffsetScale);
                    Bitmap bitmap2 = new Bitmap(this.maskOverlay.Image.Width, this.maskOverlay.Image.Height);
                    Graphics graphics = Graphics.FromImage(bitmap2);
                    // The mask is stretched to the full overlay size and drawn starting at the
                    // shifted y, so its bottom part runs past the edge and is cut off.
                    graphics.DrawImage(bitmap, new Rectangle(0, num2, this.maskOverlay.Image.Width, this.maskOverlay.Image.Height), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
                    // A clone replaces the overlay image, which lets the working bitmap and its
                    // graphics be disposed right after.
                    this.maskOverlay.Image = (Bitmap)bitmap2.Clone();
                    bitmap2.Dispose();
                    graphics.Dispose();
                    this.maskOverlay.Refresh();
                    bitmap.Dispose();
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                }
            }
        }

        /// <summary>
        /// Hands the current selectedSize to the size dialog as LocalVersion before showing it
        /// modally. Errors go to HandleError.
        /// </summary>
        private void ShowSizeDialog()
        {
            try
            {
                this.sizeDialog.LocalVersion = this.selectedSize;
                this.sizeDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        private void ShowOptionsDialog(object sender, EventArgs e)
        {
            DialogResult dialogResult = this.optionsDialog.ShowDialog();
        }

        private void OnSizeDialogClick(object sender, EventArgs e)
        {
            this.ShowSizeDialog();
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            this.OpenHelpFile();
        }

        /// <summary>
        /// Opens the help file found under the application's startup folder, if it exists, with the
        /// shell's default handler. Any failure, including a missing handler, is silently ignored.
        /// </summary>
        private void OpenHelpFile()
        {
            try
            {
                bool flag = System.IO.File.Exists(Application.StartupPath + StringDecoder.bzq("\u0152\u0152ɹ"));
                bool flag2 = flag;
                if (flag2)
                {
                    Process.Start(Application.StartupPath + StringDecoder.bzq("\u0152\u0152ɹ"));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles a click on a resolution menu item: it turns off the best-resolution flag, stores
        /// the item's Tag as the new DPI index, saves, and re-checks the menu to match.
        /// </summary>
        private void SetDpiFromMenu(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Settings.Default.bBesteAufloesung = false;
                }
                catch
                {
                }
                ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
                toolStripMenuItem.Checked = true;
                // The stored index is read first so that a Tag that fails to convert leaves the
                // previous value in place, both in settings and in the menu check.
                int num = Settings.Default.DPI;
                try
                {
                    num = Convert.ToInt32(toolStripMenuItem.Tag);
                    Settings.Default.DPI = num;
                }
                catch
                {
                }
                this.SaveSettings();
                // SetDpiMenuChecked unchecks every item, the sender included, and then checks the
                // one matching the index. If the Tag held an out-of-range index, that call falls
                // back to index 15.
                this.SetDpiMenuChecked(num);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Unchecks all twenty numbered resolution items and checks the custom item instead.
        /// </summary>
        private void ClearDpiMenuChecks()
        {
            this.dpiItem00.Checked = false;
            this.dpiItem01.Checked = false;
            this.dpiItem02.Checked = false;
            this.dpiItem03.Checked = false;
            this.dpiItem04.Checked = false;
            this.dpiItem05.Checked = false;
            this.dpiItem06.Checked = false;
            this.dpiItem07.Checked = false;
            this.dpiItem08.Checked = false;
            this.dpiItem09.Checked = false;
            this.dpiItem10.Checked = false;
            this.dpiItem11.Checked = false;
            this.dpiItem12.Checked = false;
            this.dpiItem13.Checked = false;
            this.dpiItem14.Checked = false;
            this.dpiItem15.Checked = false;
            this.dpiItem16.Checked = false;
            this.dpiItem17.Checked = false;
            this.dpiItem18.Checked = false;
            this.dpiItem19.Checked = false;
            this.dpiCustomItem.Checked = true;
        }

        /// <summary>
        /// Checks exactly one resolution item for an index from 0 to 19, after clearing all of them
        /// and the custom item.
        /// </summary>
        private void SetDpiMenuChecked(int Index)
        {
            this.dpiItem00.Checked = false;
            this.dpiItem01.Checked = false;
            this.dpiItem02.Checked = false;
            this.dpiItem03.Checked = false;
            this.dpiItem04.Checked = false;
            this.dpiItem05.Checked = false;
            this.dpiItem06.Checked = false;
            this.dpiItem07.Checked = false;
            this.dpiItem08.Checked = false;
            this.dpiItem09.Checked = false;
            this.dpiItem10.Checked = false;
            this.dpiItem11.Checked = false;
            this.dpiItem12.Checked = false;
            this.dpiItem13.Checked = false;
            this.dpiItem14.Checked = false;
            this.dpiItem15.Checked = false;
            this.dpiItem16.Checked = false;
            this.dpiItem17.Checked = false;
            this.dpiItem18.Checked = false;
            this.dpiItem19.Checked = false;
            this.dpiCustomItem.Checked = false;
            switch (Index)
            {
                case 0:
                    this.dpiItem00.Checked = true;
                    return;
                case 1:
                    this.dpiItem01.Checked = true;
                    return;
                case 2:
                    this.dpiItem02.Checked = true;
                    return;
                case 3:
                    this.dpiItem03.Checked = true;
                    return;
                case 4:
                    this.dpiItem04.Checked = true;
                    return;
                case 5:
                    this.dpiItem05.Checked = true;
                    return;
                case 6:
                    this.dpiItem06.Checked = true;
                    return;
                case 7:
                    this.dpiItem07.Checked = true;
                    return;
                case 8:
                    this.dpiItem08.Checked = true;
                    return;
                case 9:
                    this.dpiItem09.Checked = true;
                    return;
                case 10:
                    this.dpiItem10.Checked = true;
                    return;
                case 11:
                    this.dpiItem11.Checked = true;
                    return;
                case 12:
                    this.dpiItem12.Checked = true;
                    return;
                case 13:
                    this.dpiItem13.Checked = true;
                    return;
                case 14:
                    this.dpiItem14.Checked = true;
                    return;
                case 15:
                    this.dpiItem15.Checked = true;
                    return;
                case 16:
                    this.dpiItem16.Checked = true;
                    return;
                case 17:
                    this.dpiItem17.Checked = true;
                    return;
                case 18:
                    this.dpiItem18.Checked = true;
                    return;
                case 19:
                    this.dpiItem19.Checked = true;
                    return;
                default:
                    // Any index outside 0 to 19 resets the stored DPI index to 15, saves it, and
                    // checks item 15, the same entry that GetPixelSizeForIndex treats as its
                    // default.
                    try
                    {
                        Settings.Default.DPI = 15;
                    }
                    catch
                    {
                    }
                    this.SaveSettings();
                    this.dpiItem15.Checked = true;
                    return;
            }
        }

        /// <summary>
        /// Maps a resolution index to a pixel size of 50 + 50 * index, for example index 0 to 50
        /// and index 19 to 1000. Any index outside 0 to 19 gives 800, the same as index 15.
        /// </summary>
        private float GetPixelSizeForIndex(int Index)
        {
            float result = 800f;
            switch (Index)
            {
                case 0:
                    result = 50f;
                    break;
                case 1:
                    result = 100f;
                    break;
                case 2:
                    result = 150f;
                    break;
                case 3:
                    result = 200f;
                    break;
                case 4:
                    result = 250f;
                    break;
                case 5:
                    result = 300f;
                    break;
                case 6:
                    result = 350f;
                    break;
                case 7:
                    result = 400f;
                    break;
                case 8:
                    result = 450f;
                    break;
                case 9:
                    result = 500f;
                    break;
                case 10:
                    result = 550f;
                    break;
                case 11:
                    result = 600f;
                    break;
                case 12:
                    result = 650f;
                    break;
                case 13:
                    result = 700f;
                    break;
                case 14:
                    result = 750f;
                    break;
                case 15:
                    result = 800f;
                    break;
                case 16:
                    result = 850f;
                    break;
                case 17:
                    result = 900f;
                    break;
                case 18:
                    result = 950f;
                    break;
                case 19:
                    result = 1000f;
                    break;
                default:
                    result = 800f;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Offers the Move effect only when the drag carries a file list, so other drags keep their
        /// existing effect and cannot be dropped.
        /// </summary>
        private void OnFileDragEnter(object sender, DragEventArgs e)
        {
            try
            {
                bool flag = e.Data.GetDataPresent(DataFormats.FileDrop);
                bool flag2 = flag;
                if (flag2)
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Loads only the first dropped path. Nothing happens when that path equals the string from
        /// StringDecoder.bzq or while isBusy is set.
        /// </summary>
        private void OnFileDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] array = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                bool flag = array[0] != StringDecoder.bzq("\u0152");
                bool flag2 = flag;
                if (flag2)
                {
                    bool flag3 = !this.isBusy;
                    bool flag4 = flag3;
                    if (flag4)
                    {
                        // Loading runs on a new thread through RunLoadImageThread, with
                        // ImageLoadArgs carrying the path and true.
                        System.Threading.ParameterizedThreadStart @object = new System.Threading.ParameterizedThreadStart(this.RunLoadImageThread);
                        System.Threading.Thread thread = new System.Threading.Thread(@object);
                        thread.Start(new ImageLoadArgs(array[0], true));
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Lets the user pick the frame colour, starting from the current border panel colour. An
        /// accepted colour is stored as its R, G and B values joined by a separator string and then
        /// saved.
        /// </summary>
        private void ChooseFrameColor(object sender, EventArgs e)
        {
            try
            {
                this.frameColorDialog.AllowFullOpen = true;
                this.frameColorDialog.FullOpen = true;
                this.frameColorDialog.Color = this.borderPanel.BackColor;
                bool flag = this.frameColorDialog.ShowDialog() != DialogResult.Cancel;
                bool flag2 = flag;
                if (flag2)
                {
                    this.borderPanel.BackColor = this.frameColorDialog.Color;
                    try
                    {
                        Settings.Default.clRahmenFarbe = string.Concat(new string[]
                        {
                            this.frameColorDialog.Color.R.ToString(),
                            StringDecoder.bzq(":"),
                            this.frameColorDialog.Color.G.ToString(),
                            StringDecoder.bzq(":"),
                            this.frameColorDialog.Color.B.ToString()
                        });
                    }
                    catch
                    {
                    }
                    this.SaveSettings();
                }
                // The frame is redrawn even when the dialog is cancelled, so the overlay is
                // refreshed either way.
                this.DrawFrame();
                this.maskOverlay.Refresh();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Stores the checkbox state as the frame-drawing setting, saves it, and redraws the frame
        /// at once.
        /// </summary>
        private void OnFrameToggled(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Settings.Default.bRahmenZeichnen = this.borderCheck.Checked;
                }
                catch
                {
                }
                this.SaveSettings();
                this.DrawFrame();
                this.maskOverlay.Refresh();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Draws a coloured rectangle border into maskOverlay's image, or clears that image,
        /// depending on imageMode and the frame checkbox. It does nothing while the preview is
        /// hidden.
        /// </summary>
        private void DrawFrame()
        {
            try
            {
                bool visible = this.previewBox.Visible;
                bool flag = visible;
                if (flag)
                {
                    // Modes 0 and 10 leave the overlay exactly as it is. Mode 9, or an unchecked
                    // box, sets the overlay image to null.
                    bool flag2 = this.imageMode == 0 || this.imageMode == 10;
                    if (!flag2)
                    {
                        bool flag3 = this.borderCheck.Checked && this.imageMode != 0 && this.imageMode != 9;
                        if (flag3)
                        {
                            bool flag6 = this.maskOverlay.Width > 0 && this.maskOverlay.Height > 0;
                            if (flag6)
                            {
                                // The overlay bitmap is recreated whenever it is missing or its
                                // size no longer matches the control, so the frame always fits the
                                // overlay's current size.
                                bool flag7 = this.maskOverlay.Image == null;
                                if (flag7)
                                {
                                    this.maskOverlay.Image = new Bitmap(this.maskOverlay.Width, this.maskOverlay.Height);
                                }
                                else
                                {
                                    bool flag4 = this.maskOverlay.Image.Width != this.maskOverlay.Width || this.maskOverlay.Image.Height != this.maskOverlay.Height;
                                    if (flag4)
                                    {
                                        this.maskOverlay.Image = new Bitmap(this.maskOverlay.Width, this.maskOverlay.Height);
                                    }
                                }
                                float num = 0f;
                                bool flag5 = this.maskOverlay.Width > this.maskOverlay.Height;
                                if (flag5)
                                {
                                    // Pen width = round(frameWidthInput / 10 * longer side /
                                    // ComputeScale()). For example, input 5, a width of 800 and
                                    // ComputeScale() 40 give 0.5 * 800 / 40 = 10.
                                    num = (float)Math.Round((double)((double)this.frameWidthInput.Value / 10.0) * (double)this.maskOverlay.Width / this.ComputeScale());
                                }
                                else
                                {
                                    num = (float)Math.Round((double)((double)this.frameWidthInput.Value / 10.0) * (double)this.maskOverlay.Height / this.ComputeScale());
                                }
                                int num2 = (int)num;
                                // A pen stroke is centred on the rectangle edge, so insetting the
                                // rectangle by half the width keeps the whole stroke inside the
                                // bitmap. With width 10 the rectangle starts at (5, 5) and
                                // measures (W - 12) by (H - 12).
                                int num3 = num2 / 2;
                                Graphics graphics = Graphics.FromImage(this.maskOverlay.Image);
                                // Clearing to transparent first erases whatever was drawn before,
                                // including a face mask.
                                graphics.Clear(Color.Transparent);
                                Pen pen = new Pen(this.borderPanel.BackColor, num);
                                try
                                {
                                    graphics.DrawRectangle(pen, new Rectangle(num3, num3, this.maskOverlay.Width - num2 - 2, this.maskOverlay.Height - num2 - 2));
                                }
                                finally
                                {
                                    Pen pen2 = pen;
                                    if (pen2 != null)
                                    {
                                        pen2.Dispose();
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.maskOverlay.Image = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        private void FocusEditorPanel(object sender, EventArgs e)
        {
            bool flag = this.editorPanel.Focus();
        }

        /// <summary>
        /// Returns focus to editorPanel and redraws the frame, for example after the frame width
        /// changes.
        /// </summary>
        private void OnRefreshFrame(object sender, EventArgs e)
        {
            bool flag = this.editorPanel.Focus();
            this.DrawFrame();
            this.maskOverlay.Refresh();
        }

        /// <summary>
        /// Centres the preview inside editorPanel and moves the overlay by the opposite offset.
        /// History is pushed first so the move can be undone.
        /// </summary>
        private void CenterImagePanels(object sender, EventArgs e)
        {
            this.PushHistory();
            // The overlay is hidden while both controls move, so it is not painted at an
            // in-between position.
            this.maskOverlay.Visible = false;
            // X = round((previewWidth - panelWidth) / -2 - 0.5). For example, widths 1000 and 600
            // give -200.5, which Math.Round's round-half-to-even turns into -200.
            this.previewBox.Location = new Point((int)Math.Round((float)(this.previewBox.Width - this.editorPanel.Width) / -2f - 0.5), (int)Math.Round((float)(this.previewBox.Height - this.editorPanel.Height) / -2f - 0.5));
            this.maskOverlay.Location = new Point(this.previewBox.Location.X * -1, this.previewBox.Location.Y * -1);
            this.maskOverlay.Visible = true;
            this.editorPanel.Focus();
        }

        /// <summary>
        /// Returns true only when the image size read from the file has a height above 5000 pixels.
        /// Any read failure counts as false.
        /// </summary>
        private bool IsImageSizeValid(string sUrl)
        {
            bool result = false;
            try
            {
                Size size = ImageSizeReader.ReadSize(sUrl);
                bool flag = size.Height > 5000;
                bool flag2 = flag;
                if (flag2)
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Copies the file's image into a new Bitmap and disposes the one that loaded it. Because
        /// GDI+ keeps a file open for as long as a Bitmap loaded from it exists, this frees the
        /// file while the copy remains usable.
        /// </summary>
        public static Bitmap LoadBitmapFromFile(string sPfad)
        {
            Bitmap bitmap = new Bitmap(sPfad);
            Bitmap result = new Bitmap(bitmap);
            bitmap.Dispose();
            Bitmap result2 = result;
            return result2;
        }
    }
}
