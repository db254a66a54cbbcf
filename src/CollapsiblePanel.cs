using System.Windows.Forms;

namespace Modes
{
	// The main window's mask offset slider (MainForm.PreviewSurface): a vertical scroll bar.
	public class CollapsiblePanel : VScrollBar
	{
	}
}
