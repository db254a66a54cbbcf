/*
 * Draws a vertical ruler, a drag-to-measure line over it, and the preview and mask images. It also
 * collapses or expands the footer and manages the thumbnail slots and the rotate buttons. Ruler
 * ticks and the measurement readout use the same ratio of `offset` to `rulerBox.Height`, so one
 * ruler unit covers `rulerBox.Height / offset` pixels. Measuring is driven by mouse events that
 * share `isMeasuring` and `measureStartY`. Slot handlers find their slot in `ThumbnailViews`
 * through the control's `Tag`, and a drag needs `SelectImageSlot` to run before `SwapSlotImages`.
 * The footer's open state is kept in `bUntenOpen`, and slot edits push history first when
 * `hasUnsavedChanges` is set.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;

namespace ImageEditor
{
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws one tick per ruler unit from 0 through `offset`, spaced `rulerBox.Height / offset`
        /// pixels apart. Every tenth mark gets a long thick line from a seventh of the width and a
        /// label of `mark / 10`. Every fifth mark gets a medium thin line from a quarter of the
        /// width, and the rest get short lines from half the width. Example: height 400 and offset
        /// 40 give 10 px spacing, and mark 20 is drawn at y = 200 with the label 2.
        /// </summary>
        private void PaintRuler(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (rulerEnabled)
            {
                try
                {
                    // The spacing is floating point so that it does not drift when the height is
                    // not a multiple of `offset`; y accumulates it once per mark.
                    var tickSpacing = rulerBox.Height / (float)offset;
                    e.Graphics.Clear(rulerBox.BackColor);
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    float y = 0;  //Begin Werte
                    int mark = 0;
                    for (mark = 0; mark <= offset; mark++)
                    {
                        // The last mark sits on the bottom edge of the box, so its line is drawn
                        // at y - 1 to keep it inside the painted area.
                        if (mark == (int)offset)//Oberkante des Bildes
                        {
                            if (mark % 10 == 0)
                            {
                                if (mark == 0)
                                {
                                    e.Graphics.DrawLine(thickPen, rulerBox.Width / 7f, y - 1, rulerBox.Width, y - 1);
                                }
                                else
                                {
                                    e.Graphics.DrawLine(thickPen, rulerBox.Width / 7f, y - 1, rulerBox.Width, y - 1);

                                }
                                // Single-digit labels use the caption font at x = 0. Labels of 10
                                // or more switch to the smaller font and start one pixel further
                                // left so that two digits fit the narrow ruler.
                                if ((mark / 10) < 10)
                                {
                                    e.Graphics.DrawString((mark / 10).ToString(), captionFont, System.Drawing.Brushes.Black, 0, y + 1);
                                }
                                else
                                {
                                    e.Graphics.DrawString((mark / 10).ToString(), smallFont, System.Drawing.Brushes.Black, -1, y + 1);
                                }

                            }
                            else
                            {
                                e.Graphics.DrawLine(thinPen, rulerBox.Width / 4f, y - 1, rulerBox.Width, y - 1);
                            }
                        }
                        else    //Restliche
                        {
                            if (mark % 5 == 0)
                            {
                                if (mark % 10 == 0)
                                {
                                    // Mark 0 is drawn one pixel lower (y + 1) so that the thick
                                    // line at the top edge is not clipped.
                                    if (mark == 0)
                                    {
                                        e.Graphics.DrawLine(thickPen, rulerBox.Width / 7f, y + 1, rulerBox.Width, y + 1);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawLine(thickPen, rulerBox.Width / 7f, y, rulerBox.Width, y);
                                    }
                                    if ((mark / 10) < 10)
                                    {
                                        e.Graphics.DrawString((mark / 10).ToString(), captionFont, System.Drawing.Brushes.Black, 0, y + 1);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString((mark / 10).ToString(), smallFont, System.Drawing.Brushes.Black, -1, y + 1);
                                    }
                                }
                                else
                                {
                                    e.Graphics.DrawLine(thinPen, rulerBox.Width / 4f, y, rulerBox.Width, y);
                                }
                            }
                            else
                            {
                                e.Graphics.DrawLine(thinPen, rulerBox.Width / 2f, y, rulerBox.Width, y);
                            }
                        }
                        y = y + tickSpacing;
                    }
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
            }
        }
        /// <summary>
        /// Shows or hides the ruler to match the menu check state and stores that choice in the
        /// settings. It then re-lays out the form so the ruler's space is taken or released.
        /// </summary>
        private void ToggleRuler(object sender, System.EventArgs e)
        {
            rulerBox.Visible = rulerMenuItem.Checked;
            try
            {
                PassbildPro.Properties.Settings.Default.bLineal = rulerMenuItem.Checked;
            }
            catch { }
            SaveSettings();
            ApplyLayout();
        }
        private void IgnoreEvent(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Updates the measuring line and its label as the mouse moves over the ruler. While a drag
        /// is active, the line spans from the drag start to the cursor. Otherwise a 3 px marker
        /// follows the cursor and the label shows its distance from the top in ruler units.
        /// </summary>
        private void MoveMeasureLine(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (previewBox.Image != null)
            {
                try
                {
                    if (isMeasuring == true)
                    {
                        // Positions outside the ruler height are ignored, so a drag that leaves
                        // the ruler keeps its last valid length.
                        if ((e.Y < rulerBox.Height) && (e.Y >= 0))
                        {
                            // The height is the absolute distance and the top is the smaller of
                            // the two y values, so dragging upward works the same as dragging
                            // down. Example: start 150 and cursor 50 give height 100 at top 50.
                            int signed = (int)Math.Round(Math.Abs(measureStartY - e.Y));
                            measureLine.Height = signed;
                            measureLine.Location = new Point(0, Math.Min((int)Math.Round((double)e.Y), (int)Math.Round(measureStartY)));

                            // Pixels are converted to ruler units by offset / height and rounded
                            // to one decimal. With offset 40 and height 400, a 100 px drag reads
                            // 10.
                            double signed2 = Math.Round((offset * signed) / rulerBox.Height, 1);
                            measureLabel.Text = StringDecoder.Decode("") + signed2.ToString(StringDecoder.Decode("3Ĭȱ")) + StringDecoder.Decode("#ůɬ");

                        }
                    }
                    else
                    {
                        measureLine.Height = 3;
                        // Shifting up by one pixel centres the 3 px marker on the cursor row.
                        measureLine.Location = new Point(0, e.Y - 1);

                        double signed = Math.Round((double)(offset * e.Y) / (double)rulerBox.Height, 1);

                        measureLabel.Text = StringDecoder.Decode("") + signed.ToString(StringDecoder.Decode("3Ĭȱ")) + StringDecoder.Decode("#ůɬ");
                    }

                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
            }
        }
        /// <summary>
        /// Shows the measuring line across the full editor width together with its label. The
        /// status box is hidden when the label's x position is less than 160 px to the right of the
        /// status box's.
        /// </summary>
        private void ResizeOverlay(object sender, System.EventArgs e)
        {
            if (previewBox.Image != null)
            {
                if (measureLabel.Location.X - statusBox.Location.X < 160)
                {
                    statusBox.Visible = false;
                }
                measureLine.Width = editorPanel.Width;
                measureLine.Visible = true;
                measureLabel.Visible = true;
            }
        }
        /// <summary>
        /// Hides the measuring line and label and brings the status box back, reversing what
        /// ResizeOverlay shows.
        /// </summary>
        private void ToggleOverlayVisibility(object sender, System.EventArgs e)
        {
            if (previewBox.Image != null)
            {
                measureLine.Visible = false;
                measureLabel.Visible = false;
                statusBox.Visible = true;
                HideMeasureLabel();
            }
        }
        /// <summary>
        /// Starts a measurement: the press position becomes the fixed end of the line until
        /// EndMeasureDrag clears `isMeasuring`.
        /// </summary>
        private void StartMeasureDrag(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            measureStartY = e.Y;
            isMeasuring = true;
        }
        /// <summary>
        /// Ends the drag and shrinks the line back to the 3 px cursor marker that MoveMeasureLine
        /// keeps updating.
        /// </summary>
        private void EndMeasureDrag(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            isMeasuring = false;
            measureLine.Height = 3;
        }
        /// <summary>
        /// Paints the measuring line's own surface. It uses a translucent green fill (alpha 40)
        /// while a drag selects a range and solid lime green for the thin marker, plus a gray
        /// frame. The mask overlay is hidden during the paint and shown again afterwards, and any
        /// exception is swallowed.
        /// </summary>
        private void PaintHighlightFrame(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                maskOverlay.Visible = false;
                var fillColor = Color.FromArgb(40, Color.LimeGreen);
                Brush fillBrush = new SolidBrush(fillColor);
                if (isMeasuring == true)
                {
                    e.Graphics.FillRectangle(fillBrush, new Rectangle(0, 0, measureLine.Width, measureLine.Height));
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.LimeGreen, new Rectangle(0, 0, measureLine.Width, measureLine.Height));
                }
                using (Pen framePen = new Pen(Color.Gray, 1))
                {
                    // The frame starts at x = -1 so its left edge falls outside the control, and
                    // it is one pixel shorter so its bottom edge stays visible.
                    e.Graphics.DrawRectangle(framePen, new Rectangle(-1, 0, measureLine.Width, measureLine.Height - 1));
                };
                maskOverlay.Visible = true;
            }
            catch { }
        }
        /// <summary>
        /// Records which slot a drag starts from. SwapSlotImages reads `dragSourceIndex` on drop,
        /// so this mouse-down handler must run first.
        /// </summary>
        private void SelectImageSlot(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                var slotBox = (PictureBox)sender;
                dragSourceIndex = Convert.ToInt32(slotBox.Tag);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        private void ResetCursor(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Collapses the footer by zeroing layout rows 2 and 3 and hiding the controls placed
        /// there. The closed state is persisted and the toggle shows the open-flap image. Each
        /// control is refreshed right after it is hidden, and the preview is updated once the
        /// layout changes.
        /// </summary>
        private void CollapseFooter()
        {
            try
            {
                statusBox.Visible = false;
                statusBox.Refresh();
                imageFrame.Visible = false;
                imageFrame.Refresh();
                rulerBox.Visible = false;
                rulerBox.Refresh();
                offsetSlider.Visible = false;
                offsetSlider.Refresh();

                // These heights are not lost: RestoreFooterState saved them beforehand, and
                // ExpandFooter restores them from `savedRowHeight2` and `savedRowHeight3`.
                mainLayout.RowStyles[2].Height = 0;
                mainLayout.RowStyles[3].Height = 0;
                try
                {
                    PassbildPro.Properties.Settings.Default.bUntenOpen = false;
                }
                catch { }
                footerToggle.Image = PassbildPro.Properties.Resources.Klappe_auf_normal;
                UpdatePreview();
                SaveSettings();
            }
            catch { }
        }
        /// <summary>
        /// Writes the current user settings to disk. Failures are passed to
        /// `Launcher.HandleException`, not to the form's HandleError.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Save();
            }
            catch (Exception ex) { Launcher.HandleException(ex); }
        }
        /// <summary>
        /// Reopens the footer with the row heights captured at startup, persists the open state and
        /// shows the close-flap image. Like CollapseFooter, it hides and refreshes the four footer
        /// controls before it changes the layout.
        /// </summary>
        private void ExpandFooter()
        {
            try
            {
                statusBox.Visible = false;
                statusBox.Refresh();
                imageFrame.Visible = false;
                imageFrame.Refresh();
                rulerBox.Visible = false;
                rulerBox.Refresh();
                offsetSlider.Visible = false;
                offsetSlider.Refresh();

                mainLayout.RowStyles[2].Height = savedRowHeight2;
                mainLayout.RowStyles[3].Height = savedRowHeight3;
                try
                {
                    PassbildPro.Properties.Settings.Default.bUntenOpen = true;
                }
                catch { }
                footerToggle.Image = PassbildPro.Properties.Resources.Klappe_zu_normal;
                UpdatePreview();
                SaveSettings();
            }
            catch { }
        }
        /// <summary>
        /// Restores the footer as it was last left. The designer row heights must be read before
        /// CollapseFooter or ExpandFooter runs; otherwise a collapse would zero them and a later
        /// expand would restore 0.
        /// </summary>
        private void RestoreFooterState(object sender, System.EventArgs e)
        {
            // The slot toolbar row starts hidden. UpdateSlotPanel gives it height once a slot
            // other than the first holds an image.
            slotLayout.RowStyles[1].Height = 0;
            savedRowHeight2 = mainLayout.RowStyles[2].Height;
            savedRowHeight3 = mainLayout.RowStyles[3].Height;

            if (PassbildPro.Properties.Settings.Default.bUntenOpen == true)
            {
                ExpandFooter();
            }
            else
            {
                CollapseFooter();
            }
            AdjustPanelHeights();
            // The offset slider is held at a fixed width of 19 px regardless of layout scaling.
            if ((offsetSlider.Width != 19))
            {
                offsetSlider.Width = 19;
            }
        }
        /// <summary>
        /// Returns true as soon as the rectangle overlaps any screen's working area, even partly.
        /// It returns false if none overlaps or if no screens are reported.
        /// </summary>
        private bool IsVisibleOnAnyScreen(System.Drawing.Rectangle bounds)
        {
            Screen[] screens = Screen.AllScreens;

            int index = 0;
            while (index < screens.Length)
            {
                {
                    Screen screen = screens[index];
                    if (screen.WorkingArea.IntersectsWith(bounds))
                    {
                        return true;
                    }
                    index += 1;
                }
            }
            return false;
        }
        /// <summary>
        /// Mirrors the preview height into the size track bar only when the height lies strictly
        /// between its minimum and maximum. A height equal to either bound leaves the bar
        /// unchanged, and any exception from the setter is ignored.
        /// </summary>
        private void UpdateProgressValue()
        {
            if ((previewBox.Height > sizeTrackBar.Minimum) && (previewBox.Height < sizeTrackBar.Maximum))
            {
                try
                {
                    sizeTrackBar.Value = previewBox.Height;
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Places the mask overlay at the negated preview position. When scrolling moves the
        /// preview to (-30, -20), the overlay moves to (30, 20).
        /// </summary>
        private void SyncPreviewLocation()
        {
            maskOverlay.Location = new Point((previewBox.Location.X * -1), (previewBox.Location.Y * -1));
        }
        private void OnScrolled(object sender, System.EventArgs e)
        {
            SyncPreviewLocation();
            HideMeasureLabel();
        }
        /// <summary>
        /// Hides the measurement label only when no image is loaded; with an image present it
        /// returns without change.
        /// </summary>
        private void HideMeasureLabel()
        {
            if (previewBox.Image != null)
            {
                return;
            }
            measureLabel.Visible = false;
        }
        private void OnPanelScroll(object sender, System.EventArgs e)
        {
            SyncPreviewLocation();
        }
        /// <summary>
        /// On paint, hides the hint when output mode 1 is not selected and the first slot is empty.
        /// Other combinations are left to UpdateInfoLabel.
        /// </summary>
        private void UpdateInfoVisibility(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if ((PassbildPro.Properties.Settings.Default.Ausgabeart != 1) && slotPanel1.Image == null)
            {
                hintLabel.Visible = false;
            }
        }
        /// <summary>
        /// Shows the format hint only in output mode 1 with an image in the first slot.
        /// `shownWidth` and `shownHeight` are reset to 0 first, so they stay 0 whenever the hint is
        /// hidden and hold the format otherwise.
        /// </summary>
        private void UpdateInfoLabel()
        {
            shownWidth = 0;
            shownHeight = 0;
            if ((PassbildPro.Properties.Settings.Default.Ausgabeart == 1) && slotPanel1.Image != null)
            {
                hintLabel.Visible = true;
                // 3.5, 4.5 and 5 are exactly representable as binary floating point values, so
                // these equality tests match when the format was assigned from such literals. Any
                // other size falls through to the generic width-and-height text.
                if ((formatWidth == 3.5) && (formatHeight == 4.5))
                {
                    hintLabel.Text = StringDecoder.Decode("");
                }
                else
                {
                    if ((formatWidth == 5) && (formatHeight == 5))
                    {
                        hintLabel.Text = StringDecoder.Decode("");
                    }
                    else
                    {
                        hintLabel.Text = formatWidth.ToString(StringDecoder.Decode("3Ĭȱ")) + StringDecoder.Decode("#źȡ") + formatHeight.ToString(StringDecoder.Decode("3Ĭȱ"));
                    }
                }
                shownWidth = formatWidth;
                shownHeight = formatHeight;
            }
            else
            {
                hintLabel.Visible = false;
            }
        }
        /// <summary>
        /// Loads a new image into the clicked slot, but only while the preview is shown. An
        /// occupied slot asks for confirmation first, and an empty one is filled directly. Both
        /// branches push history if there are unsaved changes, store the acquired image and its
        /// view state in the slot, and refresh the hint. A change to one branch needs the same
        /// change in the other.
        /// </summary>
        private void ResetSlotImage(object sender, System.EventArgs e)
        {
            try
            {
                if (previewBox.Visible == true)
                {
                    var slotBox = (PictureBox)sender;
                    int slotIndex = Convert.ToInt32(slotBox.Tag);
                    if (ThumbnailViews[slotIndex].Picture.Image != null)
                    {
                        if ((MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes))
                        {
                            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            if ((hasUnsavedChanges == true))
                            {
                                PushHistory();
                            }
                            ThumbnailViews[slotIndex].Picture.Image = (Image)AcquireImage(false);
                            CaptureViewState(ThumbnailViews[slotIndex].Info);
                            UpdateInfoLabel();
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                        }
                    }
                    else
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        if ((hasUnsavedChanges == true))
                        {
                            PushHistory();
                        }
                        ThumbnailViews[slotIndex].Picture.Image = (Image)AcquireImage(false);
                        CaptureViewState(ThumbnailViews[slotIndex].Info);
                        UpdateInfoLabel();
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
            }
            catch { }
            // Runs even when the load failed or was declined, so the slot toolbar row always
            // matches the slots' contents.
            UpdateSlotPanel();
        }
        /// <summary>
        /// Shows the slot toolbar row, 20 px scaled by the DPI factor (30 px at 1.5), when any slot
        /// from index 1 onward holds an image. Otherwise the row is set to height 0. Slot 0 is
        /// never counted.
        /// </summary>
        private void UpdateSlotPanel()
        {
            try
            {
                var anyImage = false;
                int index = 1;
                while (index < ThumbnailViews.Length)
                {
                    if (ThumbnailViews[index].Picture.Image != null)
                    {
                        anyImage = true;
                    }
                    index += 1;
                }
                if ((anyImage == true))
                {
                    slotLayout.RowStyles[1].Height = (20 * MiscHelpers.GetDpiScale());
                }
                else
                {
                    slotLayout.RowStyles[1].Height = 0;
                }
            }
            catch { }
        }
        /// <summary>
        /// Swaps the image and view state of the drag-source slot and the drop-target slot. The
        /// source's image reference and a copy of its view state are saved first. The target's
        /// image is cloned into the source, and the target then takes the saved source image and
        /// state. The source index comes from SelectImageSlot, and history is pushed first when
        /// there are unsaved changes.
        /// </summary>
        private void SwapSlotImages(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                if (hasUnsavedChanges == true)
                {
                    PushHistory();
                }
                PictureBox dest = (PictureBox)sender;
                dragTargetIndex = Convert.ToInt32(dest.Tag);

                Image tempImage = ThumbnailViews[dragSourceIndex].Picture.Image;

                ViewState tempBlatt = new ViewState();
                CopyViewState(ThumbnailViews[dragSourceIndex].Info, ref tempBlatt);

                if (ThumbnailViews[dragTargetIndex].Picture.Image != null)
                {
                    ThumbnailViews[dragSourceIndex].Picture.Image = (Bitmap)ThumbnailViews[dragTargetIndex].Picture.Image.Clone();
                }
                else
                {
                    ThumbnailViews[dragSourceIndex].Picture.Image = null;
                }
                ThumbnailViews[dragSourceIndex].Info = ThumbnailViews[dragTargetIndex].Info;
                ThumbnailViews[dragTargetIndex].Picture.Image = tempImage;
                ThumbnailViews[dragTargetIndex].Info = tempBlatt;

            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            UpdateSlotPanel();
        }
        /// <summary>
        /// Clears the slot whose index is in the clicked button's Tag. It asks for confirmation
        /// only while the security-questions menu item is checked, and an empty slot is left alone.
        /// Focus moves to the editor panel first.
        /// </summary>
        private void DeleteSlotImage(object sender, System.EventArgs e)
        {
            editorPanel.Focus();
            try
            {
                Button button = (Button)sender;
                int slotIndex = Convert.ToInt32(button.Tag);

                if (ThumbnailViews[slotIndex].Picture.Image != null)
                {
                    if (securityQuestionsItem.Checked == true)
                    {
                        if ((MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes))
                        {
                            ClearSlot(slotIndex);
                        }
                    }
                    else
                    {
                        ClearSlot(slotIndex);
                    }
                }
            }
            catch (Exception)
            {
            }
            UpdateSlotPanel();
        }
        /// <summary>
        /// Empties a slot. History is pushed first when there are unsaved changes, then the slot's
        /// picture is cleared and the bitmap held in its view state is disposed. The hint and
        /// toolbar row are refreshed even when the slot was already empty.
        /// </summary>
        private void ClearSlot(int slotIndex)
        {
            try
            {
                if (ThumbnailViews[slotIndex].Picture.Image != null)
                {
                    if (hasUnsavedChanges == true)
                    {
                        PushHistory();
                    }
                    ThumbnailViews[slotIndex].Picture.Image = null;
                    if (ThumbnailViews[slotIndex].Info.Bitmap != null)
                    {
                        ThumbnailViews[slotIndex].Info.Bitmap.Dispose();
                    }
                }
                UpdateInfoLabel();
            }
            catch (Exception)
            {
            }
            UpdateSlotPanel();
        }
        /// <summary>
        /// Paints the preview bitmap only while `imageCheckPending` is set. The image is scaled to
        /// the panel width with its aspect ratio kept and is centred vertically. Example: a 300x500
        /// panel and a 600x800 bitmap give scale 50, height 400 and top 50.
        /// </summary>
        private void PaintPreviewImage(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (imageCheckPending == false)
            {
                return;
            }
            editorPanel.BackColor = System.Drawing.Color.White;
            // Bild in PictureBox Passbild mit Softmask malen
            previewScale = (editorPanel.Width) / (previewBitmap.Width / 100f);
            previewHeight = (previewBitmap.Height / 100f) * previewScale;
            previewTop = (editorPanel.Height - previewHeight) / 2d;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(previewBitmap, new System.Drawing.Rectangle(0, (int)previewTop, editorPanel.Width, (int)previewHeight), new System.Drawing.Rectangle(0, 0, previewBitmap.Width, previewBitmap.Height), System.Drawing.GraphicsUnit.Pixel);
        }
        /// <summary>
        /// Shows the hover variant of the flap image that matches the persisted footer state;
        /// OnFooterMouseLeave restores the normal variant.
        /// </summary>
        private void OnFooterMouseEnter(object sender, System.EventArgs e)
        {
            if (PassbildPro.Properties.Settings.Default.bUntenOpen == true)
            {
                footerToggle.Image = PassbildPro.Properties.Resources.Klappe_zu_MouseEnter;
            }
            else
            {
                footerToggle.Image = PassbildPro.Properties.Resources.Klappe_auf_MouseEnter;
            }

        }
        private void OnFooterMouseLeave(object sender, System.EventArgs e)
        {
            if (PassbildPro.Properties.Settings.Default.bUntenOpen == true)
            {
                footerToggle.Image = PassbildPro.Properties.Resources.Klappe_zu_normal;
            }
            else
            {
                footerToggle.Image = PassbildPro.Properties.Resources.Klappe_auf_normal;
            }

        }
        /// <summary>
        /// Pushes history and then collapses or expands the footer, depending on the open state
        /// stored in the settings, which both methods update.
        /// </summary>
        private void ToggleFooter(object sender, System.EventArgs e)
        {
            PushHistory();
            if (PassbildPro.Properties.Settings.Default.bUntenOpen == true)
            {
                CollapseFooter();
            }
            else
            {
                ExpandFooter();
            }
        }
        private void FocusPreview(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var focused = previewBox.Focus();
        }
        private void CollectMemory(object sender, System.EventArgs e)
        {
            GC.Collect();
        }
        /// <summary>
        /// Switches to best-resolution output by clearing the DPI menu checks, setting the
        /// best-resolution setting and saving it.
        /// </summary>
        private void UseBestResolution(object sender, System.EventArgs e)
        {
            ClearDpiMenuChecks();
            try
            {
                PassbildPro.Properties.Settings.Default.bBesteAufloesung = true;
            }
            catch { }

            SaveSettings();
        }
        private void ReprocessImage(object sender, System.EventArgs e)
        {
            OpenImageDialog();
        }
        private void AdjustPanelHeights(object sender, System.EventArgs e)
        {
            AdjustPanelHeights();
        }
        /// <summary>
        /// Puts the editor back in its empty state. The preview box is hidden, `imageCheckPending`
        /// lets PaintPreviewImage draw the placeholder bitmap, the edit controls are disabled and
        /// the source image is dropped.
        /// </summary>
        private void ClearPreview(object sender, System.EventArgs e)
        {
            previewBox.Visible = false;
            imageCheckPending = true;
            DisableControls();
            sourceImage = null;
            previewBox.Image = null;
        }
        private void DisableControls()
        {
            editControl1.Enabled = false;
            editControl2.Enabled = false;
            editControl3.Enabled = false;
            editControl4.Enabled = false;
            editControl5.Enabled = false;
            editControl6.Enabled = false;
            editControl7.Enabled = false;
            offsetSlider.Enabled = false;
        }
        /// <summary>
        /// Rotates the photo 90 degrees anticlockwise and re-renders it, pushing history first.
        /// This only happens while the preview is visible, and the cursor is reset even on error.
        /// </summary>
        private void RotateLeft()
        {
            if (previewBox.Visible == true)
            {
                try
                {
                    PushHistory();
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    rotationAngle -= 90;
                    // Normalising: 0 - 90 = -90 becomes 270, and then 630, which the fraction step
                    // turns back into 270. A result of exactly 360 (starting at 90) is kept as
                    // 360, so a full turn is stored as 360 here, not 0.
                    if (rotationAngle <= 360) { rotationAngle += 360; }
                    if (rotationAngle > 360)
                    {
                        // The fractional part of the turn count times 360 gives the angle within
                        // one turn. For 630, that is 1.75 turns, so 0.75 × 360 = 270.
                        double turns = rotationAngle / 360f;
                        double fraction = turns - System.Math.Truncate(turns);
                        float angle = (float)(fraction * 360d);
                        rotationAngle = angle;
                    }
                    RenderRotatedPhoto();

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception ex)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    HandleError(ex);
                }
            }
        }
        private void OnRotateLeftClick(object sender, System.EventArgs e)
        {
            RotateLeft();
        }
        /// <summary>
        /// Shows the pressed image while the button is held; the enter and leave handlers switch
        /// back to the hover and normal images.
        /// </summary>
        private void OnRotateLeftMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links_down90;
        }
        private void OnRotateLeftMouseEnter(object sender, System.EventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links_enter90;
        }
        private void OnRotateLeftMouseLeave(object sender, System.EventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links90;
        }
        /// <summary>
        /// Sets the hover image again, replacing the pressed image once the mouse event fires.
        /// </summary>
        private void OnRotateLeftHover(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links_enter90;
        }
        /// <summary>
        /// Rotates the photo 90 degrees clockwise, using the same history, cursor and error
        /// handling as RotateLeft.
        /// </summary>
        private void RotateRight()
        {
            if (previewBox.Visible == true)
            {
                try
                {
                    PushHistory();
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    rotationAngle += 90;
                    // Normalising: 270 + 90 = 360 becomes 720, which is exactly 2 turns and gives
                    // 0. Starting from 0, the result is 90 through 450 and 1.25 turns.
                    if (rotationAngle <= 360) { rotationAngle += 360; }
                    if (rotationAngle > 360)
                    {
                        double turns = rotationAngle / 360f;
                        double fraction = turns - System.Math.Truncate(turns);
                        float angle = (float)(fraction * 360d);
                        rotationAngle = angle;
                    }
                    RenderRotatedPhoto();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception ex)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    HandleError(ex);
                }
            }
        }
        private void OnRotateRightClick(object sender, System.EventArgs e)
        {
            RotateRight();
        }
        private void OnRotateRightMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts_down90;
        }
        private void OnRotateRightMouseEnter(object sender, System.EventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts_enter90;
        }
        private void OnRotateRightMouseLeave(object sender, System.EventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts90;
        }
        private void OnRotateRightHover(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts_enter90;
        }
        /// <summary>
        /// Draws the current mask stretched over the whole overlay, but only in image mode 0 and
        /// only when a mask exists. Drawing errors are ignored.
        /// </summary>
        private void PaintOverlayImage(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (imageMode == 0)
            {
                if (currentMask != null)
                {
                    try
                    {
                        e.Graphics.DrawImage((Image)currentMask, new Rectangle(0, 0, maskOverlay.Width, maskOverlay.Height), new Rectangle(0, 0, currentMask.Width, currentMask.Height), GraphicsUnit.Pixel);
                    }
                    catch { }
                }
            }
        }
    }
}
