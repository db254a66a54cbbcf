using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ImageEditor
{
    public class MainForm : Form
    {
        Bitmap targetImage;
        Bitmap sourceImage;
        Bitmap previewBase;
        Image originalThumbnail;
        Image workingThumbnail;
        Bitmap previewResult;

        private PictureBox originalPictureBox;
        private PictureBox previewPictureBox;
        private Label originalLabel;
        private TrackBar brightnessTrackBar;
        private Label brightnessLabel;
        private TrackBar contrastTrackBar;
        private TrackBar redTrackBar;
        private Label contrastLabel;
        private Label redLabel;
        private Label previewLabel;
        private TrackBar greenTrackBar;
        private TrackBar blueTrackBar;
        private Label greenLabel;
        private Label blueLabel;
        private CheckBox effectCheckBox;
        private Label brightnessValueLabel;
        private Label contrastValueLabel;
        private Label redValueLabel;
        private Label greenValueLabel;
        private Label blueValueLabel;
        private ImageButton cancelButton;
        private ImageButton okButton;
        private ProgressBar progressBar;
        private Label sharpnessLabel;
        private TrackBar sharpnessTrackBar;
        private Label sharpnessValueLabel;
        private BackgroundWorker sharpnessWorker;
        private BackgroundWorker sharpnessReleaseWorker;
        private PictureBox brightnessIcon;
        private PictureBox contrastIcon;
        private PictureBox sharpnessIcon;
        private PictureBox redIcon;
        private PictureBox greenIcon;
        private PictureBox blueIcon;

        private TableLayoutPanel mainLayout;
        private Panel imagePanel;
        private TableLayoutPanel imageLayout;
        private Panel controlPanel;

        int[] colorTable = new int[256];
        int sharpness = 0;
        int green = 0;
        int red = 0;
        int blue = 0;
        int contrast = 0;
        int brightness = 0;
        bool effectEnabled = false;

        public MainForm()
        {
            InitializeComponent();

            this.Size = new Size((this.mainLayout.Size.Width + (this.Size.Width - this.ClientSize.Width)), (this.mainLayout.Size.Height + (this.Size.Height - this.ClientSize.Height)));

            int screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            if (this.Height > screenHeight - MiscHelpers.Limit)
            {
                this.Height = screenHeight - MiscHelpers.Limit;

                this.StartPosition = FormStartPosition.CenterParent;
            }
        }

        public void SetImages(Bitmap source, Bitmap target)
        {
            this.sourceImage = source;
            this.targetImage = target;

            this.originalPictureBox.Image = source.GetThumbnailImage(400, source.Height * 400 / source.Width, null, IntPtr.Zero);
            this.previewBase = (Bitmap)source.GetThumbnailImage(400, source.Height * 400 / source.Width, null, IntPtr.Zero);
        }

        private void FormShown(object sender, EventArgs e)
        {
            int screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            if (this.Height > screenHeight - MiscHelpers.Limit) this.Height = screenHeight - MiscHelpers.Limit;

            effectCheckBox.Checked = false;

            originalThumbnail = (Bitmap)originalPictureBox.Image.Clone();
            workingThumbnail = (Bitmap)originalPictureBox.Image.Clone();

            brightnessTrackBar.Value = 0;
            contrastTrackBar.Value = 10000;

            sharpnessTrackBar.Value = 0;

            redTrackBar.Value = 0;
            greenTrackBar.Value = 0;
            blueTrackBar.Value = 0;
            UpdateContrastLabel();
            UpdateSharpnessLabel();

            brightnessValueLabel.Text = Convert.ToString(brightnessTrackBar.Value);

            redValueLabel.Text = Convert.ToString((int)redTrackBar.Value);
            greenValueLabel.Text = Convert.ToString((int)greenTrackBar.Value);
            blueValueLabel.Text = Convert.ToString((int)blueTrackBar.Value);

            UpdatePreview();
        }

        private Bitmap AdjustBrightness(Bitmap bitmap, int value)
        {
            return ImageFileWriter.AdjustBrightness(bitmap, value);
        }

        private Bitmap AdjustContrast(Bitmap bitmap, int value)
        {
            double factor = ((double)value) / 10000;
            return ImageFileWriter.AdjustContrast(bitmap, factor);
        }

        public Bitmap ApplyColorShift(Bitmap bitmap, int redShift, int greenShift, int blueShift)
        {
            return ImageFileWriter.ShiftColors(bitmap, redShift, greenShift, blueShift);
        }

        public Bitmap ApplyEffect(Bitmap bitmap)
        {
            return ImageFileWriter.ApplyEffect(bitmap);
        }

        private void BrightnessChanged(object sender, EventArgs e)
        {
            brightness = brightnessTrackBar.Value;
            UpdatePreview();

            brightnessValueLabel.Text = Convert.ToString(brightness);
        }

        private void ContrastChanged(object sender, EventArgs e)
        {
            contrast = contrastTrackBar.Value;
            UpdatePreview();
            UpdateContrastLabel();
        }

        private void UpdateContrastLabel()
        {

            if (contrastTrackBar.Value > 50)
            {
                contrastValueLabel.Text = Convert.ToString(Math.Round(((double)contrastTrackBar.Value - 10000) / 50));
            }

            if (contrastTrackBar.Value < 50)
            {
                contrastValueLabel.Text = Convert.ToString((double)-1 * Math.Round(((double)contrastTrackBar.Value - 10000) / 50));
            }

            if (contrastTrackBar.Value == 50)
            {
                contrastValueLabel.Text = StringDecoder.Decode("");
            }
        }

        private void UpdateSharpnessLabel()
        {
            sharpnessValueLabel.Text = Convert.ToString(sharpnessTrackBar.Value);
        }

        private void RedChanged(object sender, EventArgs e)
        {
            red = redTrackBar.Value;
            redValueLabel.Text = Convert.ToString(redTrackBar.Value);
            UpdatePreview();
        }

        private void GreenChanged(object sender, EventArgs e)
        {
            green = greenTrackBar.Value;
            greenValueLabel.Text = Convert.ToString(greenTrackBar.Value);
            UpdatePreview();
        }

        private void BlueChanged(object sender, EventArgs e)
        {
            blue = blueTrackBar.Value;
            blueValueLabel.Text = Convert.ToString(blueTrackBar.Value);
            UpdatePreview();
        }

        private void EffectCheckedChanged(object sender, EventArgs e)
        {
            effectEnabled = effectCheckBox.Checked;

            if (effectCheckBox.Checked == true)
            {
                blueTrackBar.Value = 0;
                redTrackBar.Value = 0;
                greenTrackBar.Value = 0;
                workingThumbnail = this.ApplyEffect((Bitmap)originalThumbnail.Clone());
            }
            else
            {
                workingThumbnail = (Bitmap)originalThumbnail.Clone();
            }

            this.UpdatePreview();
        }

        private void UpdatePreview()
        {
            Bitmap left = (Bitmap)previewBase.Clone();
            if (effectCheckBox.Checked)
            {
                left = this.ApplyEffect((Bitmap)left.Clone());
            }
            if ((redTrackBar.Value != 0) || (greenTrackBar.Value != 0) || (blueTrackBar.Value != 0))
            {
                left = this.ApplyColorShift(left, redTrackBar.Value, greenTrackBar.Value, blueTrackBar.Value);
            }
            if (brightnessTrackBar.Value != 0)
            {
                left = this.AdjustBrightness(left, brightnessTrackBar.Value);
            }
            if (contrastTrackBar.Value != 0)
            {
                left = this.AdjustContrast(left, contrastTrackBar.Value);
            }
            this.previewPictureBox.Image = left;
        }

        private void RenderPreview()
        {
            try
            {
                if (sharpness != 0)
                {
                    previewResult = (Bitmap)sourceImage.Clone();
                }
                else
                {
                    previewResult = (Bitmap)workingThumbnail.Clone();
                }

                if (sharpness > 0)
                {
                    for (int i = 0; i < sharpness; i++)
                    {
                        previewResult = ImageFileWriter.Sharpen(previewResult, 60);
                    }
                }

                if (sharpness < 0)
                {
                    for (int i = 0; i < (sharpness * -1); i++)
                    {
                        previewResult = ImageFileWriter.Blur(previewResult, 1);
                    }
                }

                previewResult = (Bitmap)previewResult.GetThumbnailImage(400, previewResult.Height * 400 / previewResult.Width, null, IntPtr.Zero);
                previewBase = (Bitmap)previewResult.Clone();

                if (effectCheckBox.Checked)
                {
                    previewResult = this.ApplyEffect((Bitmap)previewResult.Clone());
                }

                if ((red != 0) || (green != 0) || (blue != 0))
                {
                    previewResult = ApplyColorShift(previewResult, red, green, blue);
                }
                if (brightness != 0)
                {
                    previewResult = AdjustBrightness(previewResult, brightness);
                }
                if (contrast != 0)
                {
                    previewResult = AdjustContrast(previewResult, contrast);
                }

            }
            catch { }
        }

        private void ProcessFullImage(Bitmap bitmap)
        {
            bitmap = AdjustContrast(bitmap, contrastTrackBar.Value);
            progressBar.Value = 20;
            progressBar.Refresh();

            if (sharpnessTrackBar.Value > 0)
            {
                for (int i = 0; i < sharpnessTrackBar.Value; i++)
                {
                    bitmap = ImageFileWriter.Sharpen(bitmap, 60);
                }
            }

            if (sharpnessTrackBar.Value < 0)
            {
                for (int i = 0; i < (sharpnessTrackBar.Value * -1); i++)
                {
                    bitmap = ImageFileWriter.Blur(bitmap, 1);
                }
            }

            progressBar.Value = 40;
            progressBar.Refresh();
            bitmap = ApplyColorShift(bitmap, redTrackBar.Value, greenTrackBar.Value, blueTrackBar.Value);
            progressBar.Value = 80;
            progressBar.Refresh();
            bitmap = AdjustBrightness(bitmap, brightnessTrackBar.Value);
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OkClicked(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            Launcher.MainFormInstance.SaveUndoState();

            progressBar.Value = 0;
            progressBar.Maximum = 100;
            progressBar.Visible = true;
            progressBar.Refresh();

            if (effectCheckBox.Checked) targetImage = this.ApplyEffect(targetImage);

            ProcessFullImage(targetImage);

            Close();

            progressBar.Visible = false;
            this.Cursor = Cursors.Default;
        }

        private void SharpnessChanged(object sender, EventArgs e)
        {
            try
            {
                sharpness = sharpnessTrackBar.Value;
                UpdateSharpnessLabel();
                if (!sharpnessWorker.IsBusy)
                {
                    sharpnessWorker.RunWorkerAsync();
                }
            }
            catch { }
        }

        private void SharpnessWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            RenderPreview();
        }

        private void SharpnessWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.BeginInvoke(new MethodInvoker(this.ShowPreviewResult));
            }
            catch { }
        }

        private void SharpnessMouseUp(object sender, MouseEventArgs e)
        {
            if (!sharpnessReleaseWorker.IsBusy)
            {
                sharpnessReleaseWorker.RunWorkerAsync();
            }
        }

        private void ReleaseWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            RenderPreview();
        }

        private void ReleaseWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            previewPictureBox.Image = previewResult;
        }

        private void ValueLabelPaint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.White, 1))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            }
        }

        private void FormLocationChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void FormClosingHandler(object sender, FormClosingEventArgs e)
        {
            if (sourceImage != null) sourceImage.Dispose();
            if (previewBase != null) previewBase.Dispose();
            if (originalThumbnail != null) originalThumbnail.Dispose();
            if (workingThumbnail != null) workingThumbnail.Dispose();
            GC.Collect();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.originalLabel = new System.Windows.Forms.Label();
            this.brightnessTrackBar = new System.Windows.Forms.TrackBar();
            this.brightnessLabel = new System.Windows.Forms.Label();
            this.contrastTrackBar = new System.Windows.Forms.TrackBar();
            this.redTrackBar = new System.Windows.Forms.TrackBar();
            this.contrastLabel = new System.Windows.Forms.Label();
            this.redLabel = new System.Windows.Forms.Label();
            this.previewLabel = new System.Windows.Forms.Label();
            this.greenTrackBar = new System.Windows.Forms.TrackBar();
            this.blueTrackBar = new System.Windows.Forms.TrackBar();
            this.greenLabel = new System.Windows.Forms.Label();
            this.blueLabel = new System.Windows.Forms.Label();
            this.effectCheckBox = new System.Windows.Forms.CheckBox();
            this.brightnessValueLabel = new System.Windows.Forms.Label();
            this.contrastValueLabel = new System.Windows.Forms.Label();
            this.redValueLabel = new System.Windows.Forms.Label();
            this.greenValueLabel = new System.Windows.Forms.Label();
            this.blueValueLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.sharpnessLabel = new System.Windows.Forms.Label();
            this.sharpnessTrackBar = new System.Windows.Forms.TrackBar();
            this.sharpnessValueLabel = new System.Windows.Forms.Label();
            this.sharpnessWorker = new System.ComponentModel.BackgroundWorker();
            this.sharpnessReleaseWorker = new System.ComponentModel.BackgroundWorker();
            this.blueIcon = new System.Windows.Forms.PictureBox();
            this.greenIcon = new System.Windows.Forms.PictureBox();
            this.redIcon = new System.Windows.Forms.PictureBox();
            this.sharpnessIcon = new System.Windows.Forms.PictureBox();
            this.contrastIcon = new System.Windows.Forms.PictureBox();
            this.brightnessIcon = new System.Windows.Forms.PictureBox();
            this.okButton = new ImageEditor.ImageButton();
            this.cancelButton = new ImageEditor.ImageButton();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.originalPictureBox = new System.Windows.Forms.PictureBox();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.imagePanel = new System.Windows.Forms.Panel();
            this.imageLayout = new System.Windows.Forms.TableLayoutPanel();
            this.controlPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharpnessTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharpnessIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalPictureBox)).BeginInit();
            this.mainLayout.SuspendLayout();
            this.imagePanel.SuspendLayout();
            this.imageLayout.SuspendLayout();
            this.controlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // originalLabel
            // 
            this.originalLabel.AutoSize = true;
            this.originalLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.originalLabel.ForeColor = System.Drawing.Color.White;
            this.originalLabel.Location = new System.Drawing.Point(6, 0);
            this.originalLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.originalLabel.Name = StringDecoder.Decode("");
            this.originalLabel.Size = new System.Drawing.Size(225, 38);
            this.originalLabel.TabIndex = 2;
            this.originalLabel.Text = StringDecoder.Decode("");
            // 
            // brightnessTrackBar
            // 
            this.brightnessTrackBar.AutoSize = false;
            this.brightnessTrackBar.LargeChange = 1;
            this.brightnessTrackBar.Location = new System.Drawing.Point(270, 19);
            this.brightnessTrackBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.brightnessTrackBar.Maximum = 100;
            this.brightnessTrackBar.Minimum = -100;
            this.brightnessTrackBar.Name = StringDecoder.Decode("");
            this.brightnessTrackBar.Size = new System.Drawing.Size(966, 87);
            this.brightnessTrackBar.TabIndex = 4;
            this.brightnessTrackBar.TickFrequency = 10;
            this.brightnessTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.brightnessTrackBar.ValueChanged += new System.EventHandler(this.BrightnessChanged);
            // 
            // brightnessLabel
            // 
            this.brightnessLabel.AutoSize = true;
            this.brightnessLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.brightnessLabel.ForeColor = System.Drawing.Color.White;
            this.brightnessLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.brightnessLabel.Location = new System.Drawing.Point(76, 25);
            this.brightnessLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.brightnessLabel.Name = StringDecoder.Decode("");
            this.brightnessLabel.Size = new System.Drawing.Size(201, 38);
            this.brightnessLabel.TabIndex = 5;
            this.brightnessLabel.Text = StringDecoder.Decode("");
            // 
            // contrastTrackBar
            // 
            this.contrastTrackBar.AutoSize = false;
            this.contrastTrackBar.LargeChange = 1;
            this.contrastTrackBar.Location = new System.Drawing.Point(270, 108);
            this.contrastTrackBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.contrastTrackBar.Maximum = 15000;
            this.contrastTrackBar.Minimum = 5000;
            this.contrastTrackBar.Name = StringDecoder.Decode("");
            this.contrastTrackBar.Size = new System.Drawing.Size(966, 58);
            this.contrastTrackBar.TabIndex = 6;
            this.contrastTrackBar.TickFrequency = 500;
            this.contrastTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.contrastTrackBar.Value = 10000;
            this.contrastTrackBar.ValueChanged += new System.EventHandler(this.ContrastChanged);
            // 
            // redTrackBar
            // 
            this.redTrackBar.AutoSize = false;
            this.redTrackBar.LargeChange = 1;
            this.redTrackBar.Location = new System.Drawing.Point(270, 273);
            this.redTrackBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.redTrackBar.Maximum = 255;
            this.redTrackBar.Minimum = -255;
            this.redTrackBar.Name = StringDecoder.Decode("");
            this.redTrackBar.Size = new System.Drawing.Size(966, 58);
            this.redTrackBar.TabIndex = 8;
            this.redTrackBar.TickFrequency = 16;
            this.redTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.redTrackBar.ValueChanged += new System.EventHandler(this.RedChanged);
            // 
            // contrastLabel
            // 
            this.contrastLabel.AutoSize = true;
            this.contrastLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.contrastLabel.ForeColor = System.Drawing.Color.White;
            this.contrastLabel.Location = new System.Drawing.Point(76, 108);
            this.contrastLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.contrastLabel.Name = StringDecoder.Decode("");
            this.contrastLabel.Size = new System.Drawing.Size(186, 38);
            this.contrastLabel.TabIndex = 13;
            this.contrastLabel.Text = StringDecoder.Decode("");
            // 
            // redLabel
            // 
            this.redLabel.AutoSize = true;
            this.redLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.redLabel.ForeColor = System.Drawing.Color.White;
            this.redLabel.Location = new System.Drawing.Point(76, 273);
            this.redLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.redLabel.Name = StringDecoder.Decode("");
            this.redLabel.Size = new System.Drawing.Size(201, 38);
            this.redLabel.TabIndex = 14;
            this.redLabel.Text = StringDecoder.Decode("");
            // 
            // previewLabel
            // 
            this.previewLabel.AutoSize = true;
            this.previewLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.previewLabel.ForeColor = System.Drawing.Color.White;
            this.previewLabel.Location = new System.Drawing.Point(762, 0);
            this.previewLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.previewLabel.Name = StringDecoder.Decode("");
            this.previewLabel.Size = new System.Drawing.Size(250, 38);
            this.previewLabel.TabIndex = 15;
            this.previewLabel.Text = StringDecoder.Decode("");
            // 
            // greenTrackBar
            // 
            this.greenTrackBar.AutoSize = false;
            this.greenTrackBar.LargeChange = 1;
            this.greenTrackBar.Location = new System.Drawing.Point(270, 356);
            this.greenTrackBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.greenTrackBar.Maximum = 255;
            this.greenTrackBar.Minimum = -255;
            this.greenTrackBar.Name = StringDecoder.Decode("");
            this.greenTrackBar.Size = new System.Drawing.Size(966, 58);
            this.greenTrackBar.TabIndex = 16;
            this.greenTrackBar.TickFrequency = 20;
            this.greenTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.greenTrackBar.ValueChanged += new System.EventHandler(this.GreenChanged);
            // 
            // blueTrackBar
            // 
            this.blueTrackBar.AutoSize = false;
            this.blueTrackBar.LargeChange = 1;
            this.blueTrackBar.Location = new System.Drawing.Point(270, 438);
            this.blueTrackBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.blueTrackBar.Maximum = 255;
            this.blueTrackBar.Minimum = -255;
            this.blueTrackBar.Name = StringDecoder.Decode("");
            this.blueTrackBar.Size = new System.Drawing.Size(966, 58);
            this.blueTrackBar.TabIndex = 17;
            this.blueTrackBar.TickFrequency = 20;
            this.blueTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.blueTrackBar.ValueChanged += new System.EventHandler(this.BlueChanged);
            // 
            // greenLabel
            // 
            this.greenLabel.AutoSize = true;
            this.greenLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.greenLabel.ForeColor = System.Drawing.Color.White;
            this.greenLabel.Location = new System.Drawing.Point(76, 356);
            this.greenLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.greenLabel.Name = StringDecoder.Decode("");
            this.greenLabel.Size = new System.Drawing.Size(202, 38);
            this.greenLabel.TabIndex = 19;
            this.greenLabel.Text = StringDecoder.Decode("");
            // 
            // blueLabel
            // 
            this.blueLabel.AutoSize = true;
            this.blueLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.blueLabel.ForeColor = System.Drawing.Color.White;
            this.blueLabel.Location = new System.Drawing.Point(76, 438);
            this.blueLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.blueLabel.Name = StringDecoder.Decode("");
            this.blueLabel.Size = new System.Drawing.Size(200, 38);
            this.blueLabel.TabIndex = 20;
            this.blueLabel.Text = StringDecoder.Decode("");
            // 
            // effectCheckBox
            // 
            this.effectCheckBox.AutoSize = true;
            this.effectCheckBox.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.effectCheckBox.ForeColor = System.Drawing.Color.White;
            this.effectCheckBox.Location = new System.Drawing.Point(26, 521);
            this.effectCheckBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.effectCheckBox.Name = StringDecoder.Decode("");
            this.effectCheckBox.Size = new System.Drawing.Size(271, 42);
            this.effectCheckBox.TabIndex = 21;
            this.effectCheckBox.Text = StringDecoder.Decode("");
            this.effectCheckBox.UseVisualStyleBackColor = true;
            this.effectCheckBox.CheckedChanged += new System.EventHandler(this.EffectCheckedChanged);
            // 
            // brightnessValueLabel
            // 
            this.brightnessValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.brightnessValueLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 16F,
                                                   System.Drawing.FontStyle.Regular,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.brightnessValueLabel.ForeColor = System.Drawing.Color.White;
            this.brightnessValueLabel.Location = new System.Drawing.Point(1248, 19);
            this.brightnessValueLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.brightnessValueLabel.Name = StringDecoder.Decode("");
            this.brightnessValueLabel.Size = new System.Drawing.Size(248, 56);
            this.brightnessValueLabel.TabIndex = 22;
            this.brightnessValueLabel.Text = StringDecoder.Decode("");
            this.brightnessValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.brightnessValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabelPaint);
            // 
            // contrastValueLabel
            // 
            this.contrastValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contrastValueLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 16F,
                                                   System.Drawing.FontStyle.Regular,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.contrastValueLabel.ForeColor = System.Drawing.Color.White;
            this.contrastValueLabel.Location = new System.Drawing.Point(1248, 108);
            this.contrastValueLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.contrastValueLabel.Name = StringDecoder.Decode("");
            this.contrastValueLabel.Size = new System.Drawing.Size(248, 56);
            this.contrastValueLabel.TabIndex = 23;
            this.contrastValueLabel.Text = StringDecoder.Decode("");
            this.contrastValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.contrastValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabelPaint);
            // 
            // redValueLabel
            // 
            this.redValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.redValueLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 16F,
                                                   System.Drawing.FontStyle.Regular,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.redValueLabel.ForeColor = System.Drawing.Color.White;
            this.redValueLabel.Location = new System.Drawing.Point(1248, 273);
            this.redValueLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.redValueLabel.Name = StringDecoder.Decode("");
            this.redValueLabel.Size = new System.Drawing.Size(248, 56);
            this.redValueLabel.TabIndex = 24;
            this.redValueLabel.Text = StringDecoder.Decode("");
            this.redValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.redValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabelPaint);
            // 
            // greenValueLabel
            // 
            this.greenValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.greenValueLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 16F,
                                                   System.Drawing.FontStyle.Regular,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.greenValueLabel.ForeColor = System.Drawing.Color.White;
            this.greenValueLabel.Location = new System.Drawing.Point(1248, 356);
            this.greenValueLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.greenValueLabel.Name = StringDecoder.Decode("");
            this.greenValueLabel.Size = new System.Drawing.Size(248, 56);
            this.greenValueLabel.TabIndex = 25;
            this.greenValueLabel.Text = StringDecoder.Decode("");
            this.greenValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.greenValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabelPaint);
            // 
            // blueValueLabel
            // 
            this.blueValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.blueValueLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 16F,
                                                   System.Drawing.FontStyle.Regular,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.blueValueLabel.ForeColor = System.Drawing.Color.White;
            this.blueValueLabel.Location = new System.Drawing.Point(1248, 438);
            this.blueValueLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.blueValueLabel.Name = StringDecoder.Decode("");
            this.blueValueLabel.Size = new System.Drawing.Size(248, 56);
            this.blueValueLabel.TabIndex = 26;
            this.blueValueLabel.Text = StringDecoder.Decode("");
            this.blueValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.blueValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabelPaint);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(314, 519);
            this.progressBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.progressBar.Name = StringDecoder.Decode("");
            this.progressBar.Size = new System.Drawing.Size(642, 44);
            this.progressBar.TabIndex = 29;
            this.progressBar.Visible = false;
            // 
            // sharpnessLabel
            // 
            this.sharpnessLabel.AutoSize = true;
            this.sharpnessLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 12F,
                                                   System.Drawing.FontStyle.Bold,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.sharpnessLabel.ForeColor = System.Drawing.Color.White;
            this.sharpnessLabel.Location = new System.Drawing.Point(76, 190);
            this.sharpnessLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.sharpnessLabel.Name = StringDecoder.Decode("");
            this.sharpnessLabel.Size = new System.Drawing.Size(167, 38);
            this.sharpnessLabel.TabIndex = 31;
            this.sharpnessLabel.Text = StringDecoder.Decode("");
            // 
            // sharpnessTrackBar
            // 
            this.sharpnessTrackBar.AutoSize = false;
            this.sharpnessTrackBar.LargeChange = 1;
            this.sharpnessTrackBar.Location = new System.Drawing.Point(270, 190);
            this.sharpnessTrackBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.sharpnessTrackBar.Minimum = -10;
            this.sharpnessTrackBar.Name = StringDecoder.Decode("");
            this.sharpnessTrackBar.Size = new System.Drawing.Size(966, 58);
            this.sharpnessTrackBar.TabIndex = 30;
            this.sharpnessTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sharpnessTrackBar.ValueChanged += new System.EventHandler(this.SharpnessChanged);
            this.sharpnessTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SharpnessMouseUp);
            // 
            // sharpnessValueLabel
            // 
            this.sharpnessValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sharpnessValueLabel.Font = new System.Drawing.Font(StringDecoder.Decode(""), 16F,
                                                   System.Drawing.FontStyle.Regular,
                                                   System.Drawing.GraphicsUnit.Point,
                                                   ((byte)(0)));
            this.sharpnessValueLabel.ForeColor = System.Drawing.Color.White;
            this.sharpnessValueLabel.Location = new System.Drawing.Point(1250, 190);
            this.sharpnessValueLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.sharpnessValueLabel.Name = StringDecoder.Decode("");
            this.sharpnessValueLabel.Size = new System.Drawing.Size(248, 56);
            this.sharpnessValueLabel.TabIndex = 32;
            this.sharpnessValueLabel.Text = StringDecoder.Decode("");
            this.sharpnessValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sharpnessValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabelPaint);
            // 
            // sharpnessWorker
            // 
            this.sharpnessWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SharpnessWorkerDoWork);
            this.sharpnessWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SharpnessWorkerCompleted);
            // 
            // sharpnessReleaseWorker
            // 
            this.sharpnessReleaseWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReleaseWorkerDoWork);
            this.sharpnessReleaseWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ReleaseWorkerCompleted);
            // 
            // blueIcon
            // 
            this.blueIcon.Image = global::PassbildPro.Properties.Resources.Farbe_Blau;
            this.blueIcon.Location = new System.Drawing.Point(10, 427);
            this.blueIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.blueIcon.Name = StringDecoder.Decode("");
            this.blueIcon.Size = new System.Drawing.Size(62, 60);
            this.blueIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.blueIcon.TabIndex = 38;
            this.blueIcon.TabStop = false;
            // 
            // greenIcon
            // 
            this.greenIcon.Image = global::PassbildPro.Properties.Resources.Farbe_Gruen;
            this.greenIcon.Location = new System.Drawing.Point(10, 344);
            this.greenIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.greenIcon.Name = StringDecoder.Decode("");
            this.greenIcon.Size = new System.Drawing.Size(62, 60);
            this.greenIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.greenIcon.TabIndex = 37;
            this.greenIcon.TabStop = false;
            // 
            // redIcon
            // 
            this.redIcon.Image = global::PassbildPro.Properties.Resources.Farbe_Rot;
            this.redIcon.Location = new System.Drawing.Point(10, 262);
            this.redIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.redIcon.Name = StringDecoder.Decode("");
            this.redIcon.Size = new System.Drawing.Size(62, 60);
            this.redIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redIcon.TabIndex = 36;
            this.redIcon.TabStop = false;
            // 
            // sharpnessIcon
            // 
            this.sharpnessIcon.Image = global::PassbildPro.Properties.Resources.Scharf;
            this.sharpnessIcon.Location = new System.Drawing.Point(10, 179);
            this.sharpnessIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.sharpnessIcon.Name = StringDecoder.Decode("");
            this.sharpnessIcon.Size = new System.Drawing.Size(62, 60);
            this.sharpnessIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.sharpnessIcon.TabIndex = 35;
            this.sharpnessIcon.TabStop = false;
            // 
            // contrastIcon
            // 
            this.contrastIcon.Image = global::PassbildPro.Properties.Resources.Kontrast;
            this.contrastIcon.Location = new System.Drawing.Point(10, 96);
            this.contrastIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.contrastIcon.Name = StringDecoder.Decode("");
            this.contrastIcon.Size = new System.Drawing.Size(62, 60);
            this.contrastIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.contrastIcon.TabIndex = 34;
            this.contrastIcon.TabStop = false;
            // 
            // brightnessIcon
            // 
            this.brightnessIcon.Image = global::PassbildPro.Properties.Resources.Helligkeit;
            this.brightnessIcon.Location = new System.Drawing.Point(10, 13);
            this.brightnessIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.brightnessIcon.Name = StringDecoder.Decode("");
            this.brightnessIcon.Size = new System.Drawing.Size(62, 60);
            this.brightnessIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.brightnessIcon.TabIndex = 33;
            this.brightnessIcon.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.White;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.okButton.Image = global::PassbildPro.Properties.Resources.OK_klein;
            this.okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.okButton.Location = new System.Drawing.Point(1250, 513);
            this.okButton.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.okButton.Name = StringDecoder.Decode("");
            this.okButton.Size = new System.Drawing.Size(250, 58);
            this.okButton.TabIndex = 28;
            this.okButton.Text = StringDecoder.Decode("");
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Image = global::PassbildPro.Properties.Resources.NOK_klein;
            this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cancelButton.Location = new System.Drawing.Point(984, 513);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cancelButton.Name = StringDecoder.Decode("");
            this.cancelButton.Size = new System.Drawing.Size(250, 58);
            this.cancelButton.TabIndex = 27;
            this.cancelButton.Text = StringDecoder.Decode("");
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelClicked);
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.BackColor = System.Drawing.Color.White;
            this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPictureBox.Location = new System.Drawing.Point(762, 44);
            this.previewPictureBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.previewPictureBox.Name = StringDecoder.Decode("");
            this.previewPictureBox.Size = new System.Drawing.Size(744, 600);
            this.previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewPictureBox.TabIndex = 1;
            this.previewPictureBox.TabStop = false;
            // 
            // originalPictureBox
            // 
            this.originalPictureBox.BackColor = System.Drawing.Color.White;
            this.originalPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.originalPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.originalPictureBox.Location = new System.Drawing.Point(6, 44);
            this.originalPictureBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.originalPictureBox.Name = StringDecoder.Decode("");
            this.originalPictureBox.Size = new System.Drawing.Size(744, 600);
            this.originalPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.originalPictureBox.TabIndex = 0;
            this.originalPictureBox.TabStop = false;
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                           100F));
            this.mainLayout.Controls.Add(this.imagePanel, 0, 0);
            this.mainLayout.Controls.Add(this.controlPanel, 0, 1);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.mainLayout.Name = StringDecoder.Decode("");
            this.mainLayout.RowCount = 2;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 596F));
            this.mainLayout.Size = new System.Drawing.Size(1524, 1258);
            this.mainLayout.TabIndex = 39;
            // 
            // imagePanel
            // 
            this.imagePanel.Controls.Add(this.imageLayout);
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePanel.Location = new System.Drawing.Point(6, 6);
            this.imagePanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.imagePanel.Name = StringDecoder.Decode("");
            this.imagePanel.Size = new System.Drawing.Size(1512, 650);
            this.imagePanel.TabIndex = 0;
            // 
            // imageLayout
            // 
            this.imageLayout.ColumnCount = 2;
            this.imageLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                           50F));
            this.imageLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                           50F));
            this.imageLayout.Controls.Add(this.originalLabel, 0, 0);
            this.imageLayout.Controls.Add(this.originalPictureBox, 0, 1);
            this.imageLayout.Controls.Add(this.previewLabel, 1, 0);
            this.imageLayout.Controls.Add(this.previewPictureBox, 1, 1);
            this.imageLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageLayout.Location = new System.Drawing.Point(0, 0);
            this.imageLayout.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.imageLayout.Name = StringDecoder.Decode("");
            this.imageLayout.RowCount = 2;
            this.imageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.imageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.imageLayout.Size = new System.Drawing.Size(1512, 650);
            this.imageLayout.TabIndex = 16;
            // 
            // controlPanel
            // 
            this.controlPanel.Controls.Add(this.brightnessLabel);
            this.controlPanel.Controls.Add(this.blueIcon);
            this.controlPanel.Controls.Add(this.brightnessTrackBar);
            this.controlPanel.Controls.Add(this.greenIcon);
            this.controlPanel.Controls.Add(this.contrastTrackBar);
            this.controlPanel.Controls.Add(this.redIcon);
            this.controlPanel.Controls.Add(this.redTrackBar);
            this.controlPanel.Controls.Add(this.sharpnessIcon);
            this.controlPanel.Controls.Add(this.contrastLabel);
            this.controlPanel.Controls.Add(this.contrastIcon);
            this.controlPanel.Controls.Add(this.redLabel);
            this.controlPanel.Controls.Add(this.brightnessIcon);
            this.controlPanel.Controls.Add(this.greenTrackBar);
            this.controlPanel.Controls.Add(this.sharpnessValueLabel);
            this.controlPanel.Controls.Add(this.blueTrackBar);
            this.controlPanel.Controls.Add(this.sharpnessLabel);
            this.controlPanel.Controls.Add(this.greenLabel);
            this.controlPanel.Controls.Add(this.sharpnessTrackBar);
            this.controlPanel.Controls.Add(this.blueLabel);
            this.controlPanel.Controls.Add(this.progressBar);
            this.controlPanel.Controls.Add(this.effectCheckBox);
            this.controlPanel.Controls.Add(this.okButton);
            this.controlPanel.Controls.Add(this.brightnessValueLabel);
            this.controlPanel.Controls.Add(this.cancelButton);
            this.controlPanel.Controls.Add(this.contrastValueLabel);
            this.controlPanel.Controls.Add(this.blueValueLabel);
            this.controlPanel.Controls.Add(this.redValueLabel);
            this.controlPanel.Controls.Add(this.greenValueLabel);
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(6, 668);
            this.controlPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.controlPanel.Name = StringDecoder.Decode("");
            this.controlPanel.Size = new System.Drawing.Size(1512, 584);
            this.controlPanel.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12.0F, 25.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(1524, 1258);
            this.Controls.Add(this.mainLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode(""))));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1574, 1329);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(974, 1329);
            this.Name = StringDecoder.Decode("");
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringDecoder.Decode("");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingHandler);
            this.Shown += new System.EventHandler(this.FormShown);
            this.LocationChanged += new System.EventHandler(this.FormLocationChanged);
            ((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharpnessTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharpnessIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalPictureBox)).EndInit();
            this.mainLayout.ResumeLayout(false);
            this.imagePanel.ResumeLayout(false);
            this.imageLayout.ResumeLayout(false);
            this.imageLayout.PerformLayout();
            this.controlPanel.ResumeLayout(false);
            this.controlPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        void ShowPreviewResult()
        {
            try
            {
                this.previewPictureBox.Image = this.previewResult;
            }
            catch { }
        }
    }
}
