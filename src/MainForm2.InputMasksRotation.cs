/*
 * Lets the user move, resize and rotate the photo in the editor panel, and choose the mask drawn
 * over it. Dragging moves previewBox by the cursor's travel. The wheel and sizeTrackBar change its
 * size. Arrow, plus and minus keys set moveDirection for StartScrolling and StopScrolling. Each
 * mask Select method stores a mask number in Settings.Default.Maske and in maskType, and
 * ApplyMaskSelection then rebuilds the button highlights, the overlay image, currentMask and the
 * offset slider from that number. Rotation adds up in rotationAngle, and RenderRotatedPhoto draws
 * sourceImage onto a new square canvas shown in previewBox. Errors while dragging, zooming,
 * rotating, resizing and changing masks go to HandleError.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using PassbildPro.Properties;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Verschiebt das Foto, solange es mit der Maus gezogen wird.
        /// </summary>
        private void DragPhotoOnMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // isDragging is cleared in HandleMouseUpEnd, so mouse movement after the button is
                // released is ignored.
                if (!isDragging)
                    return;

                // Cursor.Position is in screen coordinates, so the travel does not depend on which
                // control raised the event. Repeated MouseMove events at the same point are
                // skipped.
                if (System.Windows.Forms.Cursor.Position != lastCursorPosition)
                {
                    lastCursorPosition = System.Windows.Forms.Cursor.Position;

                    // The difference is the cursor's travel from dragStartCursor with the sign
                    // reversed. A move from (200, 150) to (230, 140) gives (-30, 10), so the photo
                    // goes to dragOriginPoint plus 30 on X and minus 10 on Y and follows the
                    // cursor.
                    int differenceX = dragStartCursor.X - lastCursorPosition.X;
                    int differenceY = dragStartCursor.Y - lastCursorPosition.Y;

                    // The overlay is hidden while previewBox moves and shown again at the end, so
                    // it ends up visible after every move, even if it was hidden before.
                    maskOverlay.Visible = false;

                    // The photo counts as inside while more than boundsMargin pixels of it still
                    // overlap editorPanel on every side. For example, X > -(Width - boundsMargin)
                    // means its right edge lies more than boundsMargin pixels right of the panel's
                    // left edge.
                    bool insideBounds = previewBox.Location.X > (previewBox.Width - boundsMargin) * -1
                        && previewBox.Location.X < editorPanel.Width - boundsMargin
                        && previewBox.Location.Y < editorPanel.Height - boundsMargin
                        && previewBox.Location.Y > (previewBox.Height - boundsMargin) * -1;

                    if (insideBounds)
                        previewBox.Location = new Point(dragOriginPoint.X - differenceX, dragOriginPoint.Y - differenceY);

                    // This tests the complement of the same four conditions, but against the
                    // location that may have just been set above.
                    bool outsideBounds = previewBox.Location.X <= (previewBox.Width - boundsMargin) * -1
                        || previewBox.Location.X >= editorPanel.Width - boundsMargin
                        || previewBox.Location.Y >= editorPanel.Height - boundsMargin
                        || previewBox.Location.Y <= (previewBox.Height - boundsMargin) * -1;

                    if (outsideBounds)
                        previewBox.Location = new Point(dragOriginPoint.X - differenceX, dragOriginPoint.Y - differenceY);

                    maskOverlay.Visible = true;
                }
            }
            catch (Exception error)
            {
                HandleError(error);
            }
        }

        /// <summary>
        /// Beendet das Ziehen des Fotos.
        /// </summary>
        private void HandleMouseUpEnd(object sender, MouseEventArgs e)
        {
            // With isDragging cleared, DragPhotoOnMouseMove returns at once until dragging is set
            // again. The overlay cursor becomes the one returned by MiscHelpers.GetWaitCursor.
            isDragging = false;
            maskOverlay.Cursor = MiscHelpers.GetWaitCursor();
        }

        /// <summary>
        /// Vergrößert bzw. verkleinert das Foto über das Mausrad.
        /// </summary>
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            // wheelStep is raised by 30 only for this event and restored from savedStep at the
            // end, which still runs after an error because the catch does not rethrow. With
            // wheelStep 10, one notch moves sizeTrackBar by 40.
            int savedStep = wheelStep;
            wheelStep += 30;

            try
            {
                if (previewBox.Visible)
                {
                    // Layout of previewBox stays suspended until the new value is set and is
                    // resumed below.
                    previewBox.SuspendLayout();

                    if (e.Delta > 0)
                    {
                        try
                        {
                            // TrackBar.Value throws ArgumentOutOfRangeException when the sum
                            // exceeds Maximum. The empty catch then leaves the size unchanged, but
                            // history and the timer are still handled below.
                            sizeTrackBar.Value = sizeTrackBar.Value + wheelStep;
                        }
                        catch
                        {
                        }

                        // PushHistory runs only while autoRotateTimer is off. Because the timer is
                        // switched on here and again at the end, a run of wheel notches records
                        // one history entry until something disables the timer.
                        if (!autoRotateTimer.Enabled)
                        {
                            PushHistory();
                            autoRotateTimer.Enabled = true;
                        }
                    }

                    if (e.Delta < 0)
                    {
                        try
                        {
                            // Shrinking happens only when the result stays strictly above Minimum.
                            // With Minimum 100 and step 40, Value 150 becomes 110, but at Value
                            // 140 the notch is ignored.
                            if (sizeTrackBar.Value - wheelStep > sizeTrackBar.Minimum)
                            {
                                try
                                {
                                    sizeTrackBar.Value = sizeTrackBar.Value - wheelStep;
                                }
                                catch
                                {
                                }

                                if (!autoRotateTimer.Enabled)
                                {
                                    PushHistory();
                                    autoRotateTimer.Enabled = true;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Switching a WinForms timer off and on restarts its interval, so its next
                    // Tick comes one full interval after the last wheel notch.
                    autoRotateTimer.Enabled = false;
                    autoRotateTimer.Enabled = true;
                    previewBox.ResumeLayout();
                }
            }
            catch (Exception error)
            {
                HandleError(error);
            }

            wheelStep = savedStep;
        }

        /// <summary>
        /// Lässt die Pfeiltasten als Eingabetasten zu.
        /// </summary>
        protected void HandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Arrow keys are normally used for focus navigation. Marking them as input keys lets
            // them reach the control's KeyDown and KeyUp events.
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    e.IsInputKey = true;
                    break;
            }
        }

        /// <summary>
        /// Behandelt das "Key-Down"-Ereignis (Verschieben, Zoomen, Kopieren, Speichern, Aktualisieren).
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Keys are ignored while no photo is shown.
            if (!previewBox.Visible)
                return;

            // Each movement key shows the pressed image on its on-screen button and stores a
            // direction code for StartScrolling: 6 right, 5 left, 3 up, 4 down, 1 zoom in, 2 zoom
            // out.
            if (e.KeyCode == Keys.Right)
            {
                eastButton.Image = Resources.O_down;
                moveDirection = 6;
                StartScrolling();
            }

            if (e.KeyCode == Keys.Left)
            {
                westArrow.Image = Resources.W_down;
                moveDirection = 5;
                StartScrolling();
            }

            if (e.KeyCode == Keys.Up)
            {
                northArrow.Image = Resources.N_down;
                moveDirection = 3;
                StartScrolling();
            }

            if (e.KeyCode == Keys.Down)
            {
                southArrow.Image = Resources.S_down;
                moveDirection = 4;
                StartScrolling();
            }

            if (e.KeyCode == Keys.Add)
            {
                zoomInButton.Image = Resources.LupePlus_down;
                moveDirection = 1;
                StartScrolling();
            }

            if (e.KeyCode == Keys.Subtract)
            {
                zoomOutButton.Image = Resources.LupeMinus_down;
                moveDirection = 2;
                StartScrolling();
            }

            if (e.KeyCode == Keys.C)
            {
                // ModifierKeys must equal Control exactly, so Ctrl+Shift+C does not copy. The
                // handler ignores its arguments, so nulls are passed.
                if (ModifierKeys == Keys.Control)
                    CopyImageToClipboard(null, null);
            }

            if (e.KeyCode == Keys.S)
            {
                // Unlike the copy check, the modifier bits are tested one by one, so Ctrl+Alt+S
                // also works with Shift held.
                bool controlAndAlt = (ModifierKeys & Keys.Control) == Keys.Control
                    && (ModifierKeys & Keys.Alt) == Keys.Alt;

                if (controlAndAlt)
                {
                    string fileName = Path.GetFileName(CurrentFilePath);

                    // Only the Yes result calls SaveImageToCurrentFile. No and Cancel do nothing.
                    if (MessageBox.Show(StringDecoder.Decode("") + fileName + StringDecoder.Decode(""),
                        StringDecoder.Decode(""), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                    {
                        SaveImageToCurrentFile();
                    }
                }
            }

            // F5 runs the layout tool's click handler with null arguments.
            if (e.KeyCode == Keys.F5)
                OnLayoutToolClick(null, null);
        }

        /// <summary>
        /// Kopiert das fertige Bild in die Zwischenablage.
        /// </summary>
        private void CopyImageToClipboard(object sender, EventArgs e)
        {
            if (!previewBox.Visible)
                return;

            try
            {
                // If CreatePhotoBitmap returns null, the clipboard is left as it was.
                Bitmap image = CreatePhotoBitmap(true, true, true);

                if (image != null)
                    Clipboard.SetImage(image);
            }
            catch (Exception error)
            {
                HandleError(error);
            }
        }

        /// <summary>
        /// Behandelt das "Key-Up"-Ereignis und setzt die Schaltflächenbilder zurück.
        /// </summary>
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if (!previewBox.Visible)
                return;

            // Each released key restores the normal button image and stops the scrolling started
            // in HandleKeyDown. moveDirection keeps its last value.
            if (e.KeyCode == Keys.Right)
            {
                eastButton.Image = Resources.O;
                StopScrolling();
            }

            if (e.KeyCode == Keys.Left)
            {
                westArrow.Image = Resources.W;
                StopScrolling();
            }

            if (e.KeyCode == Keys.Up)
            {
                northArrow.Image = Resources.N;
                StopScrolling();
            }

            if (e.KeyCode == Keys.Down)
            {
                southArrow.Image = Resources.S;
                StopScrolling();
            }

            if (e.KeyCode == Keys.Add)
            {
                zoomInButton.Image = Resources.LupePlus;
                StopScrolling();
            }

            if (e.KeyCode == Keys.Subtract)
            {
                zoomOutButton.Image = Resources.LupeMinus;
                StopScrolling();
            }
        }

        /// <summary>
        /// Zeigt die gewählte Maske an und markiert die zugehörigen Schaltflächen.
        /// </summary>
        public void ApplyMaskSelection()
        {
            try
            {
                // Everything is reset first: currentMask is null and every mask and USA button is
                // white. Only the branches below then decide what is highlighted and whether a
                // separate eye mask exists.
                currentMask = null;

                largeGlassesEyesButton.BackColor = Color.White;
                largeNoGlassesEyesButton.BackColor = Color.White;
                largeGlassesFaceButton.BackColor = Color.White;
                largeNoGlassesFaceButton.BackColor = Color.White;
                smallNoGlassesEyesButton.BackColor = Color.White;
                smallGlassesEyesButton.BackColor = Color.White;
                smallNoGlassesFaceButton.BackColor = Color.White;
                smallGlassesFaceButton.BackColor = Color.White;
                noMaskButton.BackColor = Color.White;
                usaNoGlassesButton.BackColor = Color.White;
                usaGlassesButton.BackColor = Color.White;
                usaGlassesAltButton.BackColor = Color.White;

                // The overlay is sized to cover the whole editor panel.
                maskOverlay.Width = editorPanel.Width;
                maskOverlay.Height = editorPanel.Height;

                // A maskType matching no case, such as 0 or 11, leaves all mask buttons white and
                // keeps the current overlay image. The slider's visibility then follows the
                // previous hasMaskOverlay.
                switch (maskType)
                {
                    // Types 1, 2, 5 and 6 are eye masks. With CombineWithFace in the matching
                    // iniSettings entry, the overlay shows the face mask, the eye mask goes to
                    // currentMask, both buttons are lit, and the offset slider is loaded and
                    // shown. Without it, the eye mask alone is shown and the slider is hidden.
                    // Types 1 to 4 use iYoffsetGross, and types 5 to 8 use iYoffsetKlein.
                    case 1:
                        if (iniSettings.LargeNoGlasses.CombineWithFace)
                        {
                            largeNoGlassesEyesButton.BackColor = highlightColor;
                            largeNoGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_gross_gesicht_ohne;
                            currentMask = Resources.maske_gross_augen_ohne;
                            hasMaskOverlay = true;
                            offsetSlider.Value = Settings.Default.iYoffsetGross;
                            ApplyFaceMask();
                        }
                        else
                        {
                            hasMaskOverlay = false;
                            maskOverlay.Image = Resources.maske_gross_augen_ohne;
                            largeNoGlassesEyesButton.BackColor = highlightColor;
                        }
                        break;

                    case 2:
                        if (iniSettings.LargeGlasses.CombineWithFace)
                        {
                            largeGlassesEyesButton.BackColor = highlightColor;
                            largeGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_gross_gesicht_mit;
                            currentMask = Resources.maske_gross_augen_mit;
                            hasMaskOverlay = true;
                            offsetSlider.Value = Settings.Default.iYoffsetGross;
                            ApplyFaceMask();
                        }
                        else
                        {
                            hasMaskOverlay = false;
                            maskOverlay.Image = Resources.maske_gross_augen_mit;
                            largeGlassesEyesButton.BackColor = highlightColor;
                        }
                        break;

                    // Face masks set hasMaskOverlay and the offset after either branch, so the
                    // slider appears whether or not the eye mask is combined. Only the combined
                    // branch also fills currentMask.
                    case 3:
                        if (iniSettings.LargeNoGlasses.CombineWithFace)
                        {
                            largeNoGlassesEyesButton.BackColor = highlightColor;
                            largeNoGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_gross_gesicht_ohne;
                            currentMask = Resources.maske_gross_augen_ohne;
                        }
                        else
                        {
                            maskOverlay.Image = Resources.maske_gross_gesicht_ohne;
                            largeNoGlassesFaceButton.BackColor = highlightColor;
                        }
                        hasMaskOverlay = true;
                        offsetSlider.Value = Settings.Default.iYoffsetGross;
                        ApplyFaceMask();
                        break;

                    case 4:
                        if (iniSettings.LargeGlasses.CombineWithFace)
                        {
                            largeGlassesEyesButton.BackColor = highlightColor;
                            largeGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_gross_gesicht_mit;
                            currentMask = Resources.maske_gross_augen_mit;
                        }
                        else
                        {
                            maskOverlay.Image = Resources.maske_gross_gesicht_mit;
                            largeGlassesFaceButton.BackColor = highlightColor;
                        }
                        hasMaskOverlay = true;
                        offsetSlider.Value = Settings.Default.iYoffsetGross;
                        ApplyFaceMask();
                        break;

                    case 5:
                        if (iniSettings.SmallNoGlasses.CombineWithFace)
                        {
                            smallNoGlassesEyesButton.BackColor = highlightColor;
                            smallNoGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_klein_gesicht_ohne;
                            currentMask = Resources.maske_klein_augen_ohne;
                            hasMaskOverlay = true;
                            offsetSlider.Value = Settings.Default.iYoffsetKlein;
                            ApplyFaceMask();
                        }
                        else
                        {
                            hasMaskOverlay = false;
                            maskOverlay.Image = Resources.maske_klein_augen_ohne;
                            smallNoGlassesEyesButton.BackColor = highlightColor;
                        }
                        break;

                    case 6:
                        if (iniSettings.SmallGlasses.CombineWithFace)
                        {
                            smallGlassesEyesButton.BackColor = highlightColor;
                            smallGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_klein_gesicht_mit;
                            currentMask = Resources.maske_klein_augen_mit;
                            hasMaskOverlay = true;
                            offsetSlider.Value = Settings.Default.iYoffsetKlein;
                            ApplyFaceMask();
                        }
                        else
                        {
                            hasMaskOverlay = false;
                            maskOverlay.Image = Resources.maske_klein_augen_mit;
                            smallGlassesEyesButton.BackColor = highlightColor;
                        }
                        break;

                    case 7:
                        if (iniSettings.SmallNoGlasses.CombineWithFace)
                        {
                            smallNoGlassesEyesButton.BackColor = highlightColor;
                            smallNoGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_klein_gesicht_ohne;
                            currentMask = Resources.maske_klein_augen_ohne;
                        }
                        else
                        {
                            maskOverlay.Image = Resources.maske_klein_gesicht_ohne;
                            smallNoGlassesFaceButton.BackColor = highlightColor;
                        }
                        hasMaskOverlay = true;
                        offsetSlider.Value = Settings.Default.iYoffsetKlein;
                        ApplyFaceMask();
                        break;

                    case 8:
                        if (iniSettings.SmallGlasses.CombineWithFace)
                        {
                            smallGlassesEyesButton.BackColor = highlightColor;
                            smallGlassesFaceButton.BackColor = highlightColor;
                            maskOverlay.Image = Resources.maske_klein_gesicht_mit;
                            currentMask = Resources.maske_klein_augen_mit;
                        }
                        else
                        {
                            maskOverlay.Image = Resources.maske_klein_gesicht_mit;
                            smallGlassesFaceButton.BackColor = highlightColor;
                        }
                        hasMaskOverlay = true;
                        offsetSlider.Value = Settings.Default.iYoffsetKlein;
                        ApplyFaceMask();
                        break;

                    // No mask: the overlay image is cleared and the slider is hidden.
                    case 9:
                        hasMaskOverlay = false;
                        maskOverlay.Image = null;
                        noMaskButton.BackColor = highlightColor;
                        break;
                }

                // Type 10 shows one of two USA masks, chosen by bMaskePassbildUSAmit, and always
                // hides the offset slider. It keeps hasMaskOverlay from earlier calls.
                if (maskType == 10)
                {
                    if (Settings.Default.bMaskePassbildUSAmit)
                        maskOverlay.Image = Resources.maske_USA;
                    else
                        maskOverlay.Image = Resources.maske_USA_ohne;

                    ApplyFaceMask();
                    maskOverlay.Visible = true;
                    offsetSlider.Visible = false;
                }
                else
                {
                    offsetSlider.Visible = hasMaskOverlay;
                }

                // The USA buttons are highlighted from the settings on every call, whatever
                // maskType is, so exactly one of them is lit alongside the mask buttons.
                if (Settings.Default.bMaskePassbildUSA)
                {
                    if (Settings.Default.bMaskePassbildUSAmit)
                        usaGlassesButton.BackColor = highlightColor;
                    else
                        usaGlassesAltButton.BackColor = highlightColor;
                }
                else
                {
                    usaNoGlassesButton.BackColor = highlightColor;
                }

                // Overlay visibility is decided last by whether either group box is visible. This
                // overrides the Visible value set for type 10 above.
                maskOverlay.Visible = maskGroupBox.Visible || usaGroupBox.Visible;

                // Focus returns to editorPanel, and the settings are saved after each change.
                editorPanel.Focus();
                SaveSettings();
            }
            catch (Exception error)
            {
                HandleError(error);
            }
        }

        /// <summary>
        /// Each Select method writes its mask number to Settings.Default.Maske and ignores any
        /// error from that write. It then sets maskType to the same number and calls
        /// ApplyMaskSelection. This one uses 2.
        /// </summary>
        private void SelectLargeGlassesMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 2;
            }
            catch
            {
            }

            maskType = 2;
            ApplyMaskSelection();
        }

        /// <summary>
        /// The click wrappers forward to their Select method with null arguments, which those
        /// methods never read.
        /// </summary>
        private void OnLargeGlassesMaskClick(object sender, EventArgs e)
        {
            SelectLargeGlassesMask(null, null);
        }

        /// <summary>
        /// Stores and applies mask number 1.
        /// </summary>
        private void SelectLargeMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 1;
            }
            catch
            {
            }

            maskType = 1;
            ApplyMaskSelection();
        }

        private void OnLargeMaskClick(object sender, EventArgs e)
        {
            SelectLargeMask(null, null);
        }

        /// <summary>
        /// Stores and applies mask number 4.
        /// </summary>
        private void SelectLargeGlassesFaceMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 4;
            }
            catch
            {
            }

            maskType = 4;
            ApplyMaskSelection();
        }

        private void OnLargeGlassesFaceMaskClick(object sender, EventArgs e)
        {
            SelectLargeGlassesFaceMask(null, null);
        }

        /// <summary>
        /// Stores and applies mask number 3.
        /// </summary>
        private void SelectLargeFaceMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 3;
            }
            catch
            {
            }

            maskType = 3;
            ApplyMaskSelection();
        }

        private void OnLargeFaceMaskClick(object sender, EventArgs e)
        {
            SelectLargeFaceMask(null, null);
        }

        /// <summary>
        /// Stores and applies mask number 5.
        /// </summary>
        private void SelectSmallEyesMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 5;
            }
            catch
            {
            }

            maskType = 5;
            ApplyMaskSelection();
        }

        private void OnSmallEyesMaskClick(object sender, EventArgs e)
        {
            SelectSmallEyesMask(null, null);
        }

        /// <summary>
        /// Stores and applies mask number 6.
        /// </summary>
        private void SelectSmallGlassesEyesMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 6;
            }
            catch
            {
            }

            maskType = 6;
            ApplyMaskSelection();
        }

        private void OnSmallGlassesEyesMaskClick(object sender, EventArgs e)
        {
            SelectSmallGlassesEyesMask(null, null);
        }

        /// <summary>
        /// Stores and applies mask number 7.
        /// </summary>
        private void SelectSmallFaceMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 7;
            }
            catch
            {
            }

            maskType = 7;
            ApplyMaskSelection();
        }

        private void OnSmallFaceMaskClick(object sender, EventArgs e)
        {
            SelectSmallFaceMask(null, null);
        }

        /// <summary>
        /// Stores and applies mask number 8.
        /// </summary>
        private void SelectSmallGlassesFaceMask(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.Maske = 8;
            }
            catch
            {
            }

            maskType = 8;
            ApplyMaskSelection();
        }

        private void OnSmallGlassesFaceMaskClick(object sender, EventArgs e)
        {
            SelectSmallGlassesFaceMask(null, null);
        }

        /// <summary>
        /// Mask number 9, with maskType set before the settings write. Neither step reads the
        /// other, so the order makes no difference.
        /// </summary>
        private void SelectNoMask(object sender, EventArgs e)
        {
            maskType = 9;

            try
            {
                Settings.Default.Maske = 9;
            }
            catch
            {
            }

            ApplyMaskSelection();
        }

        private void OnNoMaskClick(object sender, EventArgs e)
        {
            SelectNoMask(null, null);
        }

        /// <summary>
        /// Dreht das Foto um einen Schritt nach links.
        /// </summary>
        private void RotateLeft(object sender, EventArgs e)
        {
            if (!previewBox.Visible)
                return;

            try
            {
                PushHistory();
                this.Cursor = Cursors.WaitCursor;
                // rotationAngle2 is the step size. The two checks bring the result back into
                // range: first 360 is added to any value up to 360, then the fractional part of
                // the turns is kept. With step 90, an angle of 10 becomes -80, then 280, which
                // stays. An angle of 300 becomes 210, then 570, which is 1.583 turns, so 210.
                rotationAngle -= rotationAngle2;

                if (rotationAngle <= 360f)
                    rotationAngle += 360f;

                if (rotationAngle > 360f)
                {
                    double turns = rotationAngle / 360f;
                    double rest = turns - Math.Truncate(turns);
                    rotationAngle = (float)(rest * 360d);
                }

                RenderRotatedPhoto();
                this.Cursor = Cursors.Default;
            }
            catch (Exception error)
            {
                // The wait cursor is also cleared on error, before HandleError runs.
                this.Cursor = Cursors.Default;
                HandleError(error);
            }
        }

        /// <summary>
        /// Dreht das Foto um einen Schritt nach rechts.
        /// </summary>
        private void RotateRight(object sender, EventArgs e)
        {
            if (!previewBox.Visible)
                return;

            try
            {
                PushHistory();
                this.Cursor = Cursors.WaitCursor;
                // With step 90, an angle of 300 becomes 390, skips the first check and reduces to
                // 30. An angle of 270 becomes exactly 360, which the first check turns into 720
                // and the second into 0.
                rotationAngle += rotationAngle2;

                if (rotationAngle <= 360f)
                    rotationAngle += 360f;

                if (rotationAngle > 360f)
                {
                    double turns = rotationAngle / 360f;
                    double rest = turns - Math.Truncate(turns);
                    rotationAngle = (float)(rest * 360d);
                }

                RenderRotatedPhoto();
                this.Cursor = Cursors.Default;
            }
            catch (Exception error)
            {
                this.Cursor = Cursors.Default;
                HandleError(error);
            }
        }

        /// <summary>
        /// Zeichnet das gedrehte Foto in hoher Qualität neu.
        /// </summary>
        public void RenderRotatedPhoto()
        {
            // The default redraw uses high quality and repaints at once.
            RenderRotatedPhoto(true, true);
        }

        /// <summary>
        /// Zeichnet das Foto mit dem aktuellen Drehwinkel neu.
        /// </summary>
        /// <param name="highQuality">Gibt an, ob in hoher Qualität gezeichnet wird.</param>
        /// <param name="refresh">Gibt an, ob die Anzeige sofort aktualisiert wird.</param>
        public void RenderRotatedPhoto(bool highQuality, bool refresh)
        {
            try
            {
                // The first render while isResized is false starts from angle 0 and sets the flag,
                // so later calls keep the rotation built up so far.
                if (!isResized)
                {
                    rotationAngle = 0f;
                    isResized = true;
                }

                // The rotated photo goes onto a new square canvas of canvasSize pixels. Its
                // resolution copies sourceImage's horizontal resolution for both axes.
                Bitmap canvas = new Bitmap(canvasSize, canvasSize);
                canvas.SetResolution(sourceImage.HorizontalResolution, sourceImage.HorizontalResolution);

                Graphics graphics = Graphics.FromImage(canvas);

                // High quality uses bicubic interpolation and antialiasing. The other branch keeps
                // high compositing quality but uses plain high interpolation and speed-oriented
                // smoothing and pixel offsets.
                if (highQuality)
                {
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.PixelOffsetMode = PixelOffsetMode.None;
                }
                else
                {
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    graphics.InterpolationMode = InterpolationMode.High;
                    graphics.SmoothingMode = SmoothingMode.HighSpeed;
                    graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                }

                // The rotation is around (canvasCenter, canvasCenter), and the source's top-left
                // corner sits at (imageOffsetX, imageOffsetY). The image point at (canvasCenter -
                // imageOffsetX, canvasCenter - imageOffsetY) therefore stays fixed. With a center
                // of 500 and offsets (200, 100), that point is (300, 400).
                Matrix rotation = new Matrix();
                rotation.RotateAt(rotationAngle, new PointF(canvasCenter, canvasCenter));
                graphics.Transform = rotation;
                graphics.DrawImageUnscaled(sourceImage, new Point(imageOffsetX, imageOffsetY));

                // The matrix and the Graphics are released here. The canvas is not, because
                // previewBox keeps showing it.
                rotation.Dispose();
                graphics.Dispose();

                previewBox.Image = null;
                previewBox.Image = canvas;

                // Without refresh, the new canvas appears on the next paint cycle. With it, the
                // canvas is painted before the method returns.
                if (refresh)
                    previewBox.Refresh();
            }
            catch (Exception error)
            {
                HandleError(error);
            }
        }

        /// <summary>
        /// Passt die Größe des Fotos an den Wert des Schiebereglers an.
        /// </summary>
        private void ResizeFrameToTrackBar(object sender, EventArgs e)
        {
            try
            {
                previewBox.SuspendLayout();
                editorPanel.SuspendLayout();

                // The width changes by the same number of pixels as the height, not by the same
                // ratio. The location shifts by half the difference so the center stays in place.
                int difference = sizeTrackBar.Value - previewBox.Height;

                if (difference < 0)
                {
                    // Shrinking example: height 400, width 300 and value 360 give a difference of
                    // 40, a size of 260 by 360, and a move of 20 right and 20 down. Math.Round
                    // rounds halves to even, so a difference of 41 shifts by 20.
                    difference *= -1;

                    // Shrinking stops when the width would fall below minWidth. Layout is resumed
                    // before the early return so the suspend calls stay balanced.
                    if (previewBox.Width - difference < minWidth)
                    {
                        editorPanel.ResumeLayout();
                        previewBox.ResumeLayout();
                        return;
                    }

                    previewBox.Size = new Size(previewBox.Width - difference, sizeTrackBar.Value);
                    previewBox.Location = new Point((int)Math.Round(previewBox.Location.X + difference / 2f),
                                                    (int)Math.Round(previewBox.Location.Y + difference / 2f));
                }
                else
                {
                    // Growing mirrors this: value 440 from height 400 and width 300 gives 340 by
                    // 440, moved 20 left and 20 up.
                    previewBox.Size = new Size(previewBox.Width + difference, sizeTrackBar.Value);
                    previewBox.Location = new Point((int)Math.Round(previewBox.Location.X - difference / 2f),
                                                    (int)Math.Round(previewBox.Location.Y - difference / 2f));
                }

                // Update paints the invalidated areas of both controls at once instead of waiting
                // for later paint messages.
                previewBox.Update();
                editorPanel.Update();

                editorPanel.ResumeLayout();
                previewBox.ResumeLayout();
            }
            catch (Exception error)
            {
                HandleError(error);
            }
        }

        /// <summary>
        /// Erstellt ein Bitmap mit dem Inhalt des übergebenen Panels.
        /// </summary>
        public Bitmap CapturePanelBitmap(Panel panel)
        {
            // The bitmap has the panel's current size and includes its child controls as drawn by
            // DrawToBitmap. The caller is responsible for disposing it.
            Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
            return bitmap;
        }

        /// <summary>
        /// Both focus handlers give keyboard focus to editorPanel.
        /// </summary>
        private void OnFocusPhotoPanel(object sender, EventArgs e)
        {
            editorPanel.Focus();
        }

        private void OnFocusPhotoPanelAlt(object sender, EventArgs e)
        {
            editorPanel.Focus();
        }

        /// <summary>
        /// The refresh button reapplies the zoom through ApplyZoomSelection.
        /// </summary>
        private void HandleRefreshClick(object sender, EventArgs e)
        {
            ApplyZoomSelection();
        }
    }
}
