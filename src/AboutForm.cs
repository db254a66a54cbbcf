/*
 * Shows a borderless, screen-centred dialog: a white panel filling the form holds a logo, a
 * version label, three link labels with captions and an OK button whose DialogResult closes the
 * form when shown with ShowDialog. Each link's click handler passes a decoded string to
 * Process.Start. The info link also appends the current version text.
 */
namespace ImageEditor
{
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.LinkLabel webLinkLabel;
        /// <summary>
        /// Public so callers can set the version text before showing the form; OnInfoLinkClicked
        /// reads it at click time.
        /// </summary>
        public System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.LinkLabel infoLinkLabel;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.LinkLabel contactLinkLabel;
        private System.Windows.Forms.Label contactLabel;
        public bool IsConfirmed = false;
        private System.ComponentModel.IContainer components = null;

        public AboutForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates webLinkLabel; before that the field
            // is null.
            webLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
        }

        private void OnWebLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(StringDecoder.Decode("Gxi2Xw4fm6Rs8zh+lO/hzmPo7xZgS44Nj1s1uKbFiF6NLQ"));
        }

        private void OnInfoLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(StringDecoder.Decode("ys9tBMyQwArkqnlsvLWz3meza5UthFxQgFz5mnuqzUC8BQ==") + VersionLabel.Text);
        }

        private void OnContactLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(StringDecoder.Decode("Gxi2Xw4fm6Rs8zh+lO/hzny9IyKOMbLU0ml7sIwec44"));
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was assigned; otherwise the null check skips it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            mainPanel = new System.Windows.Forms.Panel();
            contactLinkLabel = new System.Windows.Forms.LinkLabel();
            contactLabel = new System.Windows.Forms.Label();
            infoLinkLabel = new System.Windows.Forms.LinkLabel();
            infoLabel = new System.Windows.Forms.Label();
            webLinkLabel = new System.Windows.Forms.LinkLabel();
            VersionLabel = new System.Windows.Forms.Label();
            okButton = new System.Windows.Forms.Button();
            logoPictureBox = new System.Windows.Forms.PictureBox();
            mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)logoPictureBox).BeginInit();
            this.SuspendLayout();
            mainPanel.BackColor = System.Drawing.Color.White;
            mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            mainPanel.Controls.Add(this.contactLinkLabel);
            mainPanel.Controls.Add(this.contactLabel);
            mainPanel.Controls.Add(this.infoLinkLabel);
            mainPanel.Controls.Add(this.infoLabel);
            mainPanel.Controls.Add(this.webLinkLabel);
            mainPanel.Controls.Add(this.VersionLabel);
            mainPanel.Controls.Add(this.okButton);
            mainPanel.Controls.Add(this.logoPictureBox);
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 0);
            mainPanel.Margin = new System.Windows.Forms.Padding(6);
            mainPanel.Name = StringDecoder.Decode("vg5xC7snwh34golig/YGvw");
            mainPanel.Size = new System.Drawing.Size(1066, 519);
            mainPanel.TabIndex = 1;
            contactLinkLabel.BackColor = System.Drawing.Color.White;
            contactLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("cotbGwCTZ0ei83w+gO92zg"), 11F);
            contactLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            contactLinkLabel.Location = new System.Drawing.Point(536, 269);
            contactLinkLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            contactLinkLabel.Name = StringDecoder.Decode("bGXWc355Sd+9ore6y4R3+Q");
            contactLinkLabel.Size = new System.Drawing.Size(380, 40);
            contactLinkLabel.TabIndex = 16;
            contactLinkLabel.TabStop = true;
            contactLinkLabel.Text = StringDecoder.Decode("rCJDpKvpHxZ3hNIv1BZ+ltQMf5c4hpsECC0D6HidgwU=");
            contactLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnContactLinkClicked);
            contactLabel.AutoSize = true;
            contactLabel.Font = new System.Drawing.Font(StringDecoder.Decode("cotbGwCTZ0ei83w+gO92zg"), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            contactLabel.Location = new System.Drawing.Point(360, 269);
            contactLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            contactLabel.Name = StringDecoder.Decode("omlFKFQuc6u8oJn6ezCc/g");
            contactLabel.Size = new System.Drawing.Size(166, 36);
            contactLabel.TabIndex = 15;
            contactLabel.Text = StringDecoder.Decode("U2RIldZiLyU12N7fTmJnneLfPT0YgTH12NYepNkPZ44=");
            infoLinkLabel.BackColor = System.Drawing.Color.White;
            infoLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("cotbGwCTZ0ei83w+gO92zg"), 11F);
            infoLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            infoLinkLabel.Location = new System.Drawing.Point(536, 319);
            infoLinkLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            infoLinkLabel.Name = StringDecoder.Decode("45BFC4MkJD7Q7B7gd00Ofg");
            infoLinkLabel.Size = new System.Drawing.Size(392, 40);
            infoLinkLabel.TabIndex = 14;
            infoLinkLabel.TabStop = true;
            infoLinkLabel.Text = StringDecoder.Decode("uOj48Bwqpe+R16MMVG2/AWu0LoJRxS+J4FymJbCbZhM=");
            infoLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnInfoLinkClicked);
            infoLabel.AutoSize = true;
            infoLabel.Font = new System.Drawing.Font(StringDecoder.Decode("cotbGwCTZ0ei83w+gO92zg"), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            infoLabel.Location = new System.Drawing.Point(358, 319);
            infoLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            infoLabel.Name = StringDecoder.Decode("oomlFKFQuc6u8oJn6ezCc7cFUo//epgnx8ltP1PWkHw=");
            infoLabel.Size = new System.Drawing.Size(124, 36);
            infoLabel.TabIndex = 13;
            infoLabel.Text = StringDecoder.Decode("0qBxIpewAl+3WWUoqs11k1Vurrih376ZS/yNbGainwg=");
            webLinkLabel.BackColor = System.Drawing.Color.White;
            webLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("cotbGwCTZ0ei83w+gO92zg"), 11F);
            webLinkLabel.LinkColor = System.Drawing.Color.Black;
            webLinkLabel.Location = new System.Drawing.Point(361, 202);
            webLinkLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            webLinkLabel.Name = StringDecoder.Decode("zp3IolEoh/Y5ebegbTAtsQ");
            webLinkLabel.Size = new System.Drawing.Size(684, 40);
            webLinkLabel.TabIndex = 12;
            webLinkLabel.TabStop = true;
            webLinkLabel.Text = StringDecoder.Decode("/s72ugVfUrC+KUVen0o4ifGVnj2sBfsitUlZSIBuZJyZGhuZ718F2Q==");
            webLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnWebLinkClicked);
            VersionLabel.AutoSize = true;
            VersionLabel.Font = new System.Drawing.Font(StringDecoder.Decode("cotbGwCTZ0ei83w+gO92zg"), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VersionLabel.ForeColor = System.Drawing.Color.Gray;
            VersionLabel.Location = new System.Drawing.Point(786, 67);
            VersionLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            VersionLabel.Name = StringDecoder.Decode("7udqm3BhRPiUQjaWsqfxvA");
            VersionLabel.Size = new System.Drawing.Size(142, 26);
            VersionLabel.TabIndex = 10;
            VersionLabel.Text = StringDecoder.Decode("FE87OAuxyEBwZ13p/fjCBQ==");
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(769, 398);
            okButton.Margin = new System.Windows.Forms.Padding(6);
            okButton.Name = StringDecoder.Decode("Ll2+2FOsZszQbCDG4wDitg");
            okButton.Size = new System.Drawing.Size(260, 85);
            okButton.TabIndex = 3;
            okButton.Text = StringDecoder.Decode("bVWe9FqHKEW99bEntNOgXw==");
            okButton.UseVisualStyleBackColor = true;
            logoPictureBox.Image = global::PassbildPro.Properties.Resources.logo_voll;
            logoPictureBox.Location = new System.Drawing.Point(0, 38);
            logoPictureBox.Margin = new System.Windows.Forms.Padding(6);
            logoPictureBox.Name = StringDecoder.Decode("k8YmUMdYByNr/fy3dmQ3Dg");
            logoPictureBox.Size = new System.Drawing.Size(800, 365);
            logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            logoPictureBox.TabIndex = 9;
            logoPictureBox.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1066, 519);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = StringDecoder.Decode("u78CFYC2VcEQfwTdB5tJAw");
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringDecoder.Decode("lCUnikSE8HEwjTTeU2GsLQ==");
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
