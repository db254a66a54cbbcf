using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImageEditor.Tests.MainFormTestHelpers;
using Settings = PassbildPro.Properties.Settings;

namespace ImageEditor.Tests
{
    // The main window's start (licence), its settings/help menus, and what closing keeps for the next start.
    [Collection("WinForms")]
    public class MainFormSettingsTests : IDisposable
    {
        // The window's user XML files lie beside LocalApplicationData (its path + blanked names), which Mono
        // takes from XDG_DATA_HOME: each test gets its own folder; the settings are put back as they were.
        private readonly string root = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly Dictionary<string, object> oldSettings = new Dictionary<string, object>();

        public MainFormSettingsTests()
        {
            foreach (SettingsProperty p in Settings.Default.Properties)
                oldSettings[p.Name] = Settings.Default[p.Name];
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "share"));
            Settings.Default.UserVorname = "Erika";
            Settings.Default.UserNachname = "Mustermann";
            Settings.Default.Key = "12345";
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
            foreach (KeyValuePair<string, object> p in oldSettings)
                Settings.Default[p.Key] = p.Value;
            Settings.Default.Save();
            Directory.Delete(root, true);
        }

        private static void Press(Form f, string button)
        {
            ((Button)f.GetType().GetField(button, All).GetValue(f)).PerformClick();
        }

        [Fact]
        public void AWrongKeyStartsUnlicensedWithTheDemoLimits()
        {
            using (MainForm form = StartWithPhoto())
            {
                Assert.False(((AppSession)Get(form, "License")).IsLicensed);
                Assert.False(((ToolStripMenuItem)Get(form, "LicenseMenuItem")).Available);
                // The photo as print and save render it carries the demo mark.
                Bitmap photo = (Bitmap)Call(form, "RenderOutputImage", true);
                Func<int, Color> pixel = i => photo.GetPixel(i % photo.Width, i / photo.Width);
                Assert.Contains(Enumerable.Range(0, photo.Width * photo.Height).Select(pixel), c => c.B > c.G + 100);
                // A captured slot photo takes no undo step.
                object history = Get(form, "history");
                int position = (int)Get(history, "Position");
                Call(form, "OnSlotClick", Get(form, "FirstSlotPanel"), EventArgs.Empty);
                Assert.NotNull(((PictureBox)Get(form, "FirstSlotPanel")).Image);
                Assert.Equal(position, (int)Get(history, "Position"));
            }
        }

        [Fact]
        public void TheHelpMenuOpensSettingsUpdateAndAbout()
        {
            using (MainForm form = Start())
            {
                Timer timer = Answer(form, f =>
                {
                    if (f is UserInfoForm)
                        Press(f, "buttonConfirm");
                    else if (f is PhotoSizeForm)
                        Press(f, "btnOK");
                    else
                        f.Close();
                });
                Click(form, "OnSettingsClick");
                Assert.IsType<UserInfoForm>(dialogs[0]);
                Assert.IsType<PhotoSizeForm>(dialogs[1]);
                Click(form, "OnTemplateClick");
                Assert.Equal(1063, ((UpdateForm)dialogs[2]).CurrentVersion);
                Click(form, "OnInfoClick");
                Assert.StartsWith(Application.ProductVersion, ((AboutForm)dialogs[3]).VersionLabel.Text);
                Click(form, "OnManualClick");
                Click(form, "OnHelpExtra1Click");
                Click(form, "OnHelpExtra2Click");
                timer.Stop();
                Assert.Equal(4, dialogs.Count);
            }
        }

        [Fact]
        public void ClosingSavesTheSettingsAndTheNextStartReadsThemBack()
        {
            MainForm form = Start();
            Click(form, "OnPreset3Click");
            Click(form, "ClearPortraitFormat");
            Click(form, "SelectMaskFour");
            CheckBox frame = (CheckBox)Get(form, "FrameCheckBox");
            bool framed = !frame.Checked;
            frame.Checked = framed;
            int saved = 0;
            SettingsSavingEventHandler count = (s, e) => saved++;
            Settings.Default.SettingsSaving += count;
            Click(form, "OnExitClick");
            Settings.Default.SettingsSaving -= count;
            Assert.True(saved > 0);
            // The names come back from the user XML file that closing wrote.
            Settings.Default.UserVorname = "";
            using (MainForm next = Start())
            {
                Assert.Equal(3, (int)Get(next, "ImageMode"));
                Assert.False((bool)Get(next, "PortraitFormat"));
                Assert.Equal(4, (int)Get(next, "MaskIndex"));
                Assert.Equal(framed, ((CheckBox)Get(next, "FrameCheckBox")).Checked);
                Assert.Equal("Erika", Settings.Default.UserVorname);
            }
        }

        [Fact]
        public void TheUpdateDialogsCloseButtonGivesTheMainWindowBack()
        {
            using (MainForm form = Start())
            {
                Timer timer = Answer(form, f => Press(f, "closeButton"));
                Click(form, "OnTemplateClick");
                timer.Stop();
                Assert.IsType<UpdateForm>(dialogs.Single());
                Assert.True(form.Enabled);
            }
        }
    }
}
