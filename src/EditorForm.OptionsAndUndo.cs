/*
 * Applies the red-eye brush to a region of the picture, and handles the option controls and undo
 * history for the editor's tools. ApplyRegionEffect locks the displayed bitmap and OriginalImage
 * and rewrites a round area with grey taken from the original. The tool and option handlers show
 * the matching controls, store choices in Settings.Default and rebuild the cursor through
 * BuildToolCursor. SaveSnapshot, Undo and Redo share undoHistory, baseStep and pendingSnapshot:
 * snapshots hold the image from before each edit, and baseStep holds the newest image so Redo can
 * return to it.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using PassbildPro.Properties;

namespace ImageEditor {
    public partial class EditorForm : Form {

        /// <summary>
        /// Greys a disc of the given diameter around (centerX, centerY) in image, reading colours
        /// from OriginalImage and blending the result into image's current pixels, then repaints
        /// imageBox.
        /// </summary>
        private unsafe void ApplyRegionEffect(Bitmap image, double centerX, double centerY, double diameter) {
            int endY;
            Bitmap target;
            Bitmap original;
            BitmapData targetData;
            BitmapData originalData;
            IntPtr targetScan;
            IntPtr originalScan;
            double radius;
            // The box is the disc's bounds widened by 3 pixels on each side, e.g. center 50 and
            // diameter 20 give columns 37 up to 63, with the end excluded.
            int startX = (int)Math.Round(centerX - diameter / 2) - 3;
            int endX = (int)Math.Round(centerX + diameter / 2) + 3;
            int startY = (int)Math.Round(centerY - diameter / 2) - 3;
            endY = (int)Math.Round(centerY + diameter / 2) + 3;
            // Clamping keeps the box inside the bitmap, so a disc near the edge only touches rows
            // and columns that exist.
            if (startX < 0) startX = 0;
            if (endX > image.Width) endX = image.Width;
            if (startY < 0) startY = 0;
            if (endY > image.Height) endY = image.Height;
            target = image;
            original = OriginalImage;
            // Both bitmaps are locked as 24bpp, so every pixel is three bytes in blue, green, red
            // order.
            targetData = target.LockBits(
                new Rectangle(0, 0, target.Width, target.Height),
                ImageLockMode.ReadWrite,
                PixelFormat.Format24bppRgb);
            originalData = original.LockBits(
                new Rectangle(0, 0, original.Width, original.Height),
                ImageLockMode.ReadWrite,
                PixelFormat.Format24bppRgb);
            int stride = targetData.Stride;
            targetScan = targetData.Scan0;
            originalScan = originalData.Scan0;
            radius = diameter / 2;
            int pointX = (int)centerX;
            int pointY = (int)centerY;
            // The trackbar value is scaled down by 1000, e.g. 800 gives 0.8, which multiplies the
            // grey level.
            double strength = StrengthBar.Value / 1000.0;
            // This works out to 1 / (radius + 1), so distance * inverseRadius reaches 1 one pixel
            // beyond the radius.
            double inverseRadius = 100.0 / (radius + 1) / 100.0;
            try {
                byte* targetPixels = (byte*)targetScan;
                byte* originalPixels = (byte*)originalScan;
                // Padding is the stride's unused bytes at the end of each row, e.g. a 101-pixel
                // row uses 303 bytes and, with rows rounded to four bytes, has stride 304 and
                // padding 1.
                int padding = stride - image.Width * 3;
                // Width * 3 + padding is one stride, so this moves to row startY. The original
                // uses the target's padding too, so it must have the same width as image.
                targetPixels += startY * image.Width * 3 + startY * padding;
                originalPixels += startY * OriginalImage.Width * 3 + startY * padding;
                targetPixels += startX * 3;
                originalPixels += startX * 3;
                // Rows run in parallel; each iteration reads and writes only its own row, so no
                // two iterations touch the same bytes.
                Parallel.For(
                    startY, endY, delegate (int y) {
                        byte red, green, blue;
                        byte gray = 0;
                        double dx;
                        double dy = y - pointY;
                        double distance, alpha;
                        // Each row's pointers are found from the box's first row plus (y - startY)
                        // strides, so iterations need no shared counter.
                        byte* source = originalPixels + (y - startY) * stride;
                        byte* dest = targetPixels + (y - startY) * stride;
                        for (int x = startX; x < endX; x++) {
                            dx = x - pointX;
                            distance = Math.Sqrt(dy * dy + dx * dx);
                            if (x >= 0 && x < endX) {
                                blue = *source;
                                green = *(source + 1);
                                red = *(source + 2);
                                // Alpha stays 1 through the inner five sixths of the disc and
                                // falls off to 0 at radius + 1. With radius 10, distance 9 gives
                                // 1, distance 10 gives about 0.55, and distance 11 gives 0.
                                alpha = (1 - distance * inverseRadius) * 6;
                                if (alpha > 1) alpha = 1;
                                if (alpha < 0) alpha = 0;
                                // Pixels with all three channels at 220 or above are left alone,
                                // so near-white highlights keep their colour.
                                if (red < 220 || green < 220 || blue < 220) {
                                    // Grey uses the 0.299/0.587/0.114 luma weights on the original
                                    // pixel, times the strength, e.g. (200,200,200) at 0.8 gives
                                    // 160. It is blended with the target's current value, so
                                    // repeated passes move further toward grey.
                                    gray = (byte)((0.299 * red + 0.587 * green + 0.114 * blue) * strength);
                                    *dest = (byte)(alpha * gray + (1 - alpha) * *dest);
                                    *(dest + 1) = (byte)(alpha * gray + (1 - alpha) * *(dest + 1));
                                    *(dest + 2) = (byte)(alpha * gray + (1 - alpha) * *(dest + 2));
                                }
                            }
                            // The pointers move on for every column, including skipped pixels, so
                            // source and dest stay on column x.
                            dest += 3;
                            source += 3;
                        }
                    });
            } finally {
                // Errors from unlocking are swallowed, so an unlock failure on one bitmap still
                // lets the method go on to repaint.
                try {
                    target.UnlockBits(targetData);
                    original.UnlockBits(originalData);
                } catch {
                }
            }
            // Update forces the repaint now instead of waiting for the next paint message, so the
            // effect shows while the mouse is still moving.
            imageBox.Invalidate();
            imageBox.Update();
        }

        private void OnRotationChanged(object sender, EventArgs e) {
            // Stores MinThresholdBar's value in iSchwelleRot and saves. The three handlers below
            // follow the same pattern for their own bar and setting, and each gives focus back to
            // focusPanel.
            try { Settings.Default.iSchwelleRot = MinThresholdBar.Value; } catch { }
            SaveSettings();
            focusPanel.Focus();
        }

        private void OnBlueChanged(object sender, EventArgs e) {
            try { Settings.Default.iSchwelleBlau = SaturationBar.Value; } catch { }
            SaveSettings();
            focusPanel.Focus();
        }

        private void OnBrightnessChanged(object sender, EventArgs e) {
            try { Settings.Default.iSchwelleHelligkeit = StrengthBar.Value; } catch { }
            SaveSettings();
            focusPanel.Focus();
        }

        private void OnGreenChanged(object sender, EventArgs e) {
            try { Settings.Default.iSchwelleGruen = MaxThresholdBar.Value; } catch { }
            SaveSettings();
            focusPanel.Focus();
        }

        /// <summary>
        /// Switches the red-eye controls on or off. The delete and copy option lists and ScaleCombo
        /// are hidden in both cases.
        /// </summary>
        private void ShowRedEyeControls(bool visible) {
            deleteOptions.Visible = false;
            placeOptions.Visible = visible;
            copyOptions.Visible = false;
            ScaleCombo.Visible = false;
            thresholdLabel.Visible = visible;
            StrengthBar.Visible = visible;
            previewBoxOne.Visible = visible;
            previewBoxTwo.Visible = visible;
            placeOptions.Visible = visible;
        }

        /// <summary>
        /// Touches only copyOptions and ModeButton; all other controls keep their visibility.
        /// </summary>
        private void ShowCopyControls(bool visible) {
            copyOptions.Visible = visible;
            ModeButton.Visible = visible;
        }

        /// <summary>
        /// Hides the other option lists and switches the colour and brush controls.
        /// </summary>
        private void ShowDrawControls(bool visible) {
            deleteOptions.Visible = false;
            placeOptions.Visible = false;
            copyOptions.Visible = false;
            ScaleCombo.Visible = visible;
            colorLabel.Visible = visible;
            colorPanel.Visible = visible;
            brushPanel.Visible = visible;
            // The cursor comes from ScaleCombo.SelectedItem and is built only when an item is
            // selected.
            if (ScaleCombo.SelectedItem != null) BuildToolCursor(4, ((ComboItem)(ScaleCombo.SelectedItem)).Tag, 0);
        }

        private void OnPickColorClicked(object sender, EventArgs e) {
            // The dialog opens on the current colour. Cancel returns early, so colorPanel keeps
            // its colour.
            colorDialog.Color = colorPanel.BackColor;
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;
            if (colorDialog.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            colorPanel.BackColor = colorDialog.Color;
        }

        private void OnDrawModeChecked(object sender, EventArgs e) {
            ShowRedEyeControls(false);
            ShowDrawControls(true);
        }

        /// <summary>
        /// Settings are saved before the history is released. undoHistory is then set to null, so a
        /// second close event skips the disposal.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            SaveSettings();
            if (undoHistory == null) return;
            undoHistory.Dispose();
            undoHistory = null;
        }

        private void OnUndoClicked(object sender, EventArgs e) {
            Undo();
        }

        private void OnDrawToolChecked(object sender, EventArgs e) {
            // Marks tool 4 as active and shows only the drawing controls. The stored
            // iWerkzeugZeichnen index picks the combo item whose Tag sizes the cursor.
            try { Settings.Default.iAktWerkzeug = 4; } catch { }
            ResetFillPanel();
            ShowRedEyeControls(false);
            ShowCopyControls(false);
            ShowDrawControls(true);
            ScaleCombo.SelectedIndex = Settings.Default.iWerkzeugZeichnen;
            BuildToolCursor(4, ((ComboItem)(ScaleCombo.SelectedItem)).Tag, 0);
        }

        private void OnOkClicked(object sender, EventArgs e) {
            // Accepted tells the caller whether the edit was confirmed after the form closes.
            Accepted = true;
            Close();
        }

        private void OnCancelClicked(object sender, EventArgs e) {
            Accepted = false;
            Close();
        }

        private void OnFillToggleClicked(object sender, EventArgs e) {
            // fitToWindow doubles as the fill-mode flag. Turning it off restores the brush cursor
            // and a white panel. Turning it on builds cursor (5, 45, 0) and turns the panel
            // LimeGreen as the marker.
            if (fitToWindow) {
                BuildToolCursor(4, ((ComboItem)(ScaleCombo.SelectedItem)).Tag, 0);
                brushPanel.BackColor = Color.White;
            }
            else {
                BuildToolCursor(5, 45, 0);
                brushPanel.BackColor = Color.LimeGreen;
            }
            fitToWindow = !fitToWindow;
        }

        /// <summary>
        /// Reads one pixel in screen coordinates from the desktop device context returned by GetDC
        /// with a zero window handle. The COLORREF is converted with ColorTranslator.FromWin32, and
        /// ReleaseDC frees the context again.
        /// </summary>
        public static Color GetScreenPixel(int x, int y) {
            IntPtr dc = GetDC(IntPtr.Zero);
            Color color = ColorTranslator.FromWin32(GetPixel(dc, x, y));
            ReleaseDC(IntPtr.Zero, dc);
            return color;
        }

        /// <summary>
        /// Leaves fill mode without rebuilding the cursor; callers that need a brush cursor build
        /// one themselves.
        /// </summary>
        private void ResetFillPanel() {
            brushPanel.BackColor = Color.White;
            fitToWindow = false;
        }

        private void OnSaveColorClicked(object sender, EventArgs e) {
            try {
                // The colour is stored as "R:G:B", e.g. "255:128:0"; alpha is not kept.
                Settings.Default.clFarbeZeichen =
                        colorPanel.BackColor.R + ":" + colorPanel.BackColor.G + ":" + colorPanel.BackColor.B;
            } catch { }
            SaveSettings();
        }

        private void OnRedEyeToolChecked(object sender, EventArgs e) {
            // Marks tool 2 as active and restores the saved iWerkzeugRoteAugen choice. The cursor
            // is built with kind 1 from that item's Tag.
            try { Settings.Default.iAktWerkzeug = 2; } catch { }
            ResetFillPanel();
            ShowCopyControls(false);
            ShowDrawControls(false);
            ShowRedEyeControls(true);
            placeOptions.Visible = true;
            placeOptions.SelectedIndex = Settings.Default.iWerkzeugRoteAugen;
            BuildToolCursor(1, ((ComboItem)(placeOptions.SelectedItem)).Tag, 0);
        }

        private void OnCopyToolClicked(object sender, EventArgs e) {
            // Acts only while RadioEraseTool is checked. The first click switches to the cross
            // cursor and marks ModeButton LimeGreen. Later clicks build the kind 3 cursor from
            // copyOptions.
            if (RadioEraseTool.Checked) {
                if (ModeButton.BackColor == Color.LimeGreen) {
                    BuildToolCursor(3, ((ComboItem)(copyOptions.SelectedItem)).Tag, 0);
                }
                else {
                    imageBox.Cursor = Cursors.Cross;
                    ModeButton.BackColor = Color.LimeGreen;
                }
            }
            focusPanel.Focus();
        }

        private void OnRedEyeOptionChanged(object sender, EventArgs e) {
            ResetFillPanel();
            // The choice is stored and the cursor rebuilt only while RadioPlaceTool is checked;
            // the fill panel is reset either way.
            if (!RadioPlaceTool.Checked) {
                focusPanel.Focus();
                return;
            }
            try { Settings.Default.iWerkzeugRoteAugen = placeOptions.SelectedIndex; } catch { }
            SaveSettings();
            BuildToolCursor(1, ((ComboItem)(placeOptions.SelectedItem)).Tag, 0);
            focusPanel.Focus();
        }

        private void OnCopyOptionChanged(object sender, EventArgs e) {
            ResetFillPanel();
            // Unlike the red-eye handler, this returns without giving focus back when its tool is
            // not checked.
            if (!RadioEraseTool.Checked) return;
            try { Settings.Default.iWerkzeugKopieren = copyOptions.SelectedIndex; } catch { }
            SaveSettings();
            BuildToolCursor(3, ((ComboItem)(copyOptions.SelectedItem)).Tag, 0);
            focusPanel.Focus();
        }

        private void OnDrawOptionChanged(object sender, EventArgs e) {
            ResetFillPanel();
            if (!RadioPaintTool.Checked) return;
            try { Settings.Default.iWerkzeugZeichnen = ScaleCombo.SelectedIndex; } catch { }
            SaveSettings();
            BuildToolCursor(4, ((ComboItem)(ScaleCombo.SelectedItem)).Tag, 0);
            focusPanel.Focus();
        }

        private void OnDeleteOptionChanged(object sender, EventArgs e) {

            if (!RadioWarpTool.Checked) return;

            // This handler leaves fill mode unchanged, and the cursor is built before the index is
            // stored.
            BuildToolCursor(2, ((ComboItem)(deleteOptions.SelectedItem)).Tag, 0);
            deleteOptions.SelectedIndex = deleteOptions.SelectedIndex;
            try { Settings.Default.iWerkzeugLoeschen = deleteOptions.SelectedIndex; } catch { }
            SaveSettings();
            focusPanel.Focus();
        }

        /// <summary>
        /// Records the displayed image as the state before an edit and sets pendingSnapshot, so the
        /// next Undo first keeps the newest image in baseStep.
        /// </summary>
        public void SaveSnapshot() {

            try {
                pendingSnapshot = true;
                // With free slots, the clone goes at CurrentIndex and SavedIndex drops back to
                // match, discarding any redo steps above it. E.g. index 3 with SavedIndex 5 leaves
                // both at 4.
                if (undoHistory.CurrentIndex < undoHistory.Steps.Length) {
                    undoHistory.Steps[undoHistory.CurrentIndex].Image = (Bitmap)(imageBox.Image.Clone());
                    undoHistory.CurrentIndex++;
                    undoHistory.SavedIndex = undoHistory.CurrentIndex;
                }
                else {
                    // The image a slot held is disposed before the clone of its neighbour replaces
                    // it. The last slot's old image is disposed too unless it is the displayed one.
                    for (int index = 1; index < undoHistory.Steps.Length; index++) {
                        undoHistory.Steps[index - 1].ReleaseImage();
                        undoHistory.Steps[index - 1].Image = (Bitmap)(undoHistory.Steps[index].Image.Clone());
                    }
                    if (undoHistory.Steps[undoHistory.Steps.Length - 1].Image != imageBox.Image) undoHistory.Steps[undoHistory.Steps.Length - 1].ReleaseImage();
                    undoHistory.Steps[undoHistory.Steps.Length - 1].Image = (Bitmap)(imageBox.Image.Clone());
                }
            }
            catch { }
        }

        /// <summary>
        /// The first Undo after a snapshot clones the displayed image into baseStep so Redo can
        /// return to it. Then CurrentIndex goes down and that slot's bitmap is shown.
        /// </summary>
        private void Undo() {
            try {
                if (pendingSnapshot) {
                    pendingSnapshot = false;
                    // After a redo the displayed image is baseStep's own bitmap; skipping the
                    // clone keeps it from disposing the image on screen.
                    if (baseStep.Image != imageBox.Image) {
                        baseStep.ReleaseImage();
                        baseStep.Image = (Bitmap)(imageBox.Image.Clone());
                    }
                }
                if (undoHistory.CurrentIndex > 0) {
                    undoHistory.CurrentIndex--;
                    RestoreStep(undoHistory.Steps[undoHistory.CurrentIndex]);
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Disposes an image that a stroke took off the screen, unless the undo history holds it:
        /// after an undo or redo the shown image is a step's own bitmap.
        /// </summary>
        private void ReleaseShownImage(Image image) {
            if (image != null && image != baseStep.Image && !Array.Exists(undoHistory.Steps, step => step.Image == image)) image.Dispose();
        }

        /// <summary>
        /// The step's own bitmap is shown, not a copy. The wait cursor covers RefreshView, and
        /// errors go to Program.HandleException.
        /// </summary>
        private void RestoreStep(UndoStep step) {
            try {
                Cursor = Cursors.WaitCursor;
                imageBox.Image = (Image)step.Image;
                RefreshView();
                Cursor = Cursors.Default;
            } catch (Exception ex) {
                PassbildPro.Program.HandleException(ex);
            }
        }

        private void Redo() {
            try {
                // Snapshots A and B give index 2. Two undos leave index 0 showing A. Redo then
                // adds 2 and calls Undo, landing on 1 and showing B. A second Redo finds index 1
                // equal to SavedIndex - 1, shows baseStep's newest image and sets index 2.
                if (undoHistory.CurrentIndex < undoHistory.SavedIndex - 1) {
                    undoHistory.CurrentIndex += 2;
                    Undo();
                    return;
                }
                // baseStep is only valid once an Undo has cleared pendingSnapshot, so a fresh
                // snapshot blocks this step.
                if (!pendingSnapshot && undoHistory.CurrentIndex < undoHistory.SavedIndex) {
                    RestoreStep(baseStep);
                    undoHistory.CurrentIndex++;
                }
            } catch (Exception) {
            }
        }

        private void OnLoadMaximize(object sender, EventArgs e) {
            // The editor opens maximized whatever size the designer gives it.
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// One undo slot holding a single bitmap.
        /// </summary>
        public class UndoStep {
            public Bitmap Image;

            /// <summary>
            /// Disposes but keeps the reference, so callers assign a new Image straight after.
            /// </summary>
            public void ReleaseImage() {
                if (Image == null) {
                    return;
                }
                Image.Dispose();
            }
        }

        /// <summary>
        /// Fixed ring of ten slots. CurrentIndex is how many snapshots lie before the displayed
        /// state, and SavedIndex is the top that Redo may reach.
        /// </summary>
        public class UndoHistory {
            public UndoStep[] Steps;
            public int SavedIndex;
            public int CurrentIndex;
            private int maxSteps;

            public UndoHistory() {
                maxSteps = 10;
                Steps = new UndoStep[maxSteps];
                for (int index = 0; index < maxSteps; index++) {
                    Steps[index] = new UndoStep();
                }
                SavedIndex = 0;
                CurrentIndex = 0;
            }

            /// <summary>
            /// Releases every slot's bitmap and nulls Steps, so the history cannot be used
            /// afterwards.
            /// </summary>
            public void Dispose() {
                for (int index = 0; index < Steps.Length; index++) {
                    if (Steps[index] == null) {
                        continue;
                    }
                    Steps[index].ReleaseImage();
                }
                Steps = null;
            }
        }

        /// <summary>
        /// Declares the Win32 SystemParametersInfo call from user32.dll with all four parameters
        /// passed as uint.
        /// </summary>
        public class DisplayInterop {
            [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto)]
            public static extern int SystemParametersInfo(uint action, uint param, uint value, uint winIni);
        }

        /// <summary>
        /// Plain value holder for a device context and its origin, with IsValid marking whether the
        /// handles were obtained.
        /// </summary>
        public struct DeviceContextState {
            public bool IsValid;
            public int Left;
            public int Top;
            public IntPtr Handle;
            public IntPtr Context;
        }
    }
}
