/*
 * Handles the main window's everyday interactions: loading a photo and sending it to the print
 * preview, mask and print-correction menu choices, undo/redo, the millimetre ruler with its
 * drag-to-measure overlay, the collapsible bottom panel, and the row of slot boxes that hold
 * captured pictures. Most handlers follow the same order: change a field, write the matching value
 * into PassbildPro.Properties.Settings.Default inside its own try/catch, call SaveSettings to
 * persist it, then refresh the layout. OnSelectionMouseDown, OnSelectionMouseMove and
 * OnSelectionMouseUp share isDragging3 and blendAmount. OnSlotMouseDown records dragSourceIndex,
 * which OnSlotDragDrop later reads. OnLayoutInitialize captures the bottom row heights that
 * ExpandBottomPanel restores.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Printing;
using ImageEditor;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Modes;
using PassbildPro;

namespace ImageEditor
{
    /// <summary>
    /// Funktionen der grafischen Oberfläche des Hauptdialogs.
    /// </summary>
    public partial class MainForm : Form
    {

        /// <summary>
        /// Überträgt die gemerkten Bildinformationen (EXIF) auf das übergebene Bild.
        /// </summary>
        public Bitmap ApplyMetadata(Bitmap bmp)
        {
            // Any exception stops the copy at the current item and is swallowed, so the bitmap is
            // returned with only the items written so far; a null exifItems array likewise returns
            // bmp untouched.
            try
            {
                for (int i = 0; i < exifItems.Length; i++)
                {
                    // Each stored item is written with one of three rules: 305 is rewritten and
                    // set, 270/271/272/315 are set as they are, and the rest are set only when
                    // they fall outside the skip list.
                    PropertyItem item = exifItems[i];

                    //Software
                    if (item.Id == 305)
                    {
                        // The Software tag keeps its Id and type, but its value and length are
                        // replaced by the bytes of the local string before it is set on the
                        // bitmap.
                        Encoding enc = Encoding.ASCII;
                        string software = "";
                        item.Len = software.Length;
                        item.Value = enc.GetBytes(software);
                        bmp.SetPropertyItem(item);
                    }

                    // These ids lie inside the 250–600 range that the skip test below excludes, so
                    // this branch is the only place they get copied.
                    if (item.Id == 270 || item.Id == 271 || item.Id == 272 || item.Id == 315)
                    {
                        bmp.SetPropertyItem(item);
                    }

                    // The skip test drops the whole 250–600 and 34000–35000 ranges, which include
                    // the Exif and GPS IFD pointer tags 34665 and 34853. It also drops several
                    // Exif tags tied to the original encoding, such as the pixel dimensions
                    // 40962/40963. Item 305 is listed again so that it is not set a second time.
                    bool skip = (item.Id >= 250 && item.Id <= 600)
                        || item.Id == 40960
                        || item.Id == 40961
                        || item.Id == 37121
                        || item.Id == 37122
                        || item.Id == 40962
                        || item.Id == 40963
                        || item.Id == 40964
                        || item.Id == 34665
                        || item.Id == 34853
                        || item.Id == 305
                        || (item.Id >= 34000 && item.Id <= 35000);

                    if (!skip)
                    {
                        bmp.SetPropertyItem(item);
                    }
                }
            }
            catch
            {
            }

            return bmp;
        }

        /// <summary>
        /// Behandelt das Ereignis 'Schärfen', wenn der Schärfen-Menüeintrag geklickt wird.
        /// </summary>
        //Schärfen
        private void OnSharpenClick(object sender, EventArgs ae)
        {
            // The menu check mark is the only source of the new value; it is flipped first and
            // then stored in bSharpen.
            SharpenMenuItem.Checked = !SharpenMenuItem.Checked;
            try
            {
                PassbildPro.Properties.Settings.Default.bSharpen = SharpenMenuItem.Checked;
            }
            catch { }
            SaveSettings();
            }

        /// <summary>
        /// Setzt das Foto ins Bildfeld und startet die Bearbeitung
        /// </summary>
        private void OpenImage()
        {

            Bitmap bmp;

            double widthCm, correctionCm;


            try
            {
                try
                {
                    // A missing or invalid stored load path is ignored, and the dialog opens at
                    // its default folder.
                    ImportDialog.InitialDirectory = PassbildPro.Properties.Settings.Default.LadePfad;
                }
                catch
                {
                }

                ImportDialog.FileName = "";
                if (ImportDialog.ShowDialog() == DialogResult.OK)
                {
                    // Focus returns to the form after the modal dialog closes, and the wait cursor
                    // covers the file load and the preview.
                    this.Focus();
                    this.Cursor = Cursors.WaitCursor;

                    if (ImportDialog.FileName != null)
                    {
                        // The chosen file's folder is stored so the next OpenImage starts there;
                        // it is saved with the next SaveSettings call.
                        PassbildPro.Properties.Settings.Default.LadePfad = Path.GetDirectoryName(ImportDialog.FileName);
                    }

                    // Image.FromFile keeps the file open for as long as the bitmap lives.
                    bmp = (Bitmap)Bitmap.FromFile(ImportDialog.FileName);

                    // Physical width in cm comes from the pixel count and the stored horizontal
                    // DPI: 413 px at 300 dpi gives 413/300·2.54 ≈ 3.497 cm.
                    widthCm = (bmp.Width / bmp.HorizontalResolution) * 2.54d;
                    // PrintCorrectionFactor is a percentage of that width; at 2 it adds about
                    // 0.070 cm.
                    correctionCm = widthCm * (PrintCorrectionFactor / 100d);


                    // The DPI is recomputed so the same pixels print at the corrected width, which
                    // amounts to dpi/(1+factor/100). For example, 413/((3.497+0.070)/2.54) ≈
                    // 294.1, rounded to 294 and used for both axes, so a positive factor prints
                    // larger.
                    bmp.SetResolution((float)(Math.Round((float)bmp.Width / ((widthCm + correctionCm) / 2.54), 0)), (float)(Math.Round((float)bmp.Width / ((widthCm + correctionCm) / 2.54), 0)));

                    ShowPrintPreview(bmp);

                    this.Cursor = Cursors.Default;
                }
                else
                {
                    // On cancel, focus moves to focusAnchor instead of staying on a menu or
                    // button.
                    focusAnchor.Focus();
                }


            }

            catch (Exception ex)
            {
                // Exceptions from loading, resolution changes or ShowPrintPreview all land here.
                // The cursor is reset and any displayed photo is cleared.
                this.Cursor = Cursors.Default;

                MessageBox.Show("", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                focusAnchor.Focus();

                if (photoBox.Image != null)
                {
                    photoBox.Image = null;
                }
            }

            return;

        }

        /// <summary>
        /// Zeigt das Foto in der Druckvorschau oder druckt es direkt
        /// </summary>
        private void ShowPrintPreview(Bitmap bmp)
        {
            string info;
            float targetDpi;
            int scaledWidth, scaledHeight;
            Bitmap scaled;

            // The info text is built only for a non-zero correction factor, from the factor's
            // value and a suffix. A factor of zero passes an empty text to the preview.
            if (PrintCorrectionFactor != 0)
            {
                if (PrintCorrectionFactor > 0)
                {
                    info = "" + PrintCorrectionFactor.ToString() + StringDecoder.DecodeString("'Ĩ");
                }
                else
                {
                    info = "" + PrintCorrectionFactor.ToString() + StringDecoder.DecodeString("'Ĩ");
                }
            }
            else
            {
                info = "";
            }


            //es darf immer nur ein Fenster offen sein...damit wir den Foto-Speicher nicht überfordern
            if (previewForm == null)
            {
                // A preview window already held by License.Profile is reused and, after creation,
                // stored back there, so every later call shares the one ImageProfile instance.
                if (License.Profile != null)
                {
                    previewForm = License.Profile;
                }
                else
                {

                    try
                    {
                        // If construction throws, previewForm stays null. The calls below then
                        // throw, and the exception reaches the caller's catch block.
                        previewForm = new ImageProfile();
                        License.Profile = previewForm;
                    }
                    catch
                    { }
                }

            }


            previewForm.SetInfoText(info);

            // The preview form gets two bitmaps: the full-resolution one for printing and a
            // downscaled copy for display.
            previewForm.PrintImage = bmp;

            targetDpi = 150f;

            // The display copy is resampled to 150 dpi at the same physical size: 413 px at 294
            // dpi gives 413·150/294 ≈ 210.7, rounded to 211 px.
            scaledWidth = (int)Math.Round((double)(bmp.Width * targetDpi / bmp.HorizontalResolution));
            scaledHeight = (int)Math.Round((double)(bmp.Height * targetDpi / bmp.VerticalResolution));

            scaled = new Bitmap(bmp, new Size(scaledWidth, scaledHeight));
            // After scaling, the new bitmap's DPI is set explicitly so its stored resolution
            // matches its pixel count.
            scaled.SetResolution(targetDpi, targetDpi);


            previewForm.PreviewImage = scaled;


            // When the preview is turned off in settings, printing starts at once; otherwise
            // ShowDialog blocks until the preview window closes.
            if (PassbildPro.Properties.Settings.Default.bDruckvorschauausblenden == true)
                previewForm.PrintDirectly();
            else
                previewForm.ShowDialog();
        }

        /// <summary>
        /// Setzt die Ansicht des Bildfeldes zurück.
        /// </summary>
        private void OnResetZoomClick(object sender, EventArgs e)
        {
            ResetZoom();
        }

        /// <summary>
        /// Setzt die Ansicht des Bildfeldes über den Menüeintrag zurück.
        /// </summary>
        private void OnResetZoomMenuClick(object sender, EventArgs e)
        {
            ResetZoom();
        }

        /// <summary>
        /// Setzt Maske und Bildmodus zurück und ordnet die Oberfläche neu an.
        /// Für die Funktionen OnResetZoomClick(object sender, EventArgs e) und OnResetZoomMenuClick(object sender, EventArgs e).
        /// </summary>
        private void ResetZoom()
        {
            //das schnelle Refresh ist ein Hack, der das Problem löst, dass bei gezoomten Bildern 
            // beim Vorschaukasten heller wird.
            MaskIndex = 10;
            // The state is saved before the mask and mode change, so Undo can return to the zoomed
            // view.
            SaveState();
            // LoadLayout receives the previous ImageMode as its first argument, so ImageMode must
            // only be set to 10 after this call.
            this.LoadLayout(ImageMode, 10);
            ImageMode = 10;

            if (!PortraitFormat)
            {
                PortraitFormat = true;
            }
            // The forced repaint runs before ArrangeLayout recomputes the control positions.
            this.Refresh();

            ArrangeLayout();
        }

        /// <summary>
        /// Behandelt das Ereignis, dass der Menüeintrag für die VISA-Maske mit Augen geklickt wurde.
        /// Setzt PassbildPro.Properties.Settings.Default.bMaskePassbildUSAmit und PassbildPro.Properties.Settings.Default.bMaskePassbildUSA auf wahr 
        /// </summary>
        //"VISA USA" und "VISA USA mit Schatten"
        private void OnMaskWithEyesClick(object sender, EventArgs e)
        {

            try
            {
                // Both flags together select the US visa mask variant with eyes. If the settings
                // cannot be written, MaskIndex and the mask are still applied below.
                PassbildPro.Properties.Settings.Default.bMaskePassbildUSAmit = true;
                PassbildPro.Properties.Settings.Default.bMaskePassbildUSA = true;
            }
            catch { }


            SaveSettings();

            MaskIndex = 10;
            ApplyMaskSelection();

        }

        /// <summary>
        /// Behandelt das Ereignis, dass der Menüeintrag für die Personaldokumentformat-Maske geklickt wurde.
        /// Setzt PassbildPro.Properties.Settings.Default.bMaskePassbildUSA auf falsch.
        /// </summary>
        //"Personaldokumentformat"
        private void OnMaskOffClick(object sender, EventArgs e)
        {
            // Index 9 is the personal-document format; the two US visa handlers both use 10 and
            // differ only in the bMaskePassbildUSAmit flag.
            MaskIndex = 9;

            try
            {
                PassbildPro.Properties.Settings.Default.bMaskePassbildUSA = false;
            }
            catch { }


            SaveSettings();
            ApplyMaskSelection();
        }

        /// <summary>
        /// Behandelt das Ereignis, dass der Menüeintrag für die VISA-Maske geklickt wurde.
        /// Setzt PassbildPro.Properties.Settings.Default.bMaskePassbildUSAmit auf falsch und PassbildPro.Properties.Settings.Default.bMaskePassbildUSA auf wahr.
        /// </summary>
        //"VISA USA" 
        private void OnMaskPlainClick(object sender, EventArgs e)
        {
            try
            {
                // The "with" flag is cleared so the plain US visa mask applies under MaskIndex 10.
                PassbildPro.Properties.Settings.Default.bMaskePassbildUSA = true;
                PassbildPro.Properties.Settings.Default.bMaskePassbildUSAmit = false;
            }
            catch { }

            SaveSettings();
            MaskIndex = 10;
            ApplyMaskSelection();
        }

        /// <summary>
        /// Behandelt das Ereignis, dass ein Druckkorrekturfaktor-Menüeintrag geklickt wurde.
        /// </summary>
        private void OnPrintFactorClick(object sender, EventArgs e)
        {
            try
            {
                // Each correction menu item carries its percentage in Tag. A sender that is not a
                // ToolStripMenuItem, or a Tag that fails to parse, goes to HandleError without
                // changing anything.
                double factor = MiscHelpers.ParseDouble(((ToolStripMenuItem)sender).Tag);

                try
                {
                    PassbildPro.Properties.Settings.Default.dDruckKorrekturFaktor = factor;
                }
                catch
                {
                }

                SaveSettings();

                // The field is read back from the settings instead of from the local value, so the
                // form and License both hold exactly what was stored.
                PrintCorrectionFactor = PassbildPro.Properties.Settings.Default.dDruckKorrekturFaktor;
                License.PrintCorrectionFactor = PrintCorrectionFactor;

                // The loop acts like a radio group: only the clicked item stays checked, and every
                // other entry in CorrectionMenuItems is unchecked.
                for (int i = 0; i < CorrectionMenuItems.Length; i++)
                {
                    if (!CorrectionMenuItems[i].Equals((ToolStripMenuItem)sender))
                    {
                        CorrectionMenuItems[i].Checked = false;
                    }
                    else
                    {
                        CorrectionMenuItems[i].Checked = true;
                    }
                }

            }

            catch (Exception ex)
            {

                HandleError(ex);
            }
        }

        /// <summary>
        /// Behandelt das Ereignis, dass der Rückgängig-Menüeintrag geklickt wurde.
        /// </summary>
        //Rückgängig klick
        private void OnUndoClick(object sender, EventArgs e)
        {
            // The guard also blocks keyboard shortcuts while the menu entry is disabled, so Undo
            // runs only when there is something to undo.
            if (undoMenuItem.Enabled != true)
                return;

            Undo();
        }

        /// <summary>
        /// Behandelt das Ereignis, dass der Wiederholen-Menüeintrag geklickt wurde.
        /// </summary>
        //Wiederholen klick
        private void OnRedoClick(object sender, EventArgs e)
        {
            // As with undo, Redo is reached only while its menu entry is enabled.
            if (redoMenuItem.Enabled != true)
                return;

            Redo();
        }

        /// <summary>
        /// Behandelt das Ereignis des Tickens vom Timer und hält ihn an.
        /// </summary>
        private void OnHideTimerTick(object sender, EventArgs e)
        {
            // The timer stops after its first tick, so each start of hideTimer gives exactly one
            // tick.
            hideTimer.Enabled = false;
        }

        /// <summary>
        /// Behandelt das Ereignis, dass die Maustaste gedrückt wurde, und sichert den Bearbeitungsstand.
        /// </summary>
        private void OnPanelMouseDown(object sender, MouseEventArgs me)
        {
            // Every mouse press on the panel saves an undo state before any drag begins.
            SaveState();
        }

        /// <summary>
        /// Behandelt das Ereignis, dass rulerPanel neu gezeichnet wird.
        /// Zeichnet das Lineal.
        /// </summary>
        private void OnRulerPaint(object sender, PaintEventArgs pe)
        {
            // Painting is skipped while the layout is being rearranged, so the ruler is never
            // drawn with outdated sizes.
            if (isLayoutBusy == true)
                return;
            try
            {

                float step, y;
                int mm;

                // step is the pixel distance between ticks; ScaleFactor ticks span the full panel
                // height. With a height of 450 and a ScaleFactor of 45, ticks lie 10 px apart, and
                // the loop draws 46 of them (0 to 45).
                step = (rulerPanel.Height / (float)ScaleFactor);



                pe.Graphics.Clear(rulerPanel.BackColor);


                pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                y = 0;
                mm = 0;

                for (mm = 0; mm <= ScaleFactor; mm++)
                {
                    // The last tick lands at y equal to the panel height, which is off the panel,
                    // so it is drawn one pixel higher to stay visible.
                    if (mm == (int)ScaleFactor)
                    {
                        if ((mm % 10) == 0)
                        {
                            //Zahl
                            if (mm == 0)
                            {
                                pe.Graphics.DrawLine(ThickPen, rulerPanel.Width / 7f, y - 1, rulerPanel.Width, y - 1);//oben
                            }
                            else
                            {
                                pe.Graphics.DrawLine(ThickPen, rulerPanel.Width / 7f, y - 1, rulerPanel.Width, y - 1);//oben
                            }

                            // Labels of 10 and more use the small font at x = -1 so that two
                            // digits fit the narrow ruler.
                            if ((mm / 10) >= 10)
                            {
                                pe.Graphics.DrawString((mm / 10).ToString(), SmallFont, Brushes.Black, -1, y + 1);

                            }
                            else
                            {
                                pe.Graphics.DrawString((mm / 10).ToString(), LargeFont, Brushes.Black, 0, y + 1);
                            }
                        }
                        else
                        {
                            pe.Graphics.DrawLine(ThinPen, rulerPanel.Width / 4f, y - 1, rulerPanel.Width, y - 1);
                        }
                    }
                    else
                    {
                        // Tick length shows its rank: every 10th tick is thick from one seventh of
                        // the width and labelled with mm/10, every 5th is thin from one quarter,
                        // and the rest start at half the width.
                        if ((mm % 5) == 0)
                        {
                            //Zahl
                            if ((mm % 10) == 0)
                            {
                                if (mm == 0)
                                {
                                    // The zero tick is moved down one pixel so it is not clipped
                                    // at the top edge.
                                    pe.Graphics.DrawLine(ThickPen, rulerPanel.Width / 7f, y + 1, rulerPanel.Width, y + 1);//oben
                                }
                                else
                                {
                                    pe.Graphics.DrawLine(ThickPen, rulerPanel.Width / 7f, y, rulerPanel.Width, y);
                                }

                                if ((mm / 10) >= 10)
                                {
                                    pe.Graphics.DrawString((mm / 10).ToString(), SmallFont, Brushes.Black, -1, y + 1);

                                }
                                else
                                {
                                    pe.Graphics.DrawString((mm / 10).ToString(), LargeFont, Brushes.Black, 0, y + 1);
                                }
                            }
                            else
                            {
                                pe.Graphics.DrawLine(ThinPen, rulerPanel.Width / 4f, y, rulerPanel.Width, y);
                            }
                        }
                        else
                        {
                            pe.Graphics.DrawLine(ThinPen, rulerPanel.Width / 2f, y, rulerPanel.Width, y);
                        }
                    }
                    // y builds up as a float, so rounding differences do not add up across the
                    // ticks.
                    y += step;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Behandelt das Ereignis, dass ein Klick auf dem rulerCheckBox-Kontrollkästchen ausgeführt wurde.
        /// </summary>
        //Lineal anzeigen
        private void OnRulerCheckedChanged(object sender, EventArgs e)
        {
            // The panel is shown or hidden at once. The choice is then stored as bLineal, and the
            // layout is rearranged to take or give back the ruler's space.
            rulerPanel.Visible = rulerCheckBox.Checked;

            try
            {
                PassbildPro.Properties.Settings.Default.bLineal = rulerCheckBox.Checked;
            }
            catch
            {
            }

            SaveSettings();

            ArrangeLayout();
        }

        /// <summary>
        /// Leerer Klick-Handler.
        /// </summary>
        private void OnNoOpClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Behandelt das Ereignis, dass die Maus bewegt wurde, und zeigt die gemessene Länge an.
        /// </summary>
        private void OnSelectionMouseMove(object sender, MouseEventArgs me)
        {
            int selHeight;
            double lengthCm;

            // Measuring is off while no photo is loaded.
            if (photoBox.Image == null)
                return;

            try
            {
                // While a button is held, previewBox spans from the press point blendAmount to the
                // cursor. Its top is the smaller of the two Y values, so dragging upward works
                // too.
                if (isDragging3 == true)
                {

                    // Updates happen only while the cursor is within the ruler height; outside it,
                    // the last shown measurement stays.
                    if (me.Y < rulerPanel.Height && me.Y >= 0)
                    {
                        selHeight = (int)Math.Round(Math.Abs((blendAmount - me.Y)));
                        previewBox.Height = selHeight;
                        previewBox.Location = new Point(0, Math.Min((int)Math.Round((float)me.Y), (int)Math.Round(blendAmount)));
                        // The length is pixels converted to ruler ticks and rounded to one
                        // decimal. For example, ScaleFactor 45, height 450 and a 123 px drag give
                        // 45·123/450 = 12.3.
                        lengthCm = Math.Round((ScaleFactor * (float)selHeight) / (float)rulerPanel.Height, 1);
                        measureLabel.Text = "" + lengthCm.ToString(StringDecoder.DecodeString("3Ĭȱ")) + StringDecoder.DecodeString("#ůɬ");
                    }
                }
                else
                {
                    // Without a drag, a 3 px line centred on the cursor shows the position
                    // measured from the top.
                    previewBox.Height = 3;

                    previewBox.Location = new Point(0, me.Y - 1);

                    lengthCm = Math.Round((ScaleFactor * (float)me.Y) / (float)rulerPanel.Height, 1);

                    measureLabel.Text = "" + lengthCm.ToString(StringDecoder.DecodeString("3Ĭȱ")) + StringDecoder.DecodeString("#ůɬ");
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }


        }

        /// <summary>
        /// Blendet die Messanzeige ein.
        /// </summary>
        private void OnImageLayout(object sender, EventArgs e)
        {
            if (photoBox.Image == null)
                return;

            // The hint is hidden when the measurement label is less than 160 px to its right, so
            // the two do not overlap.
            if (measureLabel.Location.X - hintLabel.Location.X < 160)
                hintLabel.Visible = false;

            previewBox.Width = focusAnchor.Width;
            previewBox.Visible = true;
            measureLabel.Visible = true;
        }

        /// <summary>
        /// Blendet die Messanzeige aus.
        /// </summary>
        private void OnImageCleared(object sender, EventArgs e)
        {
            // The hint is shown again here even though it may have been hidden above.
            // UpdateHintState then settles the measurement label.
            if (photoBox.Image == null)
                return;

            previewBox.Visible = false;
            measureLabel.Visible = false;
            hintLabel.Visible = true;

            UpdateHintState();

        }

        /// <summary>
        /// Behandelt das Ereignis, dass die Maustaste gedrückt wurde, und merkt sich den Startpunkt.
        /// </summary>
        private void OnSelectionMouseDown(object sender, MouseEventArgs me)
        {
            // The press Y becomes the fixed end of the measurement. OnSelectionMouseMove reads it
            // while isDragging3 is set.
            blendAmount = me.Y;
            isDragging3 = true;

        }

        /// <summary>
        /// Behandelt das Ereignis, dass die Maustaste losgelassen wird.
        /// </summary>
        private void OnSelectionMouseUp(object sender, MouseEventArgs me)
        {
            isDragging3 = false;

            // Releasing the button shrinks previewBox back to the 3 px cursor line.
            previewBox.Height = 3;
        }

        /// <summary>
        /// Behandelt das Ereignis, dass previewBox neu gezeichnet wird.
        /// </summary>
        //paint previewBox
        private void OnSelectionPaint(object sender, PaintEventArgs pe)
        {
            try
            {
                Bitmap bmp = PassbildPro.Properties.Resources.maske_klein_augen_mit;
                Color col = Color.FromArgb(40, Color.LimeGreen);

                System.Drawing.Brush eineBrush = new System.Drawing.SolidBrush(col);

                // A faint green (alpha 40) marks the resting cursor line, and solid lime green
                // marks an active drag.
                if (isDragging3 == false)
                {
                    pe.Graphics.FillRectangle(eineBrush, new Rectangle(0, 0, previewBox.Width, previewBox.Height));
                }
                else
                {
                    pe.Graphics.FillRectangle(System.Drawing.Brushes.LimeGreen, new Rectangle(0, 0, previewBox.Width, previewBox.Height));
                }

                using (System.Drawing.Pen borderpen = new System.Drawing.Pen(Color.Gray, 1f))
                {
                    // The border starts at x = -1, so its left edge falls outside the box and only
                    // the other three sides show.
                    pe.Graphics.DrawRectangle(borderpen, new Rectangle(-1, 0, previewBox.Width, previewBox.Height - 1));
                }

            }
            catch { }
        }

        /// <summary>
        /// Behandelt das Ereignis, dass die Maustaste in einem Bildfeld gedrückt wird.
        /// </summary>
        //mouse down: ansehen dokuboxen
        private void OnSlotMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                PictureBox box = (PictureBox)sender;
                // The slot index in Tag is kept in dragSourceIndex for OnSlotDragDrop, which reads
                // it as the source of the swap.
                dragSourceIndex = Convert.ToInt32(box.Tag);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Behandelt das Ereignis, dass die Maus ein Bildfeld verläst.
        /// Setzt den Cursor auf normal.
        /// </summary>
        //mouse leave
        private void OnSlotMouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Blendet den unteren Bereich aus.
        /// </summary>
        //verberge ...
        private void CollapseBottomPanel()
        {

            try
            {
                // Each control is hidden and repainted at once, before the row heights drop to
                // zero.
                hintLabel.Visible = false;
                hintLabel.Refresh();

                canvasPanel2.Visible = false;
                canvasPanel2.Refresh();

                rulerPanel.Visible = false;
                rulerPanel.Refresh();

                PreviewSurface.Visible = false;
                PreviewSurface.Refresh();
                // Rows 2 and 3 of mainLayout are the bottom area. Their designer heights were
                // stored in dragStartX2/dragStartY2 by OnLayoutInitialize, so ExpandBottomPanel
                // can restore them.
                mainLayout.RowStyles[2].Height = 0;
                mainLayout.RowStyles[3].Height = 0;

                try
                {
                    PassbildPro.Properties.Settings.Default.bUntenOpen = false;
                }
                catch { }

                // The flap icon switches to its "open" image, which offers to expand the panel
                // again.
                flapBox.Image = PassbildPro.Properties.Resources.Klappe_auf_normal;

                RefreshPreview();

                SaveSettings();

            }
            catch
            {
            }

        }

        /// <summary>
        /// Sichert die Konfiguration.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                // Save failures are logged and never passed to the caller, so each handler can
                // call this without its own error handling.
                PassbildPro.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                PassbildPro.Program.LogException(ex);
            }
        }

        /// <summary>
        /// Stellt die Höhen des unteren Bereichs wieder her.
        /// </summary>
        //zeige
        private void ExpandBottomPanel()
        {
            try
            {
                // The same four controls are hidden here as when collapsing; only the row heights
                // and the flap icon differ.
                hintLabel.Visible = false;
                hintLabel.Refresh();

                canvasPanel2.Visible = false;
                canvasPanel2.Refresh();

                rulerPanel.Visible = false;
                rulerPanel.Refresh();

                PreviewSurface.Visible = false;
                PreviewSurface.Refresh();

                // Heights come from the values OnLayoutInitialize stored. If expansion runs before
                // that, the rows get whatever those fields held.
                mainLayout.RowStyles[2].Height = dragStartX2;
                mainLayout.RowStyles[3].Height = dragStartY2;
                // Mono leaves the slot panels unmapped when the window started with the panel closed.
                foreach (Control panel in captionLayout.Controls)
                    if (panel.Visible) { panel.Hide(); panel.Show(); }

                try
                {
                    PassbildPro.Properties.Settings.Default.bUntenOpen = true;
                }
                catch { }

                flapBox.Image = PassbildPro.Properties.Resources.Klappe_zu_normal;

                RefreshPreview();

                SaveSettings();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Stellt den unteren Bereich gemäß der gespeicherten Einstellung ein.
        /// </summary>
        private void OnLayoutInitialize(object sender, EventArgs e)
        {
            // The caption row stays hidden until a slot gets a picture; UpdateCaptionHeight opens
            // it.
            captionLayout.RowStyles[1].Height = 0;
            // The designer row heights must be stored before CollapseBottomPanel sets them to
            // zero; otherwise expanding would restore zero.
            dragStartX2 = mainLayout.RowStyles[2].Height;
            dragStartY2 = mainLayout.RowStyles[3].Height;

            if (PassbildPro.Properties.Settings.Default.bUntenOpen == false)
            {
                CollapseBottomPanel();
            }
            else
            {
                ExpandBottomPanel();
            }

            // Tool panel sizing runs after the bottom panel state is applied, so it sees the final
            // row heights.
            UpdateToolsPanelHeight();

            // PreviewSurface is forced to 19 px wide; the check skips the assignment when it
            // already has that width.
            if (PreviewSurface.Width == 19)
                return;

            PreviewSurface.Width = 19;

        }

        /// <summary>
        /// Prüft, ob ein Rechteck innerhalb des Sichtbaren liegt.
        /// </summary>
        //RechteckAufBildschirmErsichtlich
        private bool IsVisibleOnAnyScreen(Rectangle bounds)
        {
            // Any overlap with any screen's working area counts, even a partial one. With no
            // screens the result is false.
            foreach (Screen eineScreen in Screen.AllScreens)
            {
                Rectangle meinRechteck = eineScreen.WorkingArea;

                if (meinRechteck.IntersectsWith(bounds))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gleicht den Zoomregler an die Höhe des Bildfeldes an.
        /// </summary>
        private void SyncScrollBar()
        {
            // Heights at or beyond either limit leave the slider unchanged, so only values
            // strictly inside the range are applied.
            if (photoBox.Height <= zoomTrackBar.Minimum || photoBox.Height >= zoomTrackBar.Maximum)
                return;

            try
            {
                // Any exception from setting the value is swallowed, so the slider simply keeps
                // its old position.
                zoomTrackBar.Value = photoBox.Height;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Passt die X- und Y-Koordinate der Bildfläche an.
        /// </summary>
        private void UpdateOverlayPosition()
        {
            // The overlay moves opposite to the photo: a photoBox at (-120, -40) puts imageCanvas
            // at (120, 40).
            imageCanvas.Location = new Point(photoBox.Location.X * (-1), photoBox.Location.Y * (-1));
        }

        /// <summary>
        /// Behandelt das Ereignis, dass das Bildfeld verschoben wurde.
        /// </summary>
        private void OnImageScroll(object sender, EventArgs e)
        {
            UpdateOverlayPosition();
            UpdateHintState();
        }

        /// <summary>
        /// Blendet die Messanzeige aus, wenn kein Bild geladen ist.
        /// </summary>
        private void UpdateHintState()
        {
            // Only hides; the label is shown again by OnImageLayout once an image is present.
            if (photoBox.Image == null)
            {
                measureLabel.Visible = false;
            }

            return;
        }

        /// <summary>
        /// Behandelt das Ereignis, dass das Bildfeld verschoben wurde.
        /// </summary>
        private void OnImageScrollChanged(object sender, EventArgs e)
        {
            UpdateOverlayPosition();
        }

        /// <summary>
        /// Behandelt das Ereignis, dass der Beschriftungsbereich neu gezeichnet werden muss.
        /// </summary>
        private void OnCaptionPaint(object sender, PaintEventArgs pe)
        {
            // The mode label stays as it is in output mode 1 or when the first slot holds a
            // picture; otherwise each repaint hides it.
            if (PassbildPro.Properties.Settings.Default.Ausgabeart == 1 || FirstSlotPanel.Image != null)
                return;

            modeLabel.Visible = false;
        }

        /// <summary>
        /// Aktualisiert die Formatanzeige und setzt selectionX und selectionY, die quasi die Anforderungswerte für die Fotobreite und die Fotohöhe darstellen.
        /// </summary>
        private void UpdateLabels()
        {
            // selectionX/selectionY stay 0 unless output mode 1 is active with a first-slot
            // picture, and then they take the crop size.
            selectionX = 0;
            selectionY = 0;

            if (PassbildPro.Properties.Settings.Default.Ausgabeart == 1)
            {
                //das Fenster soll nur angezeigt werden, wenn das Bild geöffnet ist..
                if (FirstSlotPanel.Image == null)
                {
                    modeLabel.Visible = false;
                    return;
                }

                modeLabel.Visible = true;

                //Standards
                if (cropWidthCm == 3.5 && cropHeightCm == 4.5)
                {
                    modeLabel.Text = "";
                }
                else
                {
                    if (cropWidthCm == 5d && cropHeightCm == 5d)
                    {
                        modeLabel.Text = "";
                    }
                    else
                    {
                        modeLabel.Text = cropWidthCm.ToString(StringDecoder.DecodeString("3Ĭȱ")) + StringDecoder.DecodeString("#źȡ") + cropHeightCm.ToString(StringDecoder.DecodeString("3Ĭȱ"));
                    }
                }

                selectionX = cropWidthCm;
                selectionY = cropHeightCm;
            }
            else
            {
                modeLabel.Visible = false;
            }


            return;


        }

        /// <summary>
        /// Übernimmt das aktuelle Bild in das angeklickte Feld.
        /// </summary>
        private void OnSlotClick(object sender, EventArgs e)
        {


            //hier starte ich die Verarbeitung

            try
            {

                // Clicks are ignored while the photo box is hidden, so an empty slot cannot take a
                // picture.
                if (photoBox.Visible == true)
                {
                    PictureBox box = (PictureBox)sender;

                    // The slot index comes from the clicked box's Tag. An invalid index throws,
                    // and the catch block swallows it.
                    int i = Convert.ToInt32(box.Tag);


                    // A filled slot is overwritten only after a Yes answer; an empty slot is
                    // filled at once.
                    if (Slots[i].Picture.Image != null)
                    {
                        DialogResult answer = MessageBox.Show("", "", MessageBoxButtons.YesNo);
                        if (answer == DialogResult.Yes)
                        {
                            this.Cursor = Cursors.WaitCursor;

                            // An undo state is saved only in the licensed mode.
                            if (isLicensed == true)
                                SaveState();

                            // The slot gets both the rendered image from CaptureImage(false) and a
                            // copy of the editing state in its own State. The labels are then
                            // refreshed from the new crop.
                            Slots[i].Picture.Image = CaptureImage(false);
                            CaptureState(Slots[i].State);
                            UpdateLabels();

                            this.Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;

                        if (isLicensed == true)
                            SaveState();

                        Slots[i].Picture.Image = CaptureImage(false);
                        CaptureState(Slots[i].State);
                        UpdateLabels();

                        this.Cursor = Cursors.Default;
                    }
                }

            }
            catch
            {

            }

            // The caption row height is recomputed after every click, including one whose capture
            // failed.
            UpdateCaptionHeight();

        }

        /// <summary>
        /// Prüft, ob Bilder übernommen wurden, und passt die Höhe der Beschriftungszeile an.
        /// </summary>
        private void UpdateCaptionHeight()
        {
            //prüfen, ob Eingaben gemacht wurden

            try
            {

                bool found = false;
                // Only slots from index 1 on are checked; the caption row opens if any of them
                // holds a picture.
                for (int i = 1; i < Slots.Length; i++)
                {

                    if (Slots[i].Picture.Image != null)
                    {
                        found = true;
                    }
                }

                if (found == true)
                {
                    // The caption text is measured in the form's font metrics; a height above 14
                    // px needs the taller 23 px row, anything smaller fits in 18 px.
                    Graphics g = this.CreateGraphics();

                    SizeF size = g.MeasureString(captionLabel.Text, captionLabel.Font);

                    if (size.Height > 14f)
                    {
                        captionLayout.RowStyles[1].Height = 23;
                    }
                    else
                    {
                        captionLayout.RowStyles[1].Height = 18;
                    }

                }
                else
                {
                    // With no filled slots the caption row collapses to zero height.
                    captionLayout.RowStyles[1].Height = 0;
                }


            }
            catch
            {
            }
        }

        /// <summary>
        /// Behandelt das Ereignis, dass ein Bild auf ein anderes Feld gezogen wird, und tauscht beide Felder.
        /// </summary>
        private void OnSlotDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // In the licensed mode the swap can be undone.
                if (isLicensed == true)
                    SaveState();

                PictureBox box = (PictureBox)sender;
                // The drop target comes from the receiving box's Tag; the source is the index
                // recorded by OnSlotMouseDown.
                dragIndex = Convert.ToInt32(box.Tag);

                // The source image reference and a copy of its state are taken before the source
                // slot is overwritten.
                Image draggedImage = Slots[dragSourceIndex].Picture.Image;

                ImageState draggedState = new ImageState();
                this.CopyState(Slots[dragSourceIndex].State, ref draggedState);

                if (Slots[dragIndex].Picture.Image != null)
                {
                    // The target's image is cloned into the source, while the original source
                    // image object moves to the target unchanged.
                    Slots[dragSourceIndex].Picture.Image = (Bitmap)Slots[dragIndex].Picture.Image.Clone();
                }
                else
                {
                    Slots[dragSourceIndex].Picture.Image = null;
                }

                // The target's State object is moved into the source slot, and the target gets the
                // copied source state, which completes the swap.
                Slots[dragSourceIndex].State = Slots[dragIndex].State;

                Slots[dragIndex].Picture.Image = draggedImage;
                Slots[dragIndex].State = draggedState;

            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

            // The caption row is re-checked after every drop, since the swap may empty or fill
            // slots.
            UpdateCaptionHeight();


        }
    }
}
