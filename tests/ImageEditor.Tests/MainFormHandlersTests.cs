using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImageEditor.Tests.MainFormTestHelpers;
using Settings = PassbildPro.Properties.Settings;

namespace ImageEditor.Tests
{
    // The main window's wired handlers (MainForm.Handlers.cs), called as their controls call them.
    [Collection("WinForms")]
    public class MainFormHandlersTests
    {
        [Fact]
        public void SaveWritesThePhotoToTheChosenFile()
        {
            string dir = TempDir();
            // Mono's file dialog can deadlock closing in a folder with images: save into an empty one.
            string file = Path.Combine(TempDir(), "saved.jpg");
            using (MainForm form = StartWithPhoto(dir))
            {
                Settings.Default.SpeicherPfad = Path.GetDirectoryName(file);
                Timer timer = Answer(form, file);
                Click(form, "OnSaveClick");
                timer.Stop();
            }
            Assert.True(File.Exists(file));
            using (Bitmap saved = new Bitmap(file))
                Assert.True(saved.Height > saved.Width);
        }

        [Fact]
        public void PrintShowsThePhotoInThePrintPreview()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                Timer timer = Answer(form);
                Click(form, "OnPrintClick");
                timer.Stop();
                ImageProfile preview = dialogs.OfType<ImageProfile>().Single();
                Assert.True(preview.PrintImage.Height > preview.PrintImage.Width);
                Assert.True(preview.PrintImage.HorizontalResolution > 100);
            }
        }

        [Fact]
        public void MultiPrintOpensTheSheetWithThePhoto()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                Timer timer = Answer(form);
                Click(form, "OnMultiPrintClick");
                timer.Stop();
                AppSession sheet = dialogs.OfType<AppSession>().Single();
                Assert.NotNull(sheet.Images[0]);
            }
        }

        [Fact]
        public void ImportPrintsAnExistingFile()
        {
            string dir = TempDir();
            using (MainForm form = StartWithPhoto(dir))
            {
                // A file with its resolution (Mono reads none from a JPEG it wrote itself).
                string file = Path.Combine(dir, "print.png");
                using (Bitmap bmp = new Bitmap(Path.Combine(dir, "photo.png")))
                    bmp.Save(file, ImageFormat.Png);
                // The dialog opens in an empty folder: Mono's file dialog may hang listing a folder of photos.
                Settings.Default.LadePfad = TempDir();
                Timer timer = Answer(form, file);
                Click(form, "OnImportClick");
                timer.Stop();
                ImageProfile preview = dialogs.OfType<ImageProfile>().Single();
                Assert.Equal(new Size(600, 800), preview.PrintImage.Size);
            }
        }

        [Fact]
        public void RotateNinetyTurnsThePhotoAndUndoTurnsItBack()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                Click(form, "RotateRight90");
                Assert.Equal(90f, (float)Get(form, "rotationAngle"));
                Click(form, "RotateLeft90");
                Click(form, "RotateLeft90");
                Assert.Equal(270f, (float)Get(form, "rotationAngle"));
                Click(form, "OnUndoClick");
                Assert.Equal(0f, (float)Get(form, "rotationAngle") % 360f);
            }
        }

        [Fact]
        public void DeletingASlotAsksAndEmptiesIt()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                ToolStripMenuItem questions = (ToolStripMenuItem)Get(form, "SecurityQuestionsMenuItem");
                bool asked = questions.Checked;
                if (!asked)
                    Click(form, "OnSecurityQuestionsClick", questions);
                PictureBox slot = (PictureBox)Get(form, "ThirdSlotPanel");
                slot.Image = new Bitmap(35, 45);
                Timer timer = Answer(form, answer: DialogResult.Yes);
                Click(form, "OnSlotDeleteClick", Get(form, "ThirdSlotSecondButton"));
                timer.Stop();
                if (!asked)
                    Click(form, "OnSecurityQuestionsClick", questions);
                Assert.Single(dialogs);
                Assert.Null(slot.Image);
            }
        }

        [Fact]
        public void PrintSettingsFromTheMenusAreSaved()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                ToolStripMenuItem hide = (ToolStripMenuItem)Get(form, "HidePreviewMenuItem");
                Click(form, "OnHidePreviewClick", hide);
                Assert.True(hide.Checked);
                Assert.True(Settings.Default.bDruckvorschauausblenden);
                Click(form, "OnHidePreviewClick", hide);
                Assert.False(Settings.Default.bDruckvorschauausblenden);

                Settings.Default.bBesteAufloesung = false;
                Click(form, "OnCustomDpiClick", Get(form, "dpiCustomMenuItem"));
                Assert.True(Settings.Default.bBesteAufloesung);
                Assert.True(((ToolStripMenuItem)Get(form, "dpiCustomMenuItem")).Checked);
            }
        }

        [Fact]
        public void MaskToggleIsSavedAndShown()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                PictureBox toggle = (PictureBox)Get(form, "smallMaskLeftToggle");
                object option = Get(Get(form, "ConfigValues"), "OptionThree");
                bool before = (bool)Get(option, "Flag");
                Click(form, "OnMaskToggleClick", toggle);
                option = Get(Get(form, "ConfigValues"), "OptionThree");
                Assert.NotEqual(before, (bool)Get(option, "Flag"));
                Assert.True(File.Exists((string)Get(form, "ConfigPath")));
                Click(form, "OnMaskToggleClick", toggle);
            }
        }

        [Fact]
        public void TheFlapClosesAndOpensTheBottomPanel()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                bool open = Settings.Default.bUntenOpen;
                Click(form, "OnFlapClick", Get(form, "flapBox"));
                Assert.NotEqual(open, Settings.Default.bUntenOpen);
                Click(form, "OnFlapClick", Get(form, "flapBox"));
                Assert.Equal(open, Settings.Default.bUntenOpen);
            }
        }

        [Fact]
        public void TheLicenceMenuOpensTheLicenceFormAndTheLimitsStay()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                Timer timer = Answer(form);
                Click(form, "OnLicenseClick");
                timer.Stop();
                Assert.IsType<LicenseForm>(dialogs.Single());
                Assert.False(((AppSession)Get(form, "License")).IsLicensed);
            }
        }
    }
}
