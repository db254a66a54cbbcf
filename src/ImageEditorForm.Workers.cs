/*
 * Small types the editor form uses for bitmap ownership, a Windows call and per-row pixel work.
 * The row workers read and write 24-bit buffers, three bytes per pixel in blue, green, red order,
 * through raw pointers. Three of them blend a circle of a source buffer into a target buffer,
 * strongest at the centre and fading outwards, while ColorFilterRowWorker tints pixels near a
 * centre towards grey. Each RenderRow call touches only the bytes of its own row, and a settings
 * object supplies the geometry, with the owning form or Stride giving row length and image size.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ImageEditor
{
    public partial class ImageEditorForm : Form
    {
        /// <summary>
        /// A holder for one Bitmap that the slot disposes on request.
        /// </summary>
        public class BitmapSlot
        {
            /// <summary>
            /// The reference stays set after disposing, so a null check afterwards cannot tell a
            /// disposed bitmap from a live one.
            /// </summary>
            public void DisposeBitmap()
            {
                bool hasBitmap = this.Bitmap != null;
                if (hasBitmap)
                {
                    this.Bitmap.Dispose();
                }
            }

            public Bitmap Bitmap;
        }

        /// <summary>
        /// Owns a fixed array of bitmap slots together with two counters, Index and Cursor, which
        /// start at 0.
        /// </summary>
        public class ActiveWorker
        {
            public ActiveWorker()
            {
                // slotCount's initializer runs before this constructor body, so the array always
                // gets 10 slots, each with an empty BitmapSlot.
                this.Slots = new BitmapSlot[this.slotCount];
                for (int i = 0; i < this.slotCount; i++)
                {
                    this.Slots[i] = new BitmapSlot();
                }
                this.Index = 0;
                this.Cursor = 0;
            }

            public void Dispose()
            {
                // Call it only once: afterwards Slots is null, and a second call would dereference
                // it.
                int i = 0;
                while (i < this.Slots.Length)
                {
                    // Null slots are skipped; the bitmaps are disposed, but the slot objects stay
                    // in the array until the array itself is dropped.
                    bool hasSlot = this.Slots[i] != null;
                    if (hasSlot)
                    {
                        this.Slots[i].DisposeBitmap();
                    }
                    i++;
                }
                this.Slots = null;
            }

            public BitmapSlot[] Slots;

            public int Index;

            public int Cursor;

            private int slotCount = 10;
        }

        public class NativeMethods
        {
            /// <summary>
            /// Binds user32's SystemParametersInfo, the Win32 call that reads or sets system-wide
            /// settings; pvParam is declared as uint, so it is passed by value as a 32-bit number.
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto)]
            public static extern int SystemParametersInfo(uint uiAction, uint uiParam, uint pvParam, uint fWinIni);
        }

        /// <summary>
        /// Parameters for one circular soft blend. RenderRow measures row distance from CenterRow and
        /// column distance from CenterColumn. Row offsets into the buffers count from StartRow, which
        /// must be the buffers' first row.
        /// </summary>
        private sealed class RingSettings
        {
            public int CenterRow;

            public int StartRow;

            public int StartColumn;

            public int CenterColumn;

            public double Radius;

            public double Falloff;

            public int EndColumn;

            public ImageEditorForm Owner;
        }

        /// <summary>
        /// Applies one RingSettings blend row by row; SourcePixels and TargetPixels must point at
        /// buffers laid out with the owner's stride, starting at StartRow and StartColumn.
        /// </summary>
        private sealed class RingRenderTask
        {
            internal unsafe void RenderRow(int row)
            {
                // Rows outside the owner's working copy are ignored, so a caller may pass rows of
                // a circle that overhangs the top or bottom edge.
                bool inRange = row >= 0 && row < this.Settings.Owner.workingCopyHeight;
                if (!inRange)
                {
                    return;
                }
                // The row step is padding + ImageWidth * 3, which equals the stride. For example, a
                // stride of 1200 with ImageWidth 398 gives padding 6 and a step of 1200 bytes.
                int padding = this.Settings.Owner.stride - this.ImageWidth * 3;
                double dy = row - this.Settings.CenterRow;
                // The pointers start at the row's first byte, so the buffers' first column stands
                // for StartColumn, just as their first row stands for StartRow.
                byte* source = this.SourcePixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                byte* target = this.TargetPixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                for (int column = this.Settings.StartColumn; column < this.Settings.EndColumn; column++)
                {
                    // A column outside 0..workingCopyWidth skips the blend, but the pointers still
                    // advance below.
                    bool inside = column >= 0 && column < this.Settings.Owner.workingCopyWidth;
                    if (inside)
                    {
                        double dx = column - this.Settings.CenterColumn;
                        double distance = Math.Sqrt(dy * dy + dx * dx);
                        // Pixels beyond Radius + 1 keep their target bytes unchanged.
                        bool withinRadius = distance < this.Settings.Radius + 1d;
                        if (withinRadius)
                        {
                            // Each channel becomes weight · source + (1 − weight) · target,
                            // truncated by the byte cast: weight 0.6, source 200 and target 100
                            // give 160.
                            byte blue = *source;
                            byte green = source[1];
                            byte red = source[2];
                            // The 1.2 factor holds full weight up to a distance of 1 / (6 ·
                            // Falloff), after which it fades and reaches 0 at 1 / Falloff. With
                            // Falloff 0.01, distance 10 gives 1.08, clamped to 1; distance 50
                            // gives 0.6; distance 100 gives 0.
                            double weight = (1d - distance * this.Settings.Falloff) * 1.2d;
                            bool tooHigh = weight > 1d;
                            if (tooHigh)
                            {
                                weight = 1d;
                            }
                            bool tooLow = weight < 0d;
                            if (tooLow)
                            {
                                weight = 0d;
                            }
                            *target = (byte)(weight * (double)blue + (1d - weight) * (double)(*target));
                            target[1] = (byte)(weight * (double)green + (1d - weight) * (double)target[1]);
                            target[2] = (byte)(weight * (double)red + (1d - weight) * (double)target[2]);
                        }
                    }
                    // Advanced for every column, skipped or not, so the pointers stay in step with
                    // column.
                    target += 3;
                    source += 3;
                }
            }

            public int ImageWidth;

            public unsafe byte* SourcePixels;

            public unsafe byte* TargetPixels;

            public RingSettings Settings;
        }

        private sealed class RegionBounds
        {
            public int CenterRow;

            public int StartRow;

            public int StartColumn;

            public int CenterColumn;

            public double Radius;

            public double Falloff;

            public int EndColumn;

            public ImageEditorForm Owner;
        }

        private sealed class RegionRowWorker
        {
            /// <summary>
            /// Same blend as RingRenderTask.RenderRow, but the bounds and stride come from the
            /// owner's WorkingHeight, WorkingWidth and BitmapStride.
            /// </summary>
            internal unsafe void RenderRow(int row)
            {
                // Rows outside WorkingHeight return at once, and columns outside WorkingWidth skip
                // the blend while the pointers still advance.
                bool inRange = row >= 0 && row < this.Settings.Owner.WorkingHeight;
                if (!inRange)
                {
                    return;
                }
                // As with RingRenderTask, padding plus ImageWidth * 3 reduces to BitmapStride, so
                // the row step does not depend on ImageWidth.
                int padding = this.Settings.Owner.BitmapStride - this.ImageWidth * 3;
                double dy = row - this.Settings.CenterRow;
                byte* source = this.SourcePixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                byte* target = this.TargetPixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                for (int column = this.Settings.StartColumn; column < this.Settings.EndColumn; column++)
                {
                    bool inside = column >= 0 && column < this.Settings.Owner.WorkingWidth;
                    if (inside)
                    {
                        double dx = column - this.Settings.CenterColumn;
                        double distance = Math.Sqrt(dy * dy + dx * dx);
                        bool withinRadius = distance < this.Settings.Radius + 1d;
                        if (withinRadius)
                        {
                            byte blue = *source;
                            byte green = source[1];
                            byte red = source[2];
                            double weight = (1d - distance * this.Settings.Falloff) * 1.2d;
                            bool tooHigh = weight > 1d;
                            if (tooHigh)
                            {
                                weight = 1d;
                            }
                            bool tooLow = weight < 0d;
                            if (tooLow)
                            {
                                weight = 0d;
                            }
                            *target = (byte)(weight * (double)blue + (1d - weight) * (double)(*target));
                            target[1] = (byte)(weight * (double)green + (1d - weight) * (double)target[1]);
                            target[2] = (byte)(weight * (double)red + (1d - weight) * (double)target[2]);
                        }
                    }
                    target += 3;
                    source += 3;
                }
            }

            public int ImageWidth;

            public unsafe byte* SourcePixels;

            public unsafe byte* TargetPixels;

            public RegionBounds Settings;
        }

        private sealed class RegionBoundsAlt
        {
            public int CenterRow;

            public int StartRow;

            public int StartColumn;

            public int CenterColumn;

            public double Radius;

            public double Falloff;

            public int EndColumn;

            public ImageEditorForm Owner;
        }

        private sealed class RegionRowWorkerAlt
        {
            public int ImageWidth;

            public unsafe byte* SourcePixels;

            public unsafe byte* TargetPixels;

            public RegionBoundsAlt Settings;

            /// <summary>
            /// Same blend without any row or column checks, so every row passed in and every column
            /// from StartColumn to EndColumn must lie inside the buffers.
            /// </summary>
            internal unsafe void RenderRow(int row)
            {
                int padding = this.Settings.Owner.BitmapStride - this.ImageWidth * 3;
                double dy = row - this.Settings.CenterRow;
                byte* source = this.SourcePixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                byte* target = this.TargetPixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                for (int column = this.Settings.StartColumn; column < this.Settings.EndColumn; column++)
                {
                    double dx = column - this.Settings.CenterColumn;
                    double distance = Math.Sqrt(dy * dy + dx * dx);
                    bool withinRadius = distance < this.Settings.Radius + 1d;
                    if (withinRadius)
                    {
                        byte blue = *source;
                        byte green = source[1];
                        byte red = source[2];
                        double weight = (1d - distance * this.Settings.Falloff) * 1.2d;
                        bool tooHigh = weight > 1d;
                        if (tooHigh)
                        {
                            weight = 1d;
                        }
                        bool tooLow = weight < 0d;
                        if (tooLow)
                        {
                            weight = 0d;
                        }
                        *target = (byte)(weight * (double)blue + (1d - weight) * (double)(*target));
                        target[1] = (byte)(weight * (double)green + (1d - weight) * (double)target[1]);
                        target[2] = (byte)(weight * (double)red + (1d - weight) * (double)target[2]);
                    }
                    target += 3;
                    source += 3;
                }
            }
        }

        private sealed class ColorFilterBounds
        {
            public int CenterRow;

            /// <summary>
            /// Bytes per row, including padding; unlike the other settings types, the stride is
            /// held here instead of coming from an owner form.
            /// </summary>
            public int Stride;

            public int StartRow;

            public int StartColumn;

            public int CenterColumn;

            public int EndColumn;

            public double Strength;

            public double Brightness;
        }

        /// <summary>
        /// Unlike the blend workers, it has no owner form and no row check, so every row passed
        /// must fall inside the buffers.
        /// </summary>
        private sealed class ColorFilterRowWorker
        {
            public int ImageWidth;

            public unsafe byte* SourcePixels;

            public unsafe byte* TargetPixels;

            public ColorFilterBounds Settings;

            /// <summary>
            /// Tints one row towards grey. Row distance is measured from CenterRow and column
            /// distance from CenterColumn. Buffer rows count from StartRow.
            /// </summary>
            internal unsafe void RenderRow(int row)
            {
                byte gray = 0;
                double dy = row - this.Settings.CenterRow;
                int padding = this.Settings.Stride - this.ImageWidth * 3;
                // As in the other workers, padding plus ImageWidth * 3 equals Settings.Stride, and
                // the pointers start at StartColumn.
                byte* source = this.SourcePixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                byte* target = this.TargetPixels + (row - this.Settings.StartRow) * (padding + this.ImageWidth * 3);
                for (int column = this.Settings.StartColumn; column < this.Settings.EndColumn; column++)
                {
                    double dx = column - this.Settings.CenterColumn;
                    double distance = Math.Sqrt(dy * dy + dx * dx);
                    // The loop already keeps column below EndColumn, so only negative columns are
                    // skipped; the pointers still advance for them.
                    bool inside = column >= 0 && column < this.Settings.EndColumn;
                    if (inside)
                    {
                        byte blue = *source;
                        byte green = source[1];
                        byte red = source[2];
                        // There is no radius test here: the factor 6 keeps full weight up to a
                        // distance of 5 / (6 · Strength) and reaches 0 at 1 / Strength. With
                        // Strength 0.1, distance 8 gives 1.2, clamped to 1; distance 9 gives 0.6;
                        // distance 10 and beyond gives 0, leaving the target as it is.
                        double weight = (1d - distance * this.Settings.Strength) * 6d;
                        bool tooHigh = weight > 1d;
                        if (tooHigh)
                        {
                            weight = 1d;
                        }
                        bool tooLow = weight < 0d;
                        if (tooLow)
                        {
                            weight = 0d;
                        }
                        // Pixels whose source channels are all 220 or more are left unchanged; any
                        // other pixel gets the same grey in all three target channels, each mixed
                        // with its current byte by weight.
                        bool notWhite = red < 220 || green < 220 || blue < 220;
                        if (notWhite)
                        {
                            // BT.601 luma; the bytes are in blue, green, red order. With
                            // R 200, G 100, B 50 and Brightness 1, the grey is 124. Brightness
                            // must keep the product within 0..255.
                            gray = (byte)((0.299d * red + 0.587d * green + 0.114d * blue) * this.Settings.Brightness);
                            *target = (byte)(weight * (double)gray + (1d - weight) * (double)(*target));
                            target[1] = (byte)(weight * (double)gray + (1d - weight) * (double)target[1]);
                            target[2] = (byte)(weight * (double)gray + (1d - weight) * (double)target[2]);
                        }
                    }
                    target += 3;
                    source += 3;
                }
            }
        }

        public struct PixelRegion
        {
            public bool IsActive;

            public int Left;

            public int Top;

            public IntPtr Width;

            public IntPtr Height;
        }
    }
}
