/*
 * Shows one bitmap in a picture box inside a scrolling black panel, switching between zoom-to-fit
 * and actual-pixel display. SetImage must run before the form is shown, because OnShown and
 * OnShowMax read the image's size to pick a mode. An image smaller than the box in both directions
 * is shown unscaled at the top-left.
 */
using System;
using System.Windows.Forms;
using FenraTor.Properties;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageEditor
{
    public partial class PhotoViewerForm : Form
    {
        public PhotoViewerForm()
        {
            InitializeComponent();
        }

        public void SetImage(Bitmap image)
        {
            this.pbox.Image = image;
        }

        private void OnShowMax(object sender, EventArgs args)
        {
            this.mButton2.BackColor = Color.White;
            this.mButton3.BackColor = Color.LightGreen;
            this.pbox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbox.Dock = DockStyle.Fill;
            ShowActualSizeIfSmaller();
        }

        /// <summary>
        /// Actual-size mode: AutoSize makes the box as large as the image, and with docking off the
        /// panel's AutoScroll supplies scrollbars when the image exceeds the view.
        /// </summary>
        private void OnClickButton2(object sender, EventArgs args)
        {
            this.mButton3.BackColor = Color.White;
            this.mButton2.BackColor = Color.LightGreen;
            this.pbox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbox.Dock = DockStyle.None;
            this.pbox.Location = new Point(0, 0);
        }

        private void pbox_MouseMove(object sender, MouseEventArgs args)
        {
        }

        private void pbox_MouseDown(object sender, MouseEventArgs args)
        {
        }

        private void pbox_MouseUp(object sender, MouseEventArgs args)
        {
        }

        private void OnShown(object sender, EventArgs args)
        {
            this.pbox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbox.Dock = DockStyle.Fill;
            ShowActualSizeIfSmaller();
        }

        private void ShowActualSizeIfSmaller()
        {
            // Example: in a 1082×735 box an 800×600 image switches to actual size, while a
            // 1200×600 image stays zoomed because its width is not smaller.
            if (this.pbox.Width > this.pbox.Image.Width && this.pbox.Height > this.pbox.Image.Height)
            {
                this.pbox.SizeMode = PictureBoxSizeMode.AutoSize;
                this.pbox.Dock = DockStyle.None;
                this.pbox.Location = new Point(0, 0);
            }
        }
    }
}
