/*
 * Runs the main form's startup sequence. It first gathers menu items into lookup arrays. It then
 * loads the personal, system and window-position settings from XML files in the local application
 * data folder, and finally pushes the stored user settings into the dialogs, combo boxes, menus,
 * panels and the window's size, position and state. Order matters: the XML settings are loaded
 * before the computer ID and window position are read from them, each combo box is filled before
 * its saved selection is restored, and the ID is copied into the user settings before the license
 * check decrypts it. Most steps sit in try blocks, so a missing or malformed stored value leaves
 * the current default in place instead of stopping startup.
 */
namespace ImageEditor
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Einstellungen;
    using WindowsPos;

    public partial class MainForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads many of the form's menu items, panels, buttons and dialogs, so all of them must
        /// already exist when this is called.
        /// </summary>
        private void InitializeMenus()
        {
            // Fills correctionMenuItems at indices 0 to 40, 41 entries in all, so the array needs
            // at least 41 slots or an IndexOutOfRangeException is thrown. The gamma loop further
            // down walks this array by its Length.
            correctionMenuItems[0] = this.correctionMenuItem1;
            correctionMenuItems[1] = this.correctionMenuItem2;
            correctionMenuItems[2] = this.correctionMenuItem3;
            correctionMenuItems[3] = this.correctionMenuItem4;
            correctionMenuItems[4] = this.correctionMenuItem5;
            correctionMenuItems[5] = this.correctionMenuItem6;
            correctionMenuItems[6] = this.correctionMenuItem7;
            correctionMenuItems[7] = this.correctionMenuItem8;
            correctionMenuItems[8] = this.correctionMenuItem9;
            correctionMenuItems[9] = this.correctionMenuItem10;
            correctionMenuItems[10] = this.correctionMenuItem11;
            // Indices 11 to 29 come from menuItem1 to menuItem19, so each index is the item number
            // plus ten.
            correctionMenuItems[11] = this.menuItem1;
            correctionMenuItems[12] = this.menuItem2;
            correctionMenuItems[13] = this.menuItem3;
            correctionMenuItems[14] = this.menuItem4;
            correctionMenuItems[15] = this.menuItem5;
            correctionMenuItems[16] = this.menuItem6;
            correctionMenuItems[17] = this.menuItem7;
            correctionMenuItems[18] = this.menuItem8;
            correctionMenuItems[19] = this.menuItem9;
            correctionMenuItems[20] = this.menuItem10;
            correctionMenuItems[21] = this.menuItem11;
            correctionMenuItems[22] = this.menuItem12;
            correctionMenuItems[23] = this.menuItem13;
            correctionMenuItems[24] = this.menuItem14;
            correctionMenuItems[25] = this.menuItem15;
            correctionMenuItems[26] = this.menuItem16;
            correctionMenuItems[27] = this.menuItem17;
            correctionMenuItems[28] = this.menuItem18;
            correctionMenuItems[29] = this.menuItem19;
            // From index 30 the correctionMenuItem numbers match the index again, up to index 39.
            // Index 40 takes correctionMenuItem41.
            correctionMenuItems[30] = this.correctionMenuItem30;
            correctionMenuItems[31] = this.correctionMenuItem31;
            correctionMenuItems[32] = this.correctionMenuItem32;
            correctionMenuItems[33] = this.correctionMenuItem33;
            correctionMenuItems[34] = this.correctionMenuItem34;
            correctionMenuItems[35] = this.correctionMenuItem35;
            correctionMenuItems[36] = this.correctionMenuItem36;
            correctionMenuItems[37] = this.correctionMenuItem37;
            correctionMenuItems[38] = this.correctionMenuItem38;
            correctionMenuItems[39] = this.correctionMenuItem39;
            correctionMenuItems[40] = this.correctionMenuItem41;
            // thumbnailSlots receives the five zoom menu items at indices 0 to 4.
            thumbnailSlots[0] = this.zoomMenuItem1;
            thumbnailSlots[1] = this.zoomMenuItem2;
            thumbnailSlots[2] = this.zoomMenuItem3;
            thumbnailSlots[3] = this.zoomMenuItem4;
            thumbnailSlots[4] = this.zoomMenuItem5;

            {
                // Persönliche Einstellungen
                appSettings = new EinstellungenXML();
                // Persönliche System-Einstellungen (versteckt)
                iniSettings = new IniXML();
                // Persönliche WindowsEinstellungen
                windowPos = new WindowsPosXML();
                // The settings, ini, window-position, cache and profile paths below are all built
                // from sPath, so the single directory check after them covers where each of them
                // lives.
                string sPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + string.Empty;
                settingsFile = sPath + "\\" + string.Empty;
                iniFile = sPath + "\\" + string.Empty;
                windowPosFile = sPath + "\\" + string.Empty;
                cacheFolder = sPath + "\\" + string.Empty;
                profileFile = sPath + "\\" + string.Empty;
                // Wenn noch nicht vorhanden, dann Verzeichnis anlegen
                if (!Directory.Exists(sPath))
                {
                    // The folder is created before the migration and the loads, so that File.Move
                    // to settingsFile has an existing target directory.
                    Directory.CreateDirectory(sPath);
                }

                // Settings aus Roaming verschieben (Fehlerbehandlung)
                try
                {
                    // Alte Settings aus Roaming
                    string rSettingsOld = Application.StartupPath + string.Empty;
                    // The old settings file is migrated only when no local settings file exists
                    // yet, so an existing local file is never overwritten.
                    if (File.Exists(rSettingsOld) && !File.Exists(settingsFile))
                    {
                        // Verschieben
                        try
                        {
                            // A move is tried first. If it throws, the file is copied and the
                            // source deleted instead. If the copy also fails, the delete is never
                            // reached, the old file stays in place and the exception goes to
                            // HandleError.
                            File.Move(rSettingsOld, settingsFile);
                        }
                        catch (Exception)
                        {
                            File.Copy(rSettingsOld, settingsFile);
                            File.Delete(rSettingsOld);
                        }
                    }
                }
                catch (Exception expt)
                {
                    //Fehleranalyse
                    HandleError(expt);
                }

                // Persönliche Einstellungen laden
                if (File.Exists(settingsFile))
                    EinstellungenXML.Load(settingsFile, ref appSettings);
                // Persönliche System-Einstellungen laden
                if (File.Exists(iniFile))
                    IniXML.Load(iniFile, ref iniSettings);
                // Runs only after the personal and system settings have been loaded, so it sees
                // their stored values rather than the defaults.
                UpdateMaskIcons();
                // Persönliche WindowsEinstellungen laden
                if (File.Exists(windowPosFile))
                    WindowsPosXML.Load(windowPosFile, ref windowPos);
            }

            // Appends the version and the launcher's status text to the existing title, each
            // joined by a decoded separator.
            Text = Text + StringDecoder.Decode("!") + Version + StringDecoder.Decode("!") + Launcher.StatusText;
            // The build date is formatted with ToShortDateString, so its layout follows the
            // current culture.
            optionsDialog.VersionLabel.Text = Version + StringDecoder.Decode("\"ĩ") + BuildDate.ToShortDateString() + StringDecoder.Decode("(");
            // Pfad des Programms
            startupPath = Application.StartupPath;
            string ProgramPath = Application.LocalUserAppDataPath;

            try
            {
                // Upgrade pulls user settings forward from a previous application version. The
                // flag is reset right afterwards so this branch runs once, and ImportSettings and
                // SaveSettings then persist the merged result. Any failure goes to
                // Launcher.HandleException.
                if (PassbildPro.Properties.Settings.Default.UpdateRequired == true)
                {
                    PassbildPro.Properties.Settings.Default.Upgrade();
                    // Flag wieder auf false setzen, sonst wird bei jedem Programmstart Upgrade() ausgeführt
                    PassbildPro.Properties.Settings.Default.UpdateRequired = false;
                    ImportSettings();
                    SaveSettings();
                }
            }
            catch (Exception expt)
            {
                Launcher.HandleException(expt);
            }

            try
            {
                // Wenn in den Einstellungen eine ID eingetragen wurde, diese übernehmen.
                if (!(appSettings.ComputerId.Value == string.Empty))
                {
                    // A non-empty ComputerId from the XML settings overrides the stored ID, and an
                    // empty one keeps it. This runs before the license check below, which decrypts
                    // this ID. If reading ComputerId throws, the ID stays unchanged.
                    PassbildPro.Properties.Settings.Default.ID = appSettings.ComputerId.Value;
                }
            }
            catch (Exception expt)
            {
            }
            // Places fourteen slot buttons in seven panels, two per panel. Each panel gets button
            // n and button n+7, for example slotPanel1 gets buttons 1 and 8, and slotPanel6 gets 7
            // and 14.
            this.slotPanel1.Controls.Add(this.slotButton1);
            this.slotPanel6.Controls.Add(this.slotButton7);
            this.slotPanel5.Controls.Add(this.slotButton6);
            this.slotPanel4.Controls.Add(this.slotButton5);
            this.slotPanel7.Controls.Add(this.slotButton4);
            this.slotPanel3.Controls.Add(this.slotButton3);
            this.slotPanel2.Controls.Add(this.slotButton2);
            this.slotPanel1.Controls.Add(this.slotButton8);
            this.slotPanel6.Controls.Add(this.slotButton14);
            this.slotPanel5.Controls.Add(this.slotButton13);
            this.slotPanel4.Controls.Add(this.slotButton12);
            this.slotPanel7.Controls.Add(this.slotButton11);
            this.slotPanel3.Controls.Add(this.slotButton10);
            this.slotPanel2.Controls.Add(this.slotButton9);

            // Picturebox definieren, um den Bildbereich zu bestimmen
            this.ThumbnailViews[0].Picture = imageBox;
            // Index 0 is the main imageBox. Indices 1 to 7 take the panels in the order 1, 6, 5,
            // 4, 7, 3, 2, the same order the buttons were added in above.
            this.ThumbnailViews[1].Picture = this.slotPanel1;
            this.ThumbnailViews[2].Picture = this.slotPanel6;
            this.ThumbnailViews[3].Picture = this.slotPanel5;
            this.ThumbnailViews[4].Picture = this.slotPanel4;
            this.ThumbnailViews[5].Picture = this.slotPanel7;
            this.ThumbnailViews[6].Picture = this.slotPanel3;
            this.ThumbnailViews[7].Picture = this.slotPanel2;

            // OpenFiledialog-Eigenschaften
            imageOpenDialog.Filter = "(*.jpg)|*.jpg|(*.bmp)|*.bmp|(*.tif)|*.tif|(*.gif)|*.gif|png (*.png)|*.png|PDF|*.pdf|(*.jpeg)|*.jpeg|All files (*.*)|*.*" + string.Empty;
            imageOpenDialog.Title = string.Empty;
            imageOpenDialog.FileName = string.Empty;

            // Uses the same format list as imageOpenDialog but without the PDF entry.
            openFileDialog.Filter = "(*.jpg)|*.jpg|(*.bmp)|*.bmp|(*.tif)|*.tif|(*.gif)|*.gif|(*.png)|*.png|(*.jpeg)|*.jpeg|All files (*.*)|*.*" + string.Empty;
            openFileDialog.Title = string.Empty;
            openFileDialog.FileName = string.Empty;

            // Ladepfad
            try
            {
                // An empty load path falls back to the desktop folder. If reading or writing the
                // setting throws, the stored value is left as it was.
                if (PassbildPro.Properties.Settings.Default.LadePfad == string.Empty)
                    PassbildPro.Properties.Settings.Default.LadePfad = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            catch (Exception expt)
            {
            }

            // Both open dialogs start in the same saved load folder.
            imageOpenDialog.InitialDirectory = PassbildPro.Properties.Settings.Default.LadePfad;
            openFileDialog.InitialDirectory = PassbildPro.Properties.Settings.Default.LadePfad;

            // Bildmodus
            this.imageMode = PassbildPro.Properties.Settings.Default.BildModus;

            // Format
            this.isPortrait = PassbildPro.Properties.Settings.Default.HochFormat;

            // Breite
            this.freeWidth = PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite;

            // Hoehe
            this.freeHeight = PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe;

            // Maske
            this.maskType = PassbildPro.Properties.Settings.Default.Maske;

            // Runs after image mode, orientation, free width and height and mask type have been
            // copied from the settings, so the mask is applied with the restored values.
            this.ApplyMaskSelection();
            this.ClearPresetChecks();

            // Comboboxen initialisieren
            for (int i = 1; i <= 10; i++)
                zoomBox.Items.Add(i.ToString() + StringDecoder.Decode("y"));
            zoomBox.Items.Add(StringDecoder.Decode("1Ĳɹ"));
            zoomBox.Items.Add(StringDecoder.Decode("0Ĳɹ"));
            zoomBox.Items.Add(StringDecoder.Decode("7Ĳɹ"));
            zoomBox.Items.Add(StringDecoder.Decode("6Ĳɹ"));
            // The list is filled before the saved Zoom text is selected, because SelectedItem can
            // only pick one of the listed items. ApplyZoomSelection then acts on the restored
            // choice.
            zoomBox.SelectedItem = PassbildPro.Properties.Settings.Default.Zoom;
            ApplyZoomSelection();
            // rotationBox gets nine entries built from a decoded prefix plus 1 to 9, then thirteen
            // more decoded entries. The saved Winkel is restored only after the list is complete.
            for (int i = 1; i <= 9; i++)
                rotationBox.Items.Add(StringDecoder.Decode("2į") + i.ToString());
            rotationBox.Items.Add(StringDecoder.Decode("2Ĭȱ"));
            rotationBox.Items.Add(StringDecoder.Decode("2ĬȲ"));
            rotationBox.Items.Add(StringDecoder.Decode("2Ĭȴ"));
            rotationBox.Items.Add(StringDecoder.Decode("2Ĭȶ"));
            rotationBox.Items.Add(StringDecoder.Decode("1Ĭȱ"));
            rotationBox.Items.Add(StringDecoder.Decode("1Ĭȴ"));
            rotationBox.Items.Add(StringDecoder.Decode("0Ĭȱ"));
            rotationBox.Items.Add(StringDecoder.Decode("0Ĭȴ"));
            rotationBox.Items.Add(StringDecoder.Decode("7Ĭȱ"));
            rotationBox.Items.Add(StringDecoder.Decode("7Ĭȴ"));
            rotationBox.Items.Add(StringDecoder.Decode("6Ĭȱ"));
            rotationBox.Items.Add(StringDecoder.Decode("0ĶȬ̱"));
            rotationBox.Items.Add(StringDecoder.Decode("=ĳȬ̱"));
            rotationBox.SelectedItem = PassbildPro.Properties.Settings.Default.Winkel;
            ApplyRotationSelection();
            // Clears the check marks of the color menu items.
            ClearColorMenuChecks();
            for (int i = 1; i <= 10; i++)
                moveBox.Items.Add(i.ToString() + StringDecoder.Decode("RŹ"));
            moveBox.Items.Add(string.Empty);
            moveBox.Items.Add(string.Empty);
            moveBox.SelectedItem = PassbildPro.Properties.Settings.Default.Move;
            ApplyMoveSelection();

            // Die besondere Schärfung für Einzelbild speichern setzen
            sharpenMenuItem.Checked = PassbildPro.Properties.Settings.Default.bSharpen;

            // Dateiformat
            saveDialog.Filter = string.Empty;
            // FilterIndex restores the last chosen save format, and it is set right after the
            // filter list it indexes.
            saveDialog.FilterIndex = PassbildPro.Properties.Settings.Default.iFilterIndex;

            // Speicherpfad
            try
            {
                // An empty save path defaults to the open dialog's initial directory, which was
                // itself defaulted to the desktop above. This step must therefore come after that
                // one.
                if (PassbildPro.Properties.Settings.Default.SpeicherPfad == string.Empty)
                    PassbildPro.Properties.Settings.Default.SpeicherPfad = imageOpenDialog.InitialDirectory;
            }
            catch (Exception expt)
            {
            }

            // Speicherpfad-Ordner
            saveDialog.InitialDirectory = PassbildPro.Properties.Settings.Default.SpeicherPfad;
            // Parameter zum Speichern der Bilder
            var iQualityEncoder = System.Drawing.Imaging.Encoder.Quality;
            // Slot 0 of encoderParameters gets the Quality encoder parameter at 100, the top of
            // its 0 to 100 range. encoderParameters must already have at least one slot.
            this.encoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(iQualityEncoder, 100L);
            PreviewKeyDownEventHandler tempPreviewKeyDownEventHandler;
            // One handler instance is attached to the form and to each direct child in Controls.
            // foreach does not reach nested controls, so offsetSlider is attached explicitly, and
            // key previews reach HandlePreviewKeyDown wherever focus is among these.
            tempPreviewKeyDownEventHandler = new System.Windows.Forms.PreviewKeyDownEventHandler(HandlePreviewKeyDown);
            this.PreviewKeyDown += tempPreviewKeyDownEventHandler;
            foreach (Control currentControl in Controls)
                currentControl.PreviewKeyDown += tempPreviewKeyDownEventHandler;
            offsetSlider.PreviewKeyDown += tempPreviewKeyDownEventHandler;

            // Prüfen ob der Lizenzschlüssel gültig ist.
            try
            {
                // The stored ID is decrypted and tested with LicenseKeys.IsFullKey. Any result
                // other than a full key sets demo mode. If decrypting or testing throws, IsDemo
                // keeps its previous value.
                if (!LicenseKeys.IsFullKey(MiscHelpers.Decrypt(PassbildPro.Properties.Settings.Default.ID)))
                {
                    imageOptions.IsDemo = true;
                }
                else
                {
                    imageOptions.IsDemo = false;
                }
            }
            catch (Exception expt)
            {
            }

            // Auflösung einstellen
            if (PassbildPro.Properties.Settings.Default.bBesteAufloesung)
            {
                // With best resolution chosen, no DPI menu item is checked. Otherwise the item
                // matching the saved DPI value is checked.
                ClearDpiMenuChecks();
            }
            else
            {
                SetDpiMenuChecked(PassbildPro.Properties.Settings.Default.DPI);
            }

            // Zulassen des Drag&Drop-Vorgangs in das Bild
            previewBox.AllowDrop = true;

            // The frame color is stored as "R;G;B". For example, "200;10;30" splits into three
            // parts and gives opaque Color.FromArgb(255, 200, 10, 30).
            char[] cSep = new[] { ';' };
            var cTemp = PassbildPro.Properties.Settings.Default.clRahmenFarbe;
            var TempStrings = cTemp.Split(cSep);
            Color color = Color.White;
            try
            {
                // Fewer than three parts, non-numeric text or a component outside 0 to 255 throws
                // here, and the panel then stays White.
                color = Color.FromArgb(255, Convert.ToInt32(TempStrings[0]), Convert.ToInt32(TempStrings[1]), Convert.ToInt32(TempStrings[2]));
            }
            catch (Exception expt)
            {
            }

            // Farbrahmenpanel 
            borderPanel.BackColor = color;

            // Checkbox zum Farbrahmen
            borderCheck.Checked = PassbildPro.Properties.Settings.Default.bRahmenZeichnen;

            // Ausgabeart mit gespeicherten Einstellungen initialisieren
            if (PassbildPro.Properties.Settings.Default.Ausgabeart == 0)
            {
                // Ausgabeart 0 selects preview mode and any other value selects edit mode. Both
                // handlers are called with null sender and null event args, so they must tolerate
                // those.
                ShowPreviewMode(null, null);
            }
            else
            {
                ShowEditMode(null, null);
            }

            // Vorschau der Maße
            sizeButton.Text = string.Empty + PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite.ToString() + StringDecoder.Decode("#źȡ") + PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe.ToString() + StringDecoder.Decode("(");

            // Benötigte Gammakorrekturen aufzählen
            var rgbTemp = -666.0d;

            {
                // Each correction item's Tag is parsed as a double and compared with the saved
                // dDruckKorrekturFaktor. A matching item is checked, and its value becomes
                // correctionFactor and is passed on to imageOptions. Every other item is
                // unchecked.
                var withBlock = correctionMenuItems;
                for (int i = 0, loopTo = withBlock.Length - 1; i <= loopTo; i++)
                {
                    // Benötigte Gammakorrekturen erzeugen
                    try
                    {
                        // If a Tag fails to parse, rgbTemp keeps the previous item's value, or
                        // -666 for the first item, and that value is what gets compared. If no
                        // item matches, correctionFactor and imageOptions.CorrectionFactor stay
                        // unchanged. If several match, all of them are checked.
                        rgbTemp = MiscHelpers.ParseDouble(withBlock[i].Tag);
                    }
                    catch (Exception expt)
                    {
                    }
                    // Prüfen auf einstellungsidentische TAG
                    if (rgbTemp == PassbildPro.Properties.Settings.Default.dDruckKorrekturFaktor)
                    {
                        // Checkmark anzeigen
                        withBlock[i].Checked = true;
                        // Aktuelle Gammakorrektur mitgeben
                        correctionFactor = rgbTemp;
                        // An das Unterprogramm mitgeben
                        imageOptions.CorrectionFactor = correctionFactor;
                    }
                    else
                    {
                        // Ansonsten False
                        withBlock[i].Checked = false;
                    }
                }
            }

            // The offset is reset to zero at startup.
            offset = 0;

            // Größen der Merkmal-Stiftspitzen 
            thinPen = new Pen(Brushes.Black, 1f);
            // These two black pens are 1 and 2 pixels wide.
            thickPen = new Pen(Brushes.Black, 2f);

            // Schriftarten, mit denen die Zeichnung angefertigt wird
            captionFont = new Font(StringDecoder.Decode("DŶɪͣѭ"), 7.25f);
            // Both fonts use the same decoded family name, at 7.25 and 6.25 points.
            smallFont = new Font(StringDecoder.Decode("DŶɪͣѭ"), 6.25f);

            // Prüfen, ob Werte für Passbildtypen noch nicht angelegt worden sind
            try
            {
                // The same rule applies to each of the eleven lists AnzahlBilder0 to
                // AnzahlBilder10. A null list, or one with fewer than 10 entries, is replaced by
                // ten entries of -1, while a list with 10 or more entries is kept. If anything
                // throws, the remaining lists and the Save call are skipped.
                if (PassbildPro.Properties.Settings.Default.AnzahlBilder0 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder0 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder0.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder0 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder1 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder1 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder1.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder1 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder2 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder2 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder2.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder2 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder3 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder3 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder3.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder3 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder4 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder4 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder4.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder4 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder5 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder5 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder5.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder5 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder6 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder6 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder6.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder6 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder7 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder7 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder7.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder7 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder8 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder8 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder8.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder8 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder9 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder9 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder9.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder9 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                if (PassbildPro.Properties.Settings.Default.AnzahlBilder10 == null)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder10 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }
                else if (PassbildPro.Properties.Settings.Default.AnzahlBilder10.Count < 10)
                {
                    PassbildPro.Properties.Settings.Default.AnzahlBilder10 = new ArrayList(new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
                }

                // Writes the repaired lists back, so the defaults are only created once.
                PassbildPro.Properties.Settings.Default.Save();
            }
            catch (Exception expt)
            {
            }

            // Fensterposition aus Settings laden
            try
            {
                // The stored size is applied only when both dimensions are positive. The
                // visibility test then uses the stored top-left corner with the size now in
                // effect, and moves the window there only if that rectangle is visible on some
                // screen.
                if (windowPos.Width.Value > 0 && windowPos.Height.Value > 0)
                {
                    // Fenstergröße übernehmen
                    Size = new Size(windowPos.Width.Value, windowPos.Height.Value);
                }
                // Fensterposition übernehmen, falls der Bereich noch auf einer Anzeige sichtbar ist
                var DeskBounds = new Rectangle(windowPos.Left.Value, windowPos.Top.Value, Size.Width, Size.Height);
                if (IsVisibleOnAnyScreen(DeskBounds))
                {
                    // Fensterposition übernehmen
                    Location = new Point(windowPos.Left.Value, windowPos.Top.Value);
                }
            }
            catch (Exception expt)
            {
            }

            // Fensterstatus
            if (PassbildPro.Properties.Settings.Default.WindowState == 0)
                WindowState = FormWindowState.Normal;
            // A stored WindowState of 0 restores Normal and 1 restores Maximized. Any other value
            // leaves the form's current state unchanged. The four menu check marks below are then
            // copied directly from their boolean settings.
            if (PassbildPro.Properties.Settings.Default.WindowState == 1)
                WindowState = FormWindowState.Maximized;
            // Randeinzelbild
            menuItem20.Checked = PassbildPro.Properties.Settings.Default.bRandEinzelbild;
            // Sicherheitsfragen
            securityQuestionsItem.Checked = PassbildPro.Properties.Settings.Default.bShowSecurityQuestions;
            // Druckvorschauausblenden
            hidePrintPreviewItem.Checked = PassbildPro.Properties.Settings.Default.bDruckvorschauausblenden;
            // UseEmbeddedColorManagement
            embeddedColorItem.Checked = PassbildPro.Properties.Settings.Default.bUseEmbeddedColorManagement;
        }
    }
}
