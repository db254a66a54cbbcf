/*
 * Borderless dialog that shows the first and last names stored in application settings. Each time
 * it is shown, the labels are refilled from settings and Confirmed is reset to false. Within this
 * class, only the confirm button sets Confirmed to true, so callers read it after the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
    public class UserInfoForm : Form
    {
        private Panel panelMain;

        private Label labelTitle;

        private Button buttonClose;

        private Label labelFirstNameValue;

        private Label labelLastNameCaption;

        private Label labelFirstNameCaption;

        private Label labelLastNameValue;

        private PictureBox pictureBoxLogo;

        private Button buttonConfirm;

        private IContainer components = null;

        public bool IsReady = false;

        public bool Confirmed = false;

        public UserInfoForm()
        {
            this.InitializeComponent();
            // UserInfoForm_Shown overwrites these texts with the settings values.
            this.labelLastNameValue.Text = StringDecoder.DecodeString("UserNachname:");
            this.labelFirstNameValue.Text = StringDecoder.DecodeString("UserVorname:");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelMain = new Panel();
            this.buttonConfirm = new Button();
            this.labelLastNameValue = new Label();
            this.labelFirstNameValue = new Label();
            this.labelLastNameCaption = new Label();
            this.labelFirstNameCaption = new Label();
            this.labelTitle = new Label();
            this.buttonClose = new Button();
            this.pictureBoxLogo = new PictureBox();
            this.panelMain.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxLogo).BeginInit();
            this.SuspendLayout();
            this.panelMain.BackColor = Color.White;
            this.panelMain.BorderStyle = BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.buttonConfirm);
            this.panelMain.Controls.Add(this.labelLastNameValue);
            this.panelMain.Controls.Add(this.labelFirstNameValue);
            this.panelMain.Controls.Add(this.labelLastNameCaption);
            this.panelMain.Controls.Add(this.labelFirstNameCaption);
            this.panelMain.Controls.Add(this.labelTitle);
            this.panelMain.Controls.Add(this.buttonClose);
            this.panelMain.Controls.Add(this.pictureBoxLogo);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = StringDecoder.DecodeString("");
            this.panelMain.Size = new Size(576, 277);
            this.panelMain.TabIndex = 1;
            this.buttonConfirm.DialogResult = DialogResult.OK;
            this.buttonConfirm.FlatAppearance.MouseDownBackColor = Color.LimeGreen;
            this.buttonConfirm.FlatAppearance.MouseOverBackColor = Color.LightGreen;
            this.buttonConfirm.FlatStyle = FlatStyle.Flat;
            this.buttonConfirm.Location = new Point(234, 199);
            this.buttonConfirm.Name = StringDecoder.DecodeString("");
            this.buttonConfirm.Size = new Size(130, 44);
            this.buttonConfirm.TabIndex = 10;
            this.buttonConfirm.Text = StringDecoder.DecodeString("");
            this.buttonConfirm.UseVisualStyleBackColor = true;
            this.buttonConfirm.Click += (new EventHandler(this.buttonConfirm_Click));
            this.labelLastNameValue.AutoSize = true;
            this.labelLastNameValue.Font = new Font(StringDecoder.DecodeString(""), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelLastNameValue.Location = new Point(305, 138);
            this.labelLastNameValue.Name = StringDecoder.DecodeString("");
            this.labelLastNameValue.Size = new Size(83, 13);
            this.labelLastNameValue.TabIndex = 8;
            this.labelLastNameValue.Text = StringDecoder.DecodeString("");
            this.labelFirstNameValue.AutoSize = true;
            this.labelFirstNameValue.Font = new Font(StringDecoder.DecodeString(""), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelFirstNameValue.Location = new Point(305, 98);
            this.labelFirstNameValue.Name = StringDecoder.DecodeString("");
            this.labelFirstNameValue.Size = new Size(83, 13);
            this.labelFirstNameValue.TabIndex = 7;
            this.labelFirstNameValue.Text = StringDecoder.DecodeString("");
            this.labelLastNameCaption.AutoSize = true;
            this.labelLastNameCaption.Font = new Font(StringDecoder.DecodeString(""), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelLastNameCaption.Location = new Point(194, 138);
            this.labelLastNameCaption.Name = StringDecoder.DecodeString("");
            this.labelLastNameCaption.Size = new Size(95, 13);
            this.labelLastNameCaption.TabIndex = 6;
            this.labelLastNameCaption.Text = StringDecoder.DecodeString("");
            this.labelFirstNameCaption.AutoSize = true;
            this.labelFirstNameCaption.Font = new Font(StringDecoder.DecodeString(""), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelFirstNameCaption.Location = new Point(194, 98);
            this.labelFirstNameCaption.Name = StringDecoder.DecodeString("");
            this.labelFirstNameCaption.Size = new Size(88, 13);
            this.labelFirstNameCaption.TabIndex = 5;
            this.labelFirstNameCaption.Text = StringDecoder.DecodeString("");
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = Color.White;
            this.labelTitle.Font = new Font(StringDecoder.DecodeString(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.labelTitle.ForeColor = Color.Green;
            this.labelTitle.Location = new Point(44, 19);
            this.labelTitle.Name = StringDecoder.DecodeString("");
            this.labelTitle.Size = new Size(433, 13);
            this.labelTitle.TabIndex = 4;
            this.labelTitle.Text = StringDecoder.DecodeString("");
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.FlatAppearance.MouseDownBackColor = Color.LimeGreen;
            this.buttonClose.FlatAppearance.MouseOverBackColor = Color.LightGreen;
            this.buttonClose.FlatStyle = FlatStyle.Flat;
            this.buttonClose.Location = new Point(404, 199);
            this.buttonClose.Name = StringDecoder.DecodeString("");
            this.buttonClose.Size = new Size(130, 44);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = StringDecoder.DecodeString("");
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += (new EventHandler(this.buttonClose_Click));
            this.pictureBoxLogo.Image = PassbildPro.Properties.Resources.logo_klein;
            this.pictureBoxLogo.Location = new Point(34, 62);
            this.pictureBoxLogo.Name = StringDecoder.DecodeString("");
            this.pictureBoxLogo.Size = new Size(177, 142);
            this.pictureBoxLogo.TabIndex = 9;
            this.pictureBoxLogo.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(576, 277);
            base.Controls.Add(this.panelMain);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = StringDecoder.DecodeString("");
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecoder.DecodeString("");
            base.Shown += new EventHandler(this.UserInfoForm_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((ISupportInitialize)this.pictureBoxLogo).EndInit();
            base.ResumeLayout(false);
        }

        private void UserInfoForm_Shown(object sender, EventArgs e)
        {
            this.labelTitle.Focus();
            this.labelLastNameValue.Text = PassbildPro.Properties.Settings.Default.UserNachname;
            this.labelFirstNameValue.Text = PassbildPro.Properties.Settings.Default.UserVorname;
            this.Confirmed = false;
        }

        /// <summary>
        /// Both buttons carry DialogResult.OK, so in a modal ShowDialog either one closes the
        /// dialog with OK, and Confirmed is what tells them apart.
        /// </summary>
        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            this.labelTitle.Focus();
            base.Hide();
            this.Confirmed = true;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Only moves focus; the dialog closes through the button's DialogResult.
            this.labelTitle.Focus();
        }
    }
}
