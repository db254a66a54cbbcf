/*
 * A fixed-size dialog for editing two millimetre values kept in the application settings. When the
 * dialog is shown, each stored value is doubled and placed in its numeric box. OK halves the box
 * values, writes them back and saves them. Only the upper bound is clamped, to each box's Maximum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ImageEditor
{
    public class PhotoSizeForm : Form
    {
        /// <summary>
        /// components is disposed only when it was created and Dispose is called explicitly rather
        /// than from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoSizeForm));
            this.numVerschnittPassbild = new System.Windows.Forms.NumericUpDown();
            this.lblCaption01 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCaption03 = new System.Windows.Forms.Label();
            this.numVerschnittBewPassbild = new System.Windows.Forms.NumericUpDown();
            this.lblCaption02 = new System.Windows.Forms.Label();
            this.groupBox00 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numVerschnittPassbild)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerschnittBewPassbild)).BeginInit();
            this.groupBox00.SuspendLayout();
            this.SuspendLayout();
            // 
            // numVerschnittPassbild
            // 
            this.numVerschnittPassbild.DecimalPlaces = 1;
            this.numVerschnittPassbild.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numVerschnittPassbild.Location = new System.Drawing.Point(200, 100);
            this.numVerschnittPassbild.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            65536});
            this.numVerschnittPassbild.Name = "numVerschnittPassbild";
            this.numVerschnittPassbild.Size = new System.Drawing.Size(75, 20);
            this.numVerschnittPassbild.TabIndex = 0;
            this.numVerschnittPassbild.TabStop = false;
            // 
            // lblCaption01
            // 
            this.lblCaption01.AutoSize = true;
            this.lblCaption01.ForeColor = System.Drawing.Color.White;
            this.lblCaption01.Location = new System.Drawing.Point(15, 102);
            this.lblCaption01.Name = "lblCaption01";
            this.lblCaption01.Size = new System.Drawing.Size(156, 13);
            this.lblCaption01.TabIndex = 1;
            this.lblCaption01.Text = "Verschnitt Passbild in mm";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(491, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(125, 51);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(345, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 51);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblCaption03
            // 
            this.lblCaption03.AutoSize = true;
            this.lblCaption03.ForeColor = System.Drawing.Color.White;
            this.lblCaption03.Location = new System.Drawing.Point(12, 133);
            this.lblCaption03.Name = "lblCaption03";
            this.lblCaption03.Size = new System.Drawing.Size(184, 13);
            this.lblCaption03.TabIndex = 6;
            this.lblCaption03.Text = "Verschnitt Bewerbungsbild in mm";
            // 
            // numVerschnittBewPassbild
            // 
            this.numVerschnittBewPassbild.DecimalPlaces = 1;
            this.numVerschnittBewPassbild.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numVerschnittBewPassbild.Location = new System.Drawing.Point(200, 131);
            this.numVerschnittBewPassbild.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            65536});
            this.numVerschnittBewPassbild.Name = "numVerschnittBewPassbild";
            this.numVerschnittBewPassbild.Size = new System.Drawing.Size(75, 20);
            this.numVerschnittBewPassbild.TabIndex = 5;
            this.numVerschnittBewPassbild.TabStop = false;
            // 
            // lblCaption02
            // 
            this.lblCaption02.AutoSize = true;
            this.lblCaption02.ForeColor = System.Drawing.Color.White;
            this.lblCaption02.Location = new System.Drawing.Point(6, 18);
            this.lblCaption02.Name = "lblCaption02";
            this.lblCaption02.Size = new System.Drawing.Size(594, 39);
            this.lblCaption02.TabIndex = 8;
            this.lblCaption02.Text = resources.GetString("lblCaption02.Text");
            // 
            // groupBox00
            // 
            this.groupBox00.Controls.Add(this.lblCaption02);
            this.groupBox00.ForeColor = System.Drawing.Color.White;
            this.groupBox00.Location = new System.Drawing.Point(12, 12);
            this.groupBox00.Name = "groupBox00";
            this.groupBox00.Size = new System.Drawing.Size(604, 67);
            this.groupBox00.TabIndex = 9;
            this.groupBox00.TabStop = false;
            this.groupBox00.Text = "Schnitt";
            // 
            // PhotoSizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(628, 168);
            this.Controls.Add(this.groupBox00);
            this.Controls.Add(this.lblCaption03);
            this.Controls.Add(this.numVerschnittBewPassbild);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCaption01);
            this.Controls.Add(this.numVerschnittPassbild);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(644, 206);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(644, 206);
            this.Name = "DebugForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DebugForm";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.PhotoSizeForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numVerschnittPassbild)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerschnittBewPassbild)).EndInit();
            this.groupBox00.ResumeLayout(false);
            this.groupBox00.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.NumericUpDown numVerschnittPassbild;
        private System.Windows.Forms.Label lblCaption01;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblCaption03;
        private System.Windows.Forms.NumericUpDown numVerschnittBewPassbild;
        private System.Windows.Forms.Label lblCaption02;
        private System.Windows.Forms.GroupBox groupBox00;
        private System.ComponentModel.IContainer components = null;

        public PhotoSizeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filling the boxes on Shown rather than in the constructor picks up the settings as they
        /// are each time the dialog opens. For example, a stored 0.4 shows as 0.8 if that is within
        /// Maximum, and anything above Maximum shows as Maximum.
        /// </summary>
        private void PhotoSizeForm_Shown(object sender, EventArgs e)
        {
            if (PassbildPro.Properties.Settings.Default.VerschnittPassbild * 2 <= this.numVerschnittPassbild.Maximum)
                this.numVerschnittPassbild.Value = PassbildPro.Properties.Settings.Default.VerschnittPassbild * 2;
            else
                this.numVerschnittPassbild.Value = this.numVerschnittPassbild.Maximum;

            if (PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild*2 <= this.numVerschnittBewPassbild.Maximum)
                this.numVerschnittBewPassbild.Value = PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild*2;
            else
                this.numVerschnittBewPassbild.Value = this.numVerschnittBewPassbild.Maximum;
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so the form closes with OK after this handler runs;
        /// Cancel closes it without saving.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Halving undoes the doubling in PhotoSizeForm_Shown: a box showing 1.0 stores 0.5, so
            // values round-trip.
            PassbildPro.Properties.Settings.Default.VerschnittPassbild = this.numVerschnittPassbild.Value / 2;
            // Each Save persists the settings at once, so the first value is already written
            // before the second is changed.
            PassbildPro.Properties.Settings.Default.Save();

            PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild = this.numVerschnittBewPassbild.Value / 2;
            PassbildPro.Properties.Settings.Default.Save();
        }
    }
}
