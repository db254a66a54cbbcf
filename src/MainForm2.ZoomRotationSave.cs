/*
 * Turns the zoom and rotation combo box choices into a mouse-wheel step or rotation angle, mirrors
 * each choice into the persisted settings and a checked menu item, and writes the edited photo to
 * disk. Each Apply method compares the selected item against a fixed series of decoded strings,
 * stores the matching number in a form field, then saves settings and moves focus back to the
 * editor panel. SaveImage builds the photo bitmap, asks for a file name and format, rescales the
 * bitmap to a target resolution and saves it with the encoder the dialog's filter index selects.
 * The event handlers hold no logic of their own and only forward to these methods.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Sets wheelStep from the zoom combo box, stores the same decoded text in the Zoom setting
        /// and checks one mode menu item, so the combo box, the menu and the saved settings stay in
        /// step. Any exception, including an InvalidCastException when the selected item is not a
        /// string, goes to HandleError, and the rest of the method is skipped.
        /// </summary>
        private void ApplyZoomSelection()
        {
            try
            {
                // Disabling and re-enabling the combo box leaves it enabled when the method ends.
                zoomBox.Enabled = false;
                zoomBox.Enabled = true;
                // The tests are separate ifs, not else-ifs, so every comparison runs on each call.
                // When nothing matches, for example with no selection, wheelStep, the setting and
                // the menu checks keep their old values, but focus still moves and settings are
                // still saved.
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("3Ź"))
                {
                    wheelStep = 1;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("3Ź");
                    // Clearing every mode check before setting one leaves only the matched zoom
                    // item checked in the menu.
                    ClearModeMenuChecks();
                    modeMenuItem01.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("0Ź"))
                {
                    wheelStep = 3;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("0Ź");
                    ClearModeMenuChecks();
                    modeMenuItem02.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("1Ź"))
                {
                    wheelStep = 5;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("1Ź");
                    ClearModeMenuChecks();
                    modeMenuItem03.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("6Ź"))
                {
                    wheelStep = 10;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("6Ź");
                    ClearModeMenuChecks();
                    modeMenuItem04.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("7Ź"))
                {
                    wheelStep = 15;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("7Ź");
                    ClearModeMenuChecks();
                    modeMenuItem05.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("4Ź"))
                {
                    wheelStep = 20;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("4Ź");
                    ClearModeMenuChecks();
                    modeMenuItem06.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("5Ź"))
                {
                    wheelStep = 25;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("5Ź");
                    ClearModeMenuChecks();
                    modeMenuItem07.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode(":Ź"))
                {
                    wheelStep = 30;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode(":Ź");
                    ClearModeMenuChecks();
                    modeMenuItem08.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode(";Ź"))
                {
                    wheelStep = 35;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode(";Ź");
                    ClearModeMenuChecks();
                    modeMenuItem09.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("2Ĳɹ"))
                {
                    wheelStep = 40;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("2Ĳɹ");
                    ClearModeMenuChecks();
                    modeMenuItem10.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("1Ĳɹ"))
                {
                    wheelStep = 60;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("1Ĳɹ");
                    ClearModeMenuChecks();
                    modeMenuItem11.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("0Ĳɹ"))
                {
                    wheelStep = 150;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("0Ĳɹ");
                    ClearModeMenuChecks();
                    modeMenuItem12.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("7Ĳɹ"))
                {
                    wheelStep = 250;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("7Ĳɹ");
                    ClearModeMenuChecks();
                    modeMenuItem13.Checked = true;
                }
                if ((string)zoomBox.SelectedItem == StringDecoder.Decode("6Ĳɹ"))
                {
                    wheelStep = 350;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("6Ĳɹ");
                    ClearModeMenuChecks();
                    modeMenuItem14.Checked = true;
                }
                // Focus moves before SaveSettings, so the editor panel has focus even if saving
                // the settings throws.
                editorPanel.Focus();
                SaveSettings();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return;
        }
        private void ZoomComboChanged(object sender, EventArgs e)
        {
            ApplyRotationSelection();
            return;
        }
        /// <summary>
        /// Sets rotationAngle2 to a step in degrees chosen from the rotation combo box and stores
        /// the same decoded text in the Winkel setting. For example, the branch that assigns 2.5f
        /// also checks rotationItem25. Matching works as in ApplyZoomSelection: independent ifs,
        /// and unmatched input leaves the angle unchanged.
        /// </summary>
        private void ApplyRotationSelection()
        {
            try
            {
                rotationBox.Enabled = false;
                rotationBox.Enabled = true;
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3ĬȰ"))
                {
                    rotationAngle2 = 0.1f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3ĬȰ");
                    // Only the matched rotation item is set to checked. No other rotation menu
                    // item is unchecked here, so earlier checks stay as they were.
                    rotationItem01.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3Ĭȳ"))
                {
                    rotationAngle2 = 0.2f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3Ĭȳ");
                    rotationItem02.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3ĬȲ"))
                {
                    rotationAngle2 = 0.3f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3ĬȲ");
                    rotationItem03.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3Ĭȵ"))
                {
                    rotationAngle2 = 0.4f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3Ĭȵ");
                    rotationItem04.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3Ĭȴ"))
                {
                    rotationAngle2 = 0.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3Ĭȴ");
                    rotationItem05.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3Ĭȷ"))
                {
                    rotationAngle2 = 0.6f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3Ĭȷ");
                    rotationItem06.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3Ĭȶ"))
                {
                    rotationAngle2 = 0.7f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3Ĭȶ");
                    rotationItem07.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3Ĭȹ"))
                {
                    rotationAngle2 = 0.8f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3Ĭȹ");
                    rotationItem08.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("3Ĭȸ"))
                {
                    rotationAngle2 = 0.9f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("3Ĭȸ");
                    rotationItem09.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("2Ĭȱ"))
                {
                    rotationAngle2 = 1f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("2Ĭȱ");
                    rotationItem10.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("2ĬȲ"))
                {
                    rotationAngle2 = 1.3f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("2ĬȲ");
                    rotationItem13.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("2Ĭȴ"))
                {
                    rotationAngle2 = 1.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("2Ĭȴ");
                    rotationItem15.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("2Ĭȶ"))
                {
                    rotationAngle2 = 1.7f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("2Ĭȶ");
                    rotationItem17.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("1Ĭȱ"))
                {
                    rotationAngle2 = 2f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("1Ĭȱ");
                    rotationItem20.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("1Ĭȴ"))
                {
                    rotationAngle2 = 2.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("1Ĭȴ");
                    rotationItem25.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("0Ĭȱ"))
                {
                    rotationAngle2 = 3f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("0Ĭȱ");
                    rotationItem30.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("0Ĭȴ"))
                {
                    rotationAngle2 = 3.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("0Ĭȴ");
                    rotationItem35.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("7Ĭȱ"))
                {
                    rotationAngle2 = 4f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("7Ĭȱ");
                    rotationItem40.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("7Ĭȴ"))
                {
                    rotationAngle2 = 4.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("7Ĭȴ");
                    rotationItem45.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("6Ĭȱ"))
                {
                    rotationAngle2 = 5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("6Ĭȱ");
                    rotationItem50.Checked = true;
                }
                // Besides the fine steps of 0.1 to 5 degrees, the last two branches give coarse
                // steps of 45 and 90 degrees.
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("0ĶȬ̱"))
                {
                    rotationAngle2 = 45f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("0ĶȬ̱");
                    rotationItem450.Checked = true;
                }
                if ((string)rotationBox.SelectedItem == StringDecoder.Decode("=ĳȬ̱"))
                {
                    rotationAngle2 = 90f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.Decode("=ĳȬ̱");
                    rotationItem900.Checked = true;
                }
                // Here the settings are saved before focus moves, the reverse of the zoom method,
                // so an exception in SaveSettings skips the Focus call.
                SaveSettings();
                editorPanel.Focus();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return;
        }
        private void RotationComboChanged(object sender, EventArgs e)
        {
            ApplyMoveSelection();
            return;
        }
        private void MoveComboChanged(object sender, EventArgs e)
        {
            SaveImage();
            return;
        }
        /// <summary>
        /// The menu command and MoveComboChanged both end in the same SaveImage call.
        /// </summary>
        private void SaveImageMenuClick(object sender, EventArgs e)
        {
            SaveImage();
            return;
        }
        /// <summary>
        /// Does nothing but reset the cursor and focus unless the preview is visible. Otherwise it
        /// takes the bitmap from CreatePhotoBitmap and, after the user confirms the dialog, writes
        /// a resampled copy whose pixel count matches the target DPI. Any exception inside the
        /// outer try shows a message box with the Hand icon instead of propagating.
        /// </summary>
        private void SaveImage()
        {
            if (previewBox.Visible)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // A null result ends the save quietly, without showing the dialog.
                    Bitmap photo = CreatePhotoBitmap(true, true, true);
                    if (photo != null)
                    {
                        // The bordered bitmap replaces photo, and it is this bitmap that is
                        // disposed at the end.
                        photo = AddFrameBorder(photo);
                        try
                        {
                            // An exception while applying the stored folder is swallowed, so the
                            // dialog opens with whatever directory it already had.
                            saveDialog.InitialDirectory = PassbildPro.Properties.Settings.Default.SpeicherPfad;
                        }
                        catch
                        {
                        }
                        // The dialog's own file name is kept so it can be restored after the
                        // dialog closes. This stops the prefix added on the next line from
                        // building up across repeated saves.
                        string previousFileName = saveDialog.FileName;
                        string baseName = Path.GetFileNameWithoutExtension(CurrentFilePath);
                        // The suggested name is the current file's name without extension, then a
                        // decoded separator, then the dialog's previous file name.
                        saveDialog.FileName = baseName + StringDecoder.Decode("^") + saveDialog.FileName;
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            this.Refresh();
                            this.Cursor = Cursors.WaitCursor;
                            float resolution = 0;
                            if (photo.Width > photo.Height)
                            {
                                // The longer side sets a single resolution for both axes, so
                                // pixels stay square. Dividing ComputeScale() by 2.54 and then
                                // dividing the pixel length by that result gives the resolution.
                                // For example, a width of 1200 and a ComputeScale() of 5.08 give
                                // 5.08 / 2.54 = 2, so 1200 / 2 = 600 for both axes.
                                photo.SetResolution((float)(photo.Width / (ComputeScale() / 2.54)), (float)(photo.Width / (ComputeScale() / 2.54)));
                            }
                            else
                            {
                                photo.SetResolution((float)(photo.Height / (ComputeScale() / 2.54)), (float)(photo.Height / (ComputeScale() / 2.54)));
                            }
                            resolution = 300f;
                            // With the best-resolution option on, the target comes from
                            // ResolutionList, scanned from its last entry to its first. Otherwise
                            // it comes from GetPixelSizeForIndex applied to the stored DPI index.
                            if (PassbildPro.Properties.Settings.Default.bBesteAufloesung)
                            {
                                bool found = false;
                                // The scan stops at the first entry, counting from the end, that
                                // is no greater than the photo's resolution. With entries 72, 150,
                                // 300 and 600 and a photo at 450, the 600 is skipped and the 300
                                // matches.
                                for (int index = imageOptions.ResolutionList.Items.Count - 1; index >= 0; index--)
                                {
                                    float candidate = (float)MiscHelpers.ParseDouble(imageOptions.ResolutionList.Items[index]);
                                    if (candidate <= photo.HorizontalResolution)
                                    {
                                        // Below 1000 the photo's own resolution is used rather
                                        // than the matched entry, so the example at 450 stays at
                                        // 450. A photo at 1200 would take the matched 600.
                                        if (photo.HorizontalResolution < 1000f)
                                        {
                                            resolution = photo.HorizontalResolution;
                                        }
                                        else
                                        {
                                            resolution = candidate;
                                        }
                                        found = true;
                                        break;
                                    }
                                }
                                // An empty list, or one whose entries are all above the photo's
                                // resolution, falls back to 50.
                                if (!found)
                                {
                                    resolution = 50f;
                                }
                            }
                            else
                            {
                                resolution = (float)GetPixelSizeForIndex(PassbildPro.Properties.Settings.Default.DPI);
                            }
                            // Scaling each side by resolution divided by the current resolution
                            // keeps the physical print size the same. For example, 1200 pixels at
                            // 600 with a target of 300 gives Math.Round(1200 * 300 / 600) = 600
                            // pixels.
                            int outputWidth = (int)Math.Round((double)((photo.Width * resolution) / photo.HorizontalResolution));
                            int outputHeight = (int)Math.Round((double)((photo.Height * resolution) / photo.VerticalResolution));
                            // The Bitmap(Image, Size) constructor draws the photo scaled to the
                            // new pixel size. The next line then stamps the target resolution onto
                            // the copy.
                            Bitmap output = new Bitmap((Image)photo, new Size(outputWidth, outputHeight));
                            output.SetResolution(resolution, resolution);
                            try
                            {
                                // If StripMetadata throws, output still holds the unstripped
                                // resized bitmap and saving goes on.
                                output = StripMetadata(output);
                            }
                            catch
                            {
                            }
                            // FilterIndex is 1-based. Indexes 1 and 2 both use the codec at
                            // imageCodecs[1] with the form's encoder parameters, 3 to 5 use
                            // built-in formats, and any other index writes no file.
                            if ((saveDialog.FilterIndex == 1) || (saveDialog.FilterIndex == 2))
                            {
                                output.Save(saveDialog.FileName, this.imageCodecs[1], this.encoderParameters);
                            }
                            if (saveDialog.FilterIndex == 3)
                            {
                                output.Save(saveDialog.FileName, ImageFormat.Bmp);
                            }
                            if (saveDialog.FilterIndex == 4)
                            {
                                output.Save(saveDialog.FileName, ImageFormat.Png);
                            }
                            if (saveDialog.FilterIndex == 5)
                            {
                                output.Save(saveDialog.FileName, ImageFormat.Tiff);
                            }
                            this.imageModified = true;
                            try
                            {
                                // The chosen format and folder are remembered as the defaults for
                                // the next save. A failure while storing or saving them is
                                // ignored.
                                PassbildPro.Properties.Settings.Default.iFilterIndex = saveDialog.FilterIndex;
                                PassbildPro.Properties.Settings.Default.SpeicherPfad = Path.GetDirectoryName(saveDialog.FileName);
                                SaveSettings();
                            }
                            catch
                            {
                            }
                            // output is disposed only on this confirmed path, while photo is
                            // disposed below whether or not the dialog was confirmed.
                            output.Dispose();
                            this.Cursor = Cursors.Default;
                        }
                        // Restoring the name runs after both OK and Cancel.
                        saveDialog.FileName = previousFileName;
                        photo.Dispose();
                    }
                }
                catch (Exception)
                {
                    // Every exception from building, resizing or writing the image ends up here,
                    // and the user sees this message box in its place.
                    MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // The cursor is reset here as well as inside the save path, so it goes back to normal
            // after an exception or a cancel.
            this.Cursor = Cursors.Default;
            editorPanel.Focus();
            return;
        }
    }
}
