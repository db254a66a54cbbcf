/*
 * A dialog that lets the user change brightness, contrast, sharpness or blur and per-channel
 * colour shifts of an image, with a 400-pixel-wide live preview beside the original.
 * SetSourceImages must be called before the form is shown, because the Shown handler clones the
 * original thumbnail. The brightness, contrast, colour and protect controls rebuild the preview on
 * the UI thread from previewImage. Sharpness changes run RenderPreview on one of two background
 * workers; it filters the full-size original, stores the new base thumbnail in previewImage and
 * hands the finished preview to the UI through the renderedPreview field. The create button runs
 * the same kinds of steps on the output bitmap and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using PassbildPro.Properties;

namespace ImageEditor
{
  public class PhotoAdjustForm : Form
  {
    /// <summary>
    /// outputImage receives the final adjustments; originalImage is the full-size source used for
    /// sharpness rendering; previewImage is the base thumbnail that the fast preview path starts
    /// from, replaced by RenderPreview.
    /// </summary>
    Bitmap outputImage,originalImage,previewImage;
    /// <summary>
    /// Both are clones of the displayed original thumbnail made in the Shown handler;
    /// workingThumbnail is the starting point when sharpness is 0 and is reset from
    /// originalThumbnail whenever the protect checkbox changes.
    /// </summary>
    Image originalThumbnail,workingThumbnail;
    /// <summary>
    /// Written only at the end of a successful RenderPreview and read on the UI thread to display
    /// the result.
    /// </summary>
    Bitmap renderedPreview;
    /// <summary>
    /// Both workers call RenderPreview, so this lock keeps their renders from running at the same
    /// time.
    /// </summary>
    object renderLock=new object();
    /// <summary>
    /// Copies of the slider values, set by the ValueChanged handlers on the UI thread and read by
    /// RenderPreview on a worker thread.
    /// </summary>
    int sharpnessValue=0,greenValue=0,redValue=0,blueValue=0,contrastValue=0,brightnessValue=0;
    bool protectOriginal=false;

    #region Vom Windows Formulardesigner generierter Code
    private PictureBox originalPictureBox;
    private PictureBox previewPictureBox;
    private Label originalTitleLabel;
    private TrackBar brightnessTrackBar;
    private Label brightnessLabel;
    private TrackBar contrastTrackBar;
    private TrackBar redTrackBar;
    private Label contrastLabel;
    private Label redLabel;
    private Label previewTitleLabel;
    private TrackBar greenTrackBar;
    private TrackBar blueTrackBar;
    private Label greenLabel;
    private Label blueLabel;
    private CheckBox protectOriginalCheckBox;
    private Label brightnessValueLabel;
    private Label contrastValueLabel;
    private Label redValueLabel;
    private Label greenValueLabel;
    private Label blueValueLabel;
    private Button cancelButton;
    private Button createButton;
    private ProgressBar progressBar;
    private Label sharpnessLabel;
    private TrackBar sharpnessTrackBar;
    private Label sharpnessValueLabel;

    // Benötigte Designervariable.
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Started on each sharpness change, but only when idle.
    /// </summary>
    private System.ComponentModel.BackgroundWorker previewWorker;
    /// <summary>
    /// Started on mouse release so the last sharpness value is rendered even if previewWorker was
    /// busy when it was set.
    /// </summary>
    private System.ComponentModel.BackgroundWorker finalPreviewWorker;
    private PictureBox brightnessPictureBox;
    private PictureBox contrastPictureBox;
    private PictureBox sharpnessPictureBox;
    private PictureBox redPictureBox;
    private PictureBox greenPictureBox;
    private PictureBox bluePictureBox;
    private TableLayoutPanel mainLayoutPanel;
    private Panel imagePanel;
    private TableLayoutPanel imageLayoutPanel;
    private Panel controlPanel;

    /// <summary>Verwendete Ressourcen bereinigen.</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoAdjustForm));
      this.originalTitleLabel = new System.Windows.Forms.Label();
      this.brightnessTrackBar = new System.Windows.Forms.TrackBar();
      this.brightnessLabel = new System.Windows.Forms.Label();
      this.contrastTrackBar = new System.Windows.Forms.TrackBar();
      this.redTrackBar = new System.Windows.Forms.TrackBar();
      this.contrastLabel = new System.Windows.Forms.Label();
      this.redLabel = new System.Windows.Forms.Label();
      this.previewTitleLabel = new System.Windows.Forms.Label();
      this.greenTrackBar = new System.Windows.Forms.TrackBar();
      this.blueTrackBar = new System.Windows.Forms.TrackBar();
      this.greenLabel = new System.Windows.Forms.Label();
      this.blueLabel = new System.Windows.Forms.Label();
      this.protectOriginalCheckBox = new System.Windows.Forms.CheckBox();
      this.brightnessValueLabel = new System.Windows.Forms.Label();
      this.contrastValueLabel = new System.Windows.Forms.Label();
      this.redValueLabel = new System.Windows.Forms.Label();
      this.greenValueLabel = new System.Windows.Forms.Label();
      this.blueValueLabel = new System.Windows.Forms.Label();
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.sharpnessLabel = new System.Windows.Forms.Label();
      this.sharpnessTrackBar = new System.Windows.Forms.TrackBar();
      this.sharpnessValueLabel = new System.Windows.Forms.Label();
      this.previewWorker = new System.ComponentModel.BackgroundWorker();
      this.finalPreviewWorker = new System.ComponentModel.BackgroundWorker();
      this.bluePictureBox = new System.Windows.Forms.PictureBox();
      this.greenPictureBox = new System.Windows.Forms.PictureBox();
      this.redPictureBox = new System.Windows.Forms.PictureBox();
      this.sharpnessPictureBox = new System.Windows.Forms.PictureBox();
      this.contrastPictureBox = new System.Windows.Forms.PictureBox();
      this.brightnessPictureBox = new System.Windows.Forms.PictureBox();
      this.createButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.previewPictureBox = new System.Windows.Forms.PictureBox();
      this.originalPictureBox = new System.Windows.Forms.PictureBox();
      this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.imagePanel = new System.Windows.Forms.Panel();
      this.imageLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.controlPanel = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sharpnessTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bluePictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.greenPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.redPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sharpnessPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contrastPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.brightnessPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.originalPictureBox)).BeginInit();
      this.mainLayoutPanel.SuspendLayout();
      this.imagePanel.SuspendLayout();
      this.imageLayoutPanel.SuspendLayout();
      this.controlPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // originalTitleLabel
      // 
      this.originalTitleLabel.AutoSize = true;
      this.originalTitleLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.originalTitleLabel.ForeColor = System.Drawing.Color.White;
      this.originalTitleLabel.Location = new System.Drawing.Point(3, 0);
      this.originalTitleLabel.Name = "Label1";
      this.originalTitleLabel.Size = new System.Drawing.Size(105, 18);
      this.originalTitleLabel.TabIndex = 2;
      this.originalTitleLabel.Text = "Originalbild";
      // 
      // brightnessTrackBar
      // 
      this.brightnessTrackBar.AutoSize = false;
      this.brightnessTrackBar.LargeChange = 1;
      this.brightnessTrackBar.Location = new System.Drawing.Point(135, 10);
      this.brightnessTrackBar.Maximum = 100;
      this.brightnessTrackBar.Minimum = -100;
      this.brightnessTrackBar.Name = "trackBar1";
      this.brightnessTrackBar.Size = new System.Drawing.Size(483, 45);
      this.brightnessTrackBar.TabIndex = 4;
      this.brightnessTrackBar.TickFrequency = 10;
      this.brightnessTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      this.brightnessTrackBar.ValueChanged += new System.EventHandler(this.BrightnessTrackBar_ValueChanged);
      // 
      // brightnessLabel
      // 
      this.brightnessLabel.AutoSize = true;
      this.brightnessLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.brightnessLabel.ForeColor = System.Drawing.Color.White;
      this.brightnessLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.brightnessLabel.Location = new System.Drawing.Point(38, 13);
      this.brightnessLabel.Name = "Label2";
      this.brightnessLabel.Size = new System.Drawing.Size(93, 18);
      this.brightnessLabel.TabIndex = 5;
      this.brightnessLabel.Text = "Aufhellung";
      // 
      // contrastTrackBar
      // 
      this.contrastTrackBar.AutoSize = false;
      this.contrastTrackBar.LargeChange = 1;
      this.contrastTrackBar.Location = new System.Drawing.Point(135, 56);
      this.contrastTrackBar.Maximum = 15000;
      this.contrastTrackBar.Minimum = 5000;
      this.contrastTrackBar.Name = "trackBar2";
      this.contrastTrackBar.Size = new System.Drawing.Size(483, 30);
      this.contrastTrackBar.TabIndex = 6;
      this.contrastTrackBar.TickFrequency = 500;
      this.contrastTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      this.contrastTrackBar.Value = 10000;
      this.contrastTrackBar.ValueChanged += new System.EventHandler(this.ContrastTrackBar_ValueChanged);
      // 
      // redTrackBar
      // 
      this.redTrackBar.AutoSize = false;
      this.redTrackBar.LargeChange = 1;
      this.redTrackBar.Location = new System.Drawing.Point(135, 142);
      this.redTrackBar.Maximum = 255;
      this.redTrackBar.Minimum = -255;
      this.redTrackBar.Name = "trackBar4";
      this.redTrackBar.Size = new System.Drawing.Size(483, 30);
      this.redTrackBar.TabIndex = 8;
      this.redTrackBar.TickFrequency = 16;
      this.redTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      this.redTrackBar.ValueChanged += new System.EventHandler(this.RedTrackBar_ValueChanged);
      // 
      // contrastLabel
      // 
      this.contrastLabel.AutoSize = true;
      this.contrastLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.contrastLabel.ForeColor = System.Drawing.Color.White;
      this.contrastLabel.Location = new System.Drawing.Point(38, 56);
      this.contrastLabel.Name = "Label5";
      this.contrastLabel.Size = new System.Drawing.Size(90, 18);
      this.contrastLabel.TabIndex = 13;
      this.contrastLabel.Text = "Schärfung";
      // 
      // redLabel
      // 
      this.redLabel.AutoSize = true;
      this.redLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.redLabel.ForeColor = System.Drawing.Color.White;
      this.redLabel.Location = new System.Drawing.Point(38, 142);
      this.redLabel.Name = "label4";
      this.redLabel.Size = new System.Drawing.Size(101, 18);
      this.redLabel.TabIndex = 14;
      this.redLabel.Text = "Helligkeit";
      // 
      // previewTitleLabel
      // 
      this.previewTitleLabel.AutoSize = true;
      this.previewTitleLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.previewTitleLabel.ForeColor = System.Drawing.Color.White;
      this.previewTitleLabel.Location = new System.Drawing.Point(381, 0);
      this.previewTitleLabel.Name = "label5";
      this.previewTitleLabel.Size = new System.Drawing.Size(120, 18);
      this.previewTitleLabel.TabIndex = 15;
      this.previewTitleLabel.Text = "Veränderung";
      // 
      // greenTrackBar
      // 
      this.greenTrackBar.AutoSize = false;
      this.greenTrackBar.LargeChange = 1;
      this.greenTrackBar.Location = new System.Drawing.Point(135, 185);
      this.greenTrackBar.Maximum = 255;
      this.greenTrackBar.Minimum = -255;
      this.greenTrackBar.Name = "trackBar4";
      this.greenTrackBar.Size = new System.Drawing.Size(483, 30);
      this.greenTrackBar.TabIndex = 16;
      this.greenTrackBar.TickFrequency = 20;
      this.greenTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      this.greenTrackBar.ValueChanged += new System.EventHandler(this.GreenTrackBar_ValueChanged);
      // 
      // blueTrackBar
      // 
      this.blueTrackBar.AutoSize = false;
      this.blueTrackBar.LargeChange = 1;
      this.blueTrackBar.Location = new System.Drawing.Point(135, 228);
      this.blueTrackBar.Maximum = 255;
      this.blueTrackBar.Minimum = -255;
      this.blueTrackBar.Name = "trackBar5";
      this.blueTrackBar.Size = new System.Drawing.Size(483, 30);
      this.blueTrackBar.TabIndex = 17;
      this.blueTrackBar.TickFrequency = 20;
      this.blueTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      this.blueTrackBar.ValueChanged += new System.EventHandler(this.BlueTrackBar_ValueChanged);
      // 
      // greenLabel
      // 
      this.greenLabel.AutoSize = true;
      this.greenLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.greenLabel.ForeColor = System.Drawing.Color.White;
      this.greenLabel.Location = new System.Drawing.Point(38, 185);
      this.greenLabel.Name = "label2";
      this.greenLabel.Size = new System.Drawing.Size(101, 18);
      this.greenLabel.TabIndex = 19;
      this.greenLabel.Text = "Rotanteil";
      // 
      // blueLabel
      // 
      this.blueLabel.AutoSize = true;
      this.blueLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.blueLabel.ForeColor = System.Drawing.Color.White;
      this.blueLabel.Location = new System.Drawing.Point(38, 228);
      this.blueLabel.Name = "label3";
      this.blueLabel.Size = new System.Drawing.Size(100, 18);
      this.blueLabel.TabIndex = 20;
      this.blueLabel.Text = "Blauanteil";
      // 
      // protectOriginalCheckBox
      // 
      this.protectOriginalCheckBox.AutoSize = true;
      this.protectOriginalCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.protectOriginalCheckBox.ForeColor = System.Drawing.Color.White;
      this.protectOriginalCheckBox.Location = new System.Drawing.Point(13, 271);
      this.protectOriginalCheckBox.Name = "checkBox1";
      this.protectOriginalCheckBox.Size = new System.Drawing.Size(135, 22);
      this.protectOriginalCheckBox.TabIndex = 21;
      this.protectOriginalCheckBox.Text = "Originalschutz";
      this.protectOriginalCheckBox.UseVisualStyleBackColor = true;
      this.protectOriginalCheckBox.CheckedChanged += new System.EventHandler(this.ProtectOriginalCheckBox_CheckedChanged);
      // 
      // brightnessValueLabel
      // 
      this.brightnessValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.brightnessValueLabel.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.brightnessValueLabel.ForeColor = System.Drawing.Color.White;
      this.brightnessValueLabel.Location = new System.Drawing.Point(624, 10);
      this.brightnessValueLabel.Name = "label4";
      this.brightnessValueLabel.Size = new System.Drawing.Size(125, 30);
      this.brightnessValueLabel.TabIndex = 22;
      this.brightnessValueLabel.Text = "0";
      this.brightnessValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.brightnessValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabel_Paint);
      // 
      // contrastValueLabel
      // 
      this.contrastValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.contrastValueLabel.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.contrastValueLabel.ForeColor = System.Drawing.Color.White;
      this.contrastValueLabel.Location = new System.Drawing.Point(624, 56);
      this.contrastValueLabel.Name = "label5";
      this.contrastValueLabel.Size = new System.Drawing.Size(125, 30);
      this.contrastValueLabel.TabIndex = 23;
      this.contrastValueLabel.Text = "0";
      this.contrastValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.contrastValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabel_Paint);
      // 
      // redValueLabel
      // 
      this.redValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.redValueLabel.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.redValueLabel.ForeColor = System.Drawing.Color.White;
      this.redValueLabel.Location = new System.Drawing.Point(624, 142);
      this.redValueLabel.Name = "label6";
      this.redValueLabel.Size = new System.Drawing.Size(125, 30);
      this.redValueLabel.TabIndex = 24;
      this.redValueLabel.Text = "0";
      this.redValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.redValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabel_Paint);
      // 
      // greenValueLabel
      // 
      this.greenValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.greenValueLabel.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.greenValueLabel.ForeColor = System.Drawing.Color.White;
      this.greenValueLabel.Location = new System.Drawing.Point(624, 185);
      this.greenValueLabel.Name = "label7";
      this.greenValueLabel.Size = new System.Drawing.Size(125, 30);
      this.greenValueLabel.TabIndex = 25;
      this.greenValueLabel.Text = "0";
      this.greenValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.greenValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabel_Paint);
      // 
      // blueValueLabel
      // 
      this.blueValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.blueValueLabel.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.blueValueLabel.ForeColor = System.Drawing.Color.White;
      this.blueValueLabel.Location = new System.Drawing.Point(624, 228);
      this.blueValueLabel.Name = "label8";
      this.blueValueLabel.Size = new System.Drawing.Size(125, 30);
      this.blueValueLabel.TabIndex = 26;
      this.blueValueLabel.Text = "0";
      this.blueValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.blueValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabel_Paint);
      // 
      // progressBar
      // 
      this.progressBar.Location = new System.Drawing.Point(157, 270);
      this.progressBar.Name = "progressBar1";
      this.progressBar.Size = new System.Drawing.Size(321, 23);
      this.progressBar.TabIndex = 29;
      this.progressBar.Visible = false;
      // 
      // sharpnessLabel
      // 
      this.sharpnessLabel.AutoSize = true;
      this.sharpnessLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.sharpnessLabel.ForeColor = System.Drawing.Color.White;
      this.sharpnessLabel.Location = new System.Drawing.Point(38, 99);
      this.sharpnessLabel.Name = "label11";
      this.sharpnessLabel.Size = new System.Drawing.Size(82, 18);
      this.sharpnessLabel.TabIndex = 31;
      this.sharpnessLabel.Text = "Weichheit";
      // 
      // sharpnessTrackBar
      // 
      this.sharpnessTrackBar.AutoSize = false;
      this.sharpnessTrackBar.LargeChange = 1;
      this.sharpnessTrackBar.Location = new System.Drawing.Point(135, 99);
      this.sharpnessTrackBar.Minimum = -10;
      this.sharpnessTrackBar.Name = "trackBar3";
      this.sharpnessTrackBar.Size = new System.Drawing.Size(483, 30);
      this.sharpnessTrackBar.TabIndex = 30;
      this.sharpnessTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      this.sharpnessTrackBar.ValueChanged += new System.EventHandler(this.SharpnessTrackBar_ValueChanged);
      this.sharpnessTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SharpnessTrackBar_MouseUp);
      // 
      // sharpnessValueLabel
      // 
      this.sharpnessValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.sharpnessValueLabel.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.sharpnessValueLabel.ForeColor = System.Drawing.Color.White;
      this.sharpnessValueLabel.Location = new System.Drawing.Point(625, 99);
      this.sharpnessValueLabel.Name = "label12";
      this.sharpnessValueLabel.Size = new System.Drawing.Size(125, 30);
      this.sharpnessValueLabel.TabIndex = 32;
      this.sharpnessValueLabel.Text = "0";
      this.sharpnessValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.sharpnessValueLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ValueLabel_Paint);
      // 
      // previewWorker
      // 
      this.previewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PreviewWorker_DoWork);
      this.previewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PreviewWorker_RunWorkerCompleted);
      // 
      // finalPreviewWorker
      // 
      this.finalPreviewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FinalPreviewWorker_DoWork);
      this.finalPreviewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FinalPreviewWorker_RunWorkerCompleted);
      // 
      // bluePictureBox
      // 
      this.bluePictureBox.Image = global::PassbildPro.Properties.Resources.Farbe_Blau;
      this.bluePictureBox.Location = new System.Drawing.Point(5, 222);
      this.bluePictureBox.Name = "pictureBox7";
      this.bluePictureBox.Size = new System.Drawing.Size(31, 31);
      this.bluePictureBox.TabIndex = 38;
      this.bluePictureBox.TabStop = false;
      // 
      // greenPictureBox
      // 
      this.greenPictureBox.Image = global::PassbildPro.Properties.Resources.Farbe_Gruen;
      this.greenPictureBox.Location = new System.Drawing.Point(5, 179);
      this.greenPictureBox.Name = "pictureBox6";
      this.greenPictureBox.Size = new System.Drawing.Size(31, 31);
      this.greenPictureBox.TabIndex = 37;
      this.greenPictureBox.TabStop = false;
      // 
      // redPictureBox
      // 
      this.redPictureBox.Image = global::PassbildPro.Properties.Resources.Farbe_Rot;
      this.redPictureBox.Location = new System.Drawing.Point(5, 136);
      this.redPictureBox.Name = "pictureBox5";
      this.redPictureBox.Size = new System.Drawing.Size(31, 31);
      this.redPictureBox.TabIndex = 36;
      this.redPictureBox.TabStop = false;
      // 
      // sharpnessPictureBox
      // 
      this.sharpnessPictureBox.Image = global::PassbildPro.Properties.Resources.Scharf;
      this.sharpnessPictureBox.Location = new System.Drawing.Point(5, 93);
      this.sharpnessPictureBox.Name = "pictureBox4";
      this.sharpnessPictureBox.Size = new System.Drawing.Size(31, 31);
      this.sharpnessPictureBox.TabIndex = 35;
      this.sharpnessPictureBox.TabStop = false;
      // 
      // contrastPictureBox
      // 
      this.contrastPictureBox.Image = global::PassbildPro.Properties.Resources.Kontrast;
      this.contrastPictureBox.Location = new System.Drawing.Point(5, 50);
      this.contrastPictureBox.Name = "pictureBox3";
      this.contrastPictureBox.Size = new System.Drawing.Size(31, 31);
      this.contrastPictureBox.TabIndex = 34;
      this.contrastPictureBox.TabStop = false;
      // 
      // brightnessPictureBox
      // 
      this.brightnessPictureBox.Image = global::PassbildPro.Properties.Resources.Helligkeit;
      this.brightnessPictureBox.Location = new System.Drawing.Point(5, 7);
      this.brightnessPictureBox.Name = "pictureBox2";
      this.brightnessPictureBox.Size = new System.Drawing.Size(31, 31);
      this.brightnessPictureBox.TabIndex = 33;
      this.brightnessPictureBox.TabStop = false;
      // 
      // createButton
      // 
      this.createButton.BackColor = System.Drawing.Color.White;
      this.createButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.createButton.Image = global::PassbildPro.Properties.Resources.OK_klein;
      this.createButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.createButton.Location = new System.Drawing.Point(625, 267);
      this.createButton.Name = "button2";
      this.createButton.Size = new System.Drawing.Size(125, 30);
      this.createButton.TabIndex = 28;
      this.createButton.Text = "Passbild erzeugen";
      this.createButton.UseVisualStyleBackColor = false;
      this.createButton.Click += new System.EventHandler(this.CreateButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.BackColor = System.Drawing.Color.White;
      this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cancelButton.Image = global::PassbildPro.Properties.Resources.NOK_klein;
      this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.cancelButton.Location = new System.Drawing.Point(492, 267);
      this.cancelButton.Name = "button1";
      this.cancelButton.Size = new System.Drawing.Size(125, 30);
      this.cancelButton.TabIndex = 27;
      this.cancelButton.Text = "Abbrechen";
      this.cancelButton.UseVisualStyleBackColor = false;
      this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
      // 
      // previewPictureBox
      // 
      this.previewPictureBox.BackColor = System.Drawing.Color.White;
      this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.previewPictureBox.Location = new System.Drawing.Point(381, 23);
      this.previewPictureBox.Name = "pictureBox1";
      this.previewPictureBox.Size = new System.Drawing.Size(372, 345);
      this.previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.previewPictureBox.TabIndex = 1;
      this.previewPictureBox.TabStop = false;
      // 
      // originalPictureBox
      // 
      this.originalPictureBox.BackColor = System.Drawing.Color.White;
      this.originalPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.originalPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.originalPictureBox.Location = new System.Drawing.Point(3, 23);
      this.originalPictureBox.Name = "pictureBox1";
      this.originalPictureBox.Size = new System.Drawing.Size(372, 345);
      this.originalPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.originalPictureBox.TabIndex = 0;
      this.originalPictureBox.TabStop = false;
      // 
      // mainLayoutPanel
      // 
      this.mainLayoutPanel.ColumnCount = 1;
      this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.mainLayoutPanel.Controls.Add(this.imagePanel, 0, 0);
      this.mainLayoutPanel.Controls.Add(this.controlPanel, 0, 1);
      this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.mainLayoutPanel.Name = "tableLayoutPanel1";
      this.mainLayoutPanel.RowCount = 2;
      this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 310F));
      this.mainLayoutPanel.Size = new System.Drawing.Size(762, 687);
      this.mainLayoutPanel.TabIndex = 39;
      // 
      // imagePanel
      // 
      this.imagePanel.Controls.Add(this.imageLayoutPanel);
      this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.imagePanel.Location = new System.Drawing.Point(3, 3);
      this.imagePanel.Name = "panel1";
      this.imagePanel.Size = new System.Drawing.Size(756, 371);
      this.imagePanel.TabIndex = 0;
      // 
      // imageLayoutPanel
      // 
      this.imageLayoutPanel.ColumnCount = 2;
      this.imageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.imageLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.imageLayoutPanel.Controls.Add(this.originalTitleLabel, 0, 0);
      this.imageLayoutPanel.Controls.Add(this.originalPictureBox, 0, 1);
      this.imageLayoutPanel.Controls.Add(this.previewTitleLabel, 1, 0);
      this.imageLayoutPanel.Controls.Add(this.previewPictureBox, 1, 1);
      this.imageLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.imageLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.imageLayoutPanel.Name = "tableLayoutPanel3";
      this.imageLayoutPanel.RowCount = 2;
      this.imageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.imageLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.imageLayoutPanel.Size = new System.Drawing.Size(756, 371);
      this.imageLayoutPanel.TabIndex = 16;
      // 
      // controlPanel
      // 
      this.controlPanel.Controls.Add(this.brightnessLabel);
      this.controlPanel.Controls.Add(this.bluePictureBox);
      this.controlPanel.Controls.Add(this.brightnessTrackBar);
      this.controlPanel.Controls.Add(this.greenPictureBox);
      this.controlPanel.Controls.Add(this.contrastTrackBar);
      this.controlPanel.Controls.Add(this.redPictureBox);
      this.controlPanel.Controls.Add(this.redTrackBar);
      this.controlPanel.Controls.Add(this.sharpnessPictureBox);
      this.controlPanel.Controls.Add(this.contrastLabel);
      this.controlPanel.Controls.Add(this.contrastPictureBox);
      this.controlPanel.Controls.Add(this.redLabel);
      this.controlPanel.Controls.Add(this.brightnessPictureBox);
      this.controlPanel.Controls.Add(this.greenTrackBar);
      this.controlPanel.Controls.Add(this.sharpnessValueLabel);
      this.controlPanel.Controls.Add(this.blueTrackBar);
      this.controlPanel.Controls.Add(this.sharpnessLabel);
      this.controlPanel.Controls.Add(this.greenLabel);
      this.controlPanel.Controls.Add(this.sharpnessTrackBar);
      this.controlPanel.Controls.Add(this.blueLabel);
      this.controlPanel.Controls.Add(this.progressBar);
      this.controlPanel.Controls.Add(this.protectOriginalCheckBox);
      this.controlPanel.Controls.Add(this.createButton);
      this.controlPanel.Controls.Add(this.brightnessValueLabel);
      this.controlPanel.Controls.Add(this.cancelButton);
      this.controlPanel.Controls.Add(this.contrastValueLabel);
      this.controlPanel.Controls.Add(this.blueValueLabel);
      this.controlPanel.Controls.Add(this.redValueLabel);
      this.controlPanel.Controls.Add(this.greenValueLabel);
      this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.controlPanel.Location = new System.Drawing.Point(3, 380);
      this.controlPanel.Name = "panel2";
      this.controlPanel.Size = new System.Drawing.Size(756, 304);
      this.controlPanel.TabIndex = 1;
      // 
      // PhotoAdjustForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.ClientSize = new System.Drawing.Size(762, 687);
      this.Controls.Add(this.mainLayoutPanel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(800, 725);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(500, 725);
      this.Name = "Form1";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Schnelleditor";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhotoAdjustForm_FormClosing);
      this.Shown += new System.EventHandler(this.PhotoAdjustForm_Shown);
      this.LocationChanged += new System.EventHandler(this.PhotoAdjustForm_LocationChanged);
      ((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sharpnessTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bluePictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.greenPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.redPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sharpnessPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contrastPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.brightnessPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.originalPictureBox)).EndInit();
      this.mainLayoutPanel.ResumeLayout(false);
      this.imagePanel.ResumeLayout(false);
      this.imageLayoutPanel.ResumeLayout(false);
      this.imageLayoutPanel.PerformLayout();
      this.controlPanel.ResumeLayout(false);
      this.controlPanel.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
    #endregion
    

    public PhotoAdjustForm()
    {
      //
      // Erforderlich für die Windows Form-Designerunterstützung
      //
      InitializeComponent();
    }

    public void SetSourceImages(Bitmap source,Bitmap output){
      // Thumbnail height keeps the aspect ratio with integer division: a 1200x1600 source gives
      // 400x533. The picture box and previewImage each get a separate thumbnail.
      originalImage=source;this.outputImage=output;originalPictureBox.Image=source.GetThumbnailImage(400,source.Height*400/source.Width,null,IntPtr.Zero);
      previewImage=(Bitmap)source.GetThumbnailImage(400,source.Height*400/source.Width,null,IntPtr.Zero);
    }
    private void PhotoAdjustForm_Shown(object sender,EventArgs e){
      int screenHeight=Screen.PrimaryScreen.Bounds.Height;
      // Keeps the window 50 pixels shorter than the primary screen.
      if(this.Height>screenHeight-50)
      {
        this.Height=screenHeight-50;
      }
      protectOriginalCheckBox.Checked=false;
      originalThumbnail=(Bitmap)originalPictureBox.Image.Clone();
      workingThumbnail=(Bitmap)originalPictureBox.Image.Clone();
      // Setting a slider raises ValueChanged only when its value actually changes, so the labels
      // and preview are also set explicitly below.
      brightnessTrackBar.Value=0;contrastTrackBar.Value=10000;sharpnessTrackBar.Value=0;
      redTrackBar.Value=0;greenTrackBar.Value=0;blueTrackBar.Value=0;
      UpdateContrastLabel();UpdateSharpnessLabel();
      brightnessValueLabel.Text= Convert.ToString(brightnessTrackBar.Value);
      redValueLabel.Text= Convert.ToString(redTrackBar.Value);
      greenValueLabel.Text= Convert.ToString(greenTrackBar.Value);
      blueValueLabel.Text= Convert.ToString(blueTrackBar.Value);
      UpdatePreview();
    }

    private Bitmap ApplyBrightness(Bitmap image,int value){
      return ImageFileWriter.AdjustBrightness(image,value);
    }
    
    private Bitmap ApplyContrast(Bitmap image,int value){
      // The slider range 5000 to 15000 maps to a factor of 0.5 to 1.5; the neutral 10000 gives
      // 1.0.
      double factor=value/10000.0;
      return ImageFileWriter.AdjustContrast(image,factor);
    }
    
    public Bitmap ApplyColorBalance(Bitmap image, int red ,int green ,int blue){
      return ImageFileWriter.ShiftColors(image,red,green,blue);
    }

    public Bitmap ApplyPostFilter(Bitmap image){
      return ImageFileWriter.ApplyEffect(image);
    }
    private void BrightnessTrackBar_ValueChanged(object sender,EventArgs e){
      brightnessValue=brightnessTrackBar.Value;
      UpdatePreview();
      brightnessValueLabel.Text= Convert.ToString(brightnessValue);
    }
    private void ContrastTrackBar_ValueChanged(object sender,EventArgs e){
      contrastValue=contrastTrackBar.Value;
      UpdatePreview();
      UpdateContrastLabel();
    }
    private void UpdateContrastLabel(){
      if(contrastTrackBar.Value>50){
        // Shows the offset from neutral in steps of 50: 12500 gives 50, 15000 gives 100 and 7500
        // gives -50.
        contrastValueLabel.Text=Convert.ToString(Math.Round((contrastTrackBar.Value-10000)/50.0));
      }
      else if(contrastTrackBar.Value<50)
      {
        contrastValueLabel.Text=Convert.ToString((-1)*Math.Round((contrastTrackBar.Value-10000)/50.0));
      }else
      {
        contrastValueLabel.Text="1";
      }
    }
    private void UpdateSharpnessLabel(){
      sharpnessValueLabel.Text=Convert.ToString(sharpnessTrackBar.Value);
    }
    private void RedTrackBar_ValueChanged(object sender,EventArgs e){
      redValue=redTrackBar.Value;
      redValueLabel.Text= Convert.ToString(redTrackBar.Value);
      UpdatePreview();
    }
    private void GreenTrackBar_ValueChanged(object sender,EventArgs e){
      greenValue=greenTrackBar.Value;
      greenValueLabel.Text= Convert.ToString(greenTrackBar.Value);
      UpdatePreview();
    }
    private void BlueTrackBar_ValueChanged(object sender,EventArgs e){
      blueValue=blueTrackBar.Value;
      blueValueLabel.Text= Convert.ToString(blueTrackBar.Value);
      UpdatePreview();
    }
    private void ProtectOriginalCheckBox_CheckedChanged(object sender,EventArgs e){
      protectOriginal=protectOriginalCheckBox.Checked;
      // Zeroing the colour sliders raises their ValueChanged handlers, each of which rebuilds the
      // preview.
      if(protectOriginalCheckBox.Checked){
        blueTrackBar.Value=0;
        redTrackBar.Value=0;
        greenTrackBar.Value=0;
      }
      workingThumbnail=(Bitmap)originalThumbnail.Clone();
      UpdatePreview();
    }
    private void UpdatePreview(){
      // Each rebuild starts from a fresh clone of previewImage, so repeated slider moves do not
      // stack their effects.
      Image _bmp=(Bitmap)previewImage.Clone();
      if(protectOriginalCheckBox.Checked){
        _bmp=ApplyPostFilter((Bitmap)_bmp.Clone());
      }
      // Order is post filter, then colour shift, then brightness, then contrast.
      if(redTrackBar.Value!=0||greenTrackBar.Value!=0||blueTrackBar.Value!=0){
        _bmp=ApplyColorBalance((Bitmap)_bmp,redTrackBar.Value,greenTrackBar.Value,blueTrackBar.Value);
      }
      if(brightnessTrackBar.Value!=0)
      {
        _bmp=ApplyBrightness((Bitmap)_bmp,brightnessTrackBar.Value);
      }
      // The slider range is 5000 to 15000, so this value is never 0 and contrast always runs, at
      // factor 1.0 in the neutral position.
      if(contrastTrackBar.Value!=0)
      {
        _bmp=ApplyContrast((Bitmap)_bmp,contrastTrackBar.Value);
      }
      previewPictureBox.Image=(Image)_bmp;
    }
    
    private void RenderPreview(){
      // One render at a time; it works on its own bitmap and hands it to the field only when done.
      lock(renderLock){
      Bitmap renderedPreview;
      try{
        // At sharpness 0 the small working thumbnail is enough; otherwise the full-size original
        // is filtered so the passes act at full resolution.
        if(sharpnessValue==0){
          renderedPreview=(Bitmap)workingThumbnail.Clone();
        }else
        {
          renderedPreview=(Bitmap)originalImage.Clone();
        }
      
      if(sharpnessValue>0)
      {
        // One pass per step: a value of 3 gives three Sharpen passes at 60 and a value of -4 gives
        // four Blur passes of 1.
        for(int i=0;i<sharpnessValue;i++)
        {
          renderedPreview=ImageFileWriter.Sharpen(renderedPreview,60);
        }
      }
      if(sharpnessValue<0)
      {
        for(int i=0;i<sharpnessValue*(-1);i++)
        {
          renderedPreview=ImageFileWriter.Blur(renderedPreview,1);
        }
      }
      renderedPreview=(Bitmap)renderedPreview.GetThumbnailImage(400,renderedPreview.Height*400/renderedPreview.Width,null,IntPtr.Zero);
      // The filtered thumbnail becomes the new base, so later brightness, contrast and colour
      // updates keep the sharpness result.
      previewImage=(Bitmap)renderedPreview.Clone();
      if(protectOriginalCheckBox.Checked){
        renderedPreview=ApplyPostFilter((Bitmap)renderedPreview.Clone());
      }
      if(redValue!=0||greenValue!=0||blueValue!=0)
      {
        renderedPreview=ApplyColorBalance((Bitmap)renderedPreview,redValue,greenValue,blueValue);
      }
      if(brightnessValue!=0)
      {
        renderedPreview=ApplyBrightness((Bitmap)renderedPreview,brightnessValue);
      }
      if(contrastValue!=0)
      {
        renderedPreview=ApplyContrast((Bitmap)renderedPreview,contrastValue);
      }
      this.renderedPreview=renderedPreview;
      }catch{}
      }
    }
    
    /// <summary>
    /// Order here is contrast, sharpness passes, colour shift, brightness, with the progress bar
    /// advanced to 20, 40 and 80. Refresh repaints it right away because this runs on the UI
    /// thread. The post filter is not part of this method; CreateButton_Click applies it first.
    /// </summary>
    private void ApplyAdjustments(Bitmap image){
      image=ApplyContrast(image,contrastTrackBar.Value);
      progressBar.Value=20;
      progressBar.Refresh();

      if(sharpnessTrackBar.Value>0)
      {
        for(int i=0;i<sharpnessTrackBar.Value;i++)
        {
          image=ImageFileWriter.Sharpen(image,60);
        }
      }
      if(sharpnessTrackBar.Value<0)
      {
        for(int i=0;i<sharpnessTrackBar.Value*(-1);i++)
        {
          image=ImageFileWriter.Blur(image,1);
        }
      }
      progressBar.Value=40;
      progressBar.Refresh();
      // Unlike the preview path, the colour shift and brightness run even when their values are 0.
      image=ApplyColorBalance(image,redTrackBar.Value,greenTrackBar.Value,blueTrackBar.Value);
      progressBar.Value=80;
      progressBar.Refresh();
      image=ApplyBrightness(image,brightnessTrackBar.Value);
    }
    private void CancelButton_Click(object sender, EventArgs e){
      this.Close();
    }
    private void CreateButton_Click(object sender, EventArgs e){
      this.Cursor = Cursors.WaitCursor;
      // Saves the main form's state before the output image is changed.
      PassbildPro.Program.MainFormInstance.SaveState();
      
      progressBar.Value=0;
      progressBar.Maximum=100;
      progressBar.Visible=true;
      progressBar.Refresh();
      if(protectOriginalCheckBox.Checked)
      {
        // Applies the post filter before the other adjustments, the same place it has in the
        // preview.
        outputImage=ApplyPostFilter(outputImage);
      }
      ApplyAdjustments(outputImage);
      this.Close();
      progressBar.Visible=false;
      this.Cursor = Cursors.Default;
    }
    private void SharpnessTrackBar_ValueChanged(object sender, EventArgs e){
      try{
      sharpnessValue=sharpnessTrackBar.Value;
      UpdateSharpnessLabel();
      // Changes made while a render is running are not queued here; the mouse-up render picks up
      // the final value.
      if (!previewWorker.IsBusy)previewWorker.RunWorkerAsync();
      }catch{}
    }
    private void PreviewWorker_DoWork(object sender, DoWorkEventArgs e){
      RenderPreview();
    }
    private void PreviewWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
      try{
        // Queues the display of the finished preview on the form's thread.
        this.BeginInvoke(new MethodInvoker(ShowRenderedPreview));
      }catch{}
    }
    private void SharpnessTrackBar_MouseUp(object sender, MouseEventArgs e){
      
      // Only one final render runs at a time; a release during a running one is ignored.
      if (finalPreviewWorker.IsBusy) return;
      finalPreviewWorker.RunWorkerAsync();
    }
    private void FinalPreviewWorker_DoWork(object sender, DoWorkEventArgs e){
      
      RenderPreview();
    }
    private void FinalPreviewWorker_RunWorkerCompleted(object sender,RunWorkerCompletedEventArgs e){
      previewPictureBox.Image=(Image)renderedPreview;
    }
    private void ValueLabel_Paint(object sender, PaintEventArgs e){
      // Draws a white one-pixel border just inside the clip rectangle.
      using(Pen _width=new Pen(Color.White, 1))
      {
        e.Graphics.DrawRectangle(_width, 0, 0, 
          e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
      }
    }
    private void PhotoAdjustForm_LocationChanged(object sender, EventArgs e){
      // Repaints the whole form after each move.
      this.Refresh();
    }
    private void PhotoAdjustForm_FormClosing(object sender, FormClosingEventArgs e){
      
      // The caller's source bitmap is disposed here, so the caller must not use it after the form
      // closes. outputImage is not disposed and stays with the caller.
      if(originalImage!=null)originalImage.Dispose();
      if(previewImage!=null)previewImage.Dispose();
      if(originalThumbnail!=null)originalThumbnail.Dispose();
      if(workingThumbnail!=null)workingThumbnail.Dispose();
      // Forces a garbage collection after releasing the bitmaps.
      GC.Collect();
    }
    
    private void ShowRenderedPreview(){
      try{
      // Shows whatever RenderPreview last stored; exceptions while assigning it are swallowed.
      previewPictureBox.Image=(Image)renderedPreview;
      }catch{}
    }
  }
}
