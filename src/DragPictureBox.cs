/*
 * A picture box that starts a drag-and-drop of its current image as a bitmap when the mouse moves
 * with the left button held. The isDragging flag is set only while DoDragDrop runs, so DragEnter
 * can tell this control's own drag from a bitmap dragged in from elsewhere.
 */
using System.Windows.Forms;

namespace ImageEditor
{
    public class DragPictureBox : PictureBox
    {
        private bool isDragging;

        public DragPictureBox()
        {
            // Double buffering lets the image repaint without flicker while the user drags.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.isDragging = false;
            this.AllowDrop = true;
            this.MouseMove += new MouseEventHandler(DragPictureBox_MouseMove);
            this.DragEnter += new DragEventHandler(DragPictureBox_DragEnter);
            this.DragDrop += new DragEventHandler(DragPictureBox_DragDrop);
        }

        void DragPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Control.MouseButtons reads the live button state, so a left-plus-right press does
            // not start a drag.
            if (Control.MouseButtons != MouseButtons.Left)
                return;

            // DoDragDrop blocks until the drop ends, so the flag stays true for the whole drag and
            // is cleared afterwards, even when there is no image.
            this.isDragging = true;

            if (this.Image != null)
            {
                this.DoDragDrop(new DataObject(DataFormats.Bitmap, this.Image), DragDropEffects.Move);
            }

            isDragging = false;
        }

        void DragPictureBox_DragDrop(object sender, DragEventArgs e)
        {
        }

        void DragPictureBox_DragEnter(object sender, DragEventArgs e)
        {
            // An image dragged from this same box is refused; a bitmap from any other source is
            // accepted as a move.
            if (e.Data.GetDataPresent(DataFormats.Bitmap) && !isDragging)
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }
    }
}
