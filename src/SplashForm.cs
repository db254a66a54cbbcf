/*
 * A borderless, topmost, centred splash window that starts at zero opacity. It shows the
 * background image zoomed, two caption labels set through SetCaptions, and a version line built
 * once in the constructor. The picture box paints a one-pixel border in the version label's
 * colour. A separate copy of the background bitmap is disposed when the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PassbildPro.Properties;

namespace ImageEditor
{
	public class SplashForm : System.Windows.Forms.Form
	{
		private Pen borderPen;
		private Label captionLabel;
		private PictureBox logoPictureBox;
		private Label subCaptionLabel;
		private Label versionLabel;
		private Bitmap backgroundBitmap = new Bitmap(Resources.logo_background);
		private IContainer components = null;

		public SplashForm()
		{
			this.InitializeComponent();
			// Double-buffered user painting avoids flicker when the border is drawn over the
			// image.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// This must come after InitializeComponent, because the pen takes the version label's
			// DarkGray colour.
			this.borderPen = new Pen(this.versionLabel.ForeColor, 1f);
			this.versionLabel.Text = "Version " + Version;
		}

		public void SetCaptions(string caption, string subCaption)
		{
			this.captionLabel.Text = caption;
			this.subCaptionLabel.Text = subCaption;
		}

		public static string Version
		{
			get
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(executingAssembly.Location);
				// The concatenated text is used as the format string. Major and minor fill in only
				// where that text contains {0} or {1}.
				return string.Format("3." + MiscHelpers.ToColumnLetters(versionInfo.ProductBuildPart) + "." + PassbildPro.Program.StatusText, versionInfo.ProductMajorPart, versionInfo.ProductMinorPart);
			}
		}

		private void SplashForm_Paint(object sender, PaintEventArgs e)
		{
		}

		private void SplashForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			bool hasBackground = this.backgroundBitmap != null;
			if (hasBackground)
			{
				this.backgroundBitmap.Dispose();
			}
		}

		private void LogoPictureBox_Paint(object sender, PaintEventArgs e)
		{
			bool hasPen = this.borderPen != null;
			if (hasPen)
			{
				// The picture box fills the form at (0,0), so Left and Top are 0 here.
				// DrawRectangle covers width+1 by height+1 pixels, so subtracting 1 keeps the
				// right and bottom edges visible.
				e.Graphics.DrawRectangle(this.borderPen, this.logoPictureBox.Left, this.logoPictureBox.Top, this.logoPictureBox.Width - 1, this.logoPictureBox.Height - 1);
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool disposeComponents = disposing && this.components != null;
			if (disposeComponents)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
			this.captionLabel = new Label();
			this.subCaptionLabel = new Label();
			this.versionLabel = new Label();
			this.logoPictureBox = new PictureBox();
			((ISupportInitialize)this.logoPictureBox).BeginInit();
			this.SuspendLayout();
			this.captionLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.captionLabel.Font = new Font("", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.captionLabel.ImageAlign = ContentAlignment.MiddleRight;
			this.captionLabel.Location = new Point(165, 252);
			this.captionLabel.Name = "";
			this.captionLabel.RightToLeft = RightToLeft.No;
			this.captionLabel.Size = new Size(372, 26);
			this.captionLabel.TabIndex = 0;
			this.captionLabel.Text = "";
			this.captionLabel.TextAlign = ContentAlignment.MiddleRight;
			this.subCaptionLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.subCaptionLabel.BackColor = Color.Transparent;
			this.subCaptionLabel.Location = new Point(333, 232);
			this.subCaptionLabel.Name = "";
			this.subCaptionLabel.RightToLeft = RightToLeft.No;
			this.subCaptionLabel.Size = new Size(205, 24);
			this.subCaptionLabel.TabIndex = 2;
			this.subCaptionLabel.Text = "";
			this.subCaptionLabel.TextAlign = ContentAlignment.BottomRight;
			this.versionLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.versionLabel.BackColor = Color.Transparent;
			this.versionLabel.ForeColor = Color.DarkGray;
			this.versionLabel.Location = new Point(332, 90);
			this.versionLabel.Name = "";
			this.versionLabel.RightToLeft = RightToLeft.No;
			this.versionLabel.Size = new Size(198, 25);
			this.versionLabel.TabIndex = 3;
			this.versionLabel.Text = "";
			this.versionLabel.TextAlign = ContentAlignment.MiddleRight;
			this.logoPictureBox.Dock = DockStyle.Fill;
			this.logoPictureBox.Image = Resources.logo_background;
			this.logoPictureBox.Location = new Point(0, 0);
			this.logoPictureBox.Name = "";
			this.logoPictureBox.Size = new Size(549, 284);
			this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			this.logoPictureBox.TabIndex = 1;
			this.logoPictureBox.TabStop = false;
			this.logoPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.LogoPictureBox_Paint);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = Color.White;
			this.ClientSize = new Size(549, 284);
			this.Controls.Add(this.subCaptionLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.captionLabel);
			this.Controls.Add(this.logoPictureBox);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = (Icon)resources.GetObject("");
			this.Name = "";
			this.Opacity = 0.0;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SplashForm_FormClosed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SplashForm_Paint);
			((ISupportInitialize)this.logoPictureBox).EndInit();
			this.ResumeLayout(false);
		}
	}
}
