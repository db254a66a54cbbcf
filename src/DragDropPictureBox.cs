/*
 * A PictureBox that starts a move drag of its image whenever the mouse moves with the left button
 * held, and rejects bitmap drags onto itself while its own drag is running.
 */
using System.Windows.Forms;

namespace ImageEditor
{
	public class DragDropPictureBox : PictureBox
	{
		private bool isDragging;

		public DragDropPictureBox()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.isDragging = false;
			this.AllowDrop = true;
			this.MouseMove += this.HandleMouseMove;
			this.DragEnter += this.HandleDragEnter;
			this.DragDrop += this.HandleDragDrop;
		}

		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			// Compares the global button state for equality, so holding another button as well
			// prevents the drag.
			bool leftButtonDown = Control.MouseButtons == MouseButtons.Left;
			if (leftButtonDown)
			{
				this.isDragging = true;
				bool hasImage = base.Image != null;
				if (hasImage)
				{
					// DoDragDrop blocks until the drop ends, so isDragging stays true throughout
					// and HandleDragEnter on this same control refuses the drop.
					bool moved = base.DoDragDrop(base.Image, DragDropEffects.Move) == DragDropEffects.Move;
					if (moved)
					{
						this.isDragging = false;
					}
				}
				this.isDragging = false;
			}
		}

		private void HandleDragEnter(object sender, DragEventArgs e)
		{
			bool canDrop = e.Data.GetDataPresent(DataFormats.Bitmap) && !this.isDragging;
			if (canDrop)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void HandleDragDrop(object sender, DragEventArgs e)
		{
		}
	}
}
