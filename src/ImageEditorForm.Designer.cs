using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Markup;
using PassbildPro.Properties;
using System.Drawing.Printing;
using System.Windows.Media;

namespace ImageEditor
{
	public partial class ImageEditorForm : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
            // Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
            // Sie kann mit dem Windows Form-Designer modifiziert werden. 
            // Verwenden Sie nicht den Code-Editor zur Bearbeitung.
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageEditorForm));
            this.focusPanel = new System.Windows.Forms.Panel();
            this.PreviewBox = new System.Windows.Forms.PictureBox();
            this.headerRightButton = new System.Windows.Forms.Button();
            this.headerLeftButton = new System.Windows.Forms.Button();
            this.headerTable = new System.Windows.Forms.TableLayoutPanel();
            this.outerTable = new System.Windows.Forms.TableLayoutPanel();
            this.contentTable = new System.Windows.Forms.TableLayoutPanel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.toolGroup = new System.Windows.Forms.GroupBox();
            this.ThresholdIcon = new System.Windows.Forms.PictureBox();
            this.BrightnessIcon = new System.Windows.Forms.PictureBox();
            this.PickerIndicator = new System.Windows.Forms.Panel();
            this.ColorSwatch = new System.Windows.Forms.Panel();
            this.ColorLabel = new System.Windows.Forms.Label();
            this.BrightnessLabel = new System.Windows.Forms.Label();
            this.blueThresholdLabel = new System.Windows.Forms.Label();
            this.BlueThresholdBar = new System.Windows.Forms.TrackBar();
            this.greenThresholdLabel = new System.Windows.Forms.Label();
            this.GreenThresholdBar = new System.Windows.Forms.TrackBar();
            this.redThresholdLabel = new System.Windows.Forms.Label();
            this.BrightnessBar = new System.Windows.Forms.TrackBar();
            this.RedThresholdBar = new System.Windows.Forms.TrackBar();
            this.centerPanel = new System.Windows.Forms.Panel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.zoomPanel = new System.Windows.Forms.Panel();
            this.sizeTrackBar = new System.Windows.Forms.TrackBar();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.zoomGroup = new System.Windows.Forms.GroupBox();
            this.zoomCombo = new System.Windows.Forms.ComboBox();
            this.moveCombo = new System.Windows.Forms.ComboBox();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.ColorPicker = new System.Windows.Forms.ColorDialog();
            this.PrimaryToolBox = new ImageEditor.ImageComboBox();
            this.DrawToolBox = new ImageEditor.ImageComboBox();
            this.CopyToolBox = new ImageEditor.ImageComboBox();
            this.ModeIndicatorPanel = new ImageEditor.ImageButton();
            this.DrawOption = new ImageEditor.ImageRadioButton();
            this.CopyOption = new ImageEditor.ImageRadioButton();
            this.RedEyeBox = new ImageEditor.ImageComboBox();
            this.copyModeCheck = new ImageEditor.ImageRadioButton();
            this.RedEyeOption = new ImageEditor.ImageRadioButton();
            this.offModeCheck = new ImageEditor.ImageRadioButton();
            this.zoomOutButton = new ImageEditor.ImageButton();
            this.zoomInButton = new ImageEditor.ImageButton();
            this.cancelButton = new ImageEditor.ImageButton();
            this.okButton = new ImageEditor.ImageButton();
            this.groupZoomOutButton = new ImageEditor.ImageButton();
            this.groupZoomInButton = new ImageEditor.ImageButton();
            this.rightArrow = new ImageEditor.ImageButton();
            this.leftArrow = new ImageEditor.ImageButton();
            this.downArrow = new ImageEditor.ImageButton();
            this.upArrow = new ImageEditor.ImageButton();
            this.focusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).BeginInit();
            this.headerTable.SuspendLayout();
            this.outerTable.SuspendLayout();
            this.contentTable.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.toolGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlueThresholdBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GreenThresholdBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedThresholdBar)).BeginInit();
            this.centerPanel.SuspendLayout();
            this.zoomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeTrackBar)).BeginInit();
            this.rightPanel.SuspendLayout();
            this.zoomGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // focusPanel
            // 
            this.focusPanel.BackColor = System.Drawing.Color.Black;
            this.focusPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.focusPanel.Controls.Add(this.PreviewBox);
            this.focusPanel.Location = new System.Drawing.Point(130, 58);
            this.focusPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.focusPanel.Name = StringDecoder.Decode("在a蘌鰫峯a瀂 蜭峯a");
            this.focusPanel.Size = new System.Drawing.Size(534, 750);
            this.focusPanel.TabIndex = 10;
            // 
            // PreviewBox
            // 
            this.PreviewBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PreviewBox.BackColor = System.Drawing.Color.Black;
            this.PreviewBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PreviewBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.PreviewBox.Location = new System.Drawing.Point(0, 0);
            this.PreviewBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.PreviewBox.Name = StringDecoder.Decode("輰在蜦鰫蜗峯esProPic");
            this.PreviewBox.Size = new System.Drawing.Size(532, 748);
            this.PreviewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PreviewBox.TabIndex = 2;
            this.PreviewBox.TabStop = false;
            this.PreviewBox.Visible = false;
            this.PreviewBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDown);
            this.PreviewBox.MouseEnter += new System.EventHandler(this.ShowHandCursor);
            this.PreviewBox.MouseLeave += new System.EventHandler(this.ShowDefaultCursor);
            this.PreviewBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMouseMove);
            this.PreviewBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseUp);
            // 
            // headerRightButton
            // 
            this.headerRightButton.AutoSize = true;
            this.headerRightButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerRightButton.Location = new System.Drawing.Point(635, 3);
            this.headerRightButton.MaximumSize = new System.Drawing.Size(0, 30);
            this.headerRightButton.Name = StringDecoder.Decode("漟在輰譯all硑松敔鈷esẗ");
            this.headerRightButton.Size = new System.Drawing.Size(152, 30);
            this.headerRightButton.TabIndex = 4;
            this.headerRightButton.Text = StringDecoder.Decode("漟騒譯ojek松敔鈷esẗ");
            this.headerRightButton.UseVisualStyleBackColor = true;
            // 
            // headerLeftButton
            // 
            this.headerLeftButton.AutoSize = true;
            this.headerLeftButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLeftButton.Location = new System.Drawing.Point(3, 3);
            this.headerLeftButton.MaximumSize = new System.Drawing.Size(0, 30);
            this.headerLeftButton.Name = StringDecoder.Decode("漟逋譯p硑松敔鈷esẗ");
            this.headerLeftButton.Size = new System.Drawing.Size(34, 30);
            this.headerLeftButton.TabIndex = 5;
            this.headerLeftButton.Text = StringDecoder.Decode("漟逋譯p松敔鈷esẗ");
            this.headerLeftButton.UseVisualStyleBackColor = true;
            // 
            // headerTable
            // 
            this.headerTable.AutoSize = true;
            this.headerTable.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.headerTable.ColumnCount = 5;
            this.headerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.headerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.headerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.headerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.headerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.headerTable.Controls.Add(this.headerLeftButton, 0, 0);
            this.headerTable.Location = new System.Drawing.Point(0, 0);
            this.headerTable.Name = StringDecoder.Decode("漟輰譯ortsAA");
            this.headerTable.RowCount = 1;
            this.headerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.headerTable.Size = new System.Drawing.Size(200, 100);
            this.headerTable.TabIndex = 0;
            // 
            // outerTable
            // 
            this.outerTable.ColumnCount = 1;
            this.outerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.outerTable.Controls.Add(this.contentTable, 0, 0);
            this.outerTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outerTable.Location = new System.Drawing.Point(0, 0);
            this.outerTable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.outerTable.Name = StringDecoder.Decode("漟倛輰scs倛倖csOuterRootTable");
            this.outerTable.RowCount = 1;
            this.outerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.outerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1432F));
            this.outerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1432F));
            this.outerTable.Size = new System.Drawing.Size(1584, 1432);
            this.outerTable.TabIndex = 15;
            // 
            // contentTable
            // 
            this.contentTable.BackColor = System.Drawing.Color.Transparent;
            this.contentTable.ColumnCount = 3;
            this.contentTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.contentTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.contentTable.Controls.Add(this.leftPanel, 0, 0);
            this.contentTable.Controls.Add(this.centerPanel, 1, 0);
            this.contentTable.Controls.Add(this.rightPanel, 2, 0);
            this.contentTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentTable.Location = new System.Drawing.Point(0, 0);
            this.contentTable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.contentTable.Name = StringDecoder.Decode("漟倛輰scs倛倖csChildAppTable");
            this.contentTable.RowCount = 1;
            this.contentTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentTable.Size = new System.Drawing.Size(1584, 1432);
            this.contentTable.TabIndex = 3;
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.leftPanel.Controls.Add(this.toolGroup);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.leftPanel.Name = StringDecoder.Decode("漟輰諜釗slbarPl");
            this.leftPanel.Size = new System.Drawing.Size(400, 1432);
            this.leftPanel.TabIndex = 0;
            // 
            // toolGroup
            // 
            this.toolGroup.BackColor = System.Drawing.Color.Transparent;
            this.toolGroup.Controls.Add(this.ThresholdIcon);
            this.toolGroup.Controls.Add(this.BrightnessIcon);
            this.toolGroup.Controls.Add(this.PrimaryToolBox);
            this.toolGroup.Controls.Add(this.DrawToolBox);
            this.toolGroup.Controls.Add(this.CopyToolBox);
            this.toolGroup.Controls.Add(this.ModeIndicatorPanel);
            this.toolGroup.Controls.Add(this.PickerIndicator);
            this.toolGroup.Controls.Add(this.ColorSwatch);
            this.toolGroup.Controls.Add(this.ColorLabel);
            this.toolGroup.Controls.Add(this.DrawOption);
            this.toolGroup.Controls.Add(this.BrightnessLabel);
            this.toolGroup.Controls.Add(this.blueThresholdLabel);
            this.toolGroup.Controls.Add(this.BlueThresholdBar);
            this.toolGroup.Controls.Add(this.greenThresholdLabel);
            this.toolGroup.Controls.Add(this.GreenThresholdBar);
            this.toolGroup.Controls.Add(this.redThresholdLabel);
            this.toolGroup.Controls.Add(this.BrightnessBar);
            this.toolGroup.Controls.Add(this.RedThresholdBar);
            this.toolGroup.Controls.Add(this.CopyOption);
            this.toolGroup.Controls.Add(this.RedEyeBox);
            this.toolGroup.Controls.Add(this.copyModeCheck);
            this.toolGroup.Controls.Add(this.RedEyeOption);
            this.toolGroup.Controls.Add(this.offModeCheck);
            this.toolGroup.ForeColor = System.Drawing.Color.White;
            this.toolGroup.Location = new System.Drawing.Point(12, 6);
            this.toolGroup.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.toolGroup.Name = StringDecoder.Decode("漟輰贎奦en78");
            this.toolGroup.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.toolGroup.Size = new System.Drawing.Size(388, 968);
            this.toolGroup.TabIndex = 0;
            this.toolGroup.TabStop = false;
            this.toolGroup.Text = StringDecoder.Decode("漟輰果മesProPicShapes");
            // 
            // ThresholdIcon
            // 
            this.ThresholdIcon.Image = global::PassbildPro.Properties.Resources.RoteAugen_hell;
            this.ThresholdIcon.Location = new System.Drawing.Point(336, 875);
            this.ThresholdIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ThresholdIcon.Name = "PictureBox1";
            this.ThresholdIcon.Size = new System.Drawing.Size(30, 30);
            this.ThresholdIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ThresholdIcon.TabIndex = 42;
            this.ThresholdIcon.TabStop = false;
            // 
            // BrightnessIcon
            // 
            this.BrightnessIcon.Image = global::PassbildPro.Properties.Resources.RoteAugen_dunkel;
            this.BrightnessIcon.Location = new System.Drawing.Point(19, 873);
            this.BrightnessIcon.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.BrightnessIcon.Name = "PictureBox2";
            this.BrightnessIcon.Size = new System.Drawing.Size(30, 30);
            this.BrightnessIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.BrightnessIcon.TabIndex = 41;
            this.BrightnessIcon.TabStop = false;
            // 
            // PickerIndicator
            // 
            this.PickerIndicator.BackColor = System.Drawing.Color.White;
            this.PickerIndicator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bey.BackgroundImage")));
            this.PickerIndicator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PickerIndicator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PickerIndicator.Location = new System.Drawing.Point(232, 834);
            this.PickerIndicator.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.PickerIndicator.Name = StringDecoder.Decode("漟輰輰做skBackCol̈");
            this.PickerIndicator.Size = new System.Drawing.Size(88, 88);
            this.PickerIndicator.TabIndex = 25;
            this.PickerIndicator.Visible = false;
            this.PickerIndicator.Click += new System.EventHandler(this.OnPickerToggleClicked);
            // 
            // ColorSwatch
            // 
            this.ColorSwatch.BackColor = System.Drawing.Color.White;
            this.ColorSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColorSwatch.Location = new System.Drawing.Point(112, 834);
            this.ColorSwatch.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ColorSwatch.Name = StringDecoder.Decode("漟輰輰討redCol̈");
            this.ColorSwatch.Size = new System.Drawing.Size(88, 88);
            this.ColorSwatch.TabIndex = 23;
            this.ColorSwatch.Visible = false;
            this.ColorSwatch.BackColorChanged += new System.EventHandler(this.OnSaveColorSetting);
            this.ColorSwatch.Click += new System.EventHandler(this.OnPickColorClick);
            // 
            // ColorLabel
            // 
            this.ColorLabel.AutoSize = true;
            this.ColorLabel.ForeColor = System.Drawing.Color.White;
            this.ColorLabel.Location = new System.Drawing.Point(16, 830);
            this.ColorLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ColorLabel.Name = StringDecoder.Decode("漟輰蜦鰫輰pr eⰖ峯");
            this.ColorLabel.Size = new System.Drawing.Size(74, 25);
            this.ColorLabel.TabIndex = 22;
            this.ColorLabel.Text = StringDecoder.Decode("漟輰輰掦Farbe:峯");
            this.ColorLabel.Visible = false;
            // 
            // BrightnessLabel
            // 
            this.BrightnessLabel.AutoSize = true;
            this.BrightnessLabel.Location = new System.Drawing.Point(16, 830);
            this.BrightnessLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.BrightnessLabel.Name = StringDecoder.Decode("漟輰搅鰫輰pr eⰖ峯");
            this.BrightnessLabel.Size = new System.Drawing.Size(106, 25);
            this.BrightnessLabel.TabIndex = 13;
            this.BrightnessLabel.Text = StringDecoder.Decode("漟輰輰掦Muster:峯");
            // 
            // blueThresholdLabel
            // 
            this.blueThresholdLabel.AutoSize = true;
            this.blueThresholdLabel.Location = new System.Drawing.Point(12, 1182);
            this.blueThresholdLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.blueThresholdLabel.Name = StringDecoder.Decode("漟輰蜦鰫輰pr eⰖ峯");
            this.blueThresholdLabel.Size = new System.Drawing.Size(151, 25);
            this.blueThresholdLabel.TabIndex = 12;
            this.blueThresholdLabel.Text = StringDecoder.Decode("漟輰輰掔chwellenwert:峯");
            this.blueThresholdLabel.Visible = false;
            // 
            // BlueThresholdBar
            // 
            this.BlueThresholdBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BlueThresholdBar.Location = new System.Drawing.Point(18, 1214);
            this.BlueThresholdBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.BlueThresholdBar.Maximum = 250;
            this.BlueThresholdBar.Name = StringDecoder.Decode("漟輰輰踧皼īorTh");
            this.BlueThresholdBar.Size = new System.Drawing.Size(330, 90);
            this.BlueThresholdBar.TabIndex = 11;
            this.BlueThresholdBar.TabStop = false;
            this.BlueThresholdBar.TickFrequency = 10;
            this.BlueThresholdBar.Value = 100;
            this.BlueThresholdBar.Visible = false;
            this.BlueThresholdBar.ValueChanged += new System.EventHandler(this.OnBlueThresholdChanged);
            // 
            // greenThresholdLabel
            // 
            this.greenThresholdLabel.AutoSize = true;
            this.greenThresholdLabel.Location = new System.Drawing.Point(12, 1080);
            this.greenThresholdLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.greenThresholdLabel.Name = StringDecoder.Decode("漟輰蜦鰫輰pr eⰖ峯");
            this.greenThresholdLabel.Size = new System.Drawing.Size(153, 25);
            this.greenThresholdLabel.TabIndex = 10;
            this.greenThresholdLabel.Text = StringDecoder.Decode("漟輰輰挧oder-Schwarz-Wert:峯");
            this.greenThresholdLabel.Visible = false;
            // 
            // GreenThresholdBar
            // 
            this.GreenThresholdBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.GreenThresholdBar.Location = new System.Drawing.Point(18, 1112);
            this.GreenThresholdBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.GreenThresholdBar.Maximum = 250;
            this.GreenThresholdBar.Name = StringDecoder.Decode("漟輰輰踧皼īorRe");
            this.GreenThresholdBar.Size = new System.Drawing.Size(330, 90);
            this.GreenThresholdBar.TabIndex = 9;
            this.GreenThresholdBar.TabStop = false;
            this.GreenThresholdBar.TickFrequency = 10;
            this.GreenThresholdBar.Value = 100;
            this.GreenThresholdBar.Visible = false;
            this.GreenThresholdBar.ValueChanged += new System.EventHandler(this.OnGreenThresholdChanged);
            // 
            // redThresholdLabel
            // 
            this.redThresholdLabel.AutoSize = true;
            this.redThresholdLabel.Location = new System.Drawing.Point(12, 986);
            this.redThresholdLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.redThresholdLabel.Name = StringDecoder.Decode("漟輰蜦鰫輰pr eⰖ峯");
            this.redThresholdLabel.Size = new System.Drawing.Size(135, 25);
            this.redThresholdLabel.TabIndex = 8;
            this.redThresholdLabel.Text = StringDecoder.Decode("漟輰輰捄緧硑松敔鈷esẗ:峯");
            this.redThresholdLabel.Visible = false;
            // 
            // BrightnessBar
            // 
            this.BrightnessBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BrightnessBar.Location = new System.Drawing.Point(42, 869);
            this.BrightnessBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.BrightnessBar.Maximum = 1000;
            this.BrightnessBar.Minimum = 250;
            this.BrightnessBar.Name = StringDecoder.Decode("漟輰輰踧imalTop");
            this.BrightnessBar.Size = new System.Drawing.Size(300, 90);
            this.BrightnessBar.TabIndex = 7;
            this.BrightnessBar.TabStop = false;
            this.BrightnessBar.TickFrequency = 50;
            this.BrightnessBar.Value = 800;
            this.BrightnessBar.ValueChanged += new System.EventHandler(this.OnBrightnessChanged);
            // 
            // RedThresholdBar
            // 
            this.RedThresholdBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.RedThresholdBar.Location = new System.Drawing.Point(18, 1002);
            this.RedThresholdBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.RedThresholdBar.Maximum = 250;
            this.RedThresholdBar.Name = StringDecoder.Decode("漟輰輰踧皼īorMi");
            this.RedThresholdBar.Size = new System.Drawing.Size(330, 90);
            this.RedThresholdBar.TabIndex = 6;
            this.RedThresholdBar.TabStop = false;
            this.RedThresholdBar.TickFrequency = 10;
            this.RedThresholdBar.Visible = false;
            this.RedThresholdBar.ValueChanged += new System.EventHandler(this.OnRedThresholdChanged);
            // 
            // centerPanel
            // 
            this.centerPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.centerPanel.Controls.Add(this.statusLabel);
            this.centerPanel.Controls.Add(this.progressBar);
            this.centerPanel.Controls.Add(this.zoomPanel);
            this.centerPanel.Controls.Add(this.focusPanel);
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.Location = new System.Drawing.Point(400, 0);
            this.centerPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.centerPanel.Name = StringDecoder.Decode("漟輰諜釗slmainPl");
            this.centerPanel.Size = new System.Drawing.Size(784, 1432);
            this.centerPanel.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(120, 6);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.statusLabel.Name = StringDecoder.Decode("漟輰輰捄緧ia峯");
            this.statusLabel.Size = new System.Drawing.Size(70, 25);
            this.statusLabel.TabIndex = 38;
            this.statusLabel.Text = StringDecoder.Decode("漟輰輰捄緧istrysy峯");
            this.statusLabel.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(126, 822);
            this.progressBar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.progressBar.Name = StringDecoder.Decode("漟輰輰攡gTable");
            this.progressBar.Size = new System.Drawing.Size(540, 22);
            this.progressBar.TabIndex = 13;
            this.progressBar.Visible = false;
            // 
            // zoomPanel
            // 
            this.zoomPanel.BackColor = System.Drawing.Color.Transparent;
            this.zoomPanel.Controls.Add(this.zoomOutButton);
            this.zoomPanel.Controls.Add(this.zoomInButton);
            this.zoomPanel.Controls.Add(this.sizeTrackBar);
            this.zoomPanel.Location = new System.Drawing.Point(678, 58);
            this.zoomPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.zoomPanel.Name = StringDecoder.Decode("漟輰輰斦rolBoxMÄ");
            this.zoomPanel.Size = new System.Drawing.Size(60, 750);
            this.zoomPanel.TabIndex = 12;
            // 
            // sizeTrackBar
            // 
            this.sizeTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeTrackBar.AutoSize = false;
            this.sizeTrackBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.sizeTrackBar.CausesValidation = false;
            this.sizeTrackBar.LargeChange = 1;
            this.sizeTrackBar.Location = new System.Drawing.Point(-32, 22);
            this.sizeTrackBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.sizeTrackBar.Name = StringDecoder.Decode("漟輰輰斦rackr'Zttick'a瀂 ̈");
            this.sizeTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.sizeTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sizeTrackBar.RightToLeftLayout = true;
            this.sizeTrackBar.Size = new System.Drawing.Size(79, 710);
            this.sizeTrackBar.TabIndex = 6;
            this.sizeTrackBar.TabStop = false;
            this.sizeTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sizeTrackBar.ValueChanged += new System.EventHandler(this.ResizeImage);
            this.sizeTrackBar.MouseEnter += new System.EventHandler(this.FocusPanelOnCheck);
            this.sizeTrackBar.MouseLeave += new System.EventHandler(this.FocusPanelOnChange);
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.rightPanel.Controls.Add(this.cancelButton);
            this.rightPanel.Controls.Add(this.okButton);
            this.rightPanel.Controls.Add(this.zoomGroup);
            this.rightPanel.Controls.Add(this.moveCombo);
            this.rightPanel.Controls.Add(this.rightArrow);
            this.rightPanel.Controls.Add(this.leftArrow);
            this.rightPanel.Controls.Add(this.downArrow);
            this.rightPanel.Controls.Add(this.upArrow);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(1184, 0);
            this.rightPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.rightPanel.Name = StringDecoder.Decode("漟輰諜釗slrwPl");
            this.rightPanel.Size = new System.Drawing.Size(400, 1432);
            this.rightPanel.TabIndex = 2;
            // 
            // zoomGroup
            // 
            this.zoomGroup.Controls.Add(this.groupZoomOutButton);
            this.zoomGroup.Controls.Add(this.groupZoomInButton);
            this.zoomGroup.Controls.Add(this.zoomCombo);
            this.zoomGroup.ForeColor = System.Drawing.Color.White;
            this.zoomGroup.Location = new System.Drawing.Point(66, 188);
            this.zoomGroup.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.zoomGroup.Name = StringDecoder.Decode("漟輰輰滇ayfẗ");
            this.zoomGroup.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.zoomGroup.Size = new System.Drawing.Size(270, 130);
            this.zoomGroup.TabIndex = 35;
            this.zoomGroup.TabStop = false;
            this.zoomGroup.Text = StringDecoder.Decode("漟輰輰槽掐 Ckfẗ");
            // 
            // zoomCombo
            // 
            this.zoomCombo.CausesValidation = false;
            this.zoomCombo.DropDownHeight = 160;
            this.zoomCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zoomCombo.Enabled = false;
            this.zoomCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomCombo.FormattingEnabled = true;
            this.zoomCombo.IntegralHeight = false;
            this.zoomCombo.Location = new System.Drawing.Point(88, 56);
            this.zoomCombo.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.zoomCombo.Name = StringDecoder.Decode("漟輰輰抣ageLCB̈");
            this.zoomCombo.Size = new System.Drawing.Size(94, 33);
            this.zoomCombo.TabIndex = 32;
            this.zoomCombo.TabStop = false;
            this.zoomCombo.SelectionChangeCommitted += new System.EventHandler(this.HandleZoomComboChanged);
            // 
            // moveCombo
            // 
            this.moveCombo.CausesValidation = false;
            this.moveCombo.DropDownHeight = 160;
            this.moveCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.moveCombo.Enabled = false;
            this.moveCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moveCombo.FormattingEnabled = true;
            this.moveCombo.IntegralHeight = false;
            this.moveCombo.Location = new System.Drawing.Point(154, 73);
            this.moveCombo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.moveCombo.Name = StringDecoder.Decode("漟輰輰抣ageMCB̈");
            this.moveCombo.Size = new System.Drawing.Size(94, 33);
            this.moveCombo.TabIndex = 34;
            this.moveCombo.TabStop = false;
            this.moveCombo.SelectionChangeCommitted += new System.EventHandler(this.HandleMoveComboChanged);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1;
            this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
            // 
            // PrimaryToolBox
            // 
            this.PrimaryToolBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.PrimaryToolBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrimaryToolBox.FormattingEnabled = true;
            this.PrimaryToolBox.ImageList = null;
            this.PrimaryToolBox.ItemHeight = 100;
            this.PrimaryToolBox.Location = new System.Drawing.Point(14, 600);
            this.PrimaryToolBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.PrimaryToolBox.Name = StringDecoder.Decode("漟輰輰斦pr e㰤屔磎峯");
            this.PrimaryToolBox.Size = new System.Drawing.Size(354, 106);
            this.PrimaryToolBox.TabIndex = 24;
            this.PrimaryToolBox.TabStop = false;
            this.PrimaryToolBox.Visible = false;
            this.PrimaryToolBox.SelectedIndexChanged += new System.EventHandler(this.ToolSelectionChanged);
            // 
            // DrawToolBox
            // 
            this.DrawToolBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.DrawToolBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DrawToolBox.FormattingEnabled = true;
            this.DrawToolBox.ImageList = null;
            this.DrawToolBox.ItemHeight = 100;
            this.DrawToolBox.Location = new System.Drawing.Point(14, 600);
            this.DrawToolBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.DrawToolBox.Name = StringDecoder.Decode("漟輰輰斦pr e㰤屄磎峯");
            this.DrawToolBox.Size = new System.Drawing.Size(354, 106);
            this.DrawToolBox.TabIndex = 40;
            this.DrawToolBox.TabStop = false;
            this.DrawToolBox.Visible = false;
            this.DrawToolBox.SelectedIndexChanged += new System.EventHandler(this.OnDrawOptionChanged);
            // 
            // CopyToolBox
            // 
            this.CopyToolBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.CopyToolBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CopyToolBox.FormattingEnabled = true;
            this.CopyToolBox.ImageList = null;
            this.CopyToolBox.ItemHeight = 100;
            this.CopyToolBox.Location = new System.Drawing.Point(14, 600);
            this.CopyToolBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.CopyToolBox.Name = StringDecoder.Decode("漟輰輰斦pr e㰤覜磎峯");
            this.CopyToolBox.Size = new System.Drawing.Size(354, 106);
            this.CopyToolBox.TabIndex = 39;
            this.CopyToolBox.TabStop = false;
            this.CopyToolBox.Visible = false;
            this.CopyToolBox.SelectedIndexChanged += new System.EventHandler(this.OnCopyOptionChanged);
            // 
            // ModeIndicatorPanel
            // 
            this.ModeIndicatorPanel.BackColor = System.Drawing.Color.White;
            this.ModeIndicatorPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ModeIndicatorPanel.ForeColor = System.Drawing.Color.Black;
            this.ModeIndicatorPanel.Image = global::PassbildPro.Properties.Resources.Musterbereich;
            this.ModeIndicatorPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ModeIndicatorPanel.Location = new System.Drawing.Point(14, 836);
            this.ModeIndicatorPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ModeIndicatorPanel.Name = StringDecoder.Decode("漟輰輰曧ckarea峯");
            this.ModeIndicatorPanel.Size = new System.Drawing.Size(358, 90);
            this.ModeIndicatorPanel.TabIndex = 38;
            this.ModeIndicatorPanel.TabStop = false;
            this.ModeIndicatorPanel.Text = StringDecoder.Decode("漟輰輰曄äche峯");
            this.ModeIndicatorPanel.UseVisualStyleBackColor = false;
            this.ModeIndicatorPanel.Visible = false;
            this.ModeIndicatorPanel.Click += new System.EventHandler(this.OnCopyModeChanged);
            // 
            // DrawOption
            // 
            this.DrawOption.Appearance = System.Windows.Forms.Appearance.Button;
            this.DrawOption.BackColor = System.Drawing.Color.White;
            this.DrawOption.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            this.DrawOption.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.DrawOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DrawOption.ForeColor = System.Drawing.Color.Black;
            this.DrawOption.Image = global::PassbildPro.Properties.Resources.Zeichenwerkzeug;
            this.DrawOption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DrawOption.Location = new System.Drawing.Point(16, 376);
            this.DrawOption.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.DrawOption.Name = StringDecoder.Decode("漟輰輰si giㇰ屔磎峯");
            this.DrawOption.Size = new System.Drawing.Size(358, 90);
            this.DrawOption.TabIndex = 14;
            this.DrawOption.Text = StringDecoder.Decode("漟輰輰舢ine帰弤砢芪");
            this.DrawOption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DrawOption.UseVisualStyleBackColor = false;
            this.DrawOption.Click += new System.EventHandler(this.OnDrawToolSelected);
            // 
            // CopyOption
            // 
            this.CopyOption.Appearance = System.Windows.Forms.Appearance.Button;
            this.CopyOption.BackColor = System.Drawing.Color.White;
            this.CopyOption.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            this.CopyOption.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.CopyOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CopyOption.ForeColor = System.Drawing.Color.Black;
            this.CopyOption.Image = global::PassbildPro.Properties.Resources.Stamp;
            this.CopyOption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CopyOption.Location = new System.Drawing.Point(14, 268);
            this.CopyOption.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.CopyOption.Name = StringDecoder.Decode("漟輰輰私wپ屔磎峯");
            this.CopyOption.Size = new System.Drawing.Size(358, 90);
            this.CopyOption.TabIndex = 5;
            this.CopyOption.Text = StringDecoder.Decode("漟輰輰系ne帰弤砢芪");
            this.CopyOption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CopyOption.UseVisualStyleBackColor = false;
            this.CopyOption.Click += new System.EventHandler(this.OnCopyToolClick);
            // 
            // RedEyeBox
            // 
            this.RedEyeBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.RedEyeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RedEyeBox.FormattingEnabled = true;
            this.RedEyeBox.ImageList = null;
            this.RedEyeBox.ItemHeight = 100;
            this.RedEyeBox.Location = new System.Drawing.Point(14, 600);
            this.RedEyeBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.RedEyeBox.Name = StringDecoder.Decode("漟輰輰私pr e㰤觜磎峯");
            this.RedEyeBox.Size = new System.Drawing.Size(354, 106);
            this.RedEyeBox.TabIndex = 4;
            this.RedEyeBox.TabStop = false;
            this.RedEyeBox.Visible = false;
            this.RedEyeBox.SelectedIndexChanged += new System.EventHandler(this.OnRedEyeOptionChanged);
            // 
            // copyModeCheck
            // 
            this.copyModeCheck.Appearance = System.Windows.Forms.Appearance.Button;
            this.copyModeCheck.BackColor = System.Drawing.Color.White;
            this.copyModeCheck.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            this.copyModeCheck.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.copyModeCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.copyModeCheck.ForeColor = System.Drawing.Color.Black;
            this.copyModeCheck.Image = global::PassbildPro.Properties.Resources.Eraser;
            this.copyModeCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.copyModeCheck.Location = new System.Drawing.Point(14, 484);
            this.copyModeCheck.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.copyModeCheck.Name = StringDecoder.Decode("漟輰輰析e屔磎峯");
            this.copyModeCheck.Size = new System.Drawing.Size(358, 90);
            this.copyModeCheck.TabIndex = 2;
            this.copyModeCheck.Text = StringDecoder.Decode("漟輰輰 Erase帰弤砢芪");
            this.copyModeCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.copyModeCheck.UseVisualStyleBackColor = false;
            this.copyModeCheck.Click += new System.EventHandler(this.OnEraseToolClick);
            // 
            // RedEyeOption
            // 
            this.RedEyeOption.Appearance = System.Windows.Forms.Appearance.Button;
            this.RedEyeOption.BackColor = System.Drawing.Color.White;
            this.RedEyeOption.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            this.RedEyeOption.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.RedEyeOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RedEyeOption.ForeColor = System.Drawing.Color.Black;
            this.RedEyeOption.Image = global::PassbildPro.Properties.Resources.Red_eye;
            this.RedEyeOption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RedEyeOption.Location = new System.Drawing.Point(14, 160);
            this.RedEyeOption.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.RedEyeOption.Name = StringDecoder.Decode("漟輰輰啤匬FNG̈");
            this.RedEyeOption.Size = new System.Drawing.Size(358, 90);
            this.RedEyeOption.TabIndex = 1;
            this.RedEyeOption.Text = StringDecoder.Decode("漟輰輰售捄£ugen帰弤砢芪");
            this.RedEyeOption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RedEyeOption.UseVisualStyleBackColor = false;
            this.RedEyeOption.Click += new System.EventHandler(this.OnRedEyeToolSelected);
            // 
            // offModeCheck
            // 
            this.offModeCheck.Appearance = System.Windows.Forms.Appearance.Button;
            this.offModeCheck.BackColor = System.Drawing.Color.White;
            this.offModeCheck.Checked = true;
            this.offModeCheck.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            this.offModeCheck.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.offModeCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.offModeCheck.ForeColor = System.Drawing.Color.Black;
            this.offModeCheck.Image = global::PassbildPro.Properties.Resources.Verschieben;
            this.offModeCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.offModeCheck.Location = new System.Drawing.Point(14, 52);
            this.offModeCheck.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.offModeCheck.Name = StringDecoder.Decode("漟輰輰掀圫Mov̈");
            this.offModeCheck.Size = new System.Drawing.Size(358, 90);
            this.offModeCheck.TabIndex = 0;
            this.offModeCheck.TabStop = true;
            this.offModeCheck.Text = StringDecoder.Decode("漟輰輰謤楦Artor帰弤砢芪");
            this.offModeCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.offModeCheck.UseVisualStyleBackColor = false;
            this.offModeCheck.Click += new System.EventHandler(this.OnSelectToolClick);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.BackColor = System.Drawing.Color.Transparent;
            this.zoomOutButton.FlatAppearance.BorderSize = 0;
            this.zoomOutButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.zoomOutButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.zoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomOutButton.Image = global::PassbildPro.Properties.Resources.LupeMinus;
            this.zoomOutButton.Location = new System.Drawing.Point(10, 714);
            this.zoomOutButton.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.zoomOutButton.Name = StringDecoder.Decode("漟輰輰攣oom");
            this.zoomOutButton.Size = new System.Drawing.Size(35, 35);
            this.zoomOutButton.TabIndex = 5;
            this.zoomOutButton.TabStop = false;
            this.zoomOutButton.UseVisualStyleBackColor = false;
            this.zoomOutButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZoomOutMouseDown);
            this.zoomOutButton.MouseEnter += new System.EventHandler(this.ZoomOutMouseEnter);
            this.zoomOutButton.MouseLeave += new System.EventHandler(this.ZoomOutMouseLeave);
            this.zoomOutButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZoomOutMouseUp);
            // 
            // zoomInButton
            // 
            this.zoomInButton.BackColor = System.Drawing.Color.Transparent;
            this.zoomInButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.zoomInButton.FlatAppearance.BorderSize = 0;
            this.zoomInButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.zoomInButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.zoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomInButton.Image = global::PassbildPro.Properties.Resources.LupePlus;
            this.zoomInButton.Location = new System.Drawing.Point(10, 0);
            this.zoomInButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.zoomInButton.Name = StringDecoder.Decode("漟輰輰掀圫Plü");
            this.zoomInButton.Size = new System.Drawing.Size(35, 35);
            this.zoomInButton.TabIndex = 4;
            this.zoomInButton.TabStop = false;
            this.zoomInButton.UseVisualStyleBackColor = false;
            this.zoomInButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZoomInMouseDown);
            this.zoomInButton.MouseEnter += new System.EventHandler(this.ZoomInMouseEnter);
            this.zoomInButton.MouseLeave += new System.EventHandler(this.ZoomInMouseLeave);
            this.zoomInButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZoomInMouseUp);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Image = global::PassbildPro.Properties.Resources.NOK;
            this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cancelButton.Location = new System.Drawing.Point(22, 470);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.cancelButton.Name = StringDecoder.Decode("漟輰輰攣oři峯");
            this.cancelButton.Size = new System.Drawing.Size(358, 90);
            this.cancelButton.TabIndex = 37;
            this.cancelButton.TabStop = false;
            this.cancelButton.Text = StringDecoder.Decode("漟輰輰洄砪ckärts峯");
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.White;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.okButton.Image = global::PassbildPro.Properties.Resources.OK;
            this.okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.okButton.Location = new System.Drawing.Point(22, 354);
            this.okButton.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.okButton.Name = StringDecoder.Decode("漟輰輰攣or峯");
            this.okButton.Size = new System.Drawing.Size(358, 90);
            this.okButton.TabIndex = 36;
            this.okButton.TabStop = false;
            this.okButton.Text = StringDecoder.Decode("漟輰輰洄砪ntärts峯");
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // groupZoomOutButton
            // 
            this.groupZoomOutButton.BackColor = System.Drawing.Color.Transparent;
            this.groupZoomOutButton.FlatAppearance.BorderSize = 0;
            this.groupZoomOutButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.groupZoomOutButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.groupZoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupZoomOutButton.Image = global::PassbildPro.Properties.Resources.LupeMinus;
            this.groupZoomOutButton.Location = new System.Drawing.Point(26, 54);
            this.groupZoomOutButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.groupZoomOutButton.Name = StringDecoder.Decode("漟輰輰攣oom̈");
            this.groupZoomOutButton.Size = new System.Drawing.Size(37, 37);
            this.groupZoomOutButton.TabIndex = 34;
            this.groupZoomOutButton.TabStop = false;
            this.groupZoomOutButton.UseVisualStyleBackColor = false;
            this.groupZoomOutButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupZoomOutMouseDown);
            this.groupZoomOutButton.MouseEnter += new System.EventHandler(this.GroupZoomOutMouseEnter);
            this.groupZoomOutButton.MouseLeave += new System.EventHandler(this.GroupZoomOutMouseLeave);
            this.groupZoomOutButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GroupZoomOutMouseUp);
            // 
            // groupZoomInButton
            // 
            this.groupZoomInButton.BackColor = System.Drawing.Color.Transparent;
            this.groupZoomInButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.groupZoomInButton.FlatAppearance.BorderSize = 0;
            this.groupZoomInButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.groupZoomInButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.groupZoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupZoomInButton.Image = global::PassbildPro.Properties.Resources.LupePlus;
            this.groupZoomInButton.Location = new System.Drawing.Point(207, 54);
            this.groupZoomInButton.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.groupZoomInButton.Name = StringDecoder.Decode("漟輰輰掀圫Plü1");
            this.groupZoomInButton.Size = new System.Drawing.Size(37, 37);
            this.groupZoomInButton.TabIndex = 33;
            this.groupZoomInButton.TabStop = false;
            this.groupZoomInButton.UseVisualStyleBackColor = false;
            this.groupZoomInButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupZoomInMouseDown);
            this.groupZoomInButton.MouseEnter += new System.EventHandler(this.GroupZoomInMouseEnter);
            this.groupZoomInButton.MouseLeave += new System.EventHandler(this.GroupZoomInMouseLeave);
            this.groupZoomInButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GroupZoomInMouseUp);
            // 
            // rightArrow
            // 
            this.rightArrow.BackColor = System.Drawing.Color.Transparent;
            this.rightArrow.FlatAppearance.BorderSize = 0;
            this.rightArrow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.rightArrow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.rightArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rightArrow.Image = global::PassbildPro.Properties.Resources.O;
            this.rightArrow.Location = new System.Drawing.Point(261, 61);
            this.rightArrow.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.rightArrow.Name = StringDecoder.Decode("漟輰輰斦rolBoxM2Ä");
            this.rightArrow.Size = new System.Drawing.Size(50, 56);
            this.rightArrow.TabIndex = 11;
            this.rightArrow.TabStop = false;
            this.rightArrow.UseVisualStyleBackColor = false;
            this.rightArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RightArrowMouseDown);
            this.rightArrow.MouseEnter += new System.EventHandler(this.RightArrowMouseEnter);
            this.rightArrow.MouseLeave += new System.EventHandler(this.RightArrowMouseLeave);
            this.rightArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RightArrowMouseUp);
            // 
            // leftArrow
            // 
            this.leftArrow.BackColor = System.Drawing.Color.Transparent;
            this.leftArrow.FlatAppearance.BorderSize = 0;
            this.leftArrow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.leftArrow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.leftArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.leftArrow.Image = global::PassbildPro.Properties.Resources.W;
            this.leftArrow.Location = new System.Drawing.Point(90, 61);
            this.leftArrow.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.leftArrow.Name = StringDecoder.Decode("漟輰輰斦rolBoxMÄ");
            this.leftArrow.Size = new System.Drawing.Size(50, 56);
            this.leftArrow.TabIndex = 10;
            this.leftArrow.TabStop = false;
            this.leftArrow.UseVisualStyleBackColor = false;
            this.leftArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftArrowMouseDown);
            this.leftArrow.MouseEnter += new System.EventHandler(this.LeftArrowMouseEnter);
            this.leftArrow.MouseLeave += new System.EventHandler(this.LeftArrowMouseLeave);
            this.leftArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LeftArrowMouseUp);
            // 
            // downArrow
            // 
            this.downArrow.BackColor = System.Drawing.Color.Transparent;
            this.downArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.downArrow.FlatAppearance.BorderSize = 0;
            this.downArrow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.downArrow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.downArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.downArrow.Image = global::PassbildPro.Properties.Resources.S;
            this.downArrow.Location = new System.Drawing.Point(170, 124);
            this.downArrow.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.downArrow.Name = StringDecoder.Decode("漟輰輰斦rolBoxMt3̈");
            this.downArrow.Size = new System.Drawing.Size(56, 50);
            this.downArrow.TabIndex = 12;
            this.downArrow.TabStop = false;
            this.downArrow.UseMnemonic = false;
            this.downArrow.UseVisualStyleBackColor = false;
            this.downArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DownArrowMouseDown);
            this.downArrow.MouseEnter += new System.EventHandler(this.DownArrowMouseEnter);
            this.downArrow.MouseLeave += new System.EventHandler(this.DownArrowMouseLeave);
            this.downArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DownArrowMouseUp);
            // 
            // upArrow
            // 
            this.upArrow.BackColor = System.Drawing.Color.Transparent;
            this.upArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.upArrow.FlatAppearance.BorderSize = 0;
            this.upArrow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.upArrow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.upArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.upArrow.Image = global::PassbildPro.Properties.Resources.N;
            this.upArrow.Location = new System.Drawing.Point(168, 5);
            this.upArrow.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.upArrow.Name = StringDecoder.Decode("漟輰輰斦rolBoxMP4̈");
            this.upArrow.Size = new System.Drawing.Size(56, 50);
            this.upArrow.TabIndex = 9;
            this.upArrow.TabStop = false;
            this.upArrow.UseMnemonic = false;
            this.upArrow.UseVisualStyleBackColor = false;
            this.upArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UpArrowMouseDown);
            this.upArrow.MouseEnter += new System.EventHandler(this.UpArrowMouseEnter);
            this.upArrow.MouseLeave += new System.EventHandler(this.UpArrowMouseLeave);
            this.upArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UpArrowMouseUp);
            // 
            // ImageEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1584, 1432);
            this.Controls.Add(this.outerTable);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MinimumSize = new System.Drawing.Size(1574, 1427);
            this.Name = StringDecoder.Decode("孶ässbildPro");
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringDecoder.Decode("漟赡輘F漟赡輘F漟畆硑松敔鈷esẗ");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.MaximizeOnLoad);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.SizeChanged += new System.EventHandler(this.OnFormSizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleKeyUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.HandleMouseWheel);
            this.focusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).EndInit();
            this.headerTable.ResumeLayout(false);
            this.headerTable.PerformLayout();
            this.outerTable.ResumeLayout(false);
            this.contentTable.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.toolGroup.ResumeLayout(false);
            this.toolGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlueThresholdBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GreenThresholdBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedThresholdBar)).EndInit();
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.zoomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sizeTrackBar)).EndInit();
            this.rightPanel.ResumeLayout(false);
            this.zoomGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
