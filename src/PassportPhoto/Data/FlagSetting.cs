/*
 * Pairs an on/off flag with a text; the first two constructors set Text to an empty string, and
 * the third stores whatever is passed.
 */
namespace PassportPhoto.Data
{
    public class FlagSetting
    {
        public bool Enabled;
        public string Text;

        public FlagSetting()
        {
            this.Enabled = false;
            Text = "";
        }

        public FlagSetting(bool enabled)
        {
            this.Enabled = enabled;
            Text = "";
        }

        public FlagSetting(bool enabled, string text)
        {
            this.Enabled = enabled;
            this.Text = text;
        }
    }
}
