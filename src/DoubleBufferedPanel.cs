/*
 * A Panel that does all its painting in WM_PAINT through a double buffer to cut flicker.
 */
using System.Windows.Forms;

namespace ImageEditor
{
	internal class DoubleBufferedPanel : Panel
	{
		public DoubleBufferedPanel()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}
	}
}
