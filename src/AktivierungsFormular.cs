/*
 * Provides a borderless license dialog and a maximized photo preview window. LicenseForm checks
 * the name and key saved in application settings through LicenseValidator when it is shown and
 * when OK is clicked. It also accepts a license file from an open dialog or dropped on pnlDrop;
 * LoadLicenseFile verifies the file, saves its values to settings and sets IsLocked. Panel colors
 * follow the state: MistyRose when locked, Honeydew when valid and LightSteelBlue while a file is
 * dragged over. PhotoPreviewForm shows a bitmap passed to SetPhoto and switches between
 * zoom-to-fit and native size with two buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ImageEditor
{
    public class LicenseForm : Form
    {
        /// <summary>
        /// Holds btnOk's designer position (404,198), captured in the constructor. A valid license
        /// moves btnOk to btnOpenLicenseFile's spot (404,60) in place of the hidden button, and an
        /// invalid one puts it back here.
        /// </summary>
        Point okButtonLocation;

        Panel pnlMain;
        Label lblStatus;
        Button btnOk;
        Button btnOpenLicenseFile;
        Panel pnlDrop;

        /// <summary>
        /// Starts true and turns false only in BtnOk_Click, after the saved token verifies, or in
        /// LoadLicenseFile, after a file verifies. A failed file or any exception while loading
        /// sets it back to true.
        /// </summary>
        public bool IsLocked = true;

        string firstName = StringDecoder.DecodeString("");
        string lastName = StringDecoder.DecodeString("");

        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            switch (disposing)
            {
                case true:
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                    break;
            }
            base.Dispose(disposing);
        }

        public LicenseForm()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because btnOk does not exist before that call
            // and the later moves would otherwise leave no position to restore.
            okButtonLocation = btnOk.Location;
        }

        private void LicenseForm_Shown(object sender, EventArgs e)//Shown
        {
            // Honeydew is the starting color here; only the locked branches below change it to
            // MistyRose.
            pnlDrop.BackColor = Color.Honeydew;

            firstName = PassbildPro.Properties.Settings.Default.UserVorname;
            lastName = PassbildPro.Properties.Settings.Default.UserNachname;
            // The true branch means both saved names equal the value from StringDecoder, so no
            // token is checked and the form shows the locked look. Otherwise VerifyToken chooses
            // between the valid look and the locked look. IsLocked is left unchanged in every
            // branch.
            switch (firstName == StringDecoder.DecodeString("") && lastName == StringDecoder.DecodeString(""))
            {
                case false:
                    switch (LicenseValidator.VerifyToken(firstName, lastName, PassbildPro.Properties.Settings.Default.Key))
                    {
                        case true:
                            lblStatus.ForeColor = Color.Green;
                            lblStatus.Text = StringDecoder.DecodeString("");
                            btnOpenLicenseFile.Visible = false;
                            btnOk.Location = btnOpenLicenseFile.Location;
                            break;

                        case false:
                            btnOpenLicenseFile.Visible = true;
                            lblStatus.ForeColor = Color.Black;
                            lblStatus.Text = StringDecoder.DecodeString("");
                            pnlDrop.BackColor = Color.MistyRose;
                            btnOk.Location = okButtonLocation;
                            break;
                    }
                    break;

                case true:
                    lblStatus.ForeColor = Color.Black;
                    lblStatus.Text = StringDecoder.DecodeString("");
                    pnlDrop.BackColor = Color.MistyRose;
                    break;
            }
            lblStatus.Focus();
        }

        /// <summary>
        /// Reads the settings again rather than the fields, so a license saved by LoadLicenseFile
        /// after Shown is the one checked. Because btnOk has DialogResult OK, a modal form closes
        /// on click in both branches, and IsLocked is what carries the outcome.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)//OK click
        {
            switch (LicenseValidator.VerifyToken(PassbildPro.Properties.Settings.Default.UserVorname
                , PassbildPro.Properties.Settings.Default.UserNachname
                , PassbildPro.Properties.Settings.Default.Key))
            {
                case false:
                    ; lblStatus.Focus();
                    break;
                case true:
                    ; IsLocked = false;
                    break;
            }
        }
        /// <summary>
        /// VerifyFileHash fills the names and key from the file at filePath. On success the form is
        /// unlocked first and the values are then saved to settings. A failure while saving goes to
        /// Program.HandleException and leaves IsLocked false with the panel color unchanged.
        /// </summary>
        private void LoadLicenseFile(string filePath)//liest Textdatei ein
        {
            try
            {
                string licenseFirstName = StringDecoder.DecodeString("");
                string licenseLastName = StringDecoder.DecodeString("");
                string licenseKey = StringDecoder.DecodeString("");
                switch (LicenseValidator.VerifyFileHash(filePath, out licenseFirstName, out licenseLastName, out licenseKey))
                {
                    case true:
                        ; lblStatus.ForeColor = Color.Green;
                        lblStatus.Text = StringDecoder.DecodeString("");
                        btnOpenLicenseFile.Visible = false;
                        btnOk.Location = btnOpenLicenseFile.Location;
                        IsLocked = false;

                        try
                        {
                            PassbildPro.Properties.Settings.Default.UserVorname = licenseFirstName;
                            PassbildPro.Properties.Settings.Default.UserNachname = licenseLastName;
                            PassbildPro.Properties.Settings.Default.Key = licenseKey;
                            PassbildPro.Properties.Settings.Default.Save();

                            pnlDrop.BackColor = Color.Honeydew;
                        }
                        catch (Exception err) { PassbildPro.Program.HandleException(err); }

                        break;
                    // lblStatus keeps its current text and color on this path.
                    case false:
                        ; btnOpenLicenseFile.Visible = true;
                        btnOk.Location = okButtonLocation;
                        pnlDrop.BackColor = Color.MistyRose;

                        IsLocked = true;
                        break;
                }
            }
            catch
            {
                // Any exception from reading or verifying the file leads to the same locked state
                // as a failed check.
                btnOpenLicenseFile.Visible = true;
                btnOk.Location = okButtonLocation;
                pnlDrop.BackColor = Color.MistyRose;

                IsLocked = true;
            }
        }

        /// <summary>
        /// Errors from the dialog or from loading are ignored. Focus moves to lblStatus in every
        /// case, including after a cancelled dialog.
        /// </summary>
        private void BtnOpenLicenseFile_Click(object sender, EventArgs e)//Lizenzdatei Button_Click
        {
            //Öffnen der Lizenzdatei
            try
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.Filter = StringDecoder.DecodeString("");
                switch (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    case true:
                        LoadLicenseFile(ofd.FileName);
                        break;
                }
            }
            catch { }
            lblStatus.Focus();
        }

        //Lizenzdatei öffnen Drag and Drop
        private void PnlMain_DragDrop(object sender, DragEventArgs e)
        {
        }//DragDrop
        private void PnlMain_DragOver(object sender, DragEventArgs e)
        {
        }//DragOver
        private void PnlDrop_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only the first dropped file is used. When the data holds no file list, the cast
                // gives null and the index throws, which the empty catch absorbs.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                switch (files[0] != StringDecoder.DecodeString(""))
                {
                    case true:
                        ; LoadLicenseFile(files[0]);
                        break;
                }
            }
            catch { }
        }
        private void PnlDrop_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                switch (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    case true:
                        // Setting Effect is what allows the drop; while it stays None, WinForms
                        // does not raise PnlDrop_DragDrop. The blue is reset by DragLeave, or
                        // after a drop by LoadLicenseFile.
                        ; e.Effect = DragDropEffects.Move;
                        pnlDrop.BackColor = Color.LightSteelBlue;
                        break;
                }
            }
            catch { }
        }
        /// <summary>
        /// Restores the color that matches IsLocked when a drag leaves without a drop, for example
        /// MistyRose while still locked.
        /// </summary>
        private void PnlDrop_DragLeave(object sender, EventArgs e)
        {
            switch (IsLocked)
            {
                case true:
                    ; pnlDrop.BackColor = Color.MistyRose;
                    break;

                case false:
                    ; pnlDrop.BackColor = Color.Honeydew;
                    break;
            }
        }

        //Initialisation der Controls
        void InitializeComponent()
        {
            pnlMain = new Panel();
            pnlDrop = new Panel();
            lblStatus = new Label();
            btnOk = new Button();
            btnOpenLicenseFile = new Button();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.BackColor = Color.White;
            pnlMain.BorderStyle = BorderStyle.FixedSingle;
            pnlMain.Controls.Add(pnlDrop);
            pnlMain.Controls.Add(btnOpenLicenseFile);
            pnlMain.Controls.Add(lblStatus);
            pnlMain.Controls.Add(btnOk);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = StringDecoder.DecodeString("");
            pnlMain.Size = new Size(576, 284);
            pnlMain.TabIndex = 1;
            pnlMain.DragDrop += PnlMain_DragDrop;
            pnlMain.DragOver += PnlMain_DragOver;
            // 
            // pnlDrop
            // 
            pnlDrop.AllowDrop = true;
            pnlDrop.BackColor = Color.LightSteelBlue;
            pnlDrop.BorderStyle = BorderStyle.FixedSingle;
            pnlDrop.Location = new Point(40, 60);
            pnlDrop.Name = StringDecoder.DecodeString("");
            pnlDrop.Size = new Size(337, 182);
            pnlDrop.TabIndex = 12;
            pnlDrop.DragDrop += PnlDrop_DragDrop;
            pnlDrop.DragOver += PnlDrop_DragOver;
            pnlDrop.DragLeave += PnlDrop_DragLeave;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font(StringDecoder.DecodeString(""), 8.25f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            lblStatus.Location = new Point(38, 19);
            lblStatus.Name = StringDecoder.DecodeString("");
            lblStatus.Size = new Size(492, 13);
            lblStatus.TabIndex = 4;
            lblStatus.Text = StringDecoder.DecodeString("");
            //
            // btnOk
            //
            btnOk.DialogResult = DialogResult.OK;
            btnOk.FlatAppearance.MouseDownBackColor = Color.LimeGreen;
            btnOk.FlatAppearance.MouseOverBackColor = Color.LightGreen;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.Location = new Point(404, 198);
            btnOk.Name = StringDecoder.DecodeString("");
            btnOk.Size = new Size(130, 44);
            btnOk.TabIndex = 3;
            btnOk.Text = StringDecoder.DecodeString("");
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += BtnOk_Click;
            //
            // btnOpenLicenseFile
            //
            btnOpenLicenseFile.FlatAppearance.MouseDownBackColor = Color.LimeGreen;
            btnOpenLicenseFile.FlatAppearance.MouseOverBackColor = Color.LightGreen;
            btnOpenLicenseFile.FlatStyle = FlatStyle.Flat;
            btnOpenLicenseFile.Image = PassbildPro.Properties.Resources.open_lizenz_file;
            btnOpenLicenseFile.ImageAlign = ContentAlignment.TopCenter;
            btnOpenLicenseFile.Location = new Point(404, 60);
            btnOpenLicenseFile.Name = StringDecoder.DecodeString("");
            btnOpenLicenseFile.Size = new Size(130, 79);
            btnOpenLicenseFile.TabIndex = 11;
            btnOpenLicenseFile.Text = StringDecoder.DecodeString("");
            btnOpenLicenseFile.TextAlign = ContentAlignment.BottomCenter;
            btnOpenLicenseFile.UseVisualStyleBackColor = true;
            btnOpenLicenseFile.Click += BtnOpenLicenseFile_Click;
            // 
            // LicenseForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(576, 284);
            Controls.Add(pnlMain);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = StringDecoder.DecodeString("");
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringDecoder.DecodeString("");
            Shown += LicenseForm_Shown;
            pnlMain.ResumeLayout(false);

            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
    }

    public class PhotoPreviewForm : Form
    {
        DoubleBufferedPictureBox pctHiRes;
        System.Windows.Forms.Panel pnlImage;
        System.Windows.Forms.Button btnImageSize;
        System.Windows.Forms.Button btnImageScale;
        System.Windows.Forms.Panel pnlTop;
        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            switch (disposing)
            {
                case true:
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                    break;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// pnlImage is added before pnlTop, so pnlTop docks first to the top strip and the Fill
        /// panel takes the space below it. pnlImage's AutoScroll provides scrollbars once pctHiRes
        /// leaves Fill docking.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoPreviewForm));
            this.pnlImage = new System.Windows.Forms.Panel();
            this.btnImageSize = new System.Windows.Forms.Button();
            this.btnImageScale = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pctHiRes = new DoubleBufferedPictureBox();
            this.pnlImage.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctHiRes)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlImage
            // 
            this.pnlImage.AutoScroll = true;
            this.pnlImage.Controls.Add(this.pctHiRes);
            this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImage.Location = new System.Drawing.Point(0, 33);
            this.pnlImage.Name = StringDecoder.DecodeString("");
            this.pnlImage.Size = new System.Drawing.Size(541, 382);
            this.pnlImage.TabIndex = 2;
            // 
            // btnImageSize
            // 
            this.btnImageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnImageSize.BackColor = System.Drawing.Color.LightGreen;
            this.btnImageSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageSize.Location = new System.Drawing.Point(281, 4);
            this.btnImageSize.Name = StringDecoder.DecodeString("");
            this.btnImageSize.Size = new System.Drawing.Size(122, 23);
            this.btnImageSize.TabIndex = 0;
            this.btnImageSize.Text = StringDecoder.DecodeString("");
            this.btnImageSize.UseVisualStyleBackColor = false;
            this.btnImageSize.Click += new System.EventHandler(this.BtnImageSize_Click);
            // 
            // btnImageScale
            // 
            this.btnImageScale.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnImageScale.BackColor = System.Drawing.Color.White;
            this.btnImageScale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageScale.Location = new System.Drawing.Point(413, 4);
            this.btnImageScale.Name = StringDecoder.DecodeString("");
            this.btnImageScale.Size = new System.Drawing.Size(122, 23);
            this.btnImageScale.TabIndex = 1;
            this.btnImageScale.Text = StringDecoder.DecodeString("");
            this.btnImageScale.UseVisualStyleBackColor = false;
            this.btnImageScale.Click += new System.EventHandler(this.BtnImageScale_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlTop.Controls.Add(this.btnImageScale);
            this.pnlTop.Controls.Add(this.btnImageSize);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = StringDecoder.DecodeString("");
            this.pnlTop.Size = new System.Drawing.Size(541, 33);
            this.pnlTop.TabIndex = 1;
            // 
            // pctHiRes
            // 
            this.pctHiRes.BackColor = System.Drawing.Color.Black;
            this.pctHiRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctHiRes.Location = new System.Drawing.Point(0, 0);
            this.pctHiRes.Name = StringDecoder.DecodeString("");
            this.pctHiRes.Size = new System.Drawing.Size(541, 382);
            this.pctHiRes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctHiRes.TabIndex = 0;
            this.pctHiRes.TabStop = false;
            this.pctHiRes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PctHiRes_MouseDown);
            this.pctHiRes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PctHiRes_MouseMove);
            this.pctHiRes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PctHiRes_MouseUp);
            // 
            // PhotoPreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 415);
            this.Controls.Add(this.pnlImage);
            this.Controls.Add(this.pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = StringDecoder.DecodeString("");
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringDecoder.DecodeString("");
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.PhotoPreviewForm_Shown);
            this.pnlImage.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctHiRes)).EndInit();
            this.ResumeLayout(false);

        }
        public PhotoPreviewForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be called before the form is shown, because PhotoPreviewForm_Shown and
        /// BtnImageSize_Click read the image's Width and Height.
        /// </summary>
        public void SetPhoto(Bitmap photo) { pctHiRes.Image = photo; }
        private void BtnImageSize_Click(object sender, EventArgs e)
        {
            btnImageScale.BackColor = Color.White;
            btnImageSize.BackColor = Color.LightGreen;

            pctHiRes.SizeMode = PictureBoxSizeMode.Zoom;
            pctHiRes.Dock = DockStyle.Fill;

            // Native size is used only when the image is smaller than the box in both directions.
            // For a 1000x800 box, a 640x480 image is shown at 640x480 from (0,0), while a 1200x480
            // image stays zoomed to fit.
            if (pctHiRes.Width > pctHiRes.Image.Width && pctHiRes.Height > pctHiRes.Image.Height)
            {
                pctHiRes.SizeMode = PictureBoxSizeMode.AutoSize;
                pctHiRes.Dock = DockStyle.None;
                pctHiRes.Location = new Point(0, 0);
            }
        }
        private void BtnImageScale_Click(object sender, EventArgs e)
        {
            btnImageSize.BackColor = Color.White;
            btnImageScale.BackColor = Color.LightGreen;

            // Always shows the image at native size from the top-left corner. pnlImage scrolls
            // when the image is larger than the panel.
            pctHiRes.SizeMode = PictureBoxSizeMode.AutoSize;
            pctHiRes.Dock = DockStyle.None;
            pctHiRes.Location = new Point(0, 0);
        }
        private void PctHiRes_MouseMove(object sender, MouseEventArgs e) { }
        private void PctHiRes_MouseDown(object sender, MouseEventArgs e) { }
        private void PctHiRes_MouseUp(object sender, MouseEventArgs e) { }
        /// <summary>
        /// Applies the same rule as BtnImageSize_Click, so the preview opens in the mode that
        /// matches btnImageSize's initial LightGreen highlight.
        /// </summary>
        private void PhotoPreviewForm_Shown(object sender, EventArgs e)
        {
            pctHiRes.SizeMode = PictureBoxSizeMode.Zoom;
            pctHiRes.Dock = DockStyle.Fill;

            if (pctHiRes.Width > pctHiRes.Image.Width && pctHiRes.Height > pctHiRes.Image.Height)
            {
                pctHiRes.SizeMode = PictureBoxSizeMode.AutoSize;
                pctHiRes.Dock = DockStyle.None;
                pctHiRes.Location = new Point(0, 0);
            }
        }
    }
}
