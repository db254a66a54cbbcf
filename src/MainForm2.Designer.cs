using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
    public partial class MainForm2 : global::System.Windows.Forms.Form
    {
        private void RotateRightMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts_down;
        }
        private void RotateRightMouseEnter(object sender, System.EventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts_enter;
        }
        private void RotateRightMouseLeave(object sender, System.EventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts;
        }
        private void RotateRightMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateRightButton.Image = PassbildPro.Properties.Resources.Drehen_Rechts_enter;
        }
        private void RotateLeftMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links_down;
        }
        private void RotateLeftMouseEnter(object sender, System.EventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links_enter;
        }
        private void RotateLeftMouseLeave(object sender, System.EventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links;
        }
        private void RotateLeftMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rotateLeftButton.Image = PassbildPro.Properties.Resources.Drehen_Links_enter;
        }
        private void HandlePrintButtonClick(object sender, System.EventArgs e)
        {
            GeneratePassportPhoto();
        }
        private void HandlePrintMenuClick(object sender, System.EventArgs e)
        {
            GeneratePassportPhoto();
        }
        private Bitmap AddFrameBorder(Bitmap image)
        {
            if (PassbildPro.Properties.Settings.Default.bRandEinzelbild)
            {
                if (imageOptions != null)
                {
                    Pen framePen;
                    framePen = new Pen(imageOptions.FramePanel.BackColor, 3);
                    Graphics graphics = Graphics.FromImage(image);
                    int left = 0;
                    int top = 0;
                    int width = image.Width - 3;
                    int height = image.Height - 3;
                    graphics.DrawRectangle(framePen, left, top, width, height);
                }
            }
            return image;
        }
        private void GeneratePassportPhoto()
        {
            try
            {
                if (!CheckFormPosition())
                    return;
                if (previewBox.Visible = previewBox.Image != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Bitmap photo = CreatePhotoBitmap(true, true, true);
                    if (photo != null)
                    {
                        photo = AddFrameBorder(photo);
                        double targetSize = 0;
                        string infoText;
                        if (photo.Width > photo.Height)
                        {
                            targetSize = ComputeScale() * (1.0 + correctionFactor / 100.0);
                            photo.SetResolution((float)System.Math.Round((double)photo.Width / (targetSize / 2.54), 0), (float)System.Math.Round((double)photo.Width / (targetSize / 2.54), 0));
                        }
                        else
                        {
                            targetSize = ComputeScale() * (1.0 + correctionFactor / 100.0);
                            photo.SetResolution((float)System.Math.Round((double)photo.Height / (targetSize / 2.54), 0), (float)System.Math.Round((double)photo.Height / (targetSize / 2.54), 0));
                        }
                        if (correctionFactor != 0)
                        {
                            if (correctionFactor > 0)
                            {
                                infoText = PassbildPro.Verbinder.a.ab(679, 46, 232) + correctionFactor.ToString() + StringDecoder.Decode("'Ĩ");
                            }
                            else
                            {
                                infoText = PassbildPro.Verbinder.a.ab(776, 46, 111) + correctionFactor.ToString() + StringDecoder.Decode("'Ĩ");
                            }
                        }
                        else
                        {
                            infoText = PassbildPro.Verbinder.a.ab(887, 46, 248);
                        }
                        if (printPreview == null)
                        {
                            if (imageOptions.PreviewForm != null)
                            {
                                printPreview = imageOptions.PreviewForm;
                            }
                            else
                            {
                                try
                                {
                                    printPreview = new PrintPreviewForm();
                                    imageOptions.PreviewForm = printPreview;
                                }
                                catch
                                {
                                }
                            }
                        }
                        printPreview.SetInfoText(infoText);
                        printPreview.PrintImage = photo;
                        printPreview.PrintImage.SetResolution(photo.VerticalResolution, photo.HorizontalResolution);
                        float previewDpi = 150F;
                        int previewWidth = (int)System.Math.Round((double)(photo.Width * previewDpi / photo.HorizontalResolution));
                        int previewHeight = (int)System.Math.Round((double)(photo.Height * previewDpi / photo.VerticalResolution));
                        Bitmap previewBitmap = new Bitmap(photo, new Size(previewWidth, previewHeight));
                        previewBitmap.SetResolution(previewDpi, previewDpi);
                        printPreview.PreviewImage = previewBitmap;
                        this.Cursor = Cursors.Default;
                        if (PassbildPro.Properties.Settings.Default.bDruckvorschauausblenden)
                        {
                            printPreview.PrintDirectly();
                        }
                        else
                        {
                            printPreview.ShowDialog();
                        }
                   }
                }
                editorPanel.Focus();
            }
            catch (System.Exception)
            {
                this.Cursor = Cursors.Default;
                ActivateWindow(this.Handle);
                System.Windows.Forms.FormWindowState windowState = WindowState;
                WindowState = windowState;
            }
        }
        private void OnLayoutToolClick(object sender, System.EventArgs e)
        {
            UpdatePhotoLayout();
        }
        private void OnLayoutMenuClick(object sender, System.EventArgs e)
        {
            UpdatePhotoLayout();
        }
        private void UpdatePhotoLayout()
        {
            if (previewBox.Visible && CheckFormPosition())
            {
                try
                {
                    imageOptions.LayoutMode = imageMode;
                    switch (imageMode)
                    {
                        case 0:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder0;
                            }
                            break;
                        case 1:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder1;
                            }
                            break;
                        case 2:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder2;
                            }
                            break;
                        case 3:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder3;
                            }
                            break;
                        case 4:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder4;
                            }
                            break;
                        case 5:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder5;
                            }
                            break;
                        case 6:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder6;
                            }
                            break;
                        case 7:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder7;
                            }
                            break;
                        case 8:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder8;
                            }
                            break;
                        case 9:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder9;
                            }
                            break;
                        case 10:
                            {
                                imageOptions.PictureCount = PassbildPro.Properties.Settings.Default.AnzahlBilder10;
                            }
                            break;
                    }
                }
                catch
                {
                }
                try
                {
                    if (borderGroup.Visible)
                    {
                        imageOptions.BorderEnabled = borderCheck.Checked;
                    }
                    else
                    {
                        imageOptions.BorderEnabled = false;
                    }
                    imageOptions.BorderColor = borderPanel.BackColor;
                    if (imageModified)
                    {
                        imageOptions.Modified = true;
                    }
                    else
                    {
                        imageOptions.Modified = false;
                    }
                    this.Cursor = Cursors.WaitCursor;
                    ThumbnailViews[0].Picture.Image = AcquireImage();
                    if (ThumbnailViews[0].Picture.Image == null)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    imageOptions.OutputMode = PassbildPro.Properties.Settings.Default.Ausgabeart;
                    if (PassbildPro.Properties.Settings.Default.Ausgabeart == 1)
                    {
                        bool sameFormat;
                        if (ThumbnailViews[1].Picture.Image == null || (previousWidthCm == photoWidthCm && previousHeightCm == photoHeightCm))
                        {
                            sameFormat = true;
                        }
                        else
                        {
                            sameFormat = false;
                        }
                        if (sameFormat)
                        {
                            imageOptions.OutputMode = 0;
                        }
                    }
                    bool isPortrait = true;
                    if (ThumbnailViews[0].Picture.Image.Width > ThumbnailViews[0].Picture.Image.Height)
                    {
                        isPortrait = false;
                    }
                    for (int index = 0; index < (8); index++)
                    {
                        imageOptions.Pictures[index] = null;
                        if (ThumbnailViews[index].Picture.Image != null)
                        {
                            imageOptions.Pictures[index] = (Bitmap)ThumbnailViews[index].Picture.Image.Clone();
                            if (ThumbnailViews[index].Picture.Image.Width > ThumbnailViews[index].Picture.Image.Height)
                            {
                                if (isPortrait)
                                {
                                    imageOptions.Pictures[index].RotateFlip(RotateFlipType.Rotate270FlipNone);
                                }
                            }
                            else if (!isPortrait)
                            {
                                imageOptions.Pictures[index].RotateFlip(RotateFlipType.Rotate270FlipNone);
                            }
                            if (sharpenMenuItem.Checked)
                            {
                                ImageFileWriter.Sharpen(imageOptions.Pictures[index], strongSharpenLevel);
                            }
                            else
                            {
                                ImageFileWriter.Sharpen(imageOptions.Pictures[index], normalSharpenLevel);
                            }
                        }
                    }
                    try
                    {
                        imageOptions.ShowDialog();
                    }
                    catch
                    {
                    }
                    if (imageOptions.Modified)
                    {
                        imageModified = true;
                    }
                    else
                    {
                        imageModified = false;
                    }
                    this.Cursor = Cursors.Default;
                }
                catch (System.Exception ex)
                {
                    HandleError(ex);
                }
            }
            editorPanel.Focus();
            if (PassbildPro.Properties.Settings.Default.bBesteAufloesung)
            {
                ClearDpiMenuChecks();
            }
            else
            {
                SetDpiMenuChecked(PassbildPro.Properties.Settings.Default.DPI);
            }
        }
        private void OnExitClick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }
        private void HandleFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            RestoreSavedId();
        }
        private void OpenSettingsDialog(object sender, System.EventArgs e)
        {
            if (imageOptions.IsLocked)
            {
                if (passwordForm != null)
                {
                    passwordForm.Close();
                    passwordForm.Dispose();
                }
                passwordForm = new PasswordForm();
                if (passwordForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    imageOptions.IsLocked = passwordForm.allowClose;
                }
                else
                {
                    imageOptions.IsLocked = true;
                }
            }
            else
            {
                confirmDialog.Confirmed = false;
                confirmDialog.ShowDialog();
                if (confirmDialog.Confirmed)
                {
                    if (passwordForm != null)
                    {
                        passwordForm.Close();
                        passwordForm.Dispose();
                    }
                    passwordForm = new PasswordForm();
                    if (passwordForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        imageOptions.IsLocked = passwordForm.allowClose;
                    }
                    else
                    {
                        imageOptions.IsLocked = true;
                    }
                }
            }
            editorPanel.Focus();
        }
        private void HandleFirstMenuClick(object sender, System.EventArgs e)
        {
            OpenImageFile();
        }
        private void HandleSecondMenuClick(object sender, System.EventArgs e)
        {
            ResetToDefaults();
        }
        private void SelectLayout1(object sender, System.EventArgs e)
        {
            PushHistory();
            imageMode = 1;
            ApplyLayout();
        }
        private void SelectLayout5(object sender, System.EventArgs e)
        {
            PushHistory();
            imageMode = 5;
            ApplyLayout();
        }
        private void SelectLayout2(object sender, System.EventArgs e)
        {
            PushHistory();
            imageMode = 2;
            ApplyLayout();
        }
        private void SelectLayout6(object sender, System.EventArgs e)
        {
            PushHistory();
            imageMode = 6;
            ApplyLayout();
        }
        private void SelectLayout3(object sender, System.EventArgs e)
        {
            PushHistory();
            imageMode = 3;
            ApplyLayout();
        }
        private void SelectLayout7(object sender, System.EventArgs e)
        {
            PushHistory();
            imageMode = 7;
            ApplyLayout();
        }
        private void SelectLayout4(object sender, System.EventArgs e)
        {
            PushHistory();
            imageMode = 4;
            ApplyLayout();
        }
        private void HandleResetClick(object sender, System.EventArgs e)
        {
            ShowFreeSizeDialog();
        }
        private void ClearSizeChecks()
        {
            sizeMenuItem01.Checked = false;
            sizeMenuItem02.Checked = false;
            sizeMenuItem03.Checked = false;
            sizeMenuItem04.Checked = false;
            sizeMenuItem05.Checked = false;
            sizeMenuItem06.Checked = false;
            sizeMenuItem07.Checked = false;
            sizeMenuItem08.Checked = false;
            sizeMenuItem09.Checked = false;
            sizeMenuItem10.Checked = false;
        }
        private void SelectPresetFormat01(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3ĬȰ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat02(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3Ĭȳ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat03(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3ĬȲ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat04(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3Ĭȵ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat05(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3Ĭȴ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat06(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3Ĭȷ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat07(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3Ĭȶ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat08(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3Ĭȹ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat09(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("3Ĭȸ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat10(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("2Ĭȱ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat11(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("2ĬȲ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat12(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("2Ĭȴ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat13(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("2Ĭȶ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat14(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("1Ĭȱ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat15(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("1Ĭȴ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat16(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("0Ĭȱ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat17(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("0Ĭȴ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat18(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("7Ĭȱ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat19(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("7Ĭȴ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat20(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("6Ĭȱ");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat21(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("0ĶȬ̱");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void SelectPresetFormat22(object sender, System.EventArgs e)
        {
            rotationBox.SelectedItem = StringDecoder.Decode("=ĳȬ̱");
            ClearPresetChecks();
            ApplyRotationSelection();
        }
        private void ClearPresetChecks()
        {
            rotationItem01.Checked = false;
            rotationItem02.Checked = false;
            rotationItem03.Checked = false;
            rotationItem04.Checked = false;
            rotationItem05.Checked = false;
            rotationItem06.Checked = false;
            rotationItem07.Checked = false;
            rotationItem08.Checked = false;
            rotationItem09.Checked = false;
            rotationItem10.Checked = false;
            rotationItem13.Checked = false;
            rotationItem15.Checked = false;
            rotationItem17.Checked = false;
            rotationItem20.Checked = false;
            rotationItem25.Checked = false;
            rotationItem30.Checked = false;
            rotationItem35.Checked = false;
            rotationItem40.Checked = false;
            rotationItem45.Checked = false;
            rotationItem50.Checked = false;
            rotationItem450.Checked = false;
            rotationItem900.Checked = false;
        }
        private void SelectDocumentType01(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("3Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType02(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("0Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType03(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("1Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType04(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("6Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType05(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("7Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType06(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("4Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType07(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("5Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType08(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode(":Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType09(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode(";Ź");
            ApplyZoomSelection();
        }
        private void SelectDocumentType10(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("2Ĳɹ");
            ApplyZoomSelection();
        }
        private void SelectDocumentType11(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("1Ĳɹ");
            ApplyZoomSelection();
        }
        private void SelectDocumentType12(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("0Ĳɹ");
            ApplyZoomSelection();
        }
        private void SelectDocumentType13(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("7Ĳɹ");
            ApplyZoomSelection();
        }
        private void SelectDocumentType14(object sender, System.EventArgs e)
        {
            zoomBox.SelectedItem = StringDecoder.Decode("6Ĳɹ");
            ApplyZoomSelection();
        }
    }
}
