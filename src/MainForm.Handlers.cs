using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ImageEditor
{
    /// <summary>
    /// Ereignisbehandlungen des Hauptdialogs, die InitializeComponent verbindet.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Drucken, Speichern, Importieren

        /// <summary>
        /// Druckt das aktuelle Passbild.
        /// </summary>
        private void OnPrintClick(object sender, EventArgs e)
        {
            PrintPhoto();
        }

        /// <summary>
        /// Druckt das aktuelle Passbild über das Menü.
        /// </summary>
        private void OnPrintMenuClick(object sender, EventArgs e)
        {
            PrintPhoto();
        }

        /// <summary>
        /// Öffnet den Passbild Drucker mit mehreren Bildern auf einem Blatt.
        /// </summary>
        private void OnMultiPrintClick(object sender, EventArgs e)
        {
            PrepareSheet();
        }

        /// <summary>
        /// Öffnet den Passbild Drucker über das Menü.
        /// </summary>
        private void OnMultiPrintMenuClick(object sender, EventArgs e)
        {
            PrepareSheet();
        }

        /// <summary>
        /// Speichert das Passbild.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            SaveImage();
        }

        /// <summary>
        /// Speichert das Passbild über das Menü.
        /// </summary>
        private void OnSaveMenuClick(object sender, EventArgs e)
        {
            SaveImage();
        }

        /// <summary>
        /// Druckt eine vorhandene Bilddatei.
        /// </summary>
        private void OnImportClick(object sender, EventArgs e)
        {
            OpenImage();
        }

        /// <summary>
        /// Zeichnet einen Rand um das Einzelbild, wenn "Rand Einzelbild" gewählt ist.
        /// </summary>
        private Bitmap AddFrameBorder(Bitmap image)
        {
            if (PassbildPro.Properties.Settings.Default.bRandEinzelbild)
            {
                using (Pen framePen = new Pen(FramePanel.BackColor, 3))
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.DrawRectangle(framePen, 0, 0, image.Width - 3, image.Height - 3);
                }
            }
            return image;
        }

        /// <summary>
        /// Erzeugt das Passbild und gibt es an die Druckvorschau (oder druckt direkt).
        /// </summary>
        private void PrintPhoto()
        {
            try
            {
                if (photoBox.Visible && CanPrint() && photoBox.Image != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Bitmap photo = RenderImage(true, true, true);
                    if (photo != null)
                    {
                        photo = AddFrameBorder(photo);
                        double targetSize = ComputeCropScale() * (1.0 + PrintCorrectionFactor / 100.0);
                        float dpi;
                        if (photo.Width > photo.Height)
                            dpi = (float)Math.Round(photo.Width / (targetSize / 2.54), 0);
                        else
                            dpi = (float)Math.Round(photo.Height / (targetSize / 2.54), 0);
                        photo.SetResolution(dpi, dpi);

                        this.Cursor = Cursors.Default;
                        ShowPrintPreview(photo);
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                HandleError(ex);
            }
            focusAnchor.Focus();
        }

        /// <summary>
        /// Speichert das Passbild in eine Datei, die der Benutzer wählt.
        /// </summary>
        private void SaveImage()
        {
            if (photoBox.Visible)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    Bitmap photo = RenderImage(true, true, true);
                    if (photo != null)
                    {
                        photo = AddFrameBorder(photo);
                        try
                        {
                            saveDialog.InitialDirectory = PassbildPro.Properties.Settings.Default.SpeicherPfad;
                        }
                        catch
                        {
                        }
                        string lastFileName = saveDialog.FileName;
                        saveDialog.FileName = Path.GetFileNameWithoutExtension(OpenedFilePath) + StringDecoder.DecodeString("^") + saveDialog.FileName;
                        this.Cursor = Cursors.Default;
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            this.Refresh();
                            this.Cursor = Cursors.WaitCursor;
                            if (photo.Width > photo.Height)
                                photo.SetResolution((float)(photo.Width / (ComputeCropScale() / 2.54)), (float)(photo.Width / (ComputeCropScale() / 2.54)));
                            else
                                photo.SetResolution((float)(photo.Height / (ComputeCropScale() / 2.54)), (float)(photo.Height / (ComputeCropScale() / 2.54)));

                            // Auflösung: die beste bis zur Auflösung des Fotos, sonst die gewählte.
                            float resolution = 300f;
                            if (PassbildPro.Properties.Settings.Default.bBesteAufloesung)
                            {
                                bool found = false;
                                for (int i = 11; i >= 0; i--)
                                {
                                    if (ScaleForIndex(i) <= photo.HorizontalResolution)
                                    {
                                        if (photo.HorizontalResolution < 1000f)
                                            resolution = photo.HorizontalResolution;
                                        else
                                            resolution = ScaleForIndex(i);
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                    resolution = 50f;
                            }
                            else
                            {
                                resolution = ScaleForIndex(PassbildPro.Properties.Settings.Default.DPI);
                            }

                            int width = (int)Math.Round((double)((photo.Width * resolution) / photo.HorizontalResolution));
                            int height = (int)Math.Round((double)((photo.Height * resolution) / photo.VerticalResolution));
                            Bitmap output = new Bitmap(photo, new Size(width, height));
                            output.SetResolution(resolution, resolution);
                            try
                            {
                                output = ApplyMetadata(output);
                            }
                            catch
                            {
                            }

                            // Ohne Filtereinträge meldet der Dialog (Mono) den Index 0: wie der erste Eintrag JPEG.
                            if (saveDialog.FilterIndex <= 2)
                                output.Save(saveDialog.FileName, imageEncoders[1], JpegQualityParams);
                            if (saveDialog.FilterIndex == 3)
                                output.Save(saveDialog.FileName, ImageFormat.Bmp);
                            if (saveDialog.FilterIndex == 4)
                                output.Save(saveDialog.FileName, ImageFormat.Png);
                            if (saveDialog.FilterIndex == 5)
                                output.Save(saveDialog.FileName, ImageFormat.Tiff);
                            isDragging = true;

                            try
                            {
                                PassbildPro.Properties.Settings.Default.iFilterIndex = saveDialog.FilterIndex;
                                PassbildPro.Properties.Settings.Default.SpeicherPfad = Path.GetDirectoryName(saveDialog.FileName);
                                SaveSettings();
                            }
                            catch
                            {
                            }
                            output.Dispose();
                        }
                        saveDialog.FileName = lastFileName;
                        photo.Dispose();
                    }
                }
                catch (Exception)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(StringDecoder.DecodeString(""), StringDecoder.DecodeString(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            this.Cursor = Cursors.Default;
            focusAnchor.Focus();
        }

        #endregion

        #region Bildfelder

        /// <summary>
        /// Löscht das Bild des Feldes, dessen Löschknopf geklickt wurde.
        /// </summary>
        private void OnSlotDeleteClick(object sender, EventArgs e)
        {
            focusAnchor.Focus();
            try
            {
                int i = Convert.ToInt32(((Control)sender).Tag);
                if (Slots[i].Picture.Image != null)
                {
                    if (SecurityQuestionsMenuItem.Checked)
                    {
                        if (MessageBox.Show(StringDecoder.DecodeString(""), StringDecoder.DecodeString(""), MessageBoxButtons.YesNo) == DialogResult.Yes)
                            ClearSlot(i);
                    }
                    else
                    {
                        ClearSlot(i);
                    }
                }
            }
            catch (Exception)
            {
            }
            UpdateCaptionHeight();
        }

        /// <summary>
        /// Leert alle Bildfelder (Klick auf die Beschriftungszeile).
        /// </summary>
        private void OnCaptionClick(object sender, EventArgs e)
        {
            bool proceed = true;
            if (SecurityQuestionsMenuItem.Checked)
                proceed = MessageBox.Show(StringDecoder.DecodeString(""), StringDecoder.DecodeString(""), MessageBoxButtons.YesNo) == DialogResult.Yes;
            if (proceed)
            {
                for (int i = 1; i < Slots.Length; i++)
                    ClearSlot(i);
            }
        }

        /// <summary>
        /// Leert ein Bildfeld.
        /// </summary>
        private void ClearSlot(int index)
        {
            try
            {
                if (Slots[index].Picture.Image != null)
                {
                    if (isLicensed)
                        SaveState();
                    Slots[index].Picture.Image = null;
                    if (Slots[index].State.Image != null)
                        Slots[index].State.Image.Dispose();
                }
                UpdateLabels();
            }
            catch (Exception)
            {
            }
            UpdateCaptionHeight();
        }

        /// <summary>
        /// Zeichnet die Klammerlinien links und rechts der Beschriftung.
        /// </summary>
        private void OnCaptionLabelPaint(object sender, PaintEventArgs pe)
        {
            float scale = MiscHelpers.GetDpiScale();
            float left = 4 * scale;
            float top = 1 * scale;
            float gapLeft = 15 * scale;
            float gapRight = 17 * scale;

            SizeF size;
            using (Graphics graphics = this.CreateGraphics())
                size = graphics.MeasureString(captionLabel.Text, captionLabel.Font);

            pe.Graphics.DrawLine(Pens.Black, left, captionLabel.Height / 2, left, top);
            pe.Graphics.DrawLine(Pens.Black, left, captionLabel.Height / 2, captionLabel.Width / 2 - size.Width / 2 - gapRight, captionLabel.Height / 2);
            pe.Graphics.DrawLine(Pens.Black, captionLabel.Width - left, captionLabel.Height / 2, captionLabel.Width - left, top);
            pe.Graphics.DrawLine(Pens.Black, captionLabel.Width / 2 + size.Width / 2 + gapLeft, captionLabel.Height / 2, captionLabel.Width - left, captionLabel.Height / 2);
        }

        #endregion

        #region Drehen um 90 Grad und Knopfbilder

        /// <summary>
        /// Dreht das Foto um 90 Grad nach links.
        /// </summary>
        private void RotateLeft90(object sender, EventArgs e)
        {
            Rotate90(-90);
        }

        /// <summary>
        /// Dreht das Foto um 90 Grad nach rechts.
        /// </summary>
        private void RotateRight90(object sender, EventArgs e)
        {
            Rotate90(90);
        }

        private void Rotate90(float step)
        {
            double quotient, fraction;
            if (photoBox.Visible == false)
                return;
            try
            {
                SaveState();
                this.Cursor = Cursors.WaitCursor;
                rotationAngle += step;
                // Winkel modulo 360, wie bei RotateLeft/RotateRight.
                if (rotationAngle <= 360)
                    rotationAngle += 360;
                if (rotationAngle > 360)
                {
                    quotient = rotationAngle / 360;
                    fraction = quotient - Math.Truncate(quotient);
                    rotationAngle = (float)(fraction * 360);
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

        private void RotateLeft90MouseDown(object sender, MouseEventArgs e)
        {
            this.rotateLeft90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links_down90;
        }
        private void RotateLeft90MouseEnter(object sender, EventArgs e)
        {
            this.rotateLeft90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links_enter90;
        }
        private void RotateLeft90MouseLeave(object sender, EventArgs e)
        {
            this.rotateLeft90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links90;
        }
        private void RotateLeft90MouseUp(object sender, MouseEventArgs e)
        {
            this.rotateLeft90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links_enter90;
        }
        private void RotateRight90MouseDown(object sender, MouseEventArgs e)
        {
            this.rotateRight90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts_down90;
        }
        private void RotateRight90MouseEnter(object sender, EventArgs e)
        {
            this.rotateRight90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts_enter90;
        }
        private void RotateRight90MouseLeave(object sender, EventArgs e)
        {
            this.rotateRight90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts90;
        }
        private void RotateRight90MouseUp(object sender, MouseEventArgs e)
        {
            this.rotateRight90Button.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts_enter90;
        }
        private void RotateLeftButtonMouseDown(object sender, MouseEventArgs e)
        {
            this.rotateLeftButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links_down;
        }
        private void RotateLeftButtonMouseEnter(object sender, EventArgs e)
        {
            this.rotateLeftButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links_enter;
        }
        private void RotateLeftButtonMouseLeave(object sender, EventArgs e)
        {
            this.rotateLeftButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links;
        }
        private void RotateLeftButtonMouseUp(object sender, MouseEventArgs e)
        {
            this.rotateLeftButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Links_enter;
        }
        private void RotateRightButtonMouseDown(object sender, MouseEventArgs e)
        {
            this.rotateRightButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts_down;
        }
        private void RotateRightButtonMouseEnter(object sender, EventArgs e)
        {
            this.rotateRightButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts_enter;
        }
        private void RotateRightButtonMouseLeave(object sender, EventArgs e)
        {
            this.rotateRightButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts;
        }
        private void RotateRightButtonMouseUp(object sender, MouseEventArgs e)
        {
            this.rotateRightButton.BackgroundImage = PassbildPro.Properties.Resources.Drehen_Rechts_enter;
        }

        #endregion

        #region Masken, Klappe, Zeichnen

        /// <summary>
        /// Schaltet für eine Maskengruppe die Kombination von Augen- und Gesichtsmaske um.
        /// </summary>
        private void OnMaskToggleClick(object sender, EventArgs e)
        {
            try
            {
                int tag = 0;
                int.TryParse(((PictureBox)sender).Tag.ToString(), out tag);

                if (tag == 1) ConfigValues.OptionOne.Flag = !ConfigValues.OptionOne.Flag;
                if (tag == 2) ConfigValues.OptionTwo.Flag = !ConfigValues.OptionTwo.Flag;
                if (tag == 3) ConfigValues.OptionThree.Flag = !ConfigValues.OptionThree.Flag;
                if (tag == 4) ConfigValues.OptionFour.Flag = !ConfigValues.OptionFour.Flag;

                ConfigValues.SaveToXml(ConfigPath);
                ApplyConfigValues();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Klappt den unteren Bereich auf oder zu.
        /// </summary>
        private void OnFlapClick(object sender, EventArgs e)
        {
            SaveState();
            if (PassbildPro.Properties.Settings.Default.bUntenOpen)
                CollapseBottomPanel();
            else
                ExpandBottomPanel();
        }

        private void OnFlapMouseEnter(object sender, EventArgs e)
        {
            if (PassbildPro.Properties.Settings.Default.bUntenOpen)
                flapBox.Image = PassbildPro.Properties.Resources.Klappe_zu_MouseEnter;
            else
                flapBox.Image = PassbildPro.Properties.Resources.Klappe_auf_MouseEnter;
        }

        private void OnFlapMouseLeave(object sender, EventArgs e)
        {
            if (PassbildPro.Properties.Settings.Default.bUntenOpen)
                flapBox.Image = PassbildPro.Properties.Resources.Klappe_zu_normal;
            else
                flapBox.Image = PassbildPro.Properties.Resources.Klappe_auf_normal;
        }

        /// <summary>
        /// Zeichnet die zweite Maskenebene (Augenmaske) über die Gesichtsmaske.
        /// </summary>
        private void OnImageCanvasPaint(object sender, PaintEventArgs pe)
        {
            if (ImageMode == 0 && activeMaskImage != null)
            {
                try
                {
                    pe.Graphics.DrawImage(activeMaskImage, new Rectangle(0, 0, imageCanvas.Width, imageCanvas.Height), new Rectangle(0, 0, activeMaskImage.Width, activeMaskImage.Height), GraphicsUnit.Pixel);
                }
                catch { }
            }
        }

        /// <summary>
        /// Zeigt das Logo, solange kein Foto geladen ist.
        /// </summary>
        private void OnFocusAnchorPaint(object sender, PaintEventArgs pe)
        {
            if (isReady == false || logoImage == null)
                return;
            focusAnchor.BackColor = Color.White;
            double scale = focusAnchor.Width / (logoImage.Width / 100f);
            double height = (logoImage.Height / 100f) * scale;
            double top = (focusAnchor.Height - height) / 2d;
            pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            pe.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            pe.Graphics.DrawImage(logoImage, new Rectangle(0, (int)top, focusAnchor.Width, (int)height), new Rectangle(0, 0, logoImage.Width, logoImage.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Gibt nach dem Zoomen mit dem Regler den Fokus an das Foto zurück.
        /// </summary>
        private void OnZoomTrackBarMouseUp(object sender, MouseEventArgs e)
        {
            focusAnchor.Focus();
        }

        /// <summary>
        /// Passt die Höhe des Werkzeugbereichs an, wenn die Formatauswahl ein- oder ausgeblendet wird.
        /// </summary>
        private void OnPresetGroupVisibleChanged(object sender, EventArgs e)
        {
            UpdateToolsPanelHeight();
        }

        #endregion

        #region Menüs: Einstellungen, Lizenz, Hilfe, Datei

        /// <summary>
        /// Wählt die beste Druckauflösung.
        /// </summary>
        private void OnCustomDpiClick(object sender, EventArgs e)
        {
            ClearDpiChecks();
            try
            {
                PassbildPro.Properties.Settings.Default.bBesteAufloesung = true;
            }
            catch { }
            SaveSettings();
        }

        private void OnSecurityQuestionsClick(object sender, EventArgs e)
        {
            SecurityQuestionsMenuItem.Checked = !SecurityQuestionsMenuItem.Checked;
            PassbildPro.Properties.Settings.Default.bShowSecurityQuestions = SecurityQuestionsMenuItem.Checked;
            SaveSettings();
        }

        /// <summary>
        /// Zeigt die Einstellungen für den Verschnitt.
        /// </summary>
        private void OnExtraSettingsClick(object sender, EventArgs e)
        {
            PhotoSizeForm settings = new PhotoSizeForm();
            if (settings.ShowDialog() != DialogResult.OK)
                return;
            ArrangeLayout();
        }

        private void OnSingleFrameBorderClick(object sender, EventArgs e)
        {
            SingleFrameBorderMenuItem.Checked = !SingleFrameBorderMenuItem.Checked;
            PassbildPro.Properties.Settings.Default.bRandEinzelbild = SingleFrameBorderMenuItem.Checked;
            SaveSettings();
        }

        private void OnHidePreviewClick(object sender, EventArgs e)
        {
            HidePreviewMenuItem.Checked = !HidePreviewMenuItem.Checked;
            PassbildPro.Properties.Settings.Default.bDruckvorschauausblenden = HidePreviewMenuItem.Checked;
            SaveSettings();
        }

        private void OnColorManagementClick(object sender, EventArgs e)
        {
            ColorManagementMenuItem.Checked = !ColorManagementMenuItem.Checked;
            PassbildPro.Properties.Settings.Default.bUseEmbeddedColorManagement = ColorManagementMenuItem.Checked;
            SaveSettings();
        }

        /// <summary>
        /// Zeigt den Lizenzdialog und liest danach den Lizenzstand neu.
        /// </summary>
        private void OnLicenseClick(object sender, EventArgs e)
        {
            toolController.ShowDialog();
            try
            {
                License.IsLicensed = LicenseValidator.VerifyToken(PassbildPro.Properties.Settings.Default.UserVorname, PassbildPro.Properties.Settings.Default.UserNachname, PassbildPro.Properties.Settings.Default.Key);
            }
            catch
            {
            }
            focusAnchor.Focus();
        }

        private void OnHelpExtra1Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(StringDecoder.DecodeString(""));
            }
            catch
            {
            }
        }

        private void OnHelpExtra2Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(StringDecoder.DecodeString(""));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Schließt das Foto: das Bildfeld wird geleert und das Logo gezeigt.
        /// </summary>
        private void OnFileExtraClick(object sender, EventArgs e)
        {
            photoBox.Visible = false;
            isReady = true;
            printButton.Enabled = false;
            multiPrintButton.Enabled = false;
            saveButton.Enabled = false;
            saveMenuItem.Enabled = false;
            copyMenuItem.Enabled = false;
            printMenuItem.Enabled = false;
            multiPrintMenuItem.Enabled = false;
            PreviewSurface.Enabled = false;
            sourceImage = null;
            photoBox.Image = null;
            focusAnchor.Invalidate();
        }

        #endregion

        #region Fenster

        /// <summary>
        /// Gibt regelmäßig Speicher frei.
        /// </summary>
        private void OnPeriodicTimerTick(object sender, EventArgs e)
        {
            GC.Collect();
        }

        /// <summary>
        /// Öffnet das beim Start übergebene Foto.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            try
            {
                if (startupFile != "" && File.Exists(startupFile) && !isLoading)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(this.LoadImageThread));
                    thread.Start(new LoadRequest(startupFile, true));
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion
    }
}
