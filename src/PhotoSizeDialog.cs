/*
 * Dialog for editing the settings VerschnittPassbild and VerschnittBewerbungsbild. OnShown loads
 * each into its spin box doubled and capped at the box maximum, and OnOkClick halves the box
 * values and saves them, while Cancel closes without saving.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using PassbildPro.Properties;

namespace ImageEditor;

public class PhotoSizeDialog : Form
{
	private IContainer components = null;

	private Panel mainPanel;

	private NumericUpDown passportTrimUpDown;

	private Label passportTrimLabel;

	private Button okButton;

	private Button cancelButton;

	private Label applicationTrimLabel;

	private NumericUpDown applicationTrimUpDown;

	private Label infoLabel;

	private GroupBox infoGroupBox;

	public PhotoSizeDialog()
	{
		InitializeComponent();
		// Adds the frame thickness (Size minus ClientSize) to the panel size so the client area
		// fits the panel exactly.
		Size = new Size(mainPanel.Size.Width + (Size.Width - ClientSize.Width), mainPanel.Size.Height + (Size.Height - ClientSize.Height));
		int screenHeight = Screen.PrimaryScreen.Bounds.Height;
		// Keeps the window at least MiscHelpers.Limit pixels shorter than the primary screen.
		if (Height > screenHeight - MiscHelpers.Limit)
		{
			Height = screenHeight - MiscHelpers.Limit;
		}
		StartPosition = FormStartPosition.CenterParent;
	}

	private void OnShown(object sender, EventArgs e)
	{
		// Shown doubled, so a stored 0.4 appears as 0.8; values above Maximum are clamped because
		// assigning them would throw.
		if (Settings.Default.VerschnittPassbild * 2m <= passportTrimUpDown.Maximum)
		{
			passportTrimUpDown.Value = Settings.Default.VerschnittPassbild * 2m;
		}
		else
		{
			passportTrimUpDown.Value = passportTrimUpDown.Maximum;
		}
		if (Settings.Default.VerschnittBewerbungsbild * 2m <= applicationTrimUpDown.Maximum)
		{
			applicationTrimUpDown.Value = Settings.Default.VerschnittBewerbungsbild * 2m;
		}
		else
		{
			applicationTrimUpDown.Value = applicationTrimUpDown.Maximum;
		}
	}

	private void OnOkClick(object sender, EventArgs e)
	{
		// Halving reverses the doubling in OnShown, so an entry of 1.0 is saved as 0.5.
		Settings.Default.VerschnittPassbild = passportTrimUpDown.Value / 2m;
		Settings.Default.Save();
		Settings.Default.VerschnittBewerbungsbild = applicationTrimUpDown.Value / 2m;
		Settings.Default.Save();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PhotoSizeDialog));
		mainPanel = new Panel();
		infoGroupBox = new GroupBox();
		infoLabel = new Label();
		applicationTrimLabel = new Label();
		applicationTrimUpDown = new NumericUpDown();
		cancelButton = new Button();
		okButton = new Button();
		passportTrimLabel = new Label();
		passportTrimUpDown = new NumericUpDown();
		mainPanel.SuspendLayout();
		infoGroupBox.SuspendLayout();
		((ISupportInitialize)applicationTrimUpDown).BeginInit();
		((ISupportInitialize)passportTrimUpDown).BeginInit();
		SuspendLayout();
		mainPanel.BackColor = System.Drawing.Color.Transparent;
		mainPanel.BorderStyle = BorderStyle.FixedSingle;
		mainPanel.Controls.Add(infoGroupBox);
		mainPanel.Controls.Add(applicationTrimLabel);
		mainPanel.Controls.Add(applicationTrimUpDown);
		mainPanel.Controls.Add(cancelButton);
		mainPanel.Controls.Add(okButton);
		mainPanel.Controls.Add(passportTrimLabel);
		mainPanel.Controls.Add(passportTrimUpDown);
		mainPanel.Dock = DockStyle.Fill;
		mainPanel.Location = new System.Drawing.Point(0, 0);
		mainPanel.Margin = new Padding(0);
		mainPanel.Name = StringDecoder.Decode("");
		mainPanel.Size = new Size(1236, 329);
		mainPanel.TabIndex = 0;
		infoGroupBox.Controls.Add(infoLabel);
		infoGroupBox.ForeColor = System.Drawing.Color.White;
		infoGroupBox.Location = new System.Drawing.Point(24, 23);
		infoGroupBox.Margin = new Padding(6);
		infoGroupBox.Name = StringDecoder.Decode("");
		infoGroupBox.Padding = new Padding(6);
		infoGroupBox.Size = new Size(1188, 145);
		infoGroupBox.TabIndex = 9;
		infoGroupBox.TabStop = false;
		infoGroupBox.Text = StringDecoder.Decode("");
		infoLabel.ForeColor = System.Drawing.Color.White;
		infoLabel.Location = new System.Drawing.Point(12, 30);
		infoLabel.Margin = new Padding(6, 0, 6, 0);
		infoLabel.Name = StringDecoder.Decode("");
		infoLabel.Size = new Size(1148, 109);
		infoLabel.TabIndex = 8;
		infoLabel.Text = resources.GetString(StringDecoder.Decode(""));
		infoLabel.TextAlign = ContentAlignment.MiddleLeft;
		applicationTrimLabel.AutoSize = true;
		applicationTrimLabel.ForeColor = System.Drawing.Color.White;
		applicationTrimLabel.Location = new System.Drawing.Point(24, 270);
		applicationTrimLabel.Margin = new Padding(6, 0, 6, 0);
		applicationTrimLabel.Name = StringDecoder.Decode("");
		applicationTrimLabel.Size = new Size(373, 25);
		applicationTrimLabel.TabIndex = 6;
		applicationTrimLabel.Text = StringDecoder.Decode("");
		applicationTrimUpDown.DecimalPlaces = 1;
		applicationTrimUpDown.Increment = new decimal(new int[4] { 1, 0, 0, 65536 });
		applicationTrimUpDown.Location = new System.Drawing.Point(400, 266);
		applicationTrimUpDown.Margin = new Padding(6);
		applicationTrimUpDown.Maximum = new decimal(new int[4] { 12, 0, 0, 65536 });
		applicationTrimUpDown.Name = StringDecoder.Decode("");
		applicationTrimUpDown.Size = new Size(150, 31);
		applicationTrimUpDown.TabIndex = 5;
		applicationTrimUpDown.TabStop = false;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(654, 206);
		cancelButton.Margin = new Padding(6);
		cancelButton.Name = StringDecoder.Decode("");
		cancelButton.Size = new Size(250, 98);
		cancelButton.TabIndex = 3;
		cancelButton.Text = StringDecoder.Decode("");
		cancelButton.UseVisualStyleBackColor = true;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new System.Drawing.Point(962, 206);
		okButton.Margin = new Padding(6);
		okButton.Name = StringDecoder.Decode("");
		okButton.Size = new Size(250, 98);
		okButton.TabIndex = 2;
		okButton.Text = StringDecoder.Decode("");
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += OnOkClick;
		passportTrimLabel.AutoSize = true;
		passportTrimLabel.ForeColor = System.Drawing.Color.White;
		passportTrimLabel.Location = new System.Drawing.Point(30, 210);
		passportTrimLabel.Margin = new Padding(6, 0, 6, 0);
		passportTrimLabel.Name = StringDecoder.Decode("");
		passportTrimLabel.Size = new Size(320, 25);
		passportTrimLabel.TabIndex = 1;
		passportTrimLabel.Text = StringDecoder.Decode("");
		passportTrimUpDown.DecimalPlaces = 1;
		passportTrimUpDown.Increment = new decimal(new int[4] { 1, 0, 0, 65536 });
		passportTrimUpDown.Location = new System.Drawing.Point(400, 208);
		passportTrimUpDown.Margin = new Padding(6);
		passportTrimUpDown.Maximum = new decimal(new int[4] { 12, 0, 0, 65536 });
		passportTrimUpDown.Name = StringDecoder.Decode("");
		passportTrimUpDown.Size = new Size(150, 31);
		passportTrimUpDown.TabIndex = 0;
		passportTrimUpDown.TabStop = false;
		base.AutoScaleDimensions = new SizeF(12f, 25f);
		base.AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.ControlDarkDark;
		ClientSize = new Size(1236, 329);
		base.Controls.Add(mainPanel);
		Icon = (Icon)resources.GetObject(StringDecoder.Decode(""));
		Margin = new Padding(6);
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringDecoder.Decode("");
		ShowIcon = false;
		ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Hide;
		StartPosition = FormStartPosition.CenterParent;
		Text = StringDecoder.Decode("");
		TopMost = true;
		Shown += OnShown;
		mainPanel.ResumeLayout(performLayout: false);
		mainPanel.PerformLayout();
		infoGroupBox.ResumeLayout(performLayout: false);
		((ISupportInitialize)applicationTrimUpDown).EndInit();
		((ISupportInitialize)passportTrimUpDown).EndInit();
		ResumeLayout(performLayout: false);
	}
}
