/*
 * Lays out the photo editing window and keeps its saved window state current. Resize and move
 * handlers write the window size and position to the bounds XML, but only once the form has loaded
 * and only while the window is in its normal state. ArrangeLayout turns ImageMode and the portrait
 * or landscape choice into crop sizes in centimetres, a frame size in pixels, a size hint and the
 * placement of the panels. It also derives ScaleFactor from the crop size. Each preset handler
 * calls SaveState, then LoadLayout with the old and new mode, then sets ImageMode, then calls
 * ArrangeLayout, so the layout always reads the new mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using PassbildPro.Properties;

namespace ImageEditor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Collect the available passphoto sizes.
        /// </summary>
        /// <param name="nodes">
        ///  The format definitions.
        /// </param>
        /// <returns>
        /// The values read, or null if fewer than eight were found or reading failed.
        /// </returns>
        private ArrayList ReadIntValues(XmlNodeList nodes)
        {
            ArrayList formats = new ArrayList();

            try
            {
                foreach (XmlElement node in nodes)
                {
                    var value = node.InnerText.ToString();
                    var format = -1;
                    int.TryParse(value, out format);
                    formats.Add(format);
                }

                // Are all passphoto sizes available?
                if (formats.Count >= 8)
                {
                    return formats;
                }
            }
            catch
            {
                // Bulletproof.
            }

            return null;
        }

        /// <summary>
        /// Take the user details from the settings and store them.
        /// </summary>
        private void LoadUserSettings()
        {
            try
            {
                UserInfo.Header.Primary = PassbildPro.Properties.Settings.Default.UserVorname;
                UserInfo.Footer.Primary = PassbildPro.Properties.Settings.Default.UserNachname;
                UserInfo.Signature.Primary = PassbildPro.Properties.Settings.Default.Key;
                UserInfo.SaveToXml(UserDataPath);
            }
            catch
            {
                // Bulletproof.
            }
        }

        /// <summary>
        /// Re-adapt on resize.
        /// </summary>
        /// <param name="sender">
        /// The object of the event.
        /// </param>
        /// <param name="arguments">
        /// The (optional) event's arguments.
        /// </param>
        private void OnFormResize(object sender, EventArgs arguments)
        {
            // Not yet loaded?
            if (!isLoaded)
            {
                return;
            }

            // Minimized?
            if (((Form)sender).ClientSize.Width == 0)
            {
                return;
            }

            // Ensure a proper resize.
            RefreshPreview();

            Refresh();

            // Save the window size if the window is in its normal state.
            try
            {
                // Maximized and minimized sizes are not stored, so restoring the window brings
                // back the last normal size.
                if (!(WindowState == FormWindowState.Normal))
                {
                    return;
                }

                // The bounds object keeps the width in LeftMargin and the height in TopMargin, and
                // the move handler uses RightMargin and BottomMargin for the position. Both
                // handlers must keep to this mapping.
                WindowBounds.LeftMargin.Value = Size.Width;
                WindowBounds.TopMargin.Value = Size.Height;
                WindowBounds.SaveToXml(BoundsPath);
            }
            catch
            {
                // Bulletproof.
            }
        }

        /// <summary>
        /// Re-adapt on move.
        /// </summary>
        /// <param name="sender">
        /// The object of the event.
        /// </param>
        /// <param name="arguments">
        /// The (optional) event's arguments.
        /// </param>
        private void OnFormMove(object sender, EventArgs arguments)
        {
            // Not yet loaded?
            if (!isLoaded)
            {
                return;
            }

            // Save the window position if the window is in its normal state.
            try
            {
                if (!(WindowState == FormWindowState.Normal))
                {
                    return;
                }

                WindowBounds.RightMargin.Value = Location.X;

                // A negative Y is stored as 0, so a window dragged above the top edge is saved at
                // 0.
                if (Location.Y > 0)
                {
                    WindowBounds.BottomMargin.Value = Location.Y;
                }
                else
                {
                    WindowBounds.BottomMargin.Value = 0;
                }

                WindowBounds.SaveToXml(BoundsPath);
            }
            catch
            {
                // Bulletproof.
            }
        }

        /// <summary>
        /// Re-arrange the layout including the photo once the form is loaded.
        /// </summary>
        private void RefreshPreview()
        {
            if (!isLoaded)
            {
                return;
            }

            ArrangeLayout(true, true, true);
        }

        /// <summary>
        /// (Re-)Calculate and adapt the layout without scaling the photo.
        /// </summary>
        private void ArrangeLayout()
        {
            ArrangeLayout(false, true, true);
        }

        /// <summary>
        /// (Re-)Calculate and adapt the form size/position.
        /// </summary>
        /// <param name="scaleImage">
        /// True to scale the photo along with the frame.
        /// </param>
        /// <param name="showLabels">
        /// True to show the labels and the ruler afterwards.
        /// </param>
        /// <param name="refreshPanels">
        /// True to hide and refresh the side panels first.
        /// </param>
        private void ArrangeLayout(bool scaleImage, bool showLabels, bool refreshPanels)
        {
            // Everything below runs inside one try, so an exception goes to HandleError and the
            // rest of the layout is skipped. UpdateCaptionHeight still runs after the catch.
            try
            {
                isLayoutBusy = true;
                var frameWidth = 0;
                var frameHeight = 0;
                int swap;

                // Hides the hint, the side canvas, the ruler and the preview, and refreshes them,
                // so they are not drawn at stale positions while the frame changes. The showLabels
                // and hasSelectedPreset steps near the end make them visible again.
                if (refreshPanels)
                {
                    canvasPanel.Refresh();
                    leftPanel2.Refresh();
                    hintLabel.Visible = false;
                    hintLabel.Refresh();
                    canvasPanel2.Visible = false;
                    canvasPanel2.Refresh();
                    rulerPanel.Visible = false;
                    rulerPanel.Refresh();
                    PreviewSurface.Visible = false;
                    PreviewSurface.Refresh();
                }

                imageCanvas.Visible = false;
                imageCanvas.Refresh();
                // Only modes 0 and 10 and the default branch set this back to true, and the end of
                // the method uses it to choose between ApplyMaskSelection and hiding the preview.
                hasSelectedPreset = false;

                // Suspend the view update.
                SuspendLayout();
                photoBox.SuspendLayout();
                // Clears every preset button to white first, so that after the switch only the
                // button of the current mode is green.
                ResetPresetColors();

                swap = 0;
                // The frame's old size and the photo's old offset are captured before the frame
                // changes, because the scaleImage step divides the new size by them.
                double oldWidth = focusAnchor.Width;
                double oldHeight = focusAnchor.Height;
                var photoLeft = photoBox.Location.X;
                var photoTop = photoBox.Location.Y;

                // The frame's base dimension is the smaller side of workPanel minus borderMargin.
                // Example: an 800×600 panel with a border margin of 40 gives frameHeight 560.
                if (workPanel.Height >= workPanel.Width)
                {
                    frameHeight = workPanel.Width - borderMargin;
                }
                else
                {
                    frameHeight = workPanel.Height - borderMargin;
                }

                // Each case stores the crop size in centimetres and derives the frame width from
                // frameHeight with the crop's short to long ratio. It also sets the default file
                // name, checks the matching menu item, colours the matching button and sets
                // License.StandardTag. Mode 9 and any other unlisted value fall through to the
                // default branch, which repeats mode 0.
                switch (ImageMode)
                {
                    case 0:
                    {
                        cropWidthCm = 3.5;
                        cropHeightCm = 4.5;
                        // The divisor 1.285714286 is 4.5/3.5. Example: frameHeight 560 gives
                        // 560/1.2857 = 435.6, which rounds to 436.
                        frameWidth = (int)Math.Round(frameHeight / 1.285714286);
                        saveDialog.FileName = Resources._3_5_x_4_5_cm;
                        ClearPresetChecksA();
                        menuPreset35x45.Checked = true;
                        presetButton35x45.BackColor = Color.LightGreen;
                        hasSelectedPreset = true;
                        License.StandardTag = Resources.CEB_E5;
                        break;
                    }
                    case 1:
                    {
                        cropWidthCm = 6d;
                        cropHeightCm = 4.5;
                        // In this case the crop width (6) is larger than the height (4.5), yet the
                        // frame is still narrower than it is tall (560 × 4.5/6 = 420). cropWidthCm
                        // and cropHeightCm do not tell the frame's orientation; PortraitFormat
                        // does.
                        frameWidth = (int)Math.Round(frameHeight * 4.5 / 6d);
                        saveDialog.FileName = Resources._4_5_x_6_cm;
                        ClearPresetChecksA();
                        menuPreset6x45.Checked = true;
                        presetButton6x45.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.CEB_E5;
                        break;
                    }
                    case 2:
                    {
                        cropWidthCm = 8d;
                        cropHeightCm = 6d;
                        frameWidth = (int)Math.Round(frameHeight * 6d / 8d);
                        saveDialog.FileName = Resources._6_x_8_cm;
                        ClearPresetChecksA();
                        menuPreset8x6.Checked = true;
                        presetButton8x6.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.CEB_E5;
                        break;
                    }
                    case 3:
                    {
                        cropWidthCm = 7d;
                        cropHeightCm = 5d;
                        frameWidth = (int)Math.Round(frameHeight * 5d / 7d);
                        saveDialog.FileName = Resources._5_x_7_cm;
                        ClearPresetChecksA();
                        menuPreset7x5.Checked = true;
                        presetButton7x5.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.CEB_E5;
                        break;
                    }
                    case 4:
                    {
                        cropWidthCm = 8d;
                        cropHeightCm = 5d;
                        frameWidth = (int)Math.Round(frameHeight * 5d / 8d);
                        saveDialog.FileName = StringDecoder.DecodeString("");
                        ClearPresetChecksA();
                        menuPreset8x5.Checked = true;
                        presetButton8x5.BackColor = Color.LightGreen;
                        License.StandardTag = StringDecoder.DecodeString("");
                        break;
                    }
                    case 5:
                    {
                        cropWidthCm = 6.5;
                        cropHeightCm = 4.5;
                        frameWidth = (int)Math.Round(frameHeight * 4.5 / 6.5);
                        saveDialog.FileName = StringDecoder.DecodeString("");
                        ClearPresetChecksA();
                        menuPreset65x45.Checked = true;
                        presetButton65x45.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.CEB_E5;
                        break;
                    }
                    case 6:
                    {
                        cropWidthCm = 5d;
                        cropHeightCm = 3.5;
                        frameWidth = (int)Math.Round(frameHeight * 3.5 / 5d);
                        saveDialog.FileName = Resources._3_5_x_5_cm;
                        ClearPresetChecksA();
                        menuPreset5x35.Checked = true;
                        presetButton5x35.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.ISO_E4;
                        break;
                    }
                    case 7:
                    {
                        cropWidthCm = 5d;
                        cropHeightCm = 4d;
                        frameWidth = (int)Math.Round(frameHeight * 4d / 5d);
                        saveDialog.FileName = Resources._4_x_5_cm;
                        ClearPresetChecksA();
                        menuPreset5x4.Checked = true;
                        presetButton5x4.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.React_E6;
                        break;
                    }
                    case 8:
                    {
                        // For a free size the frame width is frameHeight times the shorter side
                        // over the longer side, whichever of FreeWidth and FreeHeight is longer.
                        // Example: free 6×9 with frameHeight 560 gives 373.
                        if (FreeHeight > FreeWidth)
                        {
                            frameWidth = (int)Math.Round(frameHeight * FreeWidth / FreeHeight);
                        }
                        else
                        {
                            frameWidth = (int)Math.Round(frameHeight * FreeHeight / FreeWidth);
                        }

                        cropWidthCm = FreeWidth;
                        cropHeightCm = FreeHeight;
                        saveDialog.FileName = FreeWidth + StringDecoder.DecodeString("y") + FreeHeight;
                        ClearPresetChecksA();
                        menuPresetCustom.Checked = true;
                        SizeButton.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.CEB_E5;
                        break;
                    }
                    case 10:
                    {
                        // The square mode takes its mask index from a setting: 10 when it is on, 9
                        // when it is off. The frame is square.
                        if (PassbildPro.Properties.Settings.Default.bMaskePassbildUSA)
                        {
                            MaskIndex = 10;
                        }
                        else
                        {
                            MaskIndex = 9;
                        }

                        cropWidthCm = 5.08;
                        cropHeightCm = 5.08;
                        frameWidth = frameHeight;
                        saveDialog.FileName = Resources._2_x_2_US_2;
                        hasSelectedPreset = true;
                        ClearPresetChecksA();
                        menuPreset2x2Inch.Checked = true;
                        presetButton2x2Inch.BackColor = Color.LightGreen;
                        License.StandardTag = Resources.ISO_E4;
                        break;
                    }
                    default:
                    {
                        cropWidthCm = 3.5;
                        cropHeightCm = 4.5;
                        frameWidth = (int)Math.Round(frameHeight / 1.285714286);
                        saveDialog.FileName = Resources._3_5_x_4_5_cm;
                        ClearPresetChecksA();
                        menuPreset35x45.Checked = true;
                        presetButton35x45.BackColor = Color.LightGreen;
                        hasSelectedPreset = true;
                        License.StandardTag = Resources.CEB_E5;
                        break;
                    }
                }

                var trimText = StringDecoder.DecodeString("");

                // The trimming.
                if (PassbildPro.Properties.Settings.Default.VerschnittPassbild > 1.2M)
                {
                    PassbildPro.Properties.Settings.Default.VerschnittPassbild = new decimal(5, 0, 0, false, 1);
                    PassbildPro.Properties.Settings.Default.Save();
                }

                if (PassbildPro.Properties.Settings.Default.VerschnittPassbild < 0.0M)
                {
                    PassbildPro.Properties.Settings.Default.VerschnittPassbild = new decimal(5, 0, 0, false, 1);
                    PassbildPro.Properties.Settings.Default.Save();
                }

                if (PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild > 1.2M)
                {
                    PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild = new decimal(5, 0, 0, false, 1);
                    PassbildPro.Properties.Settings.Default.Save();
                }

                if (PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild < 0.0M)
                {
                    PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild = new decimal(5, 0, 0, false, 1);
                    PassbildPro.Properties.Settings.Default.Save();
                }

                // The hint gets twice the trim, once for each edge. Modes 0 and 10 use the
                // passport trim, other modes except 8 use the other setting, and mode 8 keeps the
                // initial text. A trim of 0 also keeps it.
                if ((ImageMode == 0 || ImageMode == 10) && PassbildPro.Properties.Settings.Default.VerschnittPassbild > 0M)
                {
                    trimText = StringDecoder.DecodeString("$īȩ̡") + (PassbildPro.Properties.Settings.Default.VerschnittPassbild * 2M) + StringDecoder.DecodeString("$Ůɯ̨");
                }

                if (!(ImageMode == 0 || ImageMode == 10 || ImageMode == 8) && PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild > 0M)
                {
                    trimText = StringDecoder.DecodeString("$īȩ̡") + (PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild * 2M) + StringDecoder.DecodeString("$Ůɯ̨");
                }

                // In landscape the two frame sides are swapped. The hint lists the larger crop
                // dimension first in landscape and the smaller first in portrait, each converted
                // to millimetres by multiplying by 10.
                if (!PortraitFormat)
                {
                    // Landscape: swap the frame sides.
                    swap = frameWidth;
                    frameWidth = frameHeight;
                    frameHeight = swap;
                    portraitMenuItem.Checked = false;
                    landscapeMenuItem.Checked = true;

                    if (cropWidthCm > cropHeightCm)
                    {
                        hintLabel.Text = Resources.Label_PhotoSize_Prefix + (cropWidthCm * 10d) + StringDecoder.DecodeString("#źȡ") + (cropHeightCm * 10d) + StringDecoder.DecodeString("%şɮͯќ") + trimText;
                    }
                    else
                    {
                        hintLabel.Text = Resources.Label_PhotoSize_Prefix + (cropHeightCm * 10d) + StringDecoder.DecodeString("#źȡ") + (cropWidthCm * 10d) + StringDecoder.DecodeString("%şɮͯќ") + trimText;
                    }
                }
                else
                {
                    // Portrait.
                    portraitMenuItem.Checked = true;
                    landscapeMenuItem.Checked = false;

                    if (cropWidthCm < cropHeightCm)
                    {
                        hintLabel.Text = Resources.Label_PhotoSize_Prefix + (cropWidthCm * 10d) + StringDecoder.DecodeString("#źȡ") + (cropHeightCm * 10d) + StringDecoder.DecodeString("%şɮͯќ") + trimText;
                    }
                    else
                    {
                        hintLabel.Text = Resources.Label_PhotoSize_Prefix + (cropHeightCm * 10d) + StringDecoder.DecodeString("#źȡ") + (cropWidthCm * 10d) + StringDecoder.DecodeString("%şɮͯќ") + trimText;
                    }
                }

                focusAnchor.Width = frameWidth;
                focusAnchor.Height = frameHeight;

                // Centres the frame across mainLayout and then shifts it left by the width of
                // leftPanel2. It also centres the frame vertically in workPanel. The hint label
                // sits 18 pixels above the frame, the side canvas just right of it, and
                // measureLabel is right-aligned to the frame's right edge.
                var left = (int)Math.Round((mainLayout.Width - focusAnchor.Width) / 2f - leftPanel2.Width);
                var top = (int)Math.Round((workPanel.Height - focusAnchor.Height) / 2f);
                focusAnchor.Location = new Point(left, top);
                hintLabel.Location = new Point(left - 3, top - 18);
                canvasPanel2.Location = new Point(left + focusAnchor.Width + 2, top);
                measureLabel.Location = new Point(focusAnchor.Location.X + focusAnchor.Width - measureLabel.Width, top - 18);

                // The left column depends on the mode. Mode 10 shows only the rotation group, mode
                // 0 shows only the mask group and locks orientation, and every other mode shows
                // the presets and the info box and clears imageCanvas.Image. A group sits at x 5
                // when leftPanel2 shows a vertical scroll bar, and is centred otherwise.
                if (ImageMode == 0 || ImageMode == 10)
                {
                    if (ImageMode == 10)
                    {
                        infoGroupBox.Visible = false;
                        maskGroup.Visible = false;
                        presetGroupBox.Visible = false;
                        if (leftPanel2.VerticalScroll.Visible)
                        {
                            rotationGroup.Location = new Point(5, 3);
                        }
                        else
                        {
                            rotationGroup.Location = new Point((int)Math.Round((leftPanel2.Width - rotationGroup.Width) / 2f), 3);
                        }

                        rotationGroup.Visible = true;
                    }
                    else
                    {
                        rotationGroup.Visible = false;
                        infoGroupBox.Visible = false;
                        presetGroupBox.Visible = false;
                        if (leftPanel2.VerticalScroll.Visible)
                        {
                            maskGroup.Location = new Point(5, 3);
                        }
                        else
                        {
                            maskGroup.Location = new Point((int)Math.Round((leftPanel2.Width - maskGroup.Width) / 2f), 3);
                        }

                        maskGroup.Visible = true;
                        portraitMenuItem.Enabled = false;
                        landscapeMenuItem.Enabled = false;
                    }
                }
                else
                {
                    rotationGroup.Visible = false;
                    presetGroupBox.Visible = true;
                    maskGroup.Visible = false;
                    imageCanvas.Image = null;
                    portraitMenuItem.Enabled = true;
                    landscapeMenuItem.Enabled = true;
                    infoGroupBox.Location = new Point(25, 10);
                    infoGroupBox.Visible = true;
                }

                // The side canvas and the preview take the frame height. The OK button is pinned
                // to the bottom of the side canvas, and the zoom bar fills the space above it.
                canvasPanel2.Height = focusAnchor.Height;
                PreviewSurface.Height = focusAnchor.Height;
                okButton.Location = new Point(okButton.Location.X, canvasPanel2.Height - okButton.Height);
                zoomTrackBar.Height = (int)Math.Round(canvasPanel2.Height - zoomTrackBar.Location.Y - okButton.Height / 2f - 1f);
                zoomTrackBar.Maximum = zoomMaximum;
                zoomTrackBar.Minimum = zoomMinimum;
                zoomTrackBar.SmallChange = 0;
                zoomTrackBar.LargeChange = 0;
                // With no photo loaded the zoom bar is set to (max − min)/2, and any exception
                // that assignment throws is ignored.
                if (!photoBox.Visible)
                {
                    try
                    {
                        zoomTrackBar.Value = (int)Math.Round((zoomMaximum - zoomMinimum) / 2f);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Scales the photo box by the ratio of the new frame size to the old one. Example:
                // a frame going from 400 to 500 wide gives a factor of 1.25, so a 800-pixel photo
                // box becomes 1000. imageCanvas is then moved to the negated photo offset.
                if (scaleImage)
                {
                    if (photoBox.Visible)
                    {
                        double newWidth = focusAnchor.Width;
                        double newHeight = focusAnchor.Height;
                        var iScaleX = newWidth / oldWidth;
                        var iScaleY = newHeight / oldHeight;
                        var scaledWidth = photoBox.Width * iScaleX;
                        var scaledHeight = photoBox.Height * iScaleY;
                        photoBox.Width = (int)Math.Round(scaledWidth);
                        photoBox.Height = (int)Math.Round(scaledHeight);
                        photoBox.Location = new Point((int)Math.Round(photoLeft * iScaleX), (int)Math.Round(photoTop * iScaleX));
                        imageCanvas.Location = new Point(photoBox.Location.X * -1, photoBox.Location.Y * -1);
                        SyncScrollBar();
                    }
                }

                // imageCanvas is resized to the final frame (after any landscape swap) and shown
                // before layout resumes.
                imageCanvas.Width = frameWidth;
                imageCanvas.Height = frameHeight;
                imageCanvas.Visible = true;
                RedrawFrame();
                photoBox.ResumeLayout();
                ResumeLayout();

                rulerPanel.Height = focusAnchor.Height;
                rulerPanel.Location = new Point(focusAnchor.Location.X - rulerPanel.Width, focusAnchor.Location.Y);
                // The preview's left edge is based on half the workPanel width minus half the
                // frame and the preview width. When the ruler setting is on, it moves a further
                // ruler width to the left.
                left = workPanel.Width / 2 - focusAnchor.Width / 2 - PreviewSurface.Width - 9;

                if (PassbildPro.Properties.Settings.Default.bLineal)
                {
                    PreviewSurface.Location = new Point(left - rulerPanel.Width + 3, top - 1);
                }
                else
                {
                    PreviewSurface.Location = new Point(left + 3, top - 1);
                }

                // The busy flag is cleared before the labels reappear, so handlers running during
                // the refresh see the layout as finished.
                isLayoutBusy = false;
                if (showLabels)
                {
                    ResumeLayout();
                    hintLabel.Visible = true;
                    hintLabel.Refresh();
                    canvasPanel2.Visible = true;
                    canvasPanel2.Refresh();
                }

                var heightMm = cropHeightCm * 10d;
                var widthMm = cropWidthCm * 10d;
                // A frame that is taller than wide takes the larger millimetre side, and any other
                // frame takes the smaller. Either way the value matches the frame's vertical side.
                // Example: 3.5×4.5 gives 45 in portrait and 35 in landscape.
                if (focusAnchor.Width < focusAnchor.Height)
                {
                    ScaleFactor = Math.Max(heightMm, widthMm);
                }
                else
                {
                    ScaleFactor = Math.Min(heightMm, widthMm);
                }

                if (showLabels)
                {
                    if (rulerCheckBox.Checked)
                    {
                        rulerPanel.Visible = true;
                        rulerPanel.Refresh();
                    }
                    else
                    {
                        rulerPanel.Visible = false;
                    }
                }

                if (hasSelectedPreset)
                {
                    ApplyMaskSelection();
                }
                else
                {
                    PreviewSurface.Visible = false;
                }
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }

            UpdateCaptionHeight();
        }

        /// <summary>
        /// Compute the long side of the photo including the trim on both edges, in centimetres.
        /// </summary>
        private double ComputeCropScale()
        {
            double longSide;
            if (cropWidthCm > cropHeightCm)
            {
                longSide = cropWidthCm * 10d;
            }
            else
            {
                longSide = cropHeightCm * 10d;
            }

            var trim = 0d;
            if (ImageMode == 0 || ImageMode == 10)
            {
                trim = (double)PassbildPro.Properties.Settings.Default.VerschnittPassbild;
            }

            if (!(ImageMode == 0 || ImageMode == 10 || ImageMode == 8))
            {
                trim = (double)PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild;
            }

            var total = longSide + (trim * 2d);
            return total / 10d;
        }

        /// <summary>
        /// Reset the colors of the preset buttons.
        /// </summary>
        private void ResetPresetColors()
        {
            presetButton35x45.BackColor = Color.White;
            presetButton2x2Inch.BackColor = Color.White;
            presetButton6x45.BackColor = Color.White;
            presetButton8x6.BackColor = Color.White;
            presetButton7x5.BackColor = Color.White;
            presetButton8x5.BackColor = Color.White;
            presetButton65x45.BackColor = Color.White;
            presetButton5x35.BackColor = Color.White;
            presetButton5x4.BackColor = Color.White;
            SizeButton.BackColor = Color.White;
            focusAnchor.Focus();
        }

        private void OnSelectionLoad(object sender, EventArgs e)
        {
            LoadLastSelection();
        }

        /// <summary>
        /// Restores the stored mask index and switches to mode 0 in portrait. ArrangeLayout sits
        /// outside the try, so the layout is rebuilt even when that step throws.
        /// </summary>
        private void LoadLastSelection()
        {
            try
            {
                MaskIndex = PassbildPro.Properties.Settings.Default.Maske;

                SaveState();
                // LoadLayout gets the current mode before ImageMode is overwritten. The preset
                // handlers below keep this same order.
                LoadLayout(ImageMode, 0);
                ImageMode = 0;

                if (!PortraitFormat)
                {
                    PortraitFormat = true;
                }

                Refresh();
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }

            ArrangeLayout();
        }

        private void OnPreset1Click(object sender, EventArgs e)
        {
            SaveState();
            LoadLayout(ImageMode, 1);
            ImageMode = 1;
            ArrangeLayout();
        }

        private void OnPreset2Click(object sender, EventArgs e)
        {
            SaveState();
            LoadLayout(ImageMode, 2);
            ImageMode = 2;
            ArrangeLayout();
        }

        private void OnPreset3Click(object sender, EventArgs e)
        {
            SaveState();
            LoadLayout(ImageMode, 3);
            ImageMode = 3;
            ArrangeLayout();
        }

        private void OnPreset4Click(object sender, EventArgs e)
        {
            SaveState();
            LoadLayout(ImageMode, 4);
            ImageMode = 4;
            ArrangeLayout();
        }

        private void OnPreset5Click(object sender, EventArgs e)
        {
            SaveState();
            LoadLayout(ImageMode, 5);
            ImageMode = 5;
            ArrangeLayout();
        }

        private void OnPreset6Click(object sender, EventArgs e)
        {
            SaveState();
            LoadLayout(ImageMode, 6);
            ImageMode = 6;
            ArrangeLayout();
        }

        private void OnPreset7Click(object sender, EventArgs e)
        {
            SaveState();
            LoadLayout(ImageMode, 7);
            ImageMode = 7;
            ArrangeLayout();
        }

        /// <summary>
        /// Copies the free size settings into exportHelper as strings before TryApplyFrameSize
        /// runs. It then gives LoadLayout the mode from before the call and the value ImageMode
        /// holds after it. This handler makes no ArrangeLayout call of its own, and a false result
        /// leaves without calling LoadLayout.
        /// </summary>
        private void OnFreeSizeClick(object sender, EventArgs e)
        {
            SaveState();
            exportHelper.Breite = PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite.ToString();
            exportHelper.Hoehe = PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe.ToString();
            int previousMode = ImageMode;

            if (!TryApplyFrameSize())
            {
                return;
            }

            LoadLayout(previousMode, ImageMode);
        }
    }
}
