using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ImageEditor;
using Xunit;

namespace ImageEditor.Tests
{
    [Collection("WinForms")]
    public class ImageEditorFormTests
    {
        private static Bitmap Filled(Color color)
        {
            Bitmap bitmap = new Bitmap(200, 200);
            using (Graphics graphics = Graphics.FromImage(bitmap))
                graphics.Clear(color);
            return bitmap;
        }

        // Opened as the main window opens it: the original, and a copy of the picture to edit.
        private static ImageEditorForm Open(Bitmap original, Bitmap picture)
        {
            ImageEditorForm form = new ImageEditorForm();
            form.OriginalImage = original;
            form.PreviewBox.Image = picture;
            form.Show();
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            return form;
        }

        // A mouse press and release on the picture at the given pixel of the photo.
        private static void Click(ImageEditorForm form, int x, int y)
        {
            PictureBox box = form.PreviewBox;
            double scale = Math.Min((double)box.Width / box.Image.Width, (double)box.Height / box.Image.Height);
            int boxX = (int)(x * scale + (box.Width - box.Image.Width * scale) / 2) + 1;
            int boxY = (int)(y * scale + (box.Height - box.Image.Height * scale) / 2) + 1;
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, boxX, boxY, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { args });
        }

        private static Color Pixel(ImageEditorForm form, int x, int y) => ((Bitmap)form.PreviewBox.Image).GetPixel(x, y);

        private static void Brush(ImageEditorForm form, Color color, int x, int y)
        {
            form.DrawOption.PerformClick();
            form.DrawToolBox.SelectedIndex = 5;
            form.ColorSwatch.BackColor = color;
            Click(form, x, y);
        }

        // Opened by the main window's edit button: the centre of the picture area on the screen shows the photo.
        [Fact]
        public void TheEditButtonOpensTheEditorWithThePhotoShown()
        {
            using (MainForm main = MainFormTestHelpers.StartWithPhoto())
            {
                Color photo = Color.Empty, shown = Color.Empty;
                MainFormTestHelpers.WhileDialog(main, f =>
                {
                    PictureBox box = ((ImageEditorForm)f).PreviewBox;
                    for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(10))
                        Application.DoEvents();
                    photo = ((Bitmap)box.Image).GetPixel(box.Image.Width / 2, box.Image.Height / 2);
                    using (Bitmap screen = new Bitmap(1, 1))
                    {
                        using (Graphics graphics = Graphics.FromImage(screen))
                            graphics.CopyFromScreen(box.PointToScreen(new Point(box.Width / 2, box.Height / 2)), Point.Empty, screen.Size);
                        shown = screen.GetPixel(0, 0);
                    }
                    ((ImageEditorForm)f).cancelButton.PerformClick();
                }, () => MainFormTestHelpers.Get<Button>(main, "editButton").PerformClick());
                Assert.Equal(photo.ToArgb(), shown.ToArgb());
            }
        }

        [Fact]
        public void RedEyeTurnsARedPatchGrey()
        {
            ImageEditorForm form = Open(Filled(Color.FromArgb(200, 30, 30)), Filled(Color.FromArgb(200, 30, 30)));
            form.RedEyeOption.PerformClick();
            form.RedEyeBox.SelectedIndex = 5;
            Click(form, 100, 100);
            Color pixel = Pixel(form, 100, 100);
            Assert.True(pixel.R == pixel.G && pixel.G == pixel.B && pixel.R < 100, pixel.ToString());
            Assert.Equal(Color.FromArgb(200, 30, 30).ToArgb(), Pixel(form, 5, 5).ToArgb());
            form.Close();
        }

        [Fact]
        public void StampCopiesThePixelsOfTheSource()
        {
            Bitmap picture = Filled(Color.Blue);
            using (Graphics graphics = Graphics.FromImage(picture))
                graphics.FillRectangle(Brushes.Red, 0, 0, 100, 200);
            ImageEditorForm form = Open((Bitmap)picture.Clone(), picture);
            form.CopyOption.PerformClick();
            form.CopyToolBox.SelectedIndex = 5;
            form.ModeIndicatorPanel.PerformClick();
            Click(form, 50, 100);
            Click(form, 150, 100);
            Assert.Equal(Color.Red.ToArgb(), Pixel(form, 150, 100).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), Pixel(form, 195, 100).ToArgb());
            form.Close();
        }

        [Fact]
        public void EraserBringsTheOriginalBack()
        {
            ImageEditorForm form = Open(Filled(Color.Red), Filled(Color.Blue));
            form.copyModeCheck.PerformClick();
            form.PrimaryToolBox.SelectedIndex = 5;
            Click(form, 100, 100);
            Assert.Equal(Color.Red.ToArgb(), Pixel(form, 100, 100).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), Pixel(form, 5, 5).ToArgb());
            form.Close();
        }

        [Fact]
        public void BrushPaintsTheChosenColour()
        {
            ImageEditorForm form = Open(Filled(Color.White), Filled(Color.White));
            Brush(form, Color.Lime, 100, 100);
            Assert.Equal(Color.Lime.ToArgb(), Pixel(form, 100, 100).ToArgb());
            Assert.Equal(Color.White.ToArgb(), Pixel(form, 5, 5).ToArgb());
            form.Close();
        }

        [Fact]
        public void UndoRestoresThePixelsBeforeTheStroke()
        {
            ImageEditorForm form = Open(Filled(Color.White), Filled(Color.White));
            Brush(form, Color.Lime, 100, 100);
            Brush(form, Color.Red, 100, 100);
            typeof(ImageEditorForm).GetMethod("Undo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            Assert.Equal(Color.Lime.ToArgb(), Pixel(form, 100, 100).ToArgb());
            // Redo pressed once more than there is to redo: the next undo still steps back to before the stroke.
            MainFormTestHelpers.WhileDialog(form, f => f.Close(), () =>
            {
                foreach (string name in new[] { "Redo", "Redo", "Undo" })
                    typeof(ImageEditorForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            });
            Assert.Equal(Color.Lime.ToArgb(), Pixel(form, 100, 100).ToArgb());
            form.Close();
        }

        [Fact]
        public void OkHandsTheEditedImageBack()
        {
            ImageEditorForm form = new ImageEditorForm();
            form.OriginalImage = Filled(Color.White);
            form.PreviewBox.Image = Filled(Color.White);
            form.Shown += (sender, e) =>
            {
                Brush(form, Color.Lime, 100, 100);
                form.okButton.PerformClick();
            };
            form.ShowDialog();
            Assert.True(form.DialogAccepted);
            Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)form.PreviewBox.Image).GetPixel(100, 100).ToArgb());
            form.Dispose();
        }

        [Fact]
        public void OkAfterUndoHandsTheUndoneImageBack()
        {
            ImageEditorForm form = new ImageEditorForm();
            form.OriginalImage = Filled(Color.White);
            form.PreviewBox.Image = Filled(Color.White);
            form.Shown += (sender, e) =>
            {
                Brush(form, Color.Lime, 100, 100);
                Brush(form, Color.Red, 100, 100);
                typeof(ImageEditorForm).GetMethod("Undo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                form.okButton.PerformClick();
            };
            form.ShowDialog();
            Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)form.PreviewBox.Image).GetPixel(100, 100).ToArgb());
            form.Dispose();
        }
    }
}
