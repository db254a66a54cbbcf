using System.Windows.Forms;

namespace ImageEditor
{
	// A form that the main window creates (MainForm.zoomService) and nothing else calls.
	public class PhotoChoiceForm : Form
	{
	}
}
