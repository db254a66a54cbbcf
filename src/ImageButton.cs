using System.Windows.Forms;

namespace ImageEditor
{
    // The picture buttons of the designers: plain buttons whose images the forms set.
    public class ImageButton : Button
    {
    }

    public class ImageRadioButton : RadioButton
    {
    }
}
