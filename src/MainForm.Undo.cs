/*
 * Keeps a bounded undo and redo history for the photo editor window, and swaps thumbnail slot sets
 * when the image mode changes. SaveState writes the photo box geometry, mode, rotation, a cloned
 * source bitmap, the window size and, when licensed, the thumbnail slots into history.Entries, and
 * shifts the oldest entry out once the array is full. Undo first captures the live view into
 * CurrentState, then moves history.Position back and passes that entry to RestoreState. Redo moves
 * forward by raising Position twice and reusing Undo, or returns to CurrentState once the stored
 * entries run out. RestoreState calls LoadLayout when the mode differs, so the live slots are
 * parked in one LayoutN array and loaded from another, while the CopySlots and CopyState overloads
 * clone bitmaps between slots and entries.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel;
using ImageEditor;
using PassbildPro.Properties;
using System.Drawing.Imaging;
using Forms = global::System.Windows.Forms;
using Drawing = global::System.Drawing;
using Threading = global::System.Threading;

namespace ImageEditor
{
    public partial class MainForm : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Fixed-capacity history: Position is where the next save is written, and Count marks the
        /// end of the entries Redo can reach, because SaveState sets Count to Position after each
        /// save that fits.
        /// </summary>
        private UndoHistory history = new UndoHistory();
        /// <summary>
        /// Live view captured by the first Undo after a save, so that Redo can come back to it
        /// after the stored entries are used up.
        /// </summary>
        public WindowSnapshot CurrentState = new WindowSnapshot();
        /// <summary>
        /// Set by LoadLayout to the new image mode and written as PresetId into every snapshot that
        /// SaveState and Undo build.
        /// </summary>
        private int activePresetId = 0;

        /// <summary>
        /// Eight live thumbnail slots; LoadLayout only swaps indexes 1 to 7 and never touches index
        /// 0.
        /// </summary>
        public ThumbnailSlot[] Slots = new ThumbnailSlot[8];

        /// <summary>
        /// Per-mode parking arrays: LoadLayout uses Layout1 for modes 0 and 9, Layout2 to Layout9
        /// for modes 1 to 8, Layout10 for mode 10 and SpecialLayout for mode 99.
        /// </summary>
        public LayoutSlot[] Layout1 = new LayoutSlot[8];
        public LayoutSlot[] Layout2 = new LayoutSlot[8];
        public LayoutSlot[] Layout3 = new LayoutSlot[8];
        public LayoutSlot[] Layout4 = new LayoutSlot[8];
        public LayoutSlot[] Layout5 = new LayoutSlot[8];
        public LayoutSlot[] Layout6 = new LayoutSlot[8];
        public LayoutSlot[] Layout7 = new LayoutSlot[8];
        public LayoutSlot[] Layout8 = new LayoutSlot[8];
        public LayoutSlot[] Layout9 = new LayoutSlot[8];
        public LayoutSlot[] Layout10 = new LayoutSlot[8];
        public LayoutSlot[] SpecialLayout = new LayoutSlot[8];
        /// <summary>
        /// True after SaveState; Undo sets it to false once it has captured CurrentState, and Redo
        /// only restores CurrentState while it is false.
        /// </summary>
        private bool historyLocked = true;
        private bool isBusy = false;
        private int baseWidth = 1063;
        public string SavePath = "";
        private int sizeLimit = 2500;
        private bool isDragging = false;
        private int borderMargin = 45;
        /// <summary>
        /// Current image mode; RestoreState compares it with a snapshot's mode and passes it to
        /// LoadLayout as oldMode before overwriting it.
        /// </summary>
        private int ImageMode = 0;
        private bool PortraitFormat = true;
        private double FreeWidth = 0;
        private double FreeHeight = 0;
        private int frameCounter = 0;
        private int edgeMargin = 30;
        private int zoomMinimum = 220;
        private int zoomMaximum = 5500;
        private int zoomStep = 25;
        private int gridSize = 8;
        private bool isDragging2 = false;
        private bool hasDragOrigin = false;
        private int dragStartX = 0;
        private int dragStartY = 0;
        private int dragDeltaX = 0;
        private int dragDeltaY = 0;
        private bool isModified = false;
        private float rotationAngle = 0;
        private float angleStep = 0.5F;
        private double cropX = 0;
        private double cropY = 0;
        private double cropWidth = 0;
        private double cropHeight = 0;
        private double pivotX = 0;
        private double pivotY = 0;
        private double scaleFactor = 0;
        private double zoomLevel = 0;
        private double minZoom = 0;
        private double maxZoom = 0;
        private double aspectRatio = 0;
        private double aspectRatio2 = 0;
        private EncoderParameters JpegQualityParams = new EncoderParameters(1);
        /// <summary>
        /// Encoder list read once, when the form is constructed.
        /// </summary>
        private System.Drawing.Imaging.ImageCodecInfo[] imageEncoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
        private SaveFileDialog saveDialog = new SaveFileDialog();
        private SizeInputDialog exportHelper = new SizeInputDialog();
        private int MaskIndex = 1;
        private PictureBox PhotoPreview = new PictureBox();
        private ToolStripMenuItem[] ViewMenuItems = new ToolStripMenuItem[5];
        private double lastZoom = 0;
        private string startupFile = "";
        private double cropWidthCm = 0;
        private double cropHeightCm = 0;
        private OpenFileDialog openDialog = new OpenFileDialog();
        private OpenFileDialog ImportDialog = new OpenFileDialog();
        private int gridSpacing = 18;
        private int gridOffset = 60;
        private double PrintCorrectionFactor = 0;

        private ToolStripMenuItem[] CorrectionMenuItems = new ToolStripMenuItem[41];
        private Color highlightColor = Color.LimeGreen;
        private int exifOrientation = -1;
        private bool isLoaded = false;
        private bool isLayoutBusy = false;
        private bool hasSelectedPreset = false;
        private bool isReady = true;
        private bool isLoading = false;
        public string OpenedFilePath = "";
        private bool autoFit = true;
        private double blendAmount = 0;
        private bool isDragging3 = false;
        private int dragSourceIndex = 0;
        private int dragIndex = 0;
        private float dragStartX2 = 0;
        private float dragStartY2 = 0;
        private double selectionX = 0;
        private double selectionY = 0;
        private double selectionWidth = 0;
        private double selectionHeight = 0;
        private double selectionAngle = 0;


        /// <summary>
        /// Fills every slot array with new objects so the undo, redo and layout code can
        /// dereference entries without null checks; the loop bound comes from Layout1 and fits the
        /// other arrays because all of them are declared with length 8.
        /// </summary>
        private void InitializeSlots()
        {
            int index;
            for (index = 0; index < Layout1.Length; index++)
            {
                Slots[index] = new ThumbnailSlot();
                Layout1[index] = new LayoutSlot();
                Layout2[index] = new LayoutSlot();
                Layout3[index] = new LayoutSlot();
                Layout4[index] = new LayoutSlot();
                Layout5[index] = new LayoutSlot();
                Layout6[index] = new LayoutSlot();
                Layout7[index] = new LayoutSlot();
                Layout8[index] = new LayoutSlot();
                Layout9[index] = new LayoutSlot();
                Layout10[index] = new LayoutSlot();
                SpecialLayout[index] = new LayoutSlot();
            }
        }

        /// <summary>
        /// Records the current view as a history entry and returns without saving while the photo
        /// box is hidden. The inner catch swallows any exception, so the caller gets no signal when
        /// a snapshot is not written.
        /// </summary>
        public void SaveState()
        {
            int index;
            try
            {
                if (!photoBox.Visible) { return; }
            
                // A new save ends any redo chain, so redo is disabled and historyLocked is set,
                // which makes the next Undo capture the live view again.
                redoMenuItem.Enabled = false;
                try
                {
                    historyLocked = true;

                    undoMenuItem.Enabled = true;

                    // Room left: write at Position and then advance. Count is set to Position,
                    // which drops the entries only Redo could reach; for example Position 2 and
                    // Count 5 become Position 3 and Count 3.
                    if (history.Position < history.Entries.Length)
                    {
                        history.Entries[history.Position].ImageHeight = photoBox.Height;
                        history.Entries[history.Position].ImageWidth = photoBox.Width;
                        history.Entries[history.Position].ImageX = photoBox.Location.X;
                        history.Entries[history.Position].ImageY = photoBox.Location.Y;
                        history.Entries[history.Position].ImageMode = ImageMode;
                        history.Entries[history.Position].PortraitFormat = PortraitFormat;
                        history.Entries[history.Position].RotationAngle = rotationAngle;
                        // The bitmap is cloned so that later changes to sourceImage leave the
                        // stored entry as it was.
                        history.Entries[history.Position].Image = (Drawing.Bitmap)sourceImage.Clone();
                        history.Entries[history.Position].WindowState = this.WindowState;
                        history.Entries[history.Position].WindowWidth = this.Width;
                        history.Entries[history.Position].WindowHeight = this.Height;
                        history.Entries[history.Position].PresetId = activePresetId;
                        history.Entries[history.Position].OutputMode = PassbildPro.Properties.Settings.Default.Ausgabeart;
                        history.Entries[history.Position].BottomPanelOpen = Settings.Default.bUntenOpen;
                        // Slots are stored only when licensed; otherwise the entry's Slots keeps
                        // whatever it held before, and RestoreState also skips slots when
                        // unlicensed.
                        if (isLicensed)
                        {
                            CopySlots(Slots, ref history.Entries[history.Position].Slots);
                        }
                        // Count follows Position, so the entry just written is the last one that
                        // can be redone.
                        history.Position++;
                        history.Count = history.Position;

                    }
                    else
                    {
                        // History full: each entry moves one index down and entry 0 drops out,
                        // which frees the last index for the new state; Position and Count stay as
                        // they are.
                        for (index = 1; index < history.Entries.Length; index++)
                        {
                            // Clear is called on the receiving entry before its fields are
                            // overwritten from the next entry up.
                            history.Entries[index - 1].Clear();
                            history.Entries[index - 1].ImageHeight = history.Entries[index].ImageHeight;
                            history.Entries[index - 1].ImageWidth = history.Entries[index].ImageWidth;
                            history.Entries[index - 1].ImageX = history.Entries[index].ImageX;
                            history.Entries[index - 1].ImageY = history.Entries[index].ImageY;
                            history.Entries[index - 1].ImageMode = history.Entries[index].ImageMode;
                            history.Entries[index - 1].PortraitFormat = history.Entries[index].PortraitFormat;
                            history.Entries[index - 1].RotationAngle = history.Entries[index].RotationAngle;
                            // Cloned rather than shared, because the source entry is overwritten
                            // on the next iteration or by the new state below.
                            history.Entries[index - 1].Image = (Drawing.Bitmap)history.Entries[index].Image.Clone();
                            history.Entries[index - 1].WindowState = history.Entries[index].WindowState;
                            history.Entries[index - 1].WindowWidth = history.Entries[index].WindowWidth;
                            history.Entries[index - 1].WindowHeight = history.Entries[index].WindowHeight;
                            history.Entries[index - 1].PresetId = history.Entries[index].PresetId;
                            history.Entries[index - 1].OutputMode = history.Entries[index].OutputMode;
                            history.Entries[index - 1].BottomPanelOpen = history.Entries[index].BottomPanelOpen;
                            if (isLicensed)
                            {
                                // Uses the LayoutSlot-to-LayoutSlot overload, which creates the
                                // target array and its entries when they are missing.
                                CopySlots(history.Entries[index].Slots, ref history.Entries[index - 1].Slots);
                            }
                        }

                        // The freed last entry receives the live view, with the same fields as the
                        // branch that still had room.
                        history.Entries[history.Entries.Length - 1].ImageHeight = photoBox.Height;
                        history.Entries[history.Entries.Length - 1].ImageWidth = photoBox.Width;
                        history.Entries[history.Entries.Length - 1].ImageX = photoBox.Location.X;
                        history.Entries[history.Entries.Length - 1].ImageY = photoBox.Location.Y;
                        history.Entries[history.Entries.Length - 1].ImageMode = ImageMode;
                        history.Entries[history.Entries.Length - 1].PortraitFormat = PortraitFormat;
                        history.Entries[history.Entries.Length - 1].RotationAngle = rotationAngle;
                        history.Entries[history.Entries.Length - 1].Image = null;
                        history.Entries[history.Entries.Length - 1].Image = (Drawing.Bitmap)sourceImage.Clone();

                        history.Entries[history.Entries.Length - 1].WindowState = this.WindowState;
                        history.Entries[history.Entries.Length - 1].WindowWidth = this.Width;
                        history.Entries[history.Entries.Length - 1].WindowHeight = this.Height;
                        history.Entries[history.Entries.Length - 1].PresetId = activePresetId;
                        history.Entries[history.Entries.Length - 1].OutputMode = PassbildPro.Properties.Settings.Default.Ausgabeart;
                        history.Entries[history.Entries.Length - 1].BottomPanelOpen = Settings.Default.bUntenOpen;

                        if (isLicensed)
                        {
                            CopySlots(Slots, ref history.Entries[history.Entries.Length - 1].Slots);
                        }
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                System.String message = ex.Message;
            }
        }

        /// <summary>
        /// Steps back one history entry and restores it. The first Undo after a save first records
        /// the live view in CurrentState, which Redo needs in order to get back to the newest
        /// state.
        /// </summary>
        private void Undo()
        {
            ResetPhotoView();
            // The photo box is made visible here, because SaveState itself skips saving while the
            // box is hidden.
            photoBox.Visible = true;
            isReady = false;
            string message;
            try
            {
                // historyLocked is true only between a save and the first Undo, so CurrentState is
                // captured once per chain of undos and is not overwritten by later undos or by the
                // Undo calls that Redo makes.
                if (historyLocked)
                {
                    historyLocked = false;
                    CurrentState.ImageHeight = photoBox.Height;
                    CurrentState.ImageWidth = photoBox.Width;
                    CurrentState.ImageX = photoBox.Location.X;
                    CurrentState.ImageY = photoBox.Location.Y;
                    CurrentState.ImageMode = ImageMode;
                    CurrentState.PortraitFormat = PortraitFormat;
                    CurrentState.RotationAngle = rotationAngle;
                    CurrentState.Image = null;
                    CurrentState.Image = (Drawing.Bitmap)sourceImage.Clone();
                    CurrentState.WindowState = this.WindowState;
                    CurrentState.WindowWidth = this.Width;
                    CurrentState.WindowHeight = this.Height;
                    CurrentState.PresetId = activePresetId;
                    CurrentState.OutputMode = PassbildPro.Properties.Settings.Default.Ausgabeart;
                    CurrentState.BottomPanelOpen = Settings.Default.bUntenOpen;
                    if (isLicensed)
                    {
                        CopySlots(Slots, ref CurrentState.Slots);
                    }
                }

                // Example: Position 3 becomes 2 and Entries[2] is restored. At Position 0 nothing
                // is restored, but the menu states below are still refreshed.
                if (history.Position > 0) { history.Position--; RestoreState(history.Entries[history.Position]); }
                if (history.Position == 0)
                {
                    undoMenuItem.Enabled = false;
                }
                // Redo stays available while entries remain above Position.
                if (history.Position < history.Count)
                {
                    redoMenuItem.Enabled = true;
                }
                else
                {
                    redoMenuItem.Enabled = false;
                }
               
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Applies a snapshot to the window size, the layout mode and panel, the slots, the output
        /// mode and the photo box, in that order. The wait cursor and isBusy cover the work and the
        /// canvas is hidden meanwhile; errors go to HandleError.
        /// </summary>
        private void RestoreState(WindowSnapshot snapshot)
        {
            int index;
       
            try
            {
                this.Cursor = Cursors.WaitCursor;
                isBusy = true;
                imageCanvas.Visible = false;

                this.Width = snapshot.WindowWidth;
                this.Height = snapshot.WindowHeight;
                this.WindowState = snapshot.WindowState;

                bool layoutChanged = false;

                // LoadLayout must run while ImageMode still holds the old mode, because it parks
                // the current slots under oldMode before loading newMode; ImageMode is updated
                // only afterwards.
                if (ImageMode != snapshot.ImageMode)
                {
                    LoadLayout(ImageMode, snapshot.ImageMode);
                    PortraitFormat = snapshot.PortraitFormat;
                    ImageMode = snapshot.ImageMode;
                    layoutChanged = true;
                }
                else if (PortraitFormat != snapshot.PortraitFormat)
                {
                    PortraitFormat = snapshot.PortraitFormat;
                    layoutChanged = true;
                }
                // The bottom panel is toggled only when the saved flag differs from the current
                // setting, and that also counts as a layout change.
                if (Settings.Default.bUntenOpen != snapshot.BottomPanelOpen)
                {
                    if (snapshot.BottomPanelOpen)
                    {
                        ExpandBottomPanel();
                    }
                    else
                    {
                        CollapseBottomPanel();
                    }
                    layoutChanged = true;
                }

                // layoutChanged tells ArrangeLayout whether the mode, the orientation or the panel
                // changed.
                ArrangeLayout(false, false, layoutChanged);

                if (isLicensed)
                {
                    // Slots are restored from cloned bitmaps, so the snapshot keeps its own copies
                    // for later undo or redo. A snapshot with null Slots leaves the current
                    // thumbnails as they are.
                    if (snapshot.Slots != null)
                    {
                        for (index = 0; index < snapshot.Slots.Length; index++)
                        {
                            if (snapshot.Slots[index].Image != null)
                            {
                                Slots[index].Picture.Image = (Drawing.Bitmap)snapshot.Slots[index].Image.Clone();
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }

                            // CopyState also clones the state's own bitmap.
                            CopyState(snapshot.Slots[index].State, ref Slots[index].State);
                        }
                    }
                }
                // Output mode 0 selects SwitchToSingleMode and any other value SwitchToGridMode;
                // both are called with null sender and arguments.
                if (PassbildPro.Properties.Settings.Default.Ausgabeart != snapshot.OutputMode)
                {
                    Settings.Default.Ausgabeart = snapshot.OutputMode;
                    if (Settings.Default.Ausgabeart == 0)
                    {
                        SwitchToSingleMode(null, null);
                    }
                    else
                    {
                        SwitchToGridMode(null, null);
                    }
                }

                // Unlike the slot images above, the snapshot bitmap is assigned without Clone.
                sourceImage = snapshot.Image;

                // Photo box size and position are set before ComputeCanvasLayout and RenderRotated
                // run, so both calls see the restored geometry.
                photoBox.Height = snapshot.ImageHeight;
                photoBox.Width = snapshot.ImageWidth;

                photoBox.Location = new Drawing.Point(snapshot.ImageX, snapshot.ImageY);
                
                ComputeCanvasLayout();
                // Orientation and rotation are assigned before RenderRotated and the final
                // ArrangeLayout call.
                PortraitFormat = snapshot.PortraitFormat;
                rotationAngle = snapshot.RotationAngle;
                RenderRotated();
                ArrangeLayout();

                imageCanvas.Visible = true;
                isBusy = false;
                SyncScrollBar();

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Moves forward one entry. While at least two entries lie at or above Position, it raises
        /// Position by two and calls Undo, which lowers it by one and restores that entry; at the
        /// top it returns to CurrentState.
        /// </summary>
        private void Redo()
        {
            string message;
            try
            {
                // Example: Position 1 and Count 4 give Position 3, then Undo lowers it to 2 and
                // restores Entries[2], a net step of one entry forward. Undo also refreshes both
                // menu items.
                if (history.Position < history.Count - 1)
                {
                    history.Position++;
                    history.Position++;
                    Undo();
                }
                else
                {
                    // At the last stored entry, CurrentState holds the view from before the first
                    // undo, and historyLocked being false shows that it was captured. Example:
                    // Count 4 and Position 3 restore CurrentState and leave Position at 4, equal
                    // to Count.
                    if (!historyLocked)
                    {
                        RestoreState(CurrentState);
                        history.Position++;
                    }

                    // Redo stays enabled only if more than one entry lies above Position.
                    if (history.Position < history.Count - 1)
                    {
                        redoMenuItem.Enabled = true;
                    }
                    else
                    {
                        redoMenuItem.Enabled = false;
                    }
                }

                // Any step away from index 0 makes undo available again.
                if (history.Position != 0)
                {
                    undoMenuItem.Enabled = true;
                }
               
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Fills an ImageState with a cloned copy of the source bitmap plus the photo box geometry,
        /// rotation and orientation; an exception is swallowed and leaves the state partly filled.
        /// </summary>
        private void CaptureState(ImageState state)
        {
            string message;
            try
            {

                state.Image = (Drawing.Bitmap)sourceImage.Clone();
                state.RotationAngle = rotationAngle;
                state.Height = photoBox.Height;
                state.Width = photoBox.Width;
                state.X = photoBox.Location.X;
                state.Y = photoBox.Location.Y;
                state.PortraitFormat = PortraitFormat;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }


        /// <summary>
        /// Deep-copies one ImageState: the bitmap is cloned when present, a null image stays null,
        /// and the other fields are copied. The target must already exist, since no new ImageState
        /// is created here.
        /// </summary>
        private void CopyState(ImageState source, ref ImageState target)
        {
            string message;
            try
            {
                target.PortraitFormat = source.PortraitFormat;
                if (source.Image != null)
                {
                    target.Image = (Drawing.Bitmap)source.Image.Clone();
                }
                else
                {
                    target.Image = null;
                }

                target.RotationAngle = source.RotationAngle;
                target.Height = source.Height;
                target.Width = source.Width;
                target.X = source.X;
                target.Y = source.Y;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Snapshot direction: copies live thumbnails into a LayoutSlot array, creating the array
        /// with the source's length and any missing entries, so a fresh snapshot needs no
        /// preparation. A null source leaves the target untouched.
        /// </summary>
        private void CopySlots(ThumbnailSlot[] source, ref LayoutSlot[] target)
        {
            int index;
            string message;
            try
            {
                if (source == null) { return; }

                if (target == null) { target = new LayoutSlot[source.Length]; }
                for (index = 0; index < source.Length; index++)
                {
                    if (target[index] == null) { target[index] = new LayoutSlot(); }

                    // The thumbnail's picture is cloned, so the stored slot does not share a
                    // bitmap with the live control.
                    if (source[index].Picture.Image != null)
                    {
                        target[index].Image = (Drawing.Bitmap)source[index].Picture.Image.Clone();
                    }
                    else
                    {
                        target[index].Image = null;
                    }
                    CopyState(source[index].State, ref target[index].State);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Restore direction: copies stored slots back into live thumbnails. Unlike the other
        /// overloads it creates nothing, so the target must already hold at least source.Length
        /// ready ThumbnailSlot objects, as InitializeSlots provides for Slots.
        /// </summary>
        private void CopySlots(LayoutSlot[] source, ref ThumbnailSlot[] target)
        {
            int index;
            string message;
            try
            {
                if (source == null) { return; }

                for (index = 0; index < source.Length; index++)
                {
                    if (source[index].Image != null)
                    {
                        target[index].Picture.Image = (Drawing.Bitmap)source[index].Image.Clone();
                    }
                    else
                    {
                        target[index].Picture.Image = null;
                    }

                    CopyState(source[index].State, ref target[index].State);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Copies between two LayoutSlot arrays, as SaveState does when shifting entries; it
        /// creates missing objects like the thumbnail-to-layout overload, but errors reach
        /// HandleError instead of being dropped.
        /// </summary>
        private void CopySlots(LayoutSlot[] source, ref LayoutSlot[] target)
        {
            int index;
            try
            {
                if (source == null) { return; }

                if (target == null) { target = new LayoutSlot[source.Length]; }
                for (index = 0; index < source.Length; index++)
                {
                    if (target[index] == null) { target[index] = new LayoutSlot(); }

                    if (source[index].Image != null)
                    {
                        target[index].Image = (Drawing.Bitmap)source[index].Image.Clone();
                    }
                    else
                    {
                        target[index].Image = null;
                    }
                    CopyState(source[index].State, ref target[index].State);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Swaps live thumbnails 1 to 7 for the set stored under another image mode: the current
        /// set is parked in the array for oldMode, slots 1 to 7 are cleared, then the array for
        /// newMode is loaded. Nothing is swapped while output mode is 1, though activePresetId
        /// still changes.
        /// </summary>
        private void LoadLayout(int oldMode, int newMode)
        {
            int index;
            string message;
            try
            {
                activePresetId = newMode;

                if (PassbildPro.Properties.Settings.Default.Ausgabeart != 1)
                {

                    // Images are handed over without Clone, so the parking array and the thumbnail
                    // hold the same bitmap object. Example: leaving mode 0 or 9 stores slots 1 to
                    // 7 in Layout1.
                    if (oldMode == 0 || oldMode == 9) {
                        for (index = 1; index < 8; index++)
                        {
                            Layout1[index].Image = Slots[index].Picture.Image;
                            Layout1[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 1)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout2[index].Image = Slots[index].Picture.Image;
                            Layout2[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 2)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout3[index].Image = Slots[index].Picture.Image;
                            Layout3[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 3)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout4[index].Image = Slots[index].Picture.Image;
                            Layout4[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 4)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout5[index].Image = Slots[index].Picture.Image;
                            Layout5[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 5)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout6[index].Image = Slots[index].Picture.Image;
                            Layout6[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 6)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout7[index].Image = Slots[index].Picture.Image;
                            Layout7[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 7)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout8[index].Image = Slots[index].Picture.Image;
                            Layout8[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 8)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout9[index].Image = Slots[index].Picture.Image;
                            Layout9[index].State = Slots[index].State;
                        }
                    }
                    if (oldMode == 10)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            Layout10[index].Image = Slots[index].Picture.Image;
                            Layout10[index].State = Slots[index].State;
                        }
                    }
                    // Mode 99 parks only slot 1.
                    if (oldMode == 99)
                    {
                        for (index = 1; index < 2; index++)
                        {
                            SpecialLayout[index].Image = Slots[index].Picture.Image;
                            SpecialLayout[index].State = Slots[index].State;
                        }
                    }

                    // Clearing comes before loading, so a new mode with no matching branch ends
                    // with empty thumbnails 1 to 7, while their State values stay as they were.
                    for (index = 1; index < 8; index++)
                    {
                        if (Slots[index].Picture.Image != null)
                        {
                            Slots[index].Picture.Image = null;
                        }
                    }

                    
                    // Example: switching from mode 3 to mode 0 parks in Layout4 and then loads
                    // from Layout1; a stored null image gives an empty thumbnail.
                    if (newMode == 0 || newMode == 9)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout1[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout1[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout1[index].State;
                        }
                    }

                    if (newMode == 1)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout2[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout2[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout2[index].State;
                        }
                    }

                    if (newMode == 2)
                    {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout3[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout3[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout3[index].State;
                        }
                    }

                    if (newMode == 3) {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout4[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout4[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout4[index].State;
                        }
                    }

                    if (newMode == 4) {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout5[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout5[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout5[index].State;
                        }
                    }

                    if (newMode == 5) {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout6[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout6[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout6[index].State;
                        }
                    }

                    if (newMode == 6) {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout7[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout7[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout7[index].State;
                        }
                    }

                    if (newMode == 7) {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout8[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout8[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout8[index].State;
                        }
                    }

                    if (newMode == 8) {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout9[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout9[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout9[index].State;
                        }
                    }

                    if (newMode == 10) {
                        for (index = 1; index < 8; index++)
                        {
                            if (Layout10[index].Image != null)
                            {
                                Slots[index].Picture.Image = Layout10[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = Layout10[index].State;
                        }
                    }

                    // Mode 99 loads only slot 1, so slots 2 to 7 stay empty from the clearing
                    // loop; here the test is on the stored slot object, not on its image.
                    if (newMode == 99) {
                        for (index = 1; index < 2; index++)
                        {
                            if (SpecialLayout[index] != null)
                            {
                                Slots[index].Picture.Image = SpecialLayout[index].Image;
                            }
                            else
                            {
                                Slots[index].Picture.Image = null;
                            }
                            Slots[index].State = SpecialLayout[index].State;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        #region Standard Code

        /// <summary>
        /// Builds the designer controls, turns on double-buffered user painting, creates the helper
        /// forms and the session, prepares the slot arrays and menus, and takes the first
        /// command-line argument as startupFile; isLoaded is set last.
        /// </summary>
        public MainForm(string[] args)
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);

            PassbildPro.Program.StartupStage = "";
            fileService = new UpdateForm();
            zoomService = new PhotoChoiceForm();
            options = new PhotoSizeForm();
            toolController = new LicenseForm();
            viewModel = new UserInfoForm();
            StatusHost = new AboutForm();
            PassbildPro.Program.StartupStage = "";
            License = new AppSession();
            // A failure while reading the session profile is ignored and leaves previewForm unset.
            try
            {
                if (License.Profile != null)
                {
                    previewForm = License.Profile;
                }
            }
            catch
            { }
            logoImage = PassbildPro.Properties.Resources.logo;
            // Must run before any undo, redo or layout code reads Slots or the LayoutN arrays.
            InitializeSlots();
            imageCanvas.Controls.Add(previewBox);
            PassbildPro.Program.StartupStage = "";
            // Only args[0] is used; further arguments are ignored.
            if (args.Length > 0) { startupFile = args[0]; }
            BindMenuItems();
            RefreshRecentMenu();
            isLoaded = true;
        }
        #endregion
    }
}
