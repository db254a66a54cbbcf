/*
 * A PictureBox that does all its painting in WM_PAINT through a double buffer to cut flicker.
 */
using System.Windows.Forms;

namespace ImageEditor
{
	internal class DoubleBufferedPictureBox : PictureBox
	{
		public DoubleBufferedPictureBox()
		{
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}
	}
}
