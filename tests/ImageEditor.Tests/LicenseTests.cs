using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ImageEditor;
using Xunit;

namespace ImageEditor.Tests
{
    [Collection("WinForms")]
    public class LicenseTests
    {
        [Fact]
        public void WrongKeyAndEmptyNameAreRefused()
        {
            Assert.False(LicenseValidator.VerifyToken("Erika", "Mustermann", "12345"));
            Assert.False(LicenseValidator.VerifyToken("", "Mustermann", "12345"));
        }

        [Fact]
        public void DroppedLicenceFileThatDoesNotMatchLeavesTheFormLocked()
        {
            string path = Path.Combine(Path.GetTempPath(), "licence-test.lic");
            File.WriteAllText(path, "Lizenz\nErika\nMustermann\nerika@example.org\n\n0000000000000000000000000000000000000000\n", Encoding.Unicode);
            using (LicenseForm form = new LicenseForm())
            {
                form.Show();
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
                typeof(LicenseForm).GetMethod("PnlDrop_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None) });
                Assert.True(form.IsLocked);
            }
        }
    }
}
