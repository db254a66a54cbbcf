/*
 * Creates the editor's controls, arranges them in a three-column table, and hooks up their event
 * handlers.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PassbildPro.Properties;

#endregion

namespace ImageEditor
{
    public partial class EditorForm : Form
    {
        /// <summary>
        /// Layout stays suspended while properties are set, then resumes at the end.
        /// </summary>
        private void InitializeComponent()
        {
            #region DesignerCode

            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            focusPanel = new System.Windows.Forms.Panel();
            imageBox = new System.Windows.Forms.PictureBox();
            button1 = new System.Windows.Forms.Button();
            backButton = new System.Windows.Forms.Button();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            container = new System.Windows.Forms.TableLayoutPanel();
            rightPanel = new System.Windows.Forms.Panel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            previewBoxTwo = new System.Windows.Forms.PictureBox();
            previewBoxOne = new System.Windows.Forms.PictureBox();
            deleteOptions = new OwnerDrawComboBox();
            ScaleCombo = new OwnerDrawComboBox();
            copyOptions = new OwnerDrawComboBox();
            ModeButton = new System.Windows.Forms.Button();
            brushPanel = new System.Windows.Forms.Panel();
            colorPanel = new System.Windows.Forms.Panel();
            colorLabel = new System.Windows.Forms.Label();
            RadioPaintTool = new System.Windows.Forms.RadioButton();
            thresholdLabel = new System.Windows.Forms.Label();
            l_smooth = new System.Windows.Forms.Label();
            SaturationBar = new System.Windows.Forms.TrackBar();
            l_size = new System.Windows.Forms.Label();
            MaxThresholdBar = new System.Windows.Forms.TrackBar();
            l_zoom = new System.Windows.Forms.Label();
            StrengthBar = new System.Windows.Forms.TrackBar();
            MinThresholdBar = new System.Windows.Forms.TrackBar();
            RadioEraseTool = new System.Windows.Forms.RadioButton();
            placeOptions = new OwnerDrawComboBox();
            RadioWarpTool = new System.Windows.Forms.RadioButton();
            RadioPlaceTool = new System.Windows.Forms.RadioButton();
            RadioHandTool = new System.Windows.Forms.RadioButton();
            panel_picture = new System.Windows.Forms.Panel();
            label_progress = new System.Windows.Forms.Label();
            pb_progress = new System.Windows.Forms.ProgressBar();
            panel_explorer = new System.Windows.Forms.Panel();
            zoomOutButton = new System.Windows.Forms.Button();
            zoomInButton = new System.Windows.Forms.Button();
            sizeTrackBar = new System.Windows.Forms.TrackBar();
            panel_viewer = new System.Windows.Forms.Panel();
            button_muster = new System.Windows.Forms.Button();
            btp_autocut = new System.Windows.Forms.Button();
            groupBox_param = new System.Windows.Forms.GroupBox();
            b_zoom_plus = new System.Windows.Forms.Button();
            b_zoom_minus = new System.Windows.Forms.Button();
            zoomCombo = new System.Windows.Forms.ComboBox();
            moveCombo = new System.Windows.Forms.ComboBox();
            leftButton = new System.Windows.Forms.Button();
            moveWestButton = new System.Windows.Forms.Button();
            downButton = new System.Windows.Forms.Button();
            upButton = new System.Windows.Forms.Button();
            toDo = new System.Windows.Forms.Timer(components);
            colorDialog = new System.Windows.Forms.ColorDialog();
            focusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(imageBox)).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            container.SuspendLayout();
            rightPanel.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(previewBoxTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(previewBoxOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SaturationBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MaxThresholdBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(StrengthBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MinThresholdBar)).BeginInit();
            panel_picture.SuspendLayout();
            panel_explorer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(sizeTrackBar)).BeginInit();
            panel_viewer.SuspendLayout();
            groupBox_param.SuspendLayout();
            SuspendLayout();
            // 
            // focusPanel
            // 
            focusPanel.BackColor = System.Drawing.Color.Black;
            focusPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            focusPanel.Controls.Add(imageBox);
            focusPanel.Location = new System.Drawing.Point(65, 29);
            focusPanel.Name = "leftPanel";
            focusPanel.Size = new System.Drawing.Size(268, 376);
            focusPanel.TabIndex = 10;
            // 
            // imageBox
            // 
            imageBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            imageBox.BackColor = System.Drawing.Color.Black;
            imageBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            imageBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            imageBox.Location = new System.Drawing.Point(0, 0);
            imageBox.Margin = new System.Windows.Forms.Padding(0);
            imageBox.Name = "pb_image";
            imageBox.Size = new System.Drawing.Size(266, 374);
            imageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            imageBox.TabIndex = 2;
            imageBox.TabStop = false;
            imageBox.Visible = false;
            imageBox.MouseDown += new System.Windows.Forms.MouseEventHandler(OnCanvasMouseDown);
            imageBox.MouseEnter += new System.EventHandler(ShowHandCursor);
            imageBox.MouseLeave += new System.EventHandler(ShowDefaultCursor);
            imageBox.MouseMove += new System.Windows.Forms.MouseEventHandler(Image_MouseMove);
            imageBox.MouseUp += new System.Windows.Forms.MouseEventHandler(HandleMouseDown);
            // 
            // button1
            // 
            button1.AutoSize = true;
            button1.Dock = System.Windows.Forms.DockStyle.Fill;
            button1.Location = new System.Drawing.Point(635, 3);
            button1.MaximumSize = new System.Drawing.Size(0, 30);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(152, 30);
            button1.TabIndex = 4;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            // 
            // backButton
            // 
            backButton.AutoSize = true;
            backButton.Dock = System.Windows.Forms.DockStyle.Fill;
            backButton.Location = new System.Drawing.Point(3, 3);
            backButton.MaximumSize = new System.Drawing.Size(0, 30);
            backButton.Name = "btketse";
            backButton.Size = new System.Drawing.Size(34, 30);
            backButton.TabIndex = 5;
            backButton.Text = "<";
            backButton.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel1.Controls.Add(backButton, 0, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(container, 0, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 716F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 716F));
            tableLayoutPanel2.Size = new System.Drawing.Size(792, 716);
            tableLayoutPanel2.TabIndex = 15;
            // 
            // container
            // 
            container.BackColor = System.Drawing.Color.Transparent;
            container.ColumnCount = 3;
            container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            container.Controls.Add(rightPanel, 0, 0);
            container.Controls.Add(panel_picture, 1, 0);
            container.Controls.Add(panel_viewer, 2, 0);
            container.Dock = System.Windows.Forms.DockStyle.Fill;
            container.Location = new System.Drawing.Point(0, 0);
            container.Margin = new System.Windows.Forms.Padding(0);
            container.Name = "container";
            container.RowCount = 1;
            container.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            container.Size = new System.Drawing.Size(792, 716);
            container.TabIndex = 3;
            // 
            // rightPanel
            // 
            rightPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            rightPanel.Controls.Add(groupBox1);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            rightPanel.Location = new System.Drawing.Point(0, 0);
            rightPanel.Margin = new System.Windows.Forms.Padding(0);
            rightPanel.Name = "rightPanel";
            rightPanel.Size = new System.Drawing.Size(200, 716);
            rightPanel.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.Controls.Add(previewBoxTwo);
            groupBox1.Controls.Add(previewBoxOne);
            groupBox1.Controls.Add(deleteOptions);
            groupBox1.Controls.Add(ScaleCombo);
            groupBox1.Controls.Add(copyOptions);
            groupBox1.Controls.Add(ModeButton);
            groupBox1.Controls.Add(brushPanel);
            groupBox1.Controls.Add(colorPanel);
            groupBox1.Controls.Add(colorLabel);
            groupBox1.Controls.Add(RadioPaintTool);
            groupBox1.Controls.Add(thresholdLabel);
            groupBox1.Controls.Add(l_smooth);
            groupBox1.Controls.Add(SaturationBar);
            groupBox1.Controls.Add(l_size);
            groupBox1.Controls.Add(MaxThresholdBar);
            groupBox1.Controls.Add(l_zoom);
            groupBox1.Controls.Add(StrengthBar);
            groupBox1.Controls.Add(MinThresholdBar);
            groupBox1.Controls.Add(RadioEraseTool);
            groupBox1.Controls.Add(placeOptions);
            groupBox1.Controls.Add(RadioWarpTool);
            groupBox1.Controls.Add(RadioPlaceTool);
            groupBox1.Controls.Add(RadioHandTool);
            groupBox1.ForeColor = System.Drawing.Color.White;
            groupBox1.Location = new System.Drawing.Point(6, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(194, 484);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "";
            // 
            // previewBoxTwo
            // 
            previewBoxTwo.Image = global::PassbildPro.Properties.Resources.RoteAugen_hell;
            previewBoxTwo.Location = new System.Drawing.Point(168, 440);
            previewBoxTwo.Name = "pbr_augen";
            previewBoxTwo.Size = new System.Drawing.Size(15, 15);
            previewBoxTwo.TabIndex = 42;
            previewBoxTwo.TabStop = false;
            // 
            // previewBoxOne
            // 
            previewBoxOne.Image = global::PassbildPro.Properties.Resources.RoteAugen_dunkel;
            previewBoxOne.Location = new System.Drawing.Point(11, 439);
            previewBoxOne.Name = "pbl_augen";
            previewBoxOne.Size = new System.Drawing.Size(15, 15);
            previewBoxOne.TabIndex = 41;
            previewBoxOne.TabStop = false;
            // 
            // deleteOptions
            // 
            deleteOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            deleteOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            deleteOptions.FormattingEnabled = true;
            deleteOptions.ImageList = null;
            deleteOptions.ItemHeight = 100;
            deleteOptions.Location = new System.Drawing.Point(7, 300);
            deleteOptions.Name = "cb_render";
            deleteOptions.Size = new System.Drawing.Size(179, 106);
            deleteOptions.TabIndex = 24;
            deleteOptions.TabStop = false;
            deleteOptions.Visible = false;
            deleteOptions.SelectedIndexChanged += new System.EventHandler(OnDeleteOptionChanged);
            // 
            // ScaleCombo
            // 
            ScaleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            ScaleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ScaleCombo.FormattingEnabled = true;
            ScaleCombo.ImageList = null;
            ScaleCombo.ItemHeight = 100;
            ScaleCombo.Location = new System.Drawing.Point(7, 300);
            ScaleCombo.Name = "cb_flipflop";
            ScaleCombo.Size = new System.Drawing.Size(179, 106);
            ScaleCombo.TabIndex = 40;
            ScaleCombo.TabStop = false;
            ScaleCombo.Visible = false;
            ScaleCombo.SelectedIndexChanged += new System.EventHandler(OnDrawOptionChanged);
            // 
            // copyOptions
            // 
            copyOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            copyOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            copyOptions.FormattingEnabled = true;
            copyOptions.ImageList = null;
            copyOptions.ItemHeight = 100;
            copyOptions.Location = new System.Drawing.Point(7, 300);
            copyOptions.Name = "cb_transparency";
            copyOptions.Size = new System.Drawing.Size(179, 106);
            copyOptions.TabIndex = 39;
            copyOptions.TabStop = false;
            copyOptions.Visible = false;
            copyOptions.SelectedIndexChanged += new System.EventHandler(OnCopyOptionChanged);
            // 
            // ModeButton
            // 
            ModeButton.BackColor = System.Drawing.Color.White;
            ModeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ModeButton.ForeColor = System.Drawing.Color.Black;
            ModeButton.Image = global::PassbildPro.Properties.Resources.Musterbereich;
            ModeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ModeButton.Location = new System.Drawing.Point(7, 418);
            ModeButton.Name = "btm_profil";
            ModeButton.Size = new System.Drawing.Size(179, 45);
            ModeButton.TabIndex = 38;
            ModeButton.TabStop = false;
            ModeButton.Text = "2D3117";
            ModeButton.UseVisualStyleBackColor = false;
            ModeButton.Visible = false;
            ModeButton.Click += new System.EventHandler(OnCopyToolClicked);
            // 
            // brushPanel
            // 
            brushPanel.BackColor = System.Drawing.Color.White;
            brushPanel.BackgroundImage = global::PassbildPro.Properties.Resources.pipete2;
            brushPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            brushPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            brushPanel.Location = new System.Drawing.Point(116, 417);
            brushPanel.Name = "panel_cm_h_v";
            brushPanel.Size = new System.Drawing.Size(45, 45);
            brushPanel.TabIndex = 25;
            brushPanel.Visible = false;
            brushPanel.Click += new System.EventHandler(OnFillToggleClicked);
            // 
            // colorPanel
            // 
            colorPanel.BackColor = System.Drawing.Color.White;
            colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            colorPanel.Location = new System.Drawing.Point(56, 417);
            colorPanel.Name = "p_background";
            colorPanel.Size = new System.Drawing.Size(45, 45);
            colorPanel.TabIndex = 23;
            colorPanel.Visible = false;
            colorPanel.BackColorChanged += new System.EventHandler(OnSaveColorClicked);
            colorPanel.Click += new System.EventHandler(OnPickColorClicked);
            // 
            // colorLabel
            // 
            colorLabel.AutoSize = true;
            colorLabel.ForeColor = System.Drawing.Color.White;
            colorLabel.Location = new System.Drawing.Point(8, 420);
            colorLabel.Name = "l_backgroundColor";
            colorLabel.Size = new System.Drawing.Size(37, 13);
            colorLabel.TabIndex = 22;
            colorLabel.Text = "label1";
            colorLabel.Visible = false;
            // 
            // RadioPaintTool
            // 
            RadioPaintTool.Appearance = System.Windows.Forms.Appearance.Button;
            RadioPaintTool.BackColor = System.Drawing.Color.White;
            RadioPaintTool.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            RadioPaintTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            RadioPaintTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RadioPaintTool.ForeColor = System.Drawing.Color.Black;
            RadioPaintTool.Image = global::PassbildPro.Properties.Resources.Zeichenwerkzeug;
            RadioPaintTool.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            RadioPaintTool.Location = new System.Drawing.Point(8, 188);
            RadioPaintTool.Name = "btm_background";
            RadioPaintTool.Size = new System.Drawing.Size(179, 45);
            RadioPaintTool.TabIndex = 14;
            RadioPaintTool.Text = "Zeichnen";
            RadioPaintTool.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RadioPaintTool.UseVisualStyleBackColor = false;
            RadioPaintTool.Click += new System.EventHandler(OnDrawToolChecked);
            // 
            // thresholdLabel
            // 
            thresholdLabel.AutoSize = true;
            thresholdLabel.Location = new System.Drawing.Point(8, 420);
            thresholdLabel.Name = "l_render";
            thresholdLabel.Size = new System.Drawing.Size(53, 13);
            thresholdLabel.TabIndex = 13;
            thresholdLabel.Text = "Rendering";
            // 
            // l_smooth
            // 
            l_smooth.AutoSize = true;
            l_smooth.Location = new System.Drawing.Point(6, 591);
            l_smooth.Name = "l_smooth";
            l_smooth.Size = new System.Drawing.Size(76, 13);
            l_smooth.TabIndex = 12;
            l_smooth.Text = "l_transparency";
            l_smooth.Visible = false;
            // 
            // SaturationBar
            // 
            SaturationBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            SaturationBar.Location = new System.Drawing.Point(9, 607);
            SaturationBar.Maximum = 250;
            SaturationBar.Name = "tb_smooth";
            SaturationBar.Size = new System.Drawing.Size(165, 45);
            SaturationBar.TabIndex = 11;
            SaturationBar.TabStop = false;
            SaturationBar.TickFrequency = 10;
            SaturationBar.Value = 100;
            SaturationBar.Visible = false;
            SaturationBar.ValueChanged += new System.EventHandler(OnBlueChanged);
            // 
            // l_size
            // 
            l_size.AutoSize = true;
            l_size.Location = new System.Drawing.Point(6, 540);
            l_size.Name = "l_size";
            l_size.Size = new System.Drawing.Size(77, 13);
            l_size.TabIndex = 10;
            l_size.Text = "Spiegeln";
            l_size.Visible = false;
            // 
            // MaxThresholdBar
            // 
            MaxThresholdBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            MaxThresholdBar.Location = new System.Drawing.Point(9, 556);
            MaxThresholdBar.Maximum = 250;
            MaxThresholdBar.Name = "tb_size";
            MaxThresholdBar.Size = new System.Drawing.Size(165, 45);
            MaxThresholdBar.TabIndex = 9;
            MaxThresholdBar.TabStop = false;
            MaxThresholdBar.TickFrequency = 10;
            MaxThresholdBar.Value = 100;
            MaxThresholdBar.Visible = false;
            MaxThresholdBar.ValueChanged += new System.EventHandler(OnGreenChanged);
            // 
            // l_zoom
            // 
            l_zoom.AutoSize = true;
            l_zoom.Location = new System.Drawing.Point(6, 493);
            l_zoom.Name = "l_zoom";
            l_zoom.Size = new System.Drawing.Size(68, 13);
            l_zoom.TabIndex = 8;
            l_zoom.Text = "l_zoom_size";
            l_zoom.Visible = false;
            // 
            // StrengthBar
            // 
            StrengthBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            StrengthBar.Location = new System.Drawing.Point(21, 437);
            StrengthBar.Maximum = 1000;
            StrengthBar.Minimum = 250;
            StrengthBar.Name = "tb_zoom";
            StrengthBar.Size = new System.Drawing.Size(150, 45);
            StrengthBar.TabIndex = 7;
            StrengthBar.TabStop = false;
            StrengthBar.TickFrequency = 50;
            StrengthBar.Value = 800;
            StrengthBar.ValueChanged += new System.EventHandler(OnBrightnessChanged);
            // 
            // MinThresholdBar
            // 
            MinThresholdBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            MinThresholdBar.Location = new System.Drawing.Point(9, 501);
            MinThresholdBar.Maximum = 250;
            MinThresholdBar.Name = "tb_smoothRadiation";
            MinThresholdBar.Size = new System.Drawing.Size(165, 45);
            MinThresholdBar.TabIndex = 6;
            MinThresholdBar.TabStop = false;
            MinThresholdBar.TickFrequency = 10;
            MinThresholdBar.Visible = false;
            MinThresholdBar.ValueChanged += new System.EventHandler(OnRotationChanged);
            // 
            // RadioEraseTool
            // 
            RadioEraseTool.Appearance = System.Windows.Forms.Appearance.Button;
            RadioEraseTool.BackColor = System.Drawing.Color.White;
            RadioEraseTool.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            RadioEraseTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            RadioEraseTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RadioEraseTool.ForeColor = System.Drawing.Color.Black;
            RadioEraseTool.Image = global::PassbildPro.Properties.Resources.Stamp;
            RadioEraseTool.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            RadioEraseTool.Location = new System.Drawing.Point(7, 134);
            RadioEraseTool.Name = "btm_mover";
            RadioEraseTool.Size = new System.Drawing.Size(179, 45);
            RadioEraseTool.TabIndex = 5;
            RadioEraseTool.Text = "Stempeln";
            RadioEraseTool.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RadioEraseTool.UseVisualStyleBackColor = false;
            RadioEraseTool.Click += new System.EventHandler(SelectCopyTool);
            // 
            // placeOptions
            // 
            placeOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            placeOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            placeOptions.FormattingEnabled = true;
            placeOptions.ImageList = null;
            placeOptions.ItemHeight = 100;
            placeOptions.Location = new System.Drawing.Point(7, 300);
            placeOptions.Name = "cb_cm_v";
            placeOptions.Size = new System.Drawing.Size(179, 106);
            placeOptions.TabIndex = 4;
            placeOptions.TabStop = false;
            placeOptions.Visible = false;
            placeOptions.SelectedIndexChanged += new System.EventHandler(OnRedEyeOptionChanged);
            // 
            // RadioWarpTool
            // 
            RadioWarpTool.Appearance = System.Windows.Forms.Appearance.Button;
            RadioWarpTool.BackColor = System.Drawing.Color.White;
            RadioWarpTool.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            RadioWarpTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            RadioWarpTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RadioWarpTool.ForeColor = System.Drawing.Color.Black;
            RadioWarpTool.Image = global::PassbildPro.Properties.Resources.Eraser;
            RadioWarpTool.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            RadioWarpTool.Location = new System.Drawing.Point(7, 242);
            RadioWarpTool.Name = "btm_brush";
            RadioWarpTool.Size = new System.Drawing.Size(179, 45);
            RadioWarpTool.TabIndex = 2;
            RadioWarpTool.Text = "Radieren";
            RadioWarpTool.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RadioWarpTool.UseVisualStyleBackColor = false;
            RadioWarpTool.Click += new System.EventHandler(SelectEraseTool);
            // 
            // RadioPlaceTool
            // 
            RadioPlaceTool.Appearance = System.Windows.Forms.Appearance.Button;
            RadioPlaceTool.BackColor = System.Drawing.Color.White;
            RadioPlaceTool.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            RadioPlaceTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            RadioPlaceTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RadioPlaceTool.ForeColor = System.Drawing.Color.Black;
            RadioPlaceTool.Image = global::PassbildPro.Properties.Resources.Red_eye;
            RadioPlaceTool.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            RadioPlaceTool.Location = new System.Drawing.Point(7, 80);
            RadioPlaceTool.Name = "btm_eraser";
            RadioPlaceTool.Size = new System.Drawing.Size(179, 45);
            RadioPlaceTool.TabIndex = 1;
            RadioPlaceTool.Text = "Rote Augen";
            RadioPlaceTool.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RadioPlaceTool.UseVisualStyleBackColor = false;
            RadioPlaceTool.Click += new System.EventHandler(OnRedEyeToolChecked);
            // 
            // RadioHandTool
            // 
            RadioHandTool.Appearance = System.Windows.Forms.Appearance.Button;
            RadioHandTool.BackColor = System.Drawing.Color.White;
            RadioHandTool.Checked = true;
            RadioHandTool.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightGreen;
            RadioHandTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            RadioHandTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RadioHandTool.ForeColor = System.Drawing.Color.Black;
            RadioHandTool.Image = global::PassbildPro.Properties.Resources.Verschieben;
            RadioHandTool.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            RadioHandTool.Location = new System.Drawing.Point(7, 26);
            RadioHandTool.Name = "btm_stamp";
            RadioHandTool.Size = new System.Drawing.Size(179, 45);
            RadioHandTool.TabIndex = 0;
            RadioHandTool.TabStop = true;
            RadioHandTool.Text = "Verschieben";
            RadioHandTool.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            RadioHandTool.UseVisualStyleBackColor = false;
            RadioHandTool.Click += new System.EventHandler(SelectPaintTool);
            // 
            // panel_picture
            // 
            panel_picture.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            panel_picture.Controls.Add(label_progress);
            panel_picture.Controls.Add(pb_progress);
            panel_picture.Controls.Add(panel_explorer);
            panel_picture.Controls.Add(focusPanel);
            panel_picture.Dock = System.Windows.Forms.DockStyle.Fill;
            panel_picture.Location = new System.Drawing.Point(200, 0);
            panel_picture.Margin = new System.Windows.Forms.Padding(0);
            panel_picture.Name = "panel_picture";
            panel_picture.Size = new System.Drawing.Size(392, 716);
            panel_picture.TabIndex = 1;
            // 
            // label_progress
            // 
            label_progress.AutoSize = true;
            label_progress.Location = new System.Drawing.Point(60, 3);
            label_progress.Name = "label_progress";
            label_progress.Size = new System.Drawing.Size(35, 13);
            label_progress.TabIndex = 38;
            label_progress.Text = "label_progress";
            label_progress.Visible = false;
            // 
            // pb_progress
            // 
            pb_progress.Location = new System.Drawing.Point(63, 411);
            pb_progress.Name = "pb_progress";
            pb_progress.Size = new System.Drawing.Size(270, 11);
            pb_progress.TabIndex = 13;
            pb_progress.Visible = false;
            // 
            // panel_explorer
            // 
            panel_explorer.BackColor = System.Drawing.Color.Transparent;
            panel_explorer.Controls.Add(zoomOutButton);
            panel_explorer.Controls.Add(zoomInButton);
            panel_explorer.Controls.Add(sizeTrackBar);
            panel_explorer.Location = new System.Drawing.Point(339, 29);
            panel_explorer.Name = "panel_explorer";
            panel_explorer.Size = new System.Drawing.Size(65, 375);
            panel_explorer.TabIndex = 12;
            // 
            // zoomOutButton
            // 
            zoomOutButton.BackColor = System.Drawing.Color.Transparent;
            zoomOutButton.BackgroundImage = global::PassbildPro.Properties.Resources.LupeMinus;
            zoomOutButton.FlatAppearance.BorderSize = 0;
            zoomOutButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            zoomOutButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            zoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            zoomOutButton.Location = new System.Drawing.Point(4, 357);
            zoomOutButton.Name = "button_plus";
            zoomOutButton.Size = new System.Drawing.Size(15, 15);
            zoomOutButton.TabIndex = 5;
            zoomOutButton.TabStop = false;
            zoomOutButton.UseVisualStyleBackColor = false;
            zoomOutButton.MouseDown += new System.Windows.Forms.MouseEventHandler(zoomOutButton_MouseDown);
            zoomOutButton.MouseEnter += new System.EventHandler(zoomOutButton_MouseEnter);
            zoomOutButton.MouseLeave += new System.EventHandler(zoomOutButton_MouseLeave);
            zoomOutButton.MouseUp += new System.Windows.Forms.MouseEventHandler(zoomOutButton_MouseUp);
            // 
            // zoomInButton
            // 
            zoomInButton.BackColor = System.Drawing.Color.Transparent;
            zoomInButton.BackgroundImage = global::PassbildPro.Properties.Resources.LupePlus;
            zoomInButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            zoomInButton.FlatAppearance.BorderSize = 0;
            zoomInButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            zoomInButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            zoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            zoomInButton.Location = new System.Drawing.Point(4, 0);
            zoomInButton.Name = "button_minus";
            zoomInButton.Size = new System.Drawing.Size(15, 15);
            zoomInButton.TabIndex = 4;
            zoomInButton.TabStop = false;
            zoomInButton.UseVisualStyleBackColor = false;
            zoomInButton.MouseDown += new System.Windows.Forms.MouseEventHandler(zoomInButton_MouseDown);
            zoomInButton.MouseEnter += new System.EventHandler(zoomInButton_MouseEnter);
            zoomInButton.MouseLeave += new System.EventHandler(zoomInButton_MouseLeave);
            zoomInButton.MouseUp += new System.Windows.Forms.MouseEventHandler(zoomInButton_MouseUp);
            // 
            // sizeTrackBar
            // 
            sizeTrackBar.AutoSize = false;
            sizeTrackBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            sizeTrackBar.CausesValidation = false;
            sizeTrackBar.LargeChange = 1;
            sizeTrackBar.Location = new System.Drawing.Point(-11, 8);
            sizeTrackBar.Name = "tb_zoomPanel";
            sizeTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            sizeTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            sizeTrackBar.Size = new System.Drawing.Size(43, 354);
            sizeTrackBar.TabIndex = 6;
            sizeTrackBar.TabStop = false;
            sizeTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            sizeTrackBar.ValueChanged += new System.EventHandler(HandleResize);
            sizeTrackBar.MouseEnter += new System.EventHandler(RefocusOnEnter);
            sizeTrackBar.MouseLeave += new System.EventHandler(RefocusOnLeave);
            // 
            // panel_viewer
            // 
            panel_viewer.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            panel_viewer.Controls.Add(button_muster);
            panel_viewer.Controls.Add(btp_autocut);
            panel_viewer.Controls.Add(groupBox_param);
            panel_viewer.Controls.Add(moveCombo);
            panel_viewer.Controls.Add(leftButton);
            panel_viewer.Controls.Add(moveWestButton);
            panel_viewer.Controls.Add(downButton);
            panel_viewer.Controls.Add(upButton);
            panel_viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            panel_viewer.Location = new System.Drawing.Point(592, 0);
            panel_viewer.Margin = new System.Windows.Forms.Padding(0);
            panel_viewer.Name = "panel_viewer";
            panel_viewer.Size = new System.Drawing.Size(200, 716);
            panel_viewer.TabIndex = 2;
            // 
            // button_muster
            // 
            button_muster.BackColor = System.Drawing.Color.White;
            button_muster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button_muster.Image = global::PassbildPro.Properties.Resources.NOK;
            button_muster.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            button_muster.Location = new System.Drawing.Point(11, 235);
            button_muster.Name = "button_muster";
            button_muster.Size = new System.Drawing.Size(179, 45);
            button_muster.TabIndex = 37;
            button_muster.TabStop = false;
            button_muster.Text = "";
            button_muster.UseVisualStyleBackColor = false;
            button_muster.Click += new System.EventHandler(OnCancelClicked);
            // 
            // btp_autocut
            // 
            btp_autocut.BackColor = System.Drawing.Color.White;
            btp_autocut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btp_autocut.Image = global::PassbildPro.Properties.Resources.OK;
            btp_autocut.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btp_autocut.Location = new System.Drawing.Point(11, 177);
            btp_autocut.Name = "btp_autocut";
            btp_autocut.Size = new System.Drawing.Size(179, 45);
            btp_autocut.TabIndex = 36;
            btp_autocut.TabStop = false;
            btp_autocut.Text = "";
            btp_autocut.UseVisualStyleBackColor = false;
            btp_autocut.Click += new System.EventHandler(OnOkClicked);
            // 
            // groupBox_param
            // 
            groupBox_param.Controls.Add(b_zoom_plus);
            groupBox_param.Controls.Add(b_zoom_minus);
            groupBox_param.Controls.Add(zoomCombo);
            groupBox_param.ForeColor = System.Drawing.Color.White;
            groupBox_param.Location = new System.Drawing.Point(34, 94);
            groupBox_param.Name = "groupBox_param";
            groupBox_param.Size = new System.Drawing.Size(135, 65);
            groupBox_param.TabIndex = 35;
            groupBox_param.TabStop = false;
            groupBox_param.Text = "";
            // 
            // b_zoom_plus
            // 
            b_zoom_plus.BackColor = System.Drawing.Color.Transparent;
            b_zoom_plus.BackgroundImage = global::PassbildPro.Properties.Resources.LupeMinus;
            b_zoom_plus.FlatAppearance.BorderSize = 0;
            b_zoom_plus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            b_zoom_plus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            b_zoom_plus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            b_zoom_plus.Location = new System.Drawing.Point(9, 28);
            b_zoom_plus.Name = "b_zoom_plus";
            b_zoom_plus.Size = new System.Drawing.Size(15, 15);
            b_zoom_plus.TabIndex = 34;
            b_zoom_plus.TabStop = false;
            b_zoom_plus.UseVisualStyleBackColor = false;
            b_zoom_plus.MouseDown += new System.Windows.Forms.MouseEventHandler(b_zoom_plus_MouseDown);
            b_zoom_plus.MouseEnter += new System.EventHandler(b_zoom_plus_MouseEnter);
            b_zoom_plus.MouseLeave += new System.EventHandler(b_zoom_plus_MouseLeave);
            b_zoom_plus.MouseUp += new System.Windows.Forms.MouseEventHandler(b_zoom_plus_MouseUp);
            // 
            // b_zoom_minus
            // 
            b_zoom_minus.BackColor = System.Drawing.Color.Transparent;
            b_zoom_minus.BackgroundImage = global::PassbildPro.Properties.Resources.LupePlus;
            b_zoom_minus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            b_zoom_minus.FlatAppearance.BorderSize = 0;
            b_zoom_minus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            b_zoom_minus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            b_zoom_minus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            b_zoom_minus.Location = new System.Drawing.Point(110, 28);
            b_zoom_minus.Name = "b_zoom_minus";
            b_zoom_minus.Size = new System.Drawing.Size(15, 15);
            b_zoom_minus.TabIndex = 33;
            b_zoom_minus.TabStop = false;
            b_zoom_minus.UseVisualStyleBackColor = false;
            b_zoom_minus.MouseDown += new System.Windows.Forms.MouseEventHandler(b_zoom_minus_MouseDown);
            b_zoom_minus.MouseEnter += new System.EventHandler(b_zoom_minus_MouseEnter);
            b_zoom_minus.MouseLeave += new System.EventHandler(b_zoom_minus_MouseLeave);
            b_zoom_minus.MouseUp += new System.Windows.Forms.MouseEventHandler(b_zoom_minus_MouseUp);
            // 
            // zoomCombo
            // 
            zoomCombo.CausesValidation = false;
            zoomCombo.DropDownHeight = 160;
            zoomCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            zoomCombo.Enabled = false;
            zoomCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            zoomCombo.FormattingEnabled = true;
            zoomCombo.IntegralHeight = false;
            zoomCombo.Location = new System.Drawing.Point(45, 26);
            zoomCombo.Name = "cb_cm_h";
            zoomCombo.Size = new System.Drawing.Size(48, 21);
            zoomCombo.TabIndex = 32;
            zoomCombo.TabStop = false;
            zoomCombo.SelectionChangeCommitted += new System.EventHandler(HandleZoomChanged);
            // 
            // moveCombo
            // 
            moveCombo.CausesValidation = false;
            moveCombo.DropDownHeight = 160;
            moveCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            moveCombo.Enabled = false;
            moveCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            moveCombo.FormattingEnabled = true;
            moveCombo.IntegralHeight = false;
            moveCombo.Location = new System.Drawing.Point(76, 36);
            moveCombo.Name = "cb_pic";
            moveCombo.Size = new System.Drawing.Size(50, 21);
            moveCombo.TabIndex = 34;
            moveCombo.TabStop = false;
            moveCombo.SelectionChangeCommitted += new System.EventHandler(HandleMoveChanged);
            // 
            // leftButton
            // 
            leftButton.BackColor = System.Drawing.Color.Transparent;
            leftButton.BackgroundImage = global::PassbildPro.Properties.Resources.O;
            leftButton.FlatAppearance.BorderSize = 0;
            leftButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            leftButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            leftButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            leftButton.Location = new System.Drawing.Point(128, 32);
            leftButton.Name = "button_h";
            leftButton.Size = new System.Drawing.Size(25, 28);
            leftButton.TabIndex = 11;
            leftButton.TabStop = false;
            leftButton.UseVisualStyleBackColor = false;
            leftButton.MouseDown += new System.Windows.Forms.MouseEventHandler(leftButton_MouseDown);
            leftButton.MouseEnter += new System.EventHandler(leftButton_MouseEnter);
            leftButton.MouseLeave += new System.EventHandler(leftButton_MouseLeave);
            leftButton.MouseUp += new System.Windows.Forms.MouseEventHandler(leftButton_MouseUp);
            // 
            // moveWestButton
            // 
            moveWestButton.BackColor = System.Drawing.Color.Transparent;
            moveWestButton.BackgroundImage = global::PassbildPro.Properties.Resources.W;
            moveWestButton.FlatAppearance.BorderSize = 0;
            moveWestButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            moveWestButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            moveWestButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            moveWestButton.Location = new System.Drawing.Point(43, 32);
            moveWestButton.Name = "btigitt";
            moveWestButton.Size = new System.Drawing.Size(25, 28);
            moveWestButton.TabIndex = 10;
            moveWestButton.TabStop = false;
            moveWestButton.UseVisualStyleBackColor = false;
            moveWestButton.MouseDown += new System.Windows.Forms.MouseEventHandler(moveWestButton_MouseDown);
            moveWestButton.MouseEnter += new System.EventHandler(moveWestButton_MouseEnter);
            moveWestButton.MouseLeave += new System.EventHandler(moveWestButton_MouseLeave);
            moveWestButton.MouseUp += new System.Windows.Forms.MouseEventHandler(moveWestButton_MouseUp);
            // 
            // downButton
            // 
            downButton.BackColor = System.Drawing.Color.Transparent;
            downButton.BackgroundImage = global::PassbildPro.Properties.Resources.S;
            downButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            downButton.FlatAppearance.BorderSize = 0;
            downButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            downButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            downButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            downButton.Location = new System.Drawing.Point(85, 64);
            downButton.Name = "button_o";
            downButton.Size = new System.Drawing.Size(28, 25);
            downButton.TabIndex = 12;
            downButton.TabStop = false;
            downButton.UseMnemonic = false;
            downButton.UseVisualStyleBackColor = false;
            downButton.MouseDown += new System.Windows.Forms.MouseEventHandler(downButton_MouseDown);
            downButton.MouseEnter += new System.EventHandler(downButton_MouseEnter);
            downButton.MouseLeave += new System.EventHandler(downButton_MouseLeave);
            downButton.MouseUp += new System.Windows.Forms.MouseEventHandler(downButton_MouseUp);
            // 
            // upButton
            // 
            upButton.BackColor = System.Drawing.Color.Transparent;
            upButton.BackgroundImage = global::PassbildPro.Properties.Resources.N;
            upButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            upButton.FlatAppearance.BorderSize = 0;
            upButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            upButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            upButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            upButton.Location = new System.Drawing.Point(84, 1);
            upButton.Name = "btp_skip";
            upButton.Size = new System.Drawing.Size(28, 25);
            upButton.TabIndex = 9;
            upButton.TabStop = false;
            upButton.UseMnemonic = false;
            upButton.UseVisualStyleBackColor = false;
            upButton.MouseDown += new System.Windows.Forms.MouseEventHandler(upButton_MouseDown);
            upButton.MouseEnter += new System.EventHandler(upButton_MouseEnter);
            upButton.MouseLeave += new System.EventHandler(upButton_MouseLeave);
            upButton.MouseUp += new System.Windows.Forms.MouseEventHandler(upButton_MouseUp);
            // 
            // toDo
            // 
            toDo.Enabled = true;
            toDo.Interval = 1;
            toDo.Tick += new System.EventHandler(doing);
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(792, 716);
            Controls.Add(tableLayoutPanel2);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MinimumSize = new System.Drawing.Size(800, 749);
            Name = "Form1";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "PassbildProTitel";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            Load += new System.EventHandler(OnLoadMaximize);
            Shown += new System.EventHandler(OnShown);
            SizeChanged += new System.EventHandler(Rechnen);
            KeyDown += new System.Windows.Forms.KeyEventHandler(HandleArrowKeyDown);
            KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            MouseWheel += new System.Windows.Forms.MouseEventHandler(HandleMouseWheel);
            focusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(imageBox)).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            container.ResumeLayout(false);
            rightPanel.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(previewBoxTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(previewBoxOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SaturationBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MaxThresholdBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(StrengthBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MinThresholdBar)).EndInit();
            panel_picture.ResumeLayout(false);
            panel_picture.PerformLayout();
            panel_explorer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(sizeTrackBar)).EndInit();
            panel_viewer.ResumeLayout(false);
            groupBox_param.ResumeLayout(false);
            ResumeLayout(false);

            #endregion DesignerCode
        }
    }
}
