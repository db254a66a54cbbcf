/*
 * Lets MainForm's user pick a mask overlay, rotate the photo, resize the photo box and choose the
 * zoom and rotation step sizes. Each SelectMask handler stores its number in the Maske setting and
 * in MaskIndex, then calls ApplyMaskSelection. That method picks the overlay images, button
 * highlights and preview offset, then saves settings. RotateLeft and RotateRight change
 * rotationAngle by angleStep, bring it back into range and call RenderRotated, which draws
 * sourceImage into a new square bitmap and shows it in photoBox. ApplyZoomSelection and
 * ApplyAngleSelection turn combo-box entries into zoomStep and angleStep, so the angle combo
 * decides how far each rotation click turns. Shared state in this file includes MaskIndex,
 * hasSelectedPreset, activeMaskImage, rotationAngle, isModified and angleStep.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ImageEditor
{
    #region MaskePassbild
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region MaskePassbild_general
        /// <summary>
        /// Rebuilds the mask display from MaskIndex and the stored settings. Indexes 1–8 come in
        /// pairs that each test one ConfigValues flag (OptionOne for 1 and 3, OptionTwo for 2 and
        /// 4, OptionThree for 5 and 7, OptionFour for 6 and 8). Index 9 clears the overlay and 10
        /// selects the USA overlay. The whole body is wrapped so any failure goes to HandleError
        /// instead of escaping to the click handler.
        /// </summary>
        public void ApplyMaskSelection()
        {
            try
            {
                // Every mask button and all three USA buttons start white and activeMaskImage
                // starts cleared, so only the branches below decide what is highlighted and
                // whether a second mask image is held.
                activeMaskImage = null;
                largeEyesWithButton.BackColor = System.Drawing.Color.White;
                largeEyesWithoutButton.BackColor = System.Drawing.Color.White;
                largeFaceWithButton.BackColor = System.Drawing.Color.White;
                largeFaceWithoutButton.BackColor = System.Drawing.Color.White;
                smallEyesWithoutButton.BackColor = System.Drawing.Color.White;
                smallEyesWithButton.BackColor = System.Drawing.Color.White;
                smallFaceWithoutButton.BackColor = System.Drawing.Color.White;
                smallFaceWithButton.BackColor = System.Drawing.Color.White;
                noMaskButton.BackColor = System.Drawing.Color.White;

                usaNoMaskButton.BackColor = System.Drawing.Color.White;
                usaWithGlassesButton.BackColor = System.Drawing.Color.White;
                usaWithoutGlassesButton.BackColor = System.Drawing.Color.White;

                // The overlay control takes focusAnchor's current width and height before any
                // image is assigned, so a resized photo area is matched on every call.
                imageCanvas.Width = focusAnchor.Width;
                imageCanvas.Height = focusAnchor.Height;

                // Indexes 1–4 use the large resources and the iYoffsetGross setting; 5–8 use the
                // small resources and iYoffsetKlein.
                if (MaskIndex == 1)
                {
                    // With the flag clear, index 1 shows only its eyes image and highlights one
                    // button. hasSelectedPreset goes false, which hides PreviewSurface further
                    // down, and ApplyMaskOverlay is not called in this branch.
                    if (ConfigValues.OptionOne.Flag == false)
                    {
                        hasSelectedPreset = false;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_augen_ohne;
                        largeEyesWithoutButton.BackColor = highlightColor;
                    }
                    else
                    {
                        // With the flag set, both the eyes and face buttons light up. The canvas
                        // shows the face image and the eyes image is kept in activeMaskImage. This
                        // branch does exactly the same work as index 3 with OptionOne set, so the
                        // two buttons give one result.
                        largeEyesWithoutButton.BackColor = highlightColor;
                        largeFaceWithoutButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_gesicht_ohne;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_gross_augen_ohne;
                        hasSelectedPreset = true;
                        // The offset is written into PreviewSurface before ApplyMaskOverlay runs,
                        // in every branch that calls it.
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetGross;
                        ApplyMaskOverlay();
                    }
                }
                // Same pattern as index 1, but keyed on OptionTwo and using the
                // largeEyesWith/largeFaceWith buttons and the matching "mit" resources.
                if (MaskIndex == 2)
                {
                    if (ConfigValues.OptionTwo.Flag == false)
                    {
                        hasSelectedPreset = false;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_augen_mit;
                        largeEyesWithButton.BackColor = highlightColor;
                    }
                    else
                    {
                        largeEyesWithButton.BackColor = highlightColor;
                        largeFaceWithButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_gesicht_mit;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_gross_augen_mit;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetGross;
                        ApplyMaskOverlay();
                    }
                }
                if (MaskIndex == 3)
                {
                    // With the flag clear, index 3 shows its face image alone. Unlike the
                    // eyes-only case it sets hasSelectedPreset, so PreviewSurface is shown and the
                    // overlay is applied.
                    if (ConfigValues.OptionOne.Flag == false)
                    {
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_gesicht_ohne;
                        largeFaceWithoutButton.BackColor = highlightColor;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetGross;
                        ApplyMaskOverlay();
                    }
                    else
                    {
                        // Identical to index 1's flag-set branch: both buttons lit, face image on
                        // the canvas, eyes image held in activeMaskImage.
                        largeEyesWithoutButton.BackColor = highlightColor;
                        largeFaceWithoutButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_gesicht_ohne;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_gross_augen_ohne;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetGross;
                        ApplyMaskOverlay();
                    }
                }
                // Face counterpart of index 2, keyed on OptionTwo; with the flag set it repeats
                // index 2's flag-set branch.
                if (MaskIndex == 4)
                {
                    if (ConfigValues.OptionTwo.Flag == false)
                    {
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_gesicht_mit;
                        largeFaceWithButton.BackColor = highlightColor;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetGross;
                        ApplyMaskOverlay();
                    }
                    else
                    {
                        largeEyesWithButton.BackColor = highlightColor;
                        largeFaceWithButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_gross_gesicht_mit;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_gross_augen_mit;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetGross;
                        ApplyMaskOverlay();
                    }

                }
                // First of the small masks: same structure as index 1, keyed on OptionThree and
                // using iYoffsetKlein for the preview offset.
                if (MaskIndex == 5)
                {
                    if (ConfigValues.OptionThree.Flag == false)
                    {
                        hasSelectedPreset = false;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_augen_ohne;
                        smallEyesWithoutButton.BackColor = highlightColor;
                    }
                    else
                    {
                        smallEyesWithoutButton.BackColor = highlightColor;
                        smallFaceWithoutButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_gesicht_ohne;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_klein_augen_ohne;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetKlein;
                        ApplyMaskOverlay();
                    }
                }
                // Small counterpart of index 2, keyed on OptionFour.
                if (MaskIndex == 6)
                {
                    if (ConfigValues.OptionFour.Flag == false)
                    {
                        hasSelectedPreset = false;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_augen_mit;
                        smallEyesWithButton.BackColor = highlightColor;
                    }
                    else
                    {
                        smallEyesWithButton.BackColor = highlightColor;
                        smallFaceWithButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_gesicht_mit;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_klein_augen_mit;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetKlein;
                        ApplyMaskOverlay();
                    }
                }
                // Small counterpart of index 3. With OptionThree set, this branch repeats index
                // 5's flag-set branch.
                if (MaskIndex == 7)
                {
                    if (ConfigValues.OptionThree.Flag == false)
                    {
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_gesicht_ohne;
                        smallFaceWithoutButton.BackColor = highlightColor;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetKlein;
                        ApplyMaskOverlay();
                    }
                    else
                    {
                        smallEyesWithoutButton.BackColor = highlightColor;
                        smallFaceWithoutButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_gesicht_ohne;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_klein_augen_ohne;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetKlein;
                        ApplyMaskOverlay();
                    }
                }
                // Small counterpart of index 4. With OptionFour set, this branch repeats index 6's
                // flag-set branch.
                if (MaskIndex == 8)
                {
                    if (ConfigValues.OptionFour.Flag == false)
                    {
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_gesicht_mit;
                        smallFaceWithButton.BackColor = highlightColor;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetKlein;
                        ApplyMaskOverlay();
                    }
                    else
                    {
                        smallEyesWithButton.BackColor = highlightColor;
                        smallFaceWithButton.BackColor = highlightColor;
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_klein_gesicht_mit;
                        activeMaskImage = PassbildPro.Properties.Resources.maske_klein_augen_mit;
                        hasSelectedPreset = true;
                        PreviewSurface.Value = PassbildPro.Properties.Settings.Default.iYoffsetKlein;
                        ApplyMaskOverlay();
                    }
                }
                // No mask: the canvas image is removed, only noMaskButton is lit, and the false
                // preset flag hides PreviewSurface below.
                if (MaskIndex == 9)
                {
                    hasSelectedPreset = false;
                    imageCanvas.Image = null;
                    noMaskButton.BackColor = highlightColor;
                }
                // For the USA overlay the image depends on bMaskePassbildUSAmit rather than on a
                // ConfigValues flag. hasSelectedPreset is left as it was, and PreviewSurface is
                // hidden no matter what.
                if (MaskIndex == 10)
                {
                    if (PassbildPro.Properties.Settings.Default.bMaskePassbildUSAmit == false)
                    {
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_USA_ohne;
                    }
                    else
                    {
                        imageCanvas.Image = PassbildPro.Properties.Resources.maske_USA;
                    }
                    ApplyMaskOverlay();
                    // This visibility is only provisional; the group check further down sets
                    // imageCanvas.Visible again on every path.
                    imageCanvas.Visible = true;
                    PreviewSurface.Visible = false;
                }
                else
                {
                    // For every index other than 10, the preview follows hasSelectedPreset. A
                    // MaskIndex outside 1–10 assigns nothing above, so the flag keeps whatever
                    // value the previous call left.
                    PreviewSurface.Visible = hasSelectedPreset;
                }
                // The USA buttons are lit from the two USA settings regardless of MaskIndex, so
                // exactly one of the three always ends up highlighted after the reset above.
                if (PassbildPro.Properties.Settings.Default.bMaskePassbildUSA == true)
                {
                    if (PassbildPro.Properties.Settings.Default.bMaskePassbildUSAmit == false)
                    {
                        usaWithoutGlassesButton.BackColor = highlightColor;
                    }
                    else
                    {
                        usaWithGlassesButton.BackColor = highlightColor;
                    }
                }
                else
                {
                    usaNoMaskButton.BackColor = highlightColor;
                }

                // Whatever the branches set, the overlay is visible only while maskGroup or
                // rotationGroup is showing. For example, index 10 with both groups hidden ends
                // with the canvas hidden.
                if (maskGroup.Visible || rotationGroup.Visible)
                {
                    imageCanvas.Visible = true;
                }
                else
                {
                    imageCanvas.Visible = false;
                }
                // Focus goes back to the photo area before settings are saved. The Maske value
                // written by the SelectMask handlers is already in place when SaveSettings runs.
                focusAnchor.Focus();
                SaveSettings();
            }
            catch (Exception e)
            {
                HandleError(e);
            }
        }

        /// <summary>
        /// Records mask 2 as the chosen mask in the setting and in MaskIndex, then redraws through
        /// ApplyMaskSelection.
        /// </summary>
        private void SelectMaskTwo(object sender, System.EventArgs e)
        {
            // The empty catch means a failure to write the Maske setting is ignored, and MaskIndex
            // and the redraw still go ahead.
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 2;
            }
            catch
            {
            }
            MaskIndex = 2;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Passes nulls because SelectMaskTwo never reads its sender or event arguments.
        /// </summary>
        private void OnMaskTwoClick(object sender, System.EventArgs e)
        {
            SelectMaskTwo(null, null);
        }

        /// <summary>
        /// Mask 1 variant of the same sequence: setting first, errors swallowed, then MaskIndex and
        /// ApplyMaskSelection.
        /// </summary>
        private void SelectMaskOne(object sender, System.EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 1;
            }
            catch
            {
            }
            MaskIndex = 1;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for mask 1; arguments are not forwarded.
        /// </summary>
        private void OnMaskOneClick(object sender, System.EventArgs e)
        {
            SelectMaskOne(null, null);
        }

        /// <summary>
        /// Mask 4 variant; ApplyMaskSelection reads MaskIndex, so it has to be assigned before the
        /// call.
        /// </summary>
        private void SelectMaskFour(object sender, System.EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 4;
            }
            catch
            {
            }
            MaskIndex = 4;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for mask 4.
        /// </summary>
        private void OnMaskFourClick(object sender, System.EventArgs e)
        {
            SelectMaskFour(null, null);
        }

        /// <summary>
        /// Mask 3 variant of the same setting-then-index sequence.
        /// </summary>
        private void SelectMaskThree(object sender, System.EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 3;
            }
            catch
            {
            }
            MaskIndex = 3;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for mask 3.
        /// </summary>
        private void OnMaskThreeClick(object sender, System.EventArgs e)
        {
            SelectMaskThree(null,null);
        }

        /// <summary>
        /// Mask 5 variant; the first of the small masks in ApplyMaskSelection.
        /// </summary>
        private void SelectMaskFive(object sender, System.EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 5;
            }
            catch
            {
            }
            MaskIndex = 5;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for mask 5.
        /// </summary>
        private void OnMaskFiveClick(object sender, System.EventArgs e)
        {
            SelectMaskFive(null,null);
        }

        /// <summary>
        /// Mask 6 variant.
        /// </summary>
        private void SelectMaskSix(object sender, System.EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 6;
            }
            catch
            {
            }
            MaskIndex = 6;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for mask 6.
        /// </summary>
        private void OnMaskSixClick(object sender, System.EventArgs e)
        {
            SelectMaskSix(null,null);
        }

        /// <summary>
        /// Mask 7 variant.
        /// </summary>
        private void SelectMaskSeven(object sender, System.EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 7;
            }
            catch
            {
            }
            MaskIndex = 7;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for mask 7.
        /// </summary>
        private void OnMaskSevenClick(object sender, System.EventArgs e)
        {
            SelectMaskSeven(null,null);
        }

        /// <summary>
        /// Mask 8 variant.
        /// </summary>
        private void SelectMaskEight(object sender, System.EventArgs e)
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 8;
            }
            catch
            {
            }
            MaskIndex = 8;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for mask 8.
        /// </summary>
        private void OnMaskEightClick(object sender, System.EventArgs e)
        {
            SelectMaskEight(null,null);
        }

        private void SelectMaskNine(object sender, System.EventArgs e)
        {
            // Here MaskIndex is set before the setting write. Because a failed write is swallowed
            // either way, both orders reach ApplyMaskSelection with index 9.
            MaskIndex = 9;
            try
            {
                PassbildPro.Properties.Settings.Default.Maske = 9;
            }
            catch
            {
            }
            ApplyMaskSelection();
        }

        /// <summary>
        /// Click entry point for the no-mask choice.
        /// </summary>
        private void OnMaskNineClick(object sender, System.EventArgs e)
        {
            SelectMaskNine(null,null);
        }

        /// <summary>
        /// Turns the photo counter-clockwise by angleStep degrees and redraws it. It does nothing
        /// while photoBox is hidden.
        /// </summary>
        private void RotateLeft(object sender, EventArgs e)
        {
            double quotient, fraction;
            float normalized;
            if (photoBox.Visible == false)
            {
                return;
            }
            try
            {
                // SaveState runs before rotationAngle changes, so the state it records is the one
                // from before this click.
                SaveState();
                this.Cursor = Cursors.WaitCursor;
                // The angle is kept in [0, 360) by adding 360 and then keeping the fractional part
                // of angle/360. Example with step 1: 10 becomes 9, then 369, and 369/360 = 1.025
                // gives 0.025 × 360 = 9. From 0 it becomes −1, then 359, which is not above 360
                // and stays.
                rotationAngle -= angleStep;
                if (rotationAngle <= 360)
                {
                    rotationAngle += 360;
                }
                // An exact 360 after the addition becomes 720, and 720/360 has no fractional part,
                // so the result is 0 rather than 360.
                if (rotationAngle > 360)
                {
                    quotient = rotationAngle / 360;
                    fraction = quotient - Math.Truncate(quotient);
                    normalized = (float)(fraction * 360);
                    rotationAngle = normalized;
                }
                RenderRotated();
                // The cursor is restored on both the normal and the error path so a failed redraw
                // does not leave the wait cursor showing.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                HandleError(ex);
            }
        }

        /// <summary>
        /// Clockwise counterpart of RotateLeft, using the same normalisation. Example with step 1
        /// from 359.5: the sum is 360.5, which skips the +360 step, and 360.5/360 leaves a fraction
        /// worth 0.5 degrees.
        /// </summary>
        private void RotateRight(object sender, EventArgs e)
        {
            double quotient, fraction;
            float normalized;
            if (photoBox.Visible == false)
            {
                return;
            }
            try
            {
                SaveState();
                this.Cursor = Cursors.WaitCursor;
                // Sums at or below 360 are first raised by 360 so that the remainder step below
                // always produces the wrapped angle. For example, 20 + 1 gives 381, which maps
                // back to 21.
                rotationAngle += angleStep;
                if (rotationAngle <= 360)
                {
                    rotationAngle += 360;
                }
                if (rotationAngle > 360)
                {
                    quotient = rotationAngle / 360;
                    fraction = quotient - Math.Truncate(quotient);
                    normalized = (float)(fraction * 360);
                    rotationAngle = normalized;
                }

                RenderRotated();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                HandleError(ex);
            }
        }

        /// <summary>
        /// Default redraw: best interpolation and an immediate repaint.
        /// </summary>
        public void RenderRotated()
        {
            RenderRotated(true, true);
        }

        /// <summary>
        /// Draws sourceImage rotated by rotationAngle into a fresh bitmapSize × bitmapSize bitmap
        /// and puts it into photoBox. highQuality picks the rendering settings and refresh decides
        /// whether to repaint at once.
        /// </summary>
        public void RenderRotated(bool highQuality, bool refresh)
        {
            try
            {
                // While isModified is false, the first render ignores the incoming angle and draws
                // at 0, then sets the flag. For example, a RotateLeft that computed 359 still
                // shows the photo unrotated on that first call.
                if (isModified == false)
                {
                    rotationAngle = 0;
                    isModified = true;
                }


                Bitmap bmp_temp;
                Graphics gfx_temp;

                // The target is square, so rotation happens on a fixed canvas whose size does not
                // change with the angle.
                bmp_temp = new Bitmap(bitmapSize, bitmapSize);
                // Mono's GDI+ gives a copied bitmap 0 dpi where Windows gives the screen's 96, and
                // SetResolution refuses 0.
                if (sourceImage.HorizontalResolution <= 0)
                    sourceImage.SetResolution(96, 96);
                // The source's horizontal resolution is used for both axes of the new bitmap.
                // DrawImageUnscaled sizes the image by its resolution, so matching it keeps the
                // source drawn pixel for pixel.
                bmp_temp.SetResolution(sourceImage.HorizontalResolution, sourceImage.HorizontalResolution);
                gfx_temp = Graphics.FromImage(bmp_temp);

                // The fast path keeps high-quality compositing but uses plain high interpolation
                // and high-speed smoothing and pixel offset, to cut the work for interim redraws.
                if (highQuality == true)
                {
                    gfx_temp.CompositingQuality = CompositingQuality.HighQuality;
                    gfx_temp.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gfx_temp.SmoothingMode = SmoothingMode.HighQuality;
                    gfx_temp.PixelOffsetMode = PixelOffsetMode.None;
                }
                else
                {
                    gfx_temp.CompositingQuality = CompositingQuality.HighQuality;
                    gfx_temp.InterpolationMode = InterpolationMode.High;
                    gfx_temp.SmoothingMode = SmoothingMode.HighSpeed;
                    gfx_temp.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                }

                Matrix matrix_new;
                matrix_new = new Matrix();

                // Rotation is about the point (canvasCenter, canvasCenter), and rotationAngle is
                // given in degrees.
                matrix_new.RotateAt(rotationAngle, new Point(canvasCenter, canvasCenter));
                gfx_temp.Transform = matrix_new;

                // The image is placed at imageOffsetX and imageOffsetY in canvas coordinates, and
                // the rotation matrix then moves it about the centre.
                gfx_temp.DrawImageUnscaled(sourceImage, new Point(imageOffsetX, imageOffsetY));
                // The matrix and graphics are released once drawing is done; the bitmap itself is
                // kept, because photoBox now shows it.
                matrix_new.Dispose();
                gfx_temp.Dispose();

                photoBox.Image = null;

                photoBox.Image = bmp_temp;

                // Without Refresh the new image only appears on the next normal repaint; with it,
                // the box repaints before this method returns.
                if (refresh == true)
                {
                    photoBox.Refresh();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Resizes photoBox so that its height equals zoomTrackBar's value. The width changes by
        /// the same number of pixels, and the box moves by half that amount so its centre stays
        /// roughly in place.
        /// </summary>
        private void ResizePhotoBox(object sender, EventArgs e)
        {
            try
            {
                photoBox.SuspendLayout();
                focusAnchor.SuspendLayout();
                int delta;
                delta = 0;
                // Positive delta grows the box, negative delta shrinks it. Example: height 400,
                // width 300, value 380 gives delta −20.
                delta = zoomTrackBar.Value - photoBox.Height;
                if (delta < 0)
                {
                    delta *= -1;
                    // A shrink is allowed only if the new width stays at or above zoomMinimum.
                    // Otherwise layout is resumed and nothing changes, so the trackbar can hold a
                    // value the box does not follow.
                    if (photoBox.Width - delta >= zoomMinimum)
                    {
                        photoBox.Size = new Size(photoBox.Width - delta, zoomTrackBar.Value);
                        // Shrinking by 20 moves the top-left corner 10 pixels right and down. With
                        // an odd delta such as 5 the 2.5 shift is rounded by Math.Round to the
                        // nearest even value, so X 100 becomes 102.
                        photoBox.Location = new Point((int)(Math.Round((double)(photoBox.Location.X + (delta / 2f)))), (int)(Math.Round((double)(photoBox.Location.Y + (delta / 2f)))));
                    }
                    else
                    {
                        focusAnchor.ResumeLayout();
                        photoBox.ResumeLayout();
                        return;
                    }
                }
                else
                {
                    // Growing adds delta to both width and height and shifts the corner up and
                    // left by half. Example: 300×400 with value 420 becomes 320×420, moved by −10
                    // on each axis.
                    photoBox.Size = new Size(photoBox.Width + delta, zoomTrackBar.Value);
                    photoBox.Location = new Point((int)(Math.Round((double)(photoBox.Location.X - (delta / 2f)))), (int)(Math.Round((double)(photoBox.Location.Y - (delta / 2f)))));
                }
                // Layout is resumed in the reverse order of suspension, after both controls have
                // been updated.
                photoBox.Update();
                focusAnchor.Update();
                focusAnchor.ResumeLayout();
                photoBox.ResumeLayout();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        #endregion

        #region MaskePassbild_methods
        /// <summary>
        /// Returns a new bitmap of the panel's current size containing the panel as it would be
        /// drawn on screen, child controls included. The caller receives the only reference and is
        /// responsible for disposing it.
        /// </summary>
        public System.Drawing.Bitmap CapturePanel(System.Windows.Forms.Panel panel)
        {
            Bitmap bitmap;

            bitmap = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));

            return bitmap;
        }

        /// <summary>
        /// Clicking the photo area sends focus to focusAnchor.
        /// </summary>
        private void FocusPhotoOnClick(object sender, System.EventArgs e)
        {
            focusAnchor.Focus();
        }

        /// <summary>
        /// Entering the photo area also sends focus to focusAnchor, the same control the other
        /// handlers in this file return focus to.
        /// </summary>
        private void FocusPhotoOnEnter(object sender, System.EventArgs e)
        {
            focusAnchor.Focus();
        }

        /// <summary>
        /// Combo-box change handler; all the work is in ApplyZoomSelection.
        /// </summary>
        private void OnZoomSelected(object sender, System.EventArgs e)
        {
            ApplyZoomSelection();
        }
        /// <summary>
        /// Toggling Enabled drops the combo box's focus and selection highlight. Each matching
        /// entry sets zoomStep, stores the entry text as the zoom setting, clears the other menu
        /// checks and ticks the matching menu item.
        /// </summary>
        private void ApplyZoomSelection()
        {
            try
            {
                ZoomComboBox.Enabled = false;
                ZoomComboBox.Enabled = true;
                // Each entry is tested in its own if, not an else-if chain. A null SelectedItem
                // matches nothing, and an item that is not a string makes the cast throw into
                // HandleError. When no entry matches, zoomStep, the setting and the menu checks
                // are all left unchanged.
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ź") + ""))
                {
                    // The steps run 1, 3, 5, 10, 15, 20, 25, 30, 35, 40, 60, 150, 250 and 350.
                    // Each is paired with a menu item carrying the same number.
                    zoomStep = 1;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("3Ź");
                    ClearPresetChecksC();
                    menuZoom1.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("0Ź") + ""))
                {
                    zoomStep = 3;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("0Ź");
                    ClearPresetChecksC();
                    menuZoom3.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("1Ź") + ""))
                {
                    zoomStep = 5;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("1Ź");
                    ClearPresetChecksC();
                    menuZoom5.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("6Ź") + ""))
                {
                    zoomStep = 10;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("6Ź");
                    ClearPresetChecksC();
                    menuZoom10.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("7Ź") + ""))
                {
                    zoomStep = 15;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("7Ź");
                    ClearPresetChecksC();
                    menuZoom15.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("4Ź") + ""))
                {
                    zoomStep = 20;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("4Ź");
                    ClearPresetChecksC();
                    menuZoom20.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("5Ź") + ""))
                {
                    zoomStep = 25;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("5Ź");
                    ClearPresetChecksC();
                    menuZoom25.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString(":Ź") + ""))
                {
                    zoomStep = 30;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString(":Ź");
                    ClearPresetChecksC();
                    menuZoom30.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString(";Ź") + ""))
                {
                    zoomStep = 35;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString(";Ź");
                    ClearPresetChecksC();
                    menuZoom35.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("2Ĳɹ") + ""))
                {
                    zoomStep = 40;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("2Ĳɹ");
                    ClearPresetChecksC();
                    menuZoom40.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("1Ĳɹ") + ""))
                {
                    zoomStep = 60;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("1Ĳɹ");
                    ClearPresetChecksC();
                    menuZoom60.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("0Ĳɹ") + ""))
                {
                    zoomStep = 150;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("0Ĳɹ");
                    ClearPresetChecksC();
                    menuZoom150.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("7Ĳɹ") + ""))
                {
                    zoomStep = 250;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("7Ĳɹ");
                    ClearPresetChecksC();
                    menuZoom250.Checked = true;
                }
                if ((string)(ZoomComboBox.SelectedItem) == (StringDecoder.DecodeString("6Ĳɹ") + ""))
                {
                    zoomStep = 350;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.DecodeString("6Ĳɹ");
                    ClearPresetChecksC();
                    menuZoom350.Checked = true;
                }
                // Focus and SaveSettings run even when no entry matched, so the settings are saved
                // again unchanged.
                focusAnchor.Focus();
                SaveSettings();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Combo-box change handler; all the work is in ApplyAngleSelection.
        /// </summary>
        private void OnAngleSelected(object sender, System.EventArgs e)
        {
            ApplyAngleSelection();
        }

        /// <summary>
        /// Maps the selected angle entry to angleStep, stores the entry's text in the Winkel
        /// setting and ticks the matching menu item. RotateLeft and RotateRight turn by this step
        /// on each click.
        /// </summary>
        private void ApplyAngleSelection()
        {
            try
            {
                // Turning the control off and on again drops its focus and selection highlight, as
                // in the zoom version.
                AngleComboBox.Enabled = false;
                AngleComboBox.Enabled = true;
                // Each entry is again tested on its own, and a null or unmatched item leaves
                // angleStep unchanged. Only the matching menu item's Checked is set here; nothing
                // in this method clears the others.
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3ĬȰ") + ""))
                {
                    // The steps run from 0.1 to 0.9 in tenths, then 1, 1.3, 1.5, 1.7, 2, 2.5, 3,
                    // 3.5, 4, 4.5, 5, 45 and 90 degrees.
                    angleStep = 0.1f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3ĬȰ");
                    menuAngle0_1.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ĭȳ") + ""))
                {
                    angleStep = 0.2f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3Ĭȳ");
                    menuAngle0_2.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3ĬȲ") + ""))
                {
                    angleStep = 0.3f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3ĬȲ");
                    menuAngle0_3.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ĭȵ") + ""))
                {
                    angleStep = 0.4f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3Ĭȵ");
                    menuAngle0_4.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ĭȴ") + ""))
                {
                    angleStep = 0.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3Ĭȴ");
                    menuAngle0_5.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ĭȷ") + ""))
                {
                    angleStep = 0.6f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3Ĭȷ");
                    menuAngle0_6.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ĭȶ") + ""))
                {
                    angleStep = 0.7f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3Ĭȶ");
                    menuAngle0_7.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ĭȹ") + ""))
                {
                    angleStep = 0.8f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3Ĭȹ");
                    menuAngle0_8.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("3Ĭȸ") + ""))
                {
                    angleStep = 0.9f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("3Ĭȸ");
                    menuAngle0_9.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("2Ĭȱ") + ""))
                {
                    angleStep = 1f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("2Ĭȱ");
                    menuAngle1.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("2ĬȲ") + ""))
                {
                    angleStep = 1.3f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("2ĬȲ");
                    menuAngle1_3.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("2Ĭȴ") + ""))
                {
                    angleStep = 1.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("2Ĭȴ");
                    menuAngle1_5.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("2Ĭȶ") + ""))
                {
                    angleStep = 1.7f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("2Ĭȶ");
                    menuAngle1_7.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("1Ĭȱ") + ""))
                {
                    angleStep = 2f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("1Ĭȱ");
                    menuAngle2.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("1Ĭȴ") + ""))
                {
                    angleStep = 2.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("1Ĭȴ");
                    menuAngle2_5.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("0Ĭȱ") + ""))
                {
                    angleStep = 3f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("0Ĭȱ");
                    menuAngle3.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("0Ĭȴ") + ""))
                {
                    angleStep = 3.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("0Ĭȴ");
                    menuAngle3_5.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("7Ĭȱ") + ""))
                {
                    angleStep = 4f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("7Ĭȱ");
                    menuAngle4.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("7Ĭȴ") + ""))
                {
                    angleStep = 4.5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("7Ĭȴ");
                    menuAngle4_5.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("6Ĭȱ") + ""))
                {
                    angleStep = 5f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("6Ĭȱ");
                    menuAngle5.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("0ĶȬ̱") + ""))
                {
                    angleStep = 45f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("0ĶȬ̱");
                    menuAngle45.Checked = true;
                }
                if ((string)(AngleComboBox.SelectedItem) == (StringDecoder.DecodeString("=ĳȬ̱") + ""))
                {
                    angleStep = 90f;
                    PassbildPro.Properties.Settings.Default.Winkel = StringDecoder.DecodeString("=ĳȬ̱");
                    menuAngle90.Checked = true;
                }
                // Here settings are saved before focus moves, the opposite order to
                // ApplyZoomSelection.
                SaveSettings();
                focusAnchor.Focus();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Menu click handler that passes control to ApplyMoveSelection; the sender and event
        /// arguments are not passed on.
        /// </summary>
        private void OnAngleMenuClick(object sender, System.EventArgs e)
        {
            ApplyMoveSelection();
        }
        #endregion
    }

    #endregion
}
