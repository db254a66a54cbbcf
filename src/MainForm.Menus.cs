using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Properties = PassbildPro.Properties;

namespace ImageEditor
{
    /// <summary>
    /// Hauptformular.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Erzeugt den Passbild Drucker.
        /// </summary>
        private void PrepareSheet()
        {
            if (photoBox.Visible && CanPrint())
            { // Wenn das Vorschaufenster gezeigt wird.
                try
                {
                    License.Mode = ImageMode;
                    switch (ImageMode)
                    {   // Anzahl Passbilder für die aktuelle Vorlage aus den Settings auslesen.
                        case 0: License.PhotoCount = Properties.Settings.Default.AnzahlBilder0; break;
                        case 1: License.PhotoCount = Properties.Settings.Default.AnzahlBilder1; break;
                        case 2: License.PhotoCount = Properties.Settings.Default.AnzahlBilder2; break;
                        case 3: License.PhotoCount = Properties.Settings.Default.AnzahlBilder3; break;
                        case 4: License.PhotoCount = Properties.Settings.Default.AnzahlBilder4; break;
                        case 5: License.PhotoCount = Properties.Settings.Default.AnzahlBilder5; break;
                        case 6: License.PhotoCount = Properties.Settings.Default.AnzahlBilder6; break;
                        case 7: License.PhotoCount = Properties.Settings.Default.AnzahlBilder7; break;
                        case 8: License.PhotoCount = Properties.Settings.Default.AnzahlBilder8; break;
                        case 9: License.PhotoCount = Properties.Settings.Default.AnzahlBilder9; break;
                        case 10: License.PhotoCount = Properties.Settings.Default.AnzahlBilder10; break;
                    }
                }
                catch { }

                try
                {

                    if (infoGroupBox.Visible)
                        License.ShowFrame = FrameCheckBox.Checked;
                    else
                        License.ShowFrame = false;
                    License.FrameColor = FramePanel.BackColor;

                    // Das Foto prüfen und ggf. beschaffen.
                    if (isDragging)
                        License.Dragging = true;
                    else
                        License.Dragging = false;
                    this.Cursor = Cursors.WaitCursor;
                    Slots[0].Picture.Image = CaptureImage();
                    if (Slots[0].Picture.Image == null)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // Wenn in den Einstellungen "Automatisch" gewählt ist, 
                    // dann auf Farbe oder SW setzen.
                    License.OutputMode = Properties.Settings.Default.Ausgabeart;
                    if (Properties.Settings.Default.Ausgabeart == 1)
                    {
                        if ((Slots[1].Picture.Image == null) ||
                            (selectionX == cropWidthCm && selectionY == cropHeightCm))
                            License.OutputMode = 0;
                    }

                    // Vorhandene Bilder laden, bzw. Originalbild klonen und z. Foto mit Passbild rotieren und rotiert drucken.
                    bool bHQuer = true;
                    if (Slots[0].Picture.Image.Width <= Slots[0].Picture.Image.Height)
                        bHQuer = false;
                    for (int i = 0; i < 8; i++)
                    {
                        License.Images[i] = null;
                        if (Slots[i].Picture.Image != null)
                        {
                            // Kopie in Bildschirmauflösung wie das Foto in RenderImage, damit das DEMO-Zeichen ohne Lizenz gleich groß wird.
                            License.Images[i] = new Bitmap(Slots[i].Picture.Image);
                            using (Graphics graphics = Graphics.FromImage(License.Images[i]))
                                DrawWatermark(graphics, License.Images[i]);
                            if (Slots[i].Picture.Image.Width > Slots[i].Picture.Image.Height)
                            {   // Templates sind immer hochkant. Wenn Aufnahme im Querformat dann drehen.
                                if (!bHQuer)
                                    License.Images[i].RotateFlip(RotateFlipType.Rotate270FlipNone);
                            }
                            else
                            {   // Templates sind immer hochkant. Wenn Aufnahme im Hochformat, dann nicht drehen.
                                if (bHQuer)
                                    License.Images[i].RotateFlip(RotateFlipType.Rotate270FlipNone);
                            }

                            if (SharpenMenuItem.Checked)
                                ImageFileWriter.Sharpen(License.Images[i], gridSpacing);
                            else
                                ImageFileWriter.Sharpen(License.Images[i], gridOffset);
                        }
                    }

                    // Druckvorgang
                    try
                    {
                        License.ShowDialog();
                    }
                    catch (Exception) { }

                    if (License.Dragging)
                        isDragging = true;
                    else
                        isDragging = false;

                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
            }
            focusAnchor.Focus();

            // Druckauflösung im Menü anzeigen.
            if (Properties.Settings.Default.bBesteAufloesung)
                ClearDpiChecks();
            else
                SelectDpi(Properties.Settings.Default.DPI);
        }

        /// <summary>
        /// Beendet das Programm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExitClick(object sender, EventArgs e)
        {
            // Closing the main window ends the program; Mono's Application.Exit raises no FormClosed,
            // which saves the settings (SaveSettingsOnClose).
            Close();
        }

        /// <summary>
        /// Wird beim Schliessen des Programms aufgerufen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            LoadUserSettings();
        }

        /// <summary>
        /// Zeigt den Einstellungsdialog an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSettingsClick(object sender, EventArgs e)
        {
            if (License.Activated)
            {
                if (options.ShowDialog() == DialogResult.OK)
                    License.Activated = options.Enabled;
                else
                    License.Activated = true;
            }
            else
            {
                viewModel.Confirmed = false;
                viewModel.ShowDialog();
                if (viewModel.Confirmed)
                {
                    if (options.ShowDialog() == DialogResult.OK)
                        License.Activated = options.Enabled;
                    else
                        License.Activated = true;
                }
            }
            focusAnchor.Focus();
            LicenseMenuItem.Visible = License.Activated;
        }

        /// <summary>
        /// Öffnet ein Bild.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelpClick(object sender, EventArgs e)
        {
            OpenImageAsync();
        }

        /// <summary>
        /// Lädt die letzte Auswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseClick(object sender, EventArgs e)
        {
            LoadLastSelection();
        }

        /// <summary>
        /// Setzt den Bildmodus und ordnet das Layout neu an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLayout1(object sender, EventArgs e)
        {
            SaveState();
            ImageMode = 1;
            ArrangeLayout();
        }

        /// <summary>
        /// Setzt den Bildmodus und ordnet das Layout neu an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLayout5(object sender, EventArgs e)
        {
            SaveState();
            ImageMode = 5;
            ArrangeLayout();
        }

        /// <summary>
        /// Setzt den Bildmodus und ordnet das Layout neu an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLayout2(object sender, EventArgs e)
        {
            SaveState();
            ImageMode = 2;
            ArrangeLayout();
        }

        /// <summary>
        /// Setzt den Bildmodus und ordnet das Layout neu an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLayout6(object sender, EventArgs e)
        {
            SaveState();
            ImageMode = 6;
            ArrangeLayout();
        }

        /// <summary>
        /// Setzt den Bildmodus und ordnet das Layout neu an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLayout3(object sender, EventArgs e)
        {
            SaveState();
            ImageMode = 3;
            ArrangeLayout();
        }

        /// <summary>
        /// Setzt den Bildmodus und ordnet das Layout neu an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLayout7(object sender, EventArgs e)
        {
            SaveState();
            ImageMode = 7;
            ArrangeLayout();
        }

        /// <summary>
        /// Setzt den Bildmodus und ordnet das Layout neu an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLayout4(object sender, EventArgs e)
        {
            SaveState();
            ImageMode = 4;
            ArrangeLayout();
        }

        /// <summary>
        /// Übernimmt die Rahmengröße.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnResetClick(object sender, EventArgs e)
        {
            TryApplyFrameSize();
        }

        private void ClearPresetChecksA()
        {
            // Checkmarks der Aufnahmepositionsmenupunkte löschen.
            menuPreset35x45.Checked = false;
            menuPreset2x2Inch.Checked = false;
            menuPreset6x45.Checked = false;
            menuPreset65x45.Checked = false;
            menuPreset8x6.Checked = false;
            menuPreset5x35.Checked = false;
            menuPreset7x5.Checked = false;
            menuPreset5x4.Checked = false;
            menuPreset8x5.Checked = false;
            menuPresetCustom.Checked = false;
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset01(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3ĬȰ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset02(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3Ĭȳ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset03(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3ĬȲ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset04(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3Ĭȵ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset05(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3Ĭȴ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset06(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3Ĭȷ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset07(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3Ĭȶ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset08(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3Ĭȹ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset09(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("3Ĭȸ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset10(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("2Ĭȱ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }
        

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset11(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("2ĬȲ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset12(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("2Ĭȴ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset13(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("2Ĭȶ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset14(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("1Ĭȱ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset15(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("1Ĭȴ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset16(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("0Ĭȱ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset17(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("0Ĭȴ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset18(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("7Ĭȱ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset19(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("7Ĭȴ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset20(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("6Ĭȱ");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset21(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("0ĶȬ̱");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Winkelauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPreset22(object sender, EventArgs e)
        {
            AngleComboBox.SelectedItem = StringDecoder.DecodeString("=ĳȬ̱");
            ClearPresetChecksB();
            ApplyAngleSelection();
        }

        private void ClearPresetChecksB()
        {   // Checkmarks der Winkelmenüpunkte löschen.
            menuAngle0_1.Checked = false;
            menuAngle0_2.Checked = false;
            menuAngle0_3.Checked = false;
            menuAngle0_4.Checked = false;
            menuAngle0_5.Checked = false;
            menuAngle0_6.Checked = false;
            menuAngle0_7.Checked = false;
            menuAngle0_8.Checked = false;
            menuAngle0_9.Checked = false;
            menuAngle1.Checked = false;
            menuAngle1_3.Checked = false;
            menuAngle1_5.Checked = false;
            menuAngle1_7.Checked = false;
            menuAngle2.Checked = false;
            menuAngle2_5.Checked = false;
            menuAngle3.Checked = false;
            menuAngle3_5.Checked = false;
            menuAngle4.Checked = false;
            menuAngle4_5.Checked = false;
            menuAngle5.Checked = false;
            menuAngle45.Checked = false;
            menuAngle90.Checked = false;
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat01(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("3Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat02(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("0Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat03(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("1Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat04(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("6Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat05(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("7Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat06(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("4Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat07(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("5Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat08(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString(":Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat09(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString(";Ź");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat10(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("2Ĳɹ");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat11(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("1Ĳɹ");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat12(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("0Ĳɹ");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat13(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("7Ĳɹ");
            ApplyZoomSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Zoomauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectFormat14(object sender, EventArgs e)
        {
            ZoomComboBox.SelectedItem = StringDecoder.DecodeString("6Ĳɹ");
            ApplyZoomSelection();
        }

        private void ClearPresetChecksC()
        {   // Checkmarks der Zoommenüpunkte löschen.
            menuZoom1.Checked = false;
            menuZoom3.Checked = false;
            menuZoom5.Checked = false;
            menuZoom10.Checked = false;
            menuZoom15.Checked = false;
            menuZoom20.Checked = false;
            menuZoom25.Checked = false;
            menuZoom30.Checked = false;
            menuZoom35.Checked = false;
            menuZoom40.Checked = false;
            menuZoom60.Checked = false;
            menuZoom150.Checked = false;
            menuZoom250.Checked = false;
            menuZoom350.Checked = false;
        }
        
        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion01(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString("2Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion02(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString("1Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion03(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString("0Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion04(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString("7Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion05(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString("6Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion06(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString("5Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion07(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString("4Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion08(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString(";Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion09(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = StringDecoder.DecodeString(":Œɹ");
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion10(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = moveItems[11];
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion11(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = moveItems[12];
            ApplyMoveSelection();
        }

        /// <summary>
        /// Wählt einen Eintrag der Verschiebungsauswahl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectRegion12(object sender, EventArgs e)
        {
            MoveComboBox.SelectedItem = moveItems[13];
            ApplyMoveSelection();
        }

        private void ClearPresetChecksD()
        {   // Checkmarks der Verschiebungsmenüpunkte löschen.
            regionMenuItem01.Checked = false;
            regionMenuItem02.Checked = false;
            regionMenuItem03.Checked = false;
            regionMenuItem04.Checked = false;
            regionMenuItem05.Checked = false;
            regionMenuItem06.Checked = false;
            regionMenuItem07.Checked = false;
            regionMenuItem08.Checked = false;
            regionMenuItem09.Checked = false;
            regionMenuItem10.Checked = false;
            regionMenuItem11.Checked = false;
            regionMenuItem12.Checked = false;
        }

        /// <summary>
        ///  Erzeugt das zugeschnittene Foto.
        /// </summary>
        /// <returns>Bitmap-Object</returns>
        private Bitmap CaptureImage()
        {
            return CaptureImage(true);
        }

        /// <summary>
        ///  Erzeugt das zugeschnittene Foto.
        /// </summary>
        /// <param name="bGlaettung"></param>
        /// <returns>Bitmap-Object</returns>
        private Bitmap CaptureImage(Boolean bGlaettung)
        {
            try
            {
                Bitmap bmp = RenderImage(false, bGlaettung);

                if (bmp != null)
                {
                    saveDialog.InitialDirectory = Properties.Settings.Default.SpeicherPfad;
                    if (bmp.Width > bmp.Height)
                        bmp.SetResolution((float)Math.Round(((float)bmp.Width / (ComputeCropScale() / 2.54))), (float)Math.Round(((float)bmp.Width / (ComputeCropScale() / 2.54))));
                    else
                        bmp.SetResolution((float)Math.Round(((float)bmp.Height / (ComputeCropScale() / 2.54))), (float)Math.Round(((float)bmp.Height / (ComputeCropScale() / 2.54))));
                    return bmp;
                }

            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return null;
        }

        /// <summary>
        /// Öffnet den Dialog zur Bildanpassung.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCaptureClick(object sender, EventArgs e)
        {
            if (photoBox.Visible)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // Rahmen vor dem Anpassen des Passbildes ausschalten.
                    bool frameWasChecked = FrameCheckBox.Checked;
                    FrameCheckBox.Checked = false;

                    PhotoAdjustForm adjustForm = new PhotoAdjustForm();
                    Bitmap bmp;

                    // Dialog initilisieren
                    if (photoBox.Location.X > 0 || photoBox.Location.Y > 0)
                        bmp = (Bitmap)sourceImage.Clone();
                    else
                        bmp = CaptureImage(true);
                    if (bmp != null)
                    {
                        Cursor = Cursors.Default;
                        adjustForm.SetSourceImages(bmp, sourceImage);
        
                        adjustForm.ShowDialog(this);
                        Cursor = Cursors.WaitCursor;

                        photoBox.SuspendLayout();
                        adjustForm.Dispose(); adjustForm = null;
                        RenderRotated();
                        photoBox.ResumeLayout();
                        photoBox.Refresh();
                        photoBox.Visible = true;
                        Cursor = Cursors.Default;

                        // Rahmen wieder zurücksetzen.
                        FrameCheckBox.Checked = frameWasChecked;
                    }
                }
                catch (Exception ex)
                {
                    photoBox.ResumeLayout();
                    photoBox.Refresh();
                    photoBox.Visible = true;
                    Cursor = Cursors.Default;
                    HandleError(ex);
                }
            }
            focusAnchor.Focus();
        }

        /// <summary>
        /// Ruft das Editiermenu auf.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditClick(object sender, EventArgs e)
        {
            if (photoBox.Visible)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ImageEditorForm editor = new ImageEditorForm();

                    // Menu initilisieren
                    SaveState();
                    if (rotationAngle == 0f)
                        editor.OriginalImage = sourceImage;
                    else
                        editor.OriginalImage = RotateBitmap(sourceImage, rotationAngle);
                    editor.PreviewBox.Image = (Image)editor.OriginalImage.Clone();

                    //Menu anzeigen
                    Cursor = Cursors.Default;
                    editor.ShowDialog();
                    if (editor.DialogAccepted)
                    { // Änderungen wurden gemacht.
                        Cursor = Cursors.WaitCursor;

                        photoBox.Visible = false;
                        if (rotationAngle == 0f)
                            sourceImage = (Bitmap)editor.PreviewBox.Image.Clone();
                        else
                            sourceImage = RotateAndApply((Bitmap)editor.PreviewBox.Image.Clone(), rotationAngle);

                        RenderRotated();

                        photoBox.Refresh();
                        photoBox.Visible = true;

                        editor.OriginalImage.Dispose();
                        editor.PreviewBox.Image = null;
                        Cursor = Cursors.Default;
                    }
                    editor.Dispose();

                }
                catch (Exception ex)
                {
                    photoBox.Visible = true;
                    HandleError(ex);
                }
            }
            focusAnchor.Focus();
        }

        /// <summary>
        /// Dreht ein Foto im Uhrzeigersinn, inkl. Neigungsausgleich.
        /// </summary>
        /// <param name="bmBild">Bild</param>
        /// <param name="fAWinkel">Winkel</param>
        /// <returns>Bitmap-Object</returns>
        public Bitmap RotateBitmap(Bitmap bmBild, float fAWinkel)
        {
            try
            {
                Bitmap bmTemp = new Bitmap(bitmapSize, bitmapSize);
                bmTemp.SetResolution(bmBild.HorizontalResolution, bmBild.HorizontalResolution);

                Graphics gTemp = Graphics.FromImage(bmTemp);
                gTemp.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                gTemp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gTemp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gTemp.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;

                System.Drawing.Drawing2D.Matrix mTemp = new System.Drawing.Drawing2D.Matrix();
                mTemp.RotateAt(rotationAngle, new Point(canvasCenter, canvasCenter));
                gTemp.Transform = mTemp;

                // Bild je innerhalb der Maske plazieren.
                gTemp.DrawImageUnscaled(sourceImage, new Point(imageOffsetX, imageOffsetY));

                mTemp.Dispose();
                gTemp.Dispose();

                return bmTemp;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Dreht ein Foto im oder gegen den Uhrzeigersinn, inkl. des Foto-Beschneidens.
        /// </summary>
        /// <param name="bmBild">Bild</param>
        /// <param name="fAWinkel">Winkel</param>
        /// <returns>Bitmap-Object</returns>
        public Bitmap RotateAndApply(Bitmap bmBild, float fAWinkel)
        {
            try
            {
                fAWinkel = fAWinkel * -1.0f;

                Bitmap bmTemp = new Bitmap(bmBild.Width, bmBild.Height);
                bmTemp.SetResolution(bmBild.HorizontalResolution, bmBild.HorizontalResolution);

                Graphics gTemp = Graphics.FromImage(bmTemp);
                gTemp.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                gTemp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gTemp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gTemp.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                System.Drawing.Drawing2D.Matrix mTemp = new System.Drawing.Drawing2D.Matrix();
                mTemp.RotateAt(fAWinkel, new Point(canvasCenter, canvasCenter));
                gTemp.Transform = mTemp;

                gTemp.DrawImageUnscaled(bmBild, new Point(0, 0));

                mTemp.Dispose();
                gTemp.Dispose();

                Graphics gBild = Graphics.FromImage(sourceImage);
                gBild.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                gBild.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gBild.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gBild.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                gBild.DrawImage(bmTemp,
                    new Rectangle(0, 0, sourceImage.Width, sourceImage.Height),
                    new Rectangle((int)Math.Round(((float)bmTemp.Width - (float)sourceImage.Width) / 2.0f), (int)Math.Round(((float)bmTemp.Height - (float)sourceImage.Height) / 2.0f), sourceImage.Width, sourceImage.Height),
                    GraphicsUnit.Pixel);
                bmTemp.Dispose();

                gTemp.Dispose();
                gBild.Dispose();
                bmBild.Dispose();

                return sourceImage;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Ruft nach dem Bewegen der Ausrichtungsscrollbalkenknopfes die Bildausrichtung auf.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScroll(object sender, ScrollEventArgs e)
        {
            ApplyMaskOverlay();  // Bildausrichtung aufrufen.
            focusAnchor.Focus();
        }

        private void ApplyMaskOverlay()
        {
            if (imageCanvas.Image == null) return;
            try
            {
                Bitmap bmPassBild;
                int iCharh, iCharhDy;
                Bitmap bmMaske;
                Graphics g;

                switch (MaskIndex)
                {
                    case 1:
                    case 3:
                        bmPassBild = (Bitmap)PassbildPro.Properties.Resources.maske_gross_gesicht_ohne.Clone();
                        try
                        {
                            PassbildPro.Properties.Settings.Default.iYoffsetGross = PreviewSurface.Value;
                        }
                        catch { }
                        break;

                    case 2:
                    case 4:
                        bmPassBild = (Bitmap)PassbildPro.Properties.Resources.maske_gross_gesicht_mit.Clone();
                        try
                        {
                            PassbildPro.Properties.Settings.Default.iYoffsetGross = PreviewSurface.Value;
                        }
                        catch { }
                        break;

                    case 5:
                    case 7:
                        bmPassBild = (Bitmap)PassbildPro.Properties.Resources.maske_klein_gesicht_ohne.Clone();
                        try
                        {
                            PassbildPro.Properties.Settings.Default.iYoffsetKlein = PreviewSurface.Value;
                        }
                        catch { }
                        break;

                    case 6:
                    case 8:
                        bmPassBild = (Bitmap)PassbildPro.Properties.Resources.maske_klein_gesicht_mit.Clone();
                        try
                        {
                            PassbildPro.Properties.Settings.Default.iYoffsetKlein = PreviewSurface.Value;
                        }
                        catch { }
                        break;

                    default:
                        return;
                }

                lastZoom = PreviewSurface.Value / 100.0;
                iCharh = (int)Math.Round((((double)bmPassBild.Height / 100.0) * lastZoom));
                iCharhDy = (int)Math.Round((((double)imageCanvas.Image.Height / 100.0) * lastZoom));

                // Bild je innerhalb der Maske plazieren.
                bmMaske = new Bitmap(imageCanvas.Image.Width, imageCanvas.Image.Height);
                g = Graphics.FromImage(bmMaske);
                g.DrawImage(bmPassBild,
                    new Rectangle(0, iCharhDy, imageCanvas.Image.Width, imageCanvas.Image.Height),
                    new Rectangle(0, 0, bmPassBild.Width, bmPassBild.Height),
                    GraphicsUnit.Pixel);


                imageCanvas.Image = (Image)bmMaske.Clone();
                bmMaske.Dispose();
                g.Dispose();
                imageCanvas.Refresh();
                bmPassBild.Dispose();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Zeigt den Vorlagendialog an.
        /// </summary>
        private void ShowTemplateDialog()
        {
            try
            {
                fileService.CurrentVersion = baseWidth;
                fileService.ShowDialog();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Zeigt den Infodialog an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInfoClick(object sender, EventArgs e)
        {
            StatusHost.ShowDialog();
        }

        /// <summary>
        /// Ruft den Vorlagendialog auf.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTemplateClick(object sender, EventArgs e)
        {
            ShowTemplateDialog();
        }

        /// <summary>
        /// Öffnet die kreisbuero.ini.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnManualClick(object sender, EventArgs e)
        {
            OpenHelpFile();
        }

        private void OpenHelpFile()
        {
            try
            {
                if (File.Exists(Application.StartupPath + @"\kreisbuero.ini"))
                    System.Diagnostics.Process.Start(Application.StartupPath + @"\kreisbuero.ini");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Druckauflösung auswählen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDpiMenuClick(object sender, EventArgs e)
        {
            try
            {
                // Optimale Auflösung ausschalten.
                try
                {
                    Properties.Settings.Default.bBesteAufloesung = false;
                }
                catch { }

                // Druckauflösung speichern.
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                menuItem.Checked = true;
                int iValue = Properties.Settings.Default.DPI;
                try
                {
                    iValue = Convert.ToInt32(menuItem.Tag);
                    Properties.Settings.Default.DPI = iValue;
                }
                catch { }
                SaveSettings();
                SelectDpi(iValue);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void ClearDpiChecks()
        {   // Checkmarks der Druckauflösungsmenüpunkte löschen.
            dpiMenuItem01.Checked = false;
            dpiMenuItem02.Checked = false;
            dpiMenuItem03.Checked = false;
            dpiMenuItem04.Checked = false;
            dpiMenuItem05.Checked = false;
            dpiMenuItem06.Checked = false;
            dpiMenuItem07.Checked = false;
            dpiMenuItem08.Checked = false;
            dpiMenuItem09.Checked = false;
            dpiMenuItem10.Checked = false;
            dpiMenuItem11.Checked = false;
            dpiMenuItem12.Checked = false;

            dpiCustomMenuItem.Checked = true;
        }

        private void SelectDpi(int iValue)
        {   // Checkmarks der Druckauflösungsmenüpunkte löschen.
            dpiMenuItem01.Checked = false;
            dpiMenuItem02.Checked = false;
            dpiMenuItem03.Checked = false;
            dpiMenuItem04.Checked = false;
            dpiMenuItem05.Checked = false;
            dpiMenuItem06.Checked = false;
            dpiMenuItem07.Checked = false;
            dpiMenuItem08.Checked = false;
            dpiMenuItem09.Checked = false;
            dpiMenuItem10.Checked = false;
            dpiMenuItem11.Checked = false;
            dpiMenuItem12.Checked = false;

            dpiCustomMenuItem.Checked = false;

            switch (iValue)
            {
                case 0: dpiMenuItem01.Checked = true; break;
                case 1: dpiMenuItem02.Checked = true; break;
                case 2: dpiMenuItem03.Checked = true; break;
                case 3: dpiMenuItem04.Checked = true; break;
                case 4: dpiMenuItem05.Checked = true; break;
                case 5: dpiMenuItem06.Checked = true; break;
                case 6: dpiMenuItem07.Checked = true; break;
                case 7: dpiMenuItem08.Checked = true; break;
                case 8: dpiMenuItem09.Checked = true; break;
                case 9: dpiMenuItem10.Checked = true; break;
                case 10: dpiMenuItem11.Checked = true; break;
                case 11: dpiMenuItem12.Checked = true; break;
                default:
                    try
                    {
                        Properties.Settings.Default.DPI = 5;
                    }
                    catch
                    {
                    }
                    SaveSettings();
                    dpiMenuItem06.Checked = true;
                    break;
            }
        }
    }
}
