using System;
using System.Reflection;
using System.Windows.Forms;
using ImageEditor;
using PassbildPro.Properties;
using Xunit;

namespace ImageEditor.Tests
{
    [Collection("WinForms")]
    public class PhotoSizeTests
    {
        // The trim screens show the passport trim setting doubled and store the chosen value halved on OK.
        private static void ShowsDoubledAndStoresHalved(Form form, string upDownField, string okHandler)
        {
            Settings.Default.VerschnittPassbild = 0.3m;
            using (form)
            {
                form.Show();
                NumericUpDown passport = (NumericUpDown)form.GetType().GetField(upDownField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(0.6m, passport.Value);
                passport.Value = 1.0m;
                form.GetType().GetMethod(okHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(0.5m, Settings.Default.VerschnittPassbild);
            }
        }

        [Fact]
        public void PhotoSizeDialogTrim() => ShowsDoubledAndStoresHalved(new PhotoSizeDialog(), "passportTrimUpDown", "OnOkClick");

        [Fact]
        public void PhotoSizeFormTrim() => ShowsDoubledAndStoresHalved(new PhotoSizeForm(), "numVerschnittPassbild", "btnOK_Click");
    }
}
