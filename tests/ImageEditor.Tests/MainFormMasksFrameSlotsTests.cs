using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImageEditor.Tests.MainFormTestHelpers;
using Settings = PassbildPro.Properties.Settings;

namespace ImageEditor.Tests
{
    // The main window's masks, frame, ruler, photo slots and its two dialogs (adjust, editor),
    // used through the controls and handlers of the window as Program starts it.
    [Collection("WinForms")]
    public class MainFormMasksFrameSlotsTests
    {
        // Raises a control's own event (OnMouseDown, OnDragDrop, ...), as the control does.
        private static void Raise(Control control, string name, EventArgs e)
        {
            typeof(Control).GetMethod(name, All).Invoke(control, new object[] { e });
        }

        private static Color Center(MainForm form)
        {
            Bitmap shown = (Bitmap)Get<PictureBox>(form, "photoBox").Image;
            return shown.GetPixel(shown.Width / 2, shown.Height / 2);
        }

        [Fact]
        public void TheMaskButtonsSelectTheirMasks()
        {
            using (MainForm form = StartWithPhoto())
            {
                Get<Button>(form, "presetButton35x45").PerformClick();
                string[] buttons = { "largeEyesWithoutButton", "largeEyesWithButton", "largeFaceWithoutButton", "largeFaceWithButton",
                    "smallEyesWithoutButton", "smallEyesWithButton", "smallFaceWithoutButton", "smallFaceWithButton", "noMaskButton" };
                for (int i = 0; i < buttons.Length; i++)
                {
                    Button button = Get<Button>(form, buttons[i]);
                    button.PerformClick();
                    Assert.Equal(i + 1, Get<int>(form, "MaskIndex"));
                    Assert.Equal(i + 1, Settings.Default.Maske);
                    Assert.Equal(Color.LimeGreen, button.BackColor);
                }
                Assert.Null(Get<PictureBox>(form, "imageCanvas").Image);

                // The USA masks, in the USA template.
                Get<Button>(form, "presetButton2x2Inch").PerformClick();
                Get<Button>(form, "usaWithGlassesButton").PerformClick();
                Assert.True(Settings.Default.bMaskePassbildUSA && Settings.Default.bMaskePassbildUSAmit);
                Assert.NotNull(Get<PictureBox>(form, "imageCanvas").Image);
                Get<Button>(form, "usaWithoutGlassesButton").PerformClick();
                Assert.True(Settings.Default.bMaskePassbildUSA && !Settings.Default.bMaskePassbildUSAmit);
                Assert.Equal(Color.LimeGreen, Get<Button>(form, "usaWithoutGlassesButton").BackColor);
                Get<Button>(form, "usaNoMaskButton").PerformClick();
                Assert.False(Settings.Default.bMaskePassbildUSA);
                Assert.Null(Get<PictureBox>(form, "imageCanvas").Image);
                Get<Button>(form, "presetButton35x45").PerformClick();
                Get<Button>(form, "largeEyesWithoutButton").PerformClick();
            }
        }

        [Fact]
        public void TheToggleAddsTheEyeMaskAndTheSliderKeepsAnOffsetPerMaskSize()
        {
            using (MainForm form = StartWithPhoto())
            {
                Get<Button>(form, "presetButton35x45").PerformClick();
                PictureBox toggle = Get<PictureBox>(form, "largeMaskLeftToggle");
                if (Get<bool>(Get(Get(form, "ConfigValues"), "OptionOne"), "Flag"))
                    Call(form, "OnMaskToggleClick", toggle, EventArgs.Empty);
                ScrollBar slider = Get<ScrollBar>(form, "PreviewSurface");
                Get<Button>(form, "largeEyesWithoutButton").PerformClick();
                Assert.Null(Get(form, "activeMaskImage"));
                Assert.False(slider.Visible);

                // The toggle shows the face mask with the eye mask over it, and the offset slider.
                Call(form, "OnMaskToggleClick", toggle, EventArgs.Empty);
                Assert.NotNull(Get(form, "activeMaskImage"));
                Assert.Equal(Color.LimeGreen, Get<Button>(form, "largeFaceWithoutButton").BackColor);
                Assert.True(slider.Visible);
                Call(form, "OnMaskToggleClick", toggle, EventArgs.Empty);

                Get<Button>(form, "largeFaceWithoutButton").PerformClick();
                slider.Value = -200;
                Call(form, "OnScroll", slider, new ScrollEventArgs(ScrollEventType.ThumbPosition, -200));
                Assert.Equal(-200, Settings.Default.iYoffsetGross);
                Settings.Default.iYoffsetKlein = -50;
                Get<Button>(form, "smallFaceWithoutButton").PerformClick();
                Assert.Equal(-50, slider.Value);
                Get<Button>(form, "largeFaceWithoutButton").PerformClick();
                Assert.Equal(-200, slider.Value);
                // The offsets and the mask go back to their defaults for the other tests.
                Settings.Default.iYoffsetGross = Settings.Default.iYoffsetKlein = 0;
                Get<Button>(form, "largeEyesWithoutButton").PerformClick();
            }
        }

        [Fact]
        public void TheFrameIsDrawnInItsColourAndWidthIntoThePhoto()
        {
            using (MainForm form = StartWithPhoto())
            {
                Call(form, "OnPreset1Click", null, EventArgs.Empty);
                CheckBox frame = Get<CheckBox>(form, "FrameCheckBox");
                NumericUpDown width = Get<NumericUpDown>(form, "frameWidthUpDown");
                Color red = Color.FromArgb(200, 10, 20);
                WhileDialog(form, f =>
                {
                    Get<ColorDialog>(form, "frameColorDialog").Color = red;
                    f.DialogResult = DialogResult.OK;
                    f.Close();
                }, () => Call(form, "PickFrameColor", Get(form, "FramePanel"), EventArgs.Empty));
                Assert.Equal(red.ToArgb(), Get<Panel>(form, "FramePanel").BackColor.ToArgb());
                Assert.Equal("200:10:20", Settings.Default.clRahmenFarbe);

                // The thickness of the frame colour at the left edge of the rendered photo.
                Func<int> thickness = () =>
                {
                    Bitmap photo = (Bitmap)Call(form, "RenderImage", false, true);
                    int n = 0;
                    while (n < photo.Width && photo.GetPixel(n, photo.Height / 2).ToArgb() == red.ToArgb())
                        n++;
                    return n;
                };
                frame.Checked = true;
                Assert.True(Settings.Default.bRahmenZeichnen);
                width.Value = 1m;
                int thin = thickness();
                width.Value = 3m;
                Assert.True(thin > 0 && thickness() > 2 * thin, thin + " " + thickness());
                frame.Checked = false;
                Assert.Equal(0, thickness());
                Get<Button>(form, "presetButton35x45").PerformClick();
            }
        }

        [Fact]
        public void TheRulerShowsAndTheMeasureLineReadsMillimetres()
        {
            using (MainForm form = StartWithPhoto())
            {
                CheckBox ruler = Get<CheckBox>(form, "rulerCheckBox");
                Panel panel = Get<Panel>(form, "rulerPanel");
                Label label = Get<Label>(form, "measureLabel");
                PictureBox line = Get<PictureBox>(form, "previewBox");
                ruler.Checked = true;
                Assert.True(panel.Visible);
                Assert.True(Settings.Default.bLineal);

                double half = Get<double>(form, "ScaleFactor") / 2;
                Call(form, "OnImageLayout", panel, EventArgs.Empty);
                Call(form, "OnSelectionMouseMove", panel, new MouseEventArgs(MouseButtons.None, 0, 5, panel.Height / 2, 0));
                Assert.True(label.Visible && line.Visible);
                Assert.InRange(double.Parse(label.Text.Split(' ')[0]), half - 0.1, half + 0.1);

                // Dragging measures the span.
                Call(form, "OnSelectionMouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, 5, panel.Height / 4, 0));
                Call(form, "OnSelectionMouseMove", panel, new MouseEventArgs(MouseButtons.Left, 0, 5, panel.Height * 3 / 4, 0));
                Assert.InRange(double.Parse(label.Text.Split(' ')[0]), half - 0.1, half + 0.1);
                Call(form, "OnSelectionMouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, 5, panel.Height * 3 / 4, 0));
                Call(form, "OnImageCleared", panel, EventArgs.Empty);
                Assert.False(label.Visible || line.Visible);
                ruler.Checked = false;
                Assert.False(panel.Visible);
            }
        }

        [Fact]
        public void SelectingASlotBringsItsPhotoBack()
        {
            using (MainForm form = StartWithPhoto())
            {
                PictureBox photo = Get<PictureBox>(form, "photoBox");
                PictureBox slot = Get<PictureBox>(form, "FirstSlotPanel");
                Point captured = photo.Location;
                Call(form, "OnSlotClick", slot, EventArgs.Empty);
                Call(form, "RotateRight90", null, EventArgs.Empty);
                photo.Location = new Point(captured.X + 20, captured.Y + 10);
                Image before = slot.Image;

                Get<Button>(form, "FirstSlotButton").PerformClick();
                Assert.Equal(captured, photo.Location);
                Assert.Equal(0f, Get<float>(form, "rotationAngle"));
                // The photo that was in the window takes the slot.
                Assert.NotNull(slot.Image);
                Assert.NotSame(before, slot.Image);
            }
        }

        [Fact]
        public void DraggingASlotOntoAnotherSwapsThem()
        {
            using (MainForm form = StartWithPhoto())
            {
                PictureBox first = Get<PictureBox>(form, "FirstSlotPanel");
                PictureBox third = Get<PictureBox>(form, "ThirdSlotPanel");
                Call(form, "OnSlotClick", first, EventArgs.Empty);
                Image dragged = first.Image;

                // What the slot puts on the drag (DragPictureBox), as the other slot receives it.
                Raise(first, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                DataObject data = new DataObject(DataFormats.Bitmap, dragged);
                DragEventArgs drag = new DragEventArgs(data, 0, 5, 5, DragDropEffects.Move, DragDropEffects.None);
                Raise(third, "OnDragEnter", drag);
                Assert.Equal(DragDropEffects.Move, drag.Effect);
                Raise(third, "OnDragDrop", drag);

                Assert.Same(dragged, third.Image);
                Assert.Null(first.Image);
            }
        }

        [Fact]
        public void TheAdjustDialogsResultComesBackAndUndoTakesItBack()
        {
            using (MainForm form = StartWithPhoto())
            {
                Color before = Center(form);
                WhileDialog(form, f =>
                {
                    Get<TrackBar>(f, "brightnessTrackBar").Value = 40;
                    Get<Button>(f, "createButton").PerformClick();
                }, () => Get<Button>(form, "adjustButton").PerformClick());
                Color after = Center(form);
                Assert.True(after.G > before.G && after.B > before.B, before + " " + after);

                Call(form, "OnUndoClick", null, EventArgs.Empty);
                Assert.Equal(before.ToArgb(), Center(form).ToArgb());
            }
        }

        [Fact]
        public void TheAdjustPreviewLosesTheProtectEffectWhenItIsUnchecked()
        {
            using (MainForm form = StartWithPhoto())
            {
                bool answered = false;
                Color preview = Color.Empty;
                WhileDialog(form, f =>
                {
                    if (answered)
                        return;
                    answered = true;
                    BackgroundWorker worker = Get<BackgroundWorker>(f, "previewWorker");
                    Get<CheckBox>(f, "protectOriginalCheckBox").Checked = true;
                    // Sharpness up and back to 0: each change renders the preview in the background.
                    foreach (int sharpness in new[] { 1, 0 })
                    {
                        Get<TrackBar>(f, "sharpnessTrackBar").Value = sharpness;
                        Pump(() => !worker.IsBusy);
                        Pump(() => false, 300);
                    }
                    Get<CheckBox>(f, "protectOriginalCheckBox").Checked = false;
                    Bitmap shown = (Bitmap)Get<PictureBox>(f, "previewPictureBox").Image;
                    preview = shown.GetPixel(shown.Width / 2, shown.Height / 2);
                    Get<Button>(f, "cancelButton").PerformClick();
                }, () => Get<Button>(form, "adjustButton").PerformClick());
                // The photo's middle is bisque; the effect would have made it grey.
                Assert.NotEqual(preview.R, preview.B);
            }
        }

        [Fact]
        public void TheEditorsResultComesBackAndUndoTakesItBack()
        {
            using (MainForm form = StartWithPhoto())
            {
                Color before = Center(form);
                WhileDialog(form, f =>
                {
                    ImageEditorForm editor = (ImageEditorForm)f;
                    editor.DrawOption.PerformClick();
                    editor.DrawToolBox.SelectedIndex = 5;
                    editor.ColorSwatch.BackColor = Color.Lime;
                    // A brush stroke at the middle of the photo.
                    PictureBox box = editor.PreviewBox;
                    MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, box.Width / 2, box.Height / 2, 0);
                    Raise(box, "OnMouseDown", at);
                    Raise(box, "OnMouseUp", at);
                    editor.okButton.PerformClick();
                }, () => Get<Button>(form, "editButton").PerformClick());
                Assert.Equal(Color.Lime.ToArgb(), Center(form).ToArgb());

                Call(form, "OnUndoClick", null, EventArgs.Empty);
                Assert.Equal(before.ToArgb(), Center(form).ToArgb());
            }
        }
    }
}
