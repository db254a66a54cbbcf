using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImageEditor.Tests.MainFormTestHelpers;
using Settings = PassbildPro.Properties.Settings;

namespace ImageEditor.Tests
{
    // Opening a photo, the size templates and positioning the photo in the main window, through its handlers.
    [Collection("WinForms")]
    public class MainFormPhotoTests
    {
        private static void WaitLoaded(MainForm form, int width)
        {
            Pump(() => Get(form, "sourceImage") != null && ((Bitmap)Get(form, "sourceImage")).Width == width && !(bool)Get(form, "isLoading"));
            Pump(() => false, 300);
        }

        private static PictureBox Photo(MainForm form)
        {
            return (PictureBox)Get(form, "photoBox");
        }

        private static MouseEventArgs Mouse(int x = 0, int y = 0, int delta = 0)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, delta);
        }

        // Presses a button (or key) for a while, as a user holds it.
        private static void Hold(MainForm form, string down, string up, object args)
        {
            Call(form, down, form, args);
            Pump(() => false, 100);
            Call(form, up, form, args);
        }

        [Fact]
        public void TheOpenButtonAndMenuOpenTheChosenPhoto()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                // An empty folder: Mono's file dialog may hang listing a folder of photos.
                Settings.Default.LadePfad = TempDir();
                Timer timer = Answer(form, WritePhoto(TempDir(), "open.jpg", 500, 700));
                Click(form, "OnOpenClick");
                WaitLoaded(form, 500);
                timer.Stop();
                Settings.Default.LadePfad = TempDir();
                timer = Answer(form, WritePhoto(TempDir(), "menu.jpg", 400, 700));
                Click(form, "OnHelpClick", Get(form, "openMenuItem"));
                WaitLoaded(form, 400);
                timer.Stop();
                Assert.Equal(400, ((Bitmap)Get(form, "sourceImage")).Width);
                Assert.True(Photo(form).Visible);
            }
        }

        [Fact]
        public void AFileDroppedOnTheWindowIsOpened()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                string file = WritePhoto(TempDir(), "drop.jpg", 500, 700);
                DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
                Call(form, "HandleDragEnter", Get(form, "workPanel"), drop);
                Assert.Equal(DragDropEffects.Move, drop.Effect);
                Timer timer = Answer(form);
                Call(form, "HandleDragDrop", Get(form, "workPanel"), drop);
                WaitLoaded(form, 500);
                timer.Stop();
                Assert.Equal(500, ((Bitmap)Get(form, "sourceImage")).Width);
            }
        }

        [Fact]
        public void TheRecentFilesAreListedAndOpenFromTheirMenuItems()
        {
            string dir = TempDir();
            Settings.Default.LastBild1 = WritePhoto(dir, "first.jpg", 500, 700);
            Settings.Default.LastBild2 = WritePhoto(dir, "second.jpg", 400, 700);
            Settings.Default.LastBild3 = Settings.Default.LastBild4 = Settings.Default.LastBild5 = "";
            using (MainForm form = StartWithPhoto(dir))
            {
                ToolStripMenuItem[] items = (ToolStripMenuItem[])Get(form, "ViewMenuItems");
                Assert.Equal(Settings.Default.LastBild2, items[1].Text);
                Timer timer = Answer(form);
                Click(form, "OpenRecentItem", items[1]);
                WaitLoaded(form, 400);
                timer.Stop();
                Assert.Equal(400, ((Bitmap)Get(form, "sourceImage")).Width);
            }
        }

        [Fact]
        public void ThePresetButtonsAndMenusAndTheFreeSizeSetTheTemplate()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                string[] buttons = { "OnSelectionLoad", "OnPreset1Click", "OnPreset2Click", "OnPreset3Click", "OnPreset4Click", "OnPreset5Click", "OnPreset6Click", "OnPreset7Click" };
                string[] menus = { "OnCloseClick", "SelectLayout1", "SelectLayout2", "SelectLayout3", "SelectLayout4", "SelectLayout5", "SelectLayout6", "SelectLayout7" };
                for (int mode = 0; mode < 8; mode++)
                {
                    Click(form, buttons[mode]);
                    Assert.Equal(mode, (int)Get(form, "ImageMode"));
                    Click(form, "OnResetZoomClick");
                    Assert.Equal(10, (int)Get(form, "ImageMode"));
                    Click(form, menus[mode]);
                    Assert.Equal(mode, (int)Get(form, "ImageMode"));
                    Click(form, "OnResetZoomMenuClick");
                    Assert.Equal(10, (int)Get(form, "ImageMode"));
                }
                Timer timer = Answer(form, size: new[] { "4", "9" });
                Click(form, "OnFreeSizeClick", Get(form, "SizeButton"));
                timer.Stop();
                Assert.Equal(8, (int)Get(form, "ImageMode"));
                Assert.Equal(9.0, (double)Get(form, "cropHeightCm"));
                Assert.True(((ToolStripMenuItem)Get(form, "menuPresetCustom")).Checked);
            }
        }

        [Fact]
        public void LandscapeAndPortraitTurnTheFrame()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                Control frame = (Control)Get(form, "focusAnchor");
                Click(form, "OnPreset2Click");
                Click(form, "ClearPortraitFormatOnClick");
                Assert.True(frame.Width > frame.Height);
                Assert.True(((ToolStripMenuItem)Get(form, "landscapeMenuItem")).Checked);
                Click(form, "SetPortraitFormat", Get(form, "rightPanel"));
                Assert.True(frame.Width < frame.Height);
                // The passport photo (mode 0) has no landscape.
                Click(form, "OnSelectionLoad");
                Click(form, "ClearPortraitFormat", Get(form, "leftPanel"));
                Assert.True(frame.Width < frame.Height);
            }
        }

        [Fact]
        public void TheMoveButtonsKeysAndMouseDragMoveThePhotoAndCentreCentresIt()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                PictureBox photo = Photo(form);
                Point start = photo.Location;
                Hold(form, "OriginalButtonMouseDown", "OriginalButtonMouseUp", Mouse());
                Assert.True(photo.Location.X > start.X);
                Hold(form, "DownButtonMouseDown", "DownButtonMouseUp", Mouse());
                Assert.True(photo.Location.Y > start.Y);
                Point moved = photo.Location;
                Hold(form, "HandleKeyDown", "HandleKeyUp", new KeyEventArgs(Keys.Left));
                Hold(form, "HandleKeyDown", "HandleKeyUp", new KeyEventArgs(Keys.Up));
                Assert.True(photo.Location.X < moved.X && photo.Location.Y < moved.Y);

                Click(form, "CenterPreview", Get(form, "centerButton"));
                Control frame = (Control)Get(form, "focusAnchor");
                Assert.InRange(photo.Left + photo.Width / 2 - frame.Width / 2, -1, 1);
                Assert.InRange(photo.Top + photo.Height / 2 - frame.Height / 2, -1, 1);

                // Dragging on the photo: it follows the mouse step by step.
                moved = photo.Location;
                Control canvas = (Control)Get(form, "imageCanvas");
                Call(form, "OverlayMouseDown", canvas, Mouse(100, 100));
                foreach (int step in new[] { 0, 1, 2 })
                    Call(form, "OverlayMouseMove", canvas, Mouse(100 + 20 * step, 100 - 10 * step));
                Call(form, "OverlayMouseUp", canvas, Mouse(140, 80));
                Assert.Equal(new Point(moved.X + 40, moved.Y - 20), photo.Location);
            }
        }

        [Fact]
        public void TheZoomButtonsTrackBarWheelAndZoomMenusZoomThePhoto()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                PictureBox photo = Photo(form);
                TrackBar track = (TrackBar)Get(form, "zoomTrackBar");
                Click(form, "SelectFormat04", Get(form, "menuZoom10"));
                Assert.Equal(10, (int)Get(form, "zoomStep"));
                Assert.True(((ToolStripMenuItem)Get(form, "menuZoom10")).Checked);
                int size = photo.Height;
                Hold(form, "ZoomInHoldButtonMouseDown", "ZoomInHoldButtonMouseUp", Mouse());
                Assert.True(photo.Height > size);
                size = photo.Height;
                Hold(form, "ZoomOutButtonMouseDown", "ZoomOutButtonMouseUp", Mouse());
                Assert.True(photo.Height < size);

                track.Value = photo.Height + 100;
                Assert.Equal(track.Value, photo.Height);
                Assert.Equal(photo.Width, photo.Height);
                size = photo.Height;
                Call(form, "OnMouseWheel", form, Mouse(delta: 120));
                Assert.Equal(size + 40, photo.Height);
                Call(form, "OnMouseWheel", form, Mouse(delta: -120));
                Assert.Equal(size, photo.Height);

                ComboBox zoom = (ComboBox)Get(form, "ZoomComboBox");
                zoom.SelectedIndex = 0;
                Click(form, "OnZoomSelected", zoom);
                Assert.Equal(1, (int)Get(form, "zoomStep"));
            }
        }

        [Fact]
        public void TheRotateButtonsTurnByTheStepFromTheAngleMenusAndCombo()
        {
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                Click(form, "SelectPreset10", Get(form, "menuAngle1"));
                Assert.True(((ToolStripMenuItem)Get(form, "menuAngle1")).Checked);
                Click(form, "RotateRight", Get(form, "rotateRightButton"));
                Click(form, "RotateRight", Get(form, "rotateRightButton"));
                Assert.Equal(2f, (float)Get(form, "rotationAngle"), 3);

                ComboBox angle = (ComboBox)Get(form, "AngleComboBox");
                angle.SelectedIndex = angle.Items.Count - 2;
                Click(form, "OnAngleSelected", angle);
                Click(form, "RotateLeft", Get(form, "rotateLeftButton"));
                Assert.Equal(317f, (float)Get(form, "rotationAngle"), 3);
                Click(form, "OnUndoClick");
                Assert.Equal(2f, (float)Get(form, "rotationAngle"), 3);
            }
        }

        // Rule: each template gives its photo size in cm (8 is the free size, 9 has none and falls back to 3.5 x 4.5).
        [Fact]
        public void EachTemplateGivesItsSizeInCm()
        {
            double[,] sizes = { { 3.5, 4.5 }, { 6, 4.5 }, { 8, 6 }, { 7, 5 }, { 8, 5 }, { 6.5, 4.5 }, { 5, 3.5 }, { 5, 4 }, { 4, 9 }, { 3.5, 4.5 }, { 5.08, 5.08 } };
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                typeof(MainForm).GetField("FreeWidth", All).SetValue(form, 4.0);
                typeof(MainForm).GetField("FreeHeight", All).SetValue(form, 9.0);
                for (int mode = 0; mode <= 10; mode++)
                {
                    typeof(MainForm).GetField("ImageMode", All).SetValue(form, mode);
                    Call(form, "ArrangeLayout");
                    Assert.Equal(sizes[mode, 0], (double)Get(form, "cropWidthCm"));
                    Assert.Equal(sizes[mode, 1], (double)Get(form, "cropHeightCm"));
                }
            }
        }

        // Rule: a new file fills the first empty place; when all five are taken it goes to the top and the
        // others move down (the fifth drops out); a file already listed (with its thumbnail) stays where it is.
        [Fact]
        public void TheRecentListShiftsAndKeepsNoDuplicates()
        {
            string dir = TempDir();
            string[] files = Enumerable.Range(1, 6).Select(n => WritePhoto(dir, n + ".jpg", 100, 100)).ToArray();
            Settings.Default.LastBild1 = Settings.Default.LastBild2 = Settings.Default.LastBild3 = Settings.Default.LastBild4 = Settings.Default.LastBild5 = "";
            using (MainForm form = StartWithPhoto(TempDir()))
            {
                foreach (string file in files)
                    Call(form, "SaveRecentImage", file);
                Call(form, "SaveRecentImage", files[5]);
                Call(form, "SaveRecentImage", files[2]);
                string thumbs = (string)Get(form, "TempPath") + Path.GetFileName(dir) + "^*";
                foreach (string thumb in Directory.GetFiles(Path.GetDirectoryName(thumbs), Path.GetFileName(thumbs)))
                    File.Delete(thumb);
            }
            Settings s = Settings.Default;
            Assert.Equal(new[] { files[5], files[0], files[1], files[2], files[3] }, new[] { s.LastBild1, s.LastBild2, s.LastBild3, s.LastBild4, s.LastBild5 });
        }
    }
}
