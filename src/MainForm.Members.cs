using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PassbildPro.Properties;
using PassportPhoto.Data;
using PassportPhoto.Models;

namespace ImageEditor
{
    public partial class MainForm : Form
    {
        private Bitmap sourceImage;
        private int bitmapSize;
        private int canvasCenter;
        private int imageOffsetX;
        private int imageOffsetY;
        private PropertyItem[] exifItems = new PropertyItem[0];
        private Image activeMaskImage;
        private AppSession License;
        // The licence state that the start reads (License.IsLicensed); it gates the slots' history.
        private bool isLicensed
        {
            get { return License.IsLicensed; }
        }
        private UpdateForm fileService;
        private PhotoChoiceForm zoomService;
        private PhotoSizeForm options;
        private LicenseForm toolController;
        private UserInfoForm viewModel;
        private AboutForm StatusHost;
        private ImageProfile previewForm;
        private Image logoImage;
        private TextSettings UserInfo;
        private FlagSettings ConfigValues;
        private BleedSettings WindowBounds;
        private string UserDataPath;
        private string ConfigPath;
        private string BoundsPath;
        private string TempPath;
        private string LogPath;
        private string StartupFolder;
        private string Version = Application.ProductVersion;
        private DateTime BuildDate = File.GetLastWriteTime(typeof(MainForm).Assembly.Location);
        private double ScaleFactor;
        private Pen ThinPen;
        private Pen ThickPen;
        private Font LargeFont;
        private Font SmallFont;
        // The move box's entries that the region menus 10-12 select (MoveComboBox.Items: 1-10 px, then two more).
        private string[] moveItems = new string[] { null, null, null, null, null, null, null, null, null, null, null, 10 + StringDecoder.DecodeString("RŹ"), StringDecoder.DecodeString(""), StringDecoder.DecodeString("") };
        private double viewWidthPercent;
        private double viewHeightPercent;
        private double viewLeftPercent;
        private double viewRightPercent;
        private double viewTopPercent;
        private double viewBottomPercent;
        private double viewWidthPixels;
        private double viewHeightPixels;
        private double viewLeftPixels;
        private double viewRightPixels;
        private double viewTopPixels;
        private double viewBottomPixels;

        private void ApplyConfigValues()
        {
            try
            {
                largeMaskLeftToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                largeMaskRightToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                smallMaskLeftToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                smallMaskRightToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                if ((ConfigValues.OptionOne.Flag == true))
                {
                    largeMaskLeftToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Minus;
                }
                else
                {
                    largeMaskLeftToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                }
                if ((ConfigValues.OptionTwo.Flag == true))
                {
                    largeMaskRightToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Minus;
                }
                else
                {
                    largeMaskRightToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                }
                if ((ConfigValues.OptionThree.Flag == true))
                {
                    smallMaskLeftToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Minus;
                }
                else
                {
                    smallMaskLeftToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                }
                if ((ConfigValues.OptionFour.Flag == true))
                {
                    smallMaskRightToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Minus;
                }
                else
                {
                    smallMaskRightToggle.Image = PassbildPro.Properties.Resources.Masken_Zusammen_Plus;
                }
                ApplyMaskSelection();
            }
            catch
            {
                Console.WriteLine(StringDecoder.Decode(""));
            }
        }
        private void ApplyMoveSelection()
        {
            try
            {
                MoveComboBox.Enabled = false;
                MoveComboBox.Enabled = true;
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode("2Œɹ"))
                {
                    gridSize = 1;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("2Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem01.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode("1Œɹ"))
                {
                    gridSize = 2;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("1Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem02.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode("0Œɹ"))
                {
                    gridSize = 3;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("0Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem03.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode("7Œɹ"))
                {
                    gridSize = 4;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("7Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem04.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode("6Œɹ"))
                {
                    gridSize = 5;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("6Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem05.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode("5Œɹ"))
                {
                    gridSize = 6;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("5Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem06.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode("4Œɹ"))
                {
                    gridSize = 7;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("4Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem07.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode(";Œɹ"))
                {
                    gridSize = 8;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode(";Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem08.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode(":Œɹ"))
                {
                    gridSize = 9;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode(":Œɹ");
                    ClearPresetChecksD();
                    regionMenuItem09.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode(""))
                {
                    gridSize = 10;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("");
                    ClearPresetChecksD();
                    regionMenuItem10.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode(""))
                {
                    gridSize = 20;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("");
                    ClearPresetChecksD();
                    regionMenuItem11.Checked = true;
                }
                if ((string)MoveComboBox.SelectedItem == StringDecoder.Decode(""))
                {
                    gridSize = 30;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("");
                    ClearPresetChecksD();
                    regionMenuItem12.Checked = true;
                }
                SaveSettings();
                focusAnchor.Focus();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return;
        }
        private bool CanPrint()
        {
            // The photo has to reach the frame's left and top edge: a gap of more than 50 px would be
            // left blank in the output (RenderImage cuts from -Location).
            if (photoBox.Location.X <= 50 && photoBox.Location.Y <= 50)
                return true;
            System.Windows.Forms.MessageBox.Show(StringDecoder.DecodeString(""), StringDecoder.DecodeString(""), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return false;
        }
        private void ResetPhotoView()
        {
            focusAnchor.BackgroundImage = null;
            focusAnchor.BackColor = Color.Black;
            printButton.Enabled = true;
            multiPrintButton.Enabled = true;
            saveButton.Enabled = true;
            saveMenuItem.Enabled = true;
            copyMenuItem.Enabled = true;
            printMenuItem.Enabled = true;
            multiPrintMenuItem.Enabled = true;
            PreviewSurface.Enabled = true;
        }
        private Bitmap RenderImage(bool applySharpen, bool highQuality, bool addWatermark)
        {
            double scaleX, scaleY;
            Bitmap photo;
            Graphics graphics;
            try
            {
                if (!CanPrint())
                    return null;
                RenderRotated(highQuality, true);
                CalculateViewportPercent();
                CalculateViewportPixels();
                if (viewWidthPixels < viewHeightPixels)
                {
                    if (cropWidthCm < cropHeightCm)
                    {
                        scaleX = viewWidthPixels / (cropWidthCm * 10.0);
                        scaleY = viewHeightPixels / (cropHeightCm * 10.0);
                    }
                    else
                    {
                        scaleX = viewWidthPixels / (cropHeightCm * 10.0);
                        scaleY = viewHeightPixels / (cropWidthCm * 10.0);
                    }
                }
                else
                {
                    if (cropWidthCm > cropHeightCm)
                    {
                        scaleX = viewWidthPixels / (cropWidthCm * 10.0);
                        scaleY = viewHeightPixels / (cropHeightCm * 10.0);
                    }
                    else
                    {
                        scaleX = viewWidthPixels / (cropHeightCm * 10.0);
                        scaleY = viewHeightPixels / (cropWidthCm * 10.0);
                    }
                }
                if (ImageMode == 0 || ImageMode == 10)
                {
                    if (PassbildPro.Properties.Settings.Default.VerschnittPassbild != 0)
                    {
                        double Verschnitt = (double)PassbildPro.Properties.Settings.Default.VerschnittPassbild;
                        viewWidthPixels += scaleX * Verschnitt * 2;
                        viewHeightPixels += scaleY * Verschnitt * 2;
                        viewLeftPixels -= scaleX * Verschnitt;
                        viewRightPixels += scaleX * Verschnitt;
                        viewTopPixels -= scaleY * Verschnitt;
                        viewBottomPixels += scaleY * Verschnitt;
                    }
                }
                if (ImageMode != 0 && ImageMode != 10 && ImageMode != 8)
                {
                    if (PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild != 0)
                    {
                        double Verschnitt = (double)PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild;
                        viewWidthPixels += scaleX * Verschnitt * 2;
                        viewHeightPixels += scaleY * Verschnitt * 2;
                        viewLeftPixels -= scaleX * Verschnitt;
                        viewRightPixels += scaleX * Verschnitt;
                        viewTopPixels -= scaleY * Verschnitt;
                        viewBottomPixels += scaleY * Verschnitt;
                    }
                }
                photo = new Bitmap((int)viewWidthPixels, (int)viewHeightPixels);
                graphics = Graphics.FromImage(photo);
                if (highQuality)
                {
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                }
                else
                {
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                }
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                graphics.DrawImage(photoBox.Image, new Rectangle(0, 0, (int)viewWidthPixels, (int)viewHeightPixels), new Rectangle((int)viewLeftPixels, (int)viewTopPixels, (int)viewWidthPixels, (int)viewHeightPixels), GraphicsUnit.Pixel);
                if (addWatermark)
                    DrawWatermark(graphics, photo);
                if (FrameCheckBox.Checked && ImageMode != 0 && ImageMode != 10)
                {
                    float borderWidth;
                    int borderWidthPixels, halfBorder;
                    if (viewWidthPixels > viewHeightPixels)
                    {
                        borderWidth = (float)System.Math.Round(((double)(frameWidthUpDown.Value / 10)) * viewWidthPixels / ComputeCropScale());
                    }
                    else
                    {
                        borderWidth = (float)System.Math.Round(((double)(frameWidthUpDown.Value / 10)) * viewHeightPixels / ComputeCropScale());
                    }
                    borderWidthPixels = (int)borderWidth;
                    halfBorder = borderWidthPixels / 2;
                    using (Pen borderPen = new Pen(FramePanel.BackColor, borderWidth))
                    {
                        graphics.DrawRectangle(borderPen, new Rectangle(halfBorder - 1, halfBorder - 1, (int)viewWidthPixels - borderWidthPixels + 1, (int)viewHeightPixels - borderWidthPixels + 1));
                    }
                }
                graphics.Dispose();
                if (applySharpen && highQuality)
                {
                    if (SharpenMenuItem.Checked)
                    {
                        ImageFileWriter.Sharpen(photo, gridSpacing);
                    }
                    else
                    {
                        ImageFileWriter.Sharpen(photo, gridOffset);
                    }
                }
                return photo;
            }
            catch (System.Exception ex)
            {
                HandleError(ex);
            }
            return null;
        }
        private void CalculateViewportPercent()
        {
            try
            {
                double left;
                double right = 0;
                double top;
                double bottom = 0;
                viewWidthPercent = 0;
                viewHeightPercent = 0;
                viewLeftPercent = 0;
                viewRightPercent = 0;
                viewTopPercent = 0;
                viewBottomPercent = 0;
                left = photoBox.Location.X * -1;
                right = left + focusAnchor.Width;
                top = photoBox.Location.Y * -1;
                bottom = top + focusAnchor.Height;
                viewWidthPercent = (focusAnchor.Width * 100f) / photoBox.Width;
                viewHeightPercent = (focusAnchor.Height * 100f) / photoBox.Height;
                viewLeftPercent = (left * 100) / photoBox.Width;
                viewRightPercent = (right * 100) / photoBox.Width;
                viewTopPercent = (top * 100) / photoBox.Height;
                viewBottomPercent = (bottom * 100) / photoBox.Height;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return;
        }
        private void CalculateViewportPixels()
        {
            try
            {
                viewWidthPixels = 0;
                viewHeightPixels = 0;
                viewLeftPixels = 0;
                viewRightPixels = 0;
                viewTopPixels = 0;
                viewBottomPixels = 0;
                viewWidthPixels = (photoBox.Image.Width * viewWidthPercent) / 100;
                viewHeightPixels = (photoBox.Image.Height * viewHeightPercent) / 100;
                viewLeftPixels = (photoBox.Image.Width * viewLeftPercent) / 100;
                viewRightPixels = (photoBox.Image.Width * viewRightPercent) / 100;
                viewTopPixels = (photoBox.Image.Height * viewTopPercent) / 100;
                viewBottomPixels = (photoBox.Image.Height * viewBottomPercent) / 100;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            return;
        }
        private void SaveOverOpenedFile()
        {
            if (photoBox.Visible)
            {
                try
                {
                    Bitmap photo = RenderImage(true, true, true);
                    if (photo != null)
                    {
                        string filePath = OpenedFilePath;
                        string extension = Path.GetExtension(filePath);
                        this.Refresh();
                        this.Cursor = Cursors.WaitCursor;
                        float resolution = 0;
                        if (photo.Width > photo.Height)
                        {
                            photo.SetResolution((float)Math.Round(photo.Width / (ComputeCropScale() / 2.54), 0), (float)Math.Round(photo.Width / (ComputeCropScale() / 2.54), 0));
                        }
                        else
                        {
                            photo.SetResolution((float)Math.Round(photo.Height / (ComputeCropScale() / 2.54), 0), (float)Math.Round(photo.Height / (ComputeCropScale() / 2.54), 0));
                        }
                        resolution = 300f;
                        if (PassbildPro.Properties.Settings.Default.bBesteAufloesung)
                        {
                            bool found = false;
                            // The highest of the DPI menu's resolutions that the photo reaches.
                            for (int index = 11; index >= 0; index--)
                            {
                                float candidate = ScaleForIndex(index);
                                if (candidate <= photo.HorizontalResolution)
                                {
                                    resolution = candidate;
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                resolution = 50f;
                            }
                        }
                        else
                        {
                            resolution = ScaleForIndex(PassbildPro.Properties.Settings.Default.DPI);
                        }
                        int outputWidth = (int)Math.Round((double)((photo.Width * resolution) / photo.HorizontalResolution));
                        int outputHeight = (int)Math.Round((double)((photo.Height * resolution) / photo.VerticalResolution));
                        Bitmap output = new Bitmap(photo, new Size(outputWidth, outputHeight));
                        try
                        {
                            output = ApplyMetadata(output);
                        }
                        catch
                        {
                        }
                        output.SetResolution(resolution, resolution);
                        if (((extension.ToUpper() == StringDecoder.Decode("*ŉɒ͆")) || (extension.ToUpper() == StringDecoder.Decode("+Ŏɓ͇ц"))))
                        {
                            output.Save(filePath, this.imageEncoders[1], this.JpegQualityParams);
                        }
                        if (extension.ToUpper() == StringDecoder.Decode("*Łɏ͑"))
                        {
                            output.Save(filePath, ImageFormat.Bmp);
                        }
                        if (extension.ToUpper() == StringDecoder.Decode("*œɌ͆"))
                        {
                            output.Save(filePath, ImageFormat.Png);
                        }
                        if ((extension.ToUpper() == StringDecoder.Decode("+ŐɊ̈́ч")) || (extension.ToUpper() == StringDecoder.Decode("*ŗɋ͇")))
                        {
                            output.Save(filePath, ImageFormat.Tiff);
                        }
                        this.isModified = true;
                        output.Dispose();
                        this.Cursor = Cursors.Default;
                        photo.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
            }
            focusAnchor.Focus();
            return;
        }
        private void UpdateToolsPanelHeight()
        {
            if ((presetGroupBox.Visible == false))
            {
                toolsSpacer.Height = 4;
                // Minimieren
                toolsPanel.Height = 65;
            }
            else
            {
                toolsSpacer.Height = 7;
                // Maximieren
                toolsPanel.Height = 128;
            }
        }
        /// <summary>
        /// Zeichnet ohne Lizenz das DEMO-Zeichen auf das Foto (Druck, Speichern, Kopie und Passbild Drucker).
        /// </summary>
        private void DrawWatermark(Graphics graphics, Bitmap photo)
        {
            bool isDemo = false;
            try
            {
                isDemo = !isLicensed;
            }
            catch { }
            if (isDemo)
            {
                int photoWidth = photo.Width;
                int photoHeight = photo.Height;
                float fontSize = photoWidth * 0.07F;
                using (Font Schrift = new Font(StringDecoder.Decode("DŶɪͣѭ"), fontSize, System.Drawing.FontStyle.Bold))
                {
                    using (var brush = new SolidBrush(Color.BlueViolet))
                    {
                        StringFormat format = new StringFormat();
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Center;
                        Rectangle area = new Rectangle(0, 0, photoWidth, photoHeight);
                        graphics.DrawString("demo".ToUpper(), Schrift, brush, area, format);
                    }
                }
            }
        }
        private Bitmap RenderImage(bool applySharpen, bool highQuality)
        {
            return RenderImage(applySharpen, highQuality, false);
        }
        private Bitmap RenderOutputImage(bool addWatermark)
        {
            return RenderImage(true, true, addWatermark);
        }
        private void OnPrepareSheet(object sender, System.EventArgs e)
        {
            PrepareSheet();
        }
    }
}
