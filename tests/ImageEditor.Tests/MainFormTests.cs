using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImageEditor;
using Xunit;
using static ImageEditor.Tests.MainFormTestHelpers;

namespace ImageEditor.Tests
{
    [Collection("WinForms")]
    public class MainFormTests
    {
        [Fact]
        public void StartsWithoutAPhoto()
        {
            using (MainForm form = Start())
            {
                Assert.True(form.Visible);
                Assert.Null(Get(form, "sourceImage"));
                Assert.False(((Control)Get(form, "photoBox")).Visible);
            }
        }

        [Fact]
        public void StartsWithAPhotoPathAndShowsThePhoto()
        {
            using (MainForm form = StartWithPhoto())
            {
                Bitmap source = (Bitmap)Get(form, "sourceImage");
                Assert.Equal(600, source.Width);
                Assert.Equal(800, source.Height);
                Assert.True(((Control)Get(form, "photoBox")).Visible);
            }
        }

        [Fact]
        public void AFileThatIsNoImageGivesTheErrorMessageAndIsNotListedAsRecent()
        {
            string path = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllText(path, "no image");
            using (MainForm form = Start())
            {
                // Opened as a new file, as the open dialog does (only a new file goes into the list).
                Timer closer = Answer(form);
                Call(form, "LoadImage", path, true);
                closer.Stop();
                Assert.NotEmpty(dialogs);
                Assert.Null(Get(form, "sourceImage"));
                Assert.DoesNotContain((ToolStripMenuItem[])Get(form, "ViewMenuItems"), item => item.Text == path);
            }
            File.Delete(path);
        }

        [Fact]
        public void UndoAndRedoMoveThePhotoBackAndForth()
        {
            using (MainForm form = StartWithPhoto())
            {
                Control photo = (Control)Get(form, "photoBox");
                Point before = photo.Location;
                form.SaveState();
                photo.Location = new Point(before.X + 40, before.Y + 30);
                Call(form, "OnUndoClick", null, EventArgs.Empty);
                Assert.Equal(before, photo.Location);
                Call(form, "OnRedoClick", null, EventArgs.Empty);
                Assert.Equal(new Point(before.X + 40, before.Y + 30), photo.Location);
            }
        }

        [Fact]
        public void UndoKeepsTheLastTenStates()
        {
            using (MainForm form = StartWithPhoto())
            {
                for (int i = 0; i < 15; i++)
                {
                    form.SaveState();
                }
                object history = Get(form, "history");
                Assert.Equal(10, (int)Get(history, "Position"));
                Assert.Equal(10, ((Array)Get(history, "Entries")).Length);
            }
        }

        [Fact]
        public void FreeSizeOutsideTwoToEighteenCmIsRefused()
        {
            using (MainForm form = StartWithPhoto())
            {
                SizeInputDialog dialog = (SizeInputDialog)Get(form, "exportHelper");
                Action<Form> accept = f =>
                {
                    if (f == dialog)
                    {
                        f.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        f.Close();
                    }
                };
                dialog.Breite = "20";
                dialog.Hoehe = "10";
                Timer closer = Answer(form, accept);
                Assert.False(form.TryApplyFrameSize());
                dialog.Breite = "4";
                dialog.Hoehe = "6";
                Assert.True(form.TryApplyFrameSize());
                closer.Stop();
                Assert.Equal(8, (int)Get(form, "ImageMode"));
            }
        }

        [Fact]
        public void ACapturedPhotoFillsTheSlot()
        {
            using (MainForm form = StartWithPhoto())
            {
                PictureBox slot = (PictureBox)Get(form, "FirstSlotPanel");
                Call(form, "OnSlotClick", slot, EventArgs.Empty);
                Assert.NotNull(slot.Image);
            }
        }

        [Fact]
        public void CopyPutsThePhotoOnTheClipboard()
        {
            using (MainForm form = StartWithPhoto())
            {
                Bitmap copy = (Bitmap)Call(form, "RenderOutputImage", true);
                Assert.NotNull(copy);
                Assert.True(copy.Width > 0 && copy.Height > 0);
            }
        }

        [Fact]
        public void TheRegionMenusSetTheMoveStep()
        {
            using (MainForm form = Start())
            {
                Call(form, "SelectRegion03", null, EventArgs.Empty);
                Assert.Equal(3, (int)Get(form, "gridSize"));
                Assert.True(((ToolStripMenuItem)Get(form, "regionMenuItem03")).Checked);
            }
        }

        [Fact]
        public void TheFrameColourIsReadBackAsWritten()
        {
            PassbildPro.Properties.Settings.Default.clRahmenFarbe = "10:20:30";
            using (MainForm form = Start())
            {
                Color c = ((Control)Get(form, "FramePanel")).BackColor;
                Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), c.ToArgb());
            }
        }

        [Fact]
        public void ARotationStepRendersThePhotoTurned()
        {
            using (MainForm form = StartWithPhoto())
            {
                PictureBox photo = (PictureBox)Get(form, "photoBox");
                Image before = photo.Image;
                Call(form, "RotateRight", null, EventArgs.Empty);
                Assert.NotEqual(0f, (float)Get(form, "rotationAngle"));
                Assert.NotSame(before, photo.Image);
                Assert.Equal((int)Get(form, "bitmapSize"), photo.Image.Width);
            }
        }
    }
}
