/*
 * Turns mouse, wheel and key input on the preview into edits, panning, zoom and saved settings for
 * ImageEditorForm. A press records the cursor and PreviewBox position, then each checked tool
 * option starts its stroke. CopyOption strokes work on a cloned bitmap locked into shared pixel
 * fields; copyModeCheck strokes also lock OriginalImage. HandleMouseMove continues whatever the
 * press began, and HandleMouseUp unlocks the copyModeCheck bitmaps, resets cursors and clears
 * wasDragged. Arrow and +/- keys go through keyMoveStep to StartKeyAction and StopKeyAction, while
 * the zoom and move combo boxes set zoomFactor or moveFactor and store the choice in application
 * settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PassbildPro;

namespace ImageEditor
{
    public partial class ImageEditorForm : Form
    {
        /// <summary>
        /// Starts whatever the checked options call for on a button press. More than one option
        /// block can run for the same press, because each one is tested with its own independent
        /// if. Any exception ends the handler silently, so the steps after a failing one in this
        /// event are skipped.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // LastPointX and LastPointY are set to -1.0 at every press, and HandleMouseUp does
                // the same at release, so no stroke keeps a value left over from an earlier one.
                LastPointX = -1.0;
                LastPointY = -1.0;
                // Both snapshots are the reference for panning: HandleMouseMove places PreviewBox
                // at pictureOriginAtDrag shifted by how far the cursor has moved since this point.
                cursorAtDragStart = Cursor.Position;
                pictureOriginAtDrag = PreviewBox.Location;
                // With offModeCheck checked, every button starts panning, not only the non-left
                // buttons handled in the else branch below.
                bool offMode = offModeCheck.Checked;
                if (offMode)
                {
                    StartPanning();
                }
                if (e.Button == MouseButtons.Left)
                {
                    bool redEyeMode = RedEyeOption.Checked;
                    if (redEyeMode)
                    {
                        // The cursor is hidden for the whole left-button stroke; HandleMouseUp
                        // shows it again on left release while RedEyeOption is still checked.
                        Cursor.Hide();
                        // CaptureState runs before the first pixel changes, so the state saved
                        // there is the image as it was before this stroke.
                        CaptureState();
                        DrawPenStroke(e.X, e.Y);
                    }
                    bool cloneMode = CopyOption.Checked;
                    if (cloneMode)
                    {
                        // ModifierKeys must equal Alt or Control exactly, so Ctrl+Alt or
                        // Ctrl+Shift does not count. A LimeGreen ModeIndicatorPanel selects the
                        // source without any key held.
                        bool selectSource = Control.ModifierKeys == Keys.Alt || Control.ModifierKeys == Keys.Control || ModeIndicatorPanel.BackColor == Color.LimeGreen;
                        if (selectSource)
                        {
                            // Setting wasDragged makes HandleMouseMove skip clone strokes for the
                            // rest of this press, so dragging while picking a source paints
                            // nothing; HandleMouseUp clears it.
                            wasDragged = true;
                            BeginSelection(e.X, e.Y);
                        }
                        else
                        {
                            // A source counts as set only when both OriginX and OriginY are
                            // nonzero. A source at (0, 120), for example, takes the message branch
                            // below.
                            bool hasOrigin = OriginX != 0.0 && OriginY != 0.0;
                            if (hasOrigin)
                            {
                                CaptureState();
                                // The stroke paints into a clone of the displayed image, not into
                                // PreviewBox.Image itself. The clone is locked as 24bpp
                                // read/write, and its size, stride and Scan0 are cached in fields
                                // so ContinueStroke can address pixels directly on every move.
                                WorkingBitmap = (Bitmap)PreviewBox.Image.Clone();
                                WorkingWidth = WorkingBitmap.Width;
                                WorkingHeight = WorkingBitmap.Height;
                                PixelLock = WorkingBitmap.LockBits(new Rectangle(0, 0, WorkingBitmap.Width, WorkingBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                                BitmapStride = PixelLock.Stride;
                                BitmapScan0 = PixelLock.Scan0;
                                ContinueStroke(e.X, e.Y);
                                // Called with the constant 6 and the stored MouseStartX and
                                // MouseStartY, unlike the calls in HandleMouseUp, which pass a
                                // combo item's Tag.
                                ApplyBrushCursor(6, MouseStartX, MouseStartY);
                            }
                            else
                            {
                                // Shown when no clone source has been picked yet; nothing is
                                // captured or locked in that case.
                                MessageBox.Show(StringDecoder.Decode("|Ĳ́·"), StringDecoder.Decode("|Ĳ́·"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    bool restoreMode = copyModeCheck.Checked;
                    if (restoreMode)
                    {
                        // Here two bitmaps are locked: the clone of the displayed image for
                        // writing, and OriginalImage, whose pointer and stride DrawEraserStroke
                        // reads from. Both stay locked until a left-button release in
                        // HandleMouseUp unlocks them.
                        CaptureState();
                        workingBitmap = (Bitmap)PreviewBox.Image.Clone();
                        workingCopyWidth = workingBitmap.Width;
                        workingCopyHeight = workingBitmap.Height;
                        lockedData = workingBitmap.LockBits(new Rectangle(0, 0, workingBitmap.Width, workingBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        stride = lockedData.Stride;
                        scanPointer = lockedData.Scan0;
                        originalLock = OriginalImage.LockBits(new Rectangle(0, 0, OriginalImage.Width, OriginalImage.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        originalStride = originalLock.Stride;
                        originalPointer = originalLock.Scan0;
                        DrawEraserStroke(e.X, e.Y);
                    }
                    bool drawMode = DrawOption.Checked;
                    if (drawMode)
                    {
                        // While IsPickerActive is set, a left click samples a colour and paints
                        // nothing.
                        bool notPicking = !IsPickerActive;
                        if (notPicking)
                        {
                            Cursor.Hide();
                            CaptureState();
                            DrawStampAt(e.X, e.Y);
                        }
                        else
                        {
                            // Control.MousePosition is in screen coordinates, which
                            // GetScreenPixelColor receives here, unlike e.X and e.Y, which are
                            // relative to the control.
                            ColorSwatch.BackColor = GetScreenPixelColor(Control.MousePosition.X, Control.MousePosition.Y);
                        }
                    }
                }
                else
                {
                    // A non-left press pans only when one of the four tool options is checked.
                    bool anyToolActive = copyModeCheck.Checked || RedEyeOption.Checked || CopyOption.Checked || DrawOption.Checked;
                    if (anyToolActive)
                    {
                        StartPanning();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Handles two jobs in turn: panning PreviewBox, then extending the current left-button
        /// stroke. Both can run in one event when offModeCheck is checked and the left button is
        /// down.
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Panning applies with offModeCheck checked or while the right button is held, but
                // only once isDragActive is set; HandleMouseUp clears that flag.
                bool panning = offModeCheck.Checked || e.Button == MouseButtons.Right;
                if (panning)
                {
                    bool notDragging = !isDragActive;
                    if (notDragging)
                    {
                        return;
                    }
                    // Skips work when the cursor has not moved since the last handled event, which
                    // lastCursorPosition tracks across calls.
                    bool cursorMoved = Cursor.Position != lastCursorPosition;
                    if (cursorMoved)
                    {
                        lastCursorPosition = Cursor.Position;
                        // The delta is start minus current, so subtracting it from
                        // pictureOriginAtDrag moves the picture with the cursor. For example, a
                        // press at (500, 300) with PreviewBox at (10, 10), then a cursor at (520,
                        // 290), gives delta (-20, 10) and a new location of (30, 0).
                        int deltaX = cursorAtDragStart.X - lastCursorPosition.X;
                        int deltaY = cursorAtDragStart.Y - lastCursorPosition.Y;
                        // Holds while at least edgeMargin pixels of PreviewBox still overlap
                        // focusPanel on each axis; the left and top limits are the negated width
                        // or height minus edgeMargin.
                        bool insideBounds = PreviewBox.Location.X > (PreviewBox.Width - edgeMargin) * -1 && PreviewBox.Location.X < focusPanel.Width - edgeMargin && PreviewBox.Location.Y < focusPanel.Height - edgeMargin && PreviewBox.Location.Y > (PreviewBox.Height - edgeMargin) * -1;
                        if (insideBounds)
                        {
                            bool hasDelta = Math.Abs(deltaX) > 0 || Math.Abs(deltaY) > 0;
                            if (hasDelta)
                            {
                                PreviewBox.Location = new Point(pictureOriginAtDrag.X - deltaX, pictureOriginAtDrag.Y - deltaY);
                            }
                        }
                        // The complement of the test above, taken after any move it made. In
                        // either case the same drag-relative position is assigned.
                        bool outsideBounds = PreviewBox.Location.X <= (PreviewBox.Width - edgeMargin) * -1 || PreviewBox.Location.X >= focusPanel.Width - edgeMargin || PreviewBox.Location.Y >= focusPanel.Height - edgeMargin || PreviewBox.Location.Y <= (PreviewBox.Height - edgeMargin) * -1;
                        if (outsideBounds)
                        {
                            bool hasDelta = Math.Abs(deltaX) > 0 || Math.Abs(deltaY) > 0;
                            if (hasDelta)
                            {
                                PreviewBox.Location = new Point(pictureOriginAtDrag.X - deltaX, pictureOriginAtDrag.Y - deltaY);
                            }
                        }
                    }
                }
                bool leftButton = e.Button == MouseButtons.Left;
                if (leftButton)
                {
                    bool redEyeMode = RedEyeOption.Checked;
                    if (redEyeMode)
                    {
                        DrawPenStroke(e.X, e.Y);
                    }
                    // Clone strokes continue only when no selection drag (wasDragged) is under way
                    // and IsDrawing is clear.
                    bool cloneStroke = CopyOption.Checked && !IsDrawing && !wasDragged;
                    if (cloneStroke)
                    {
                        // Holding exactly Control pauses the clone stroke without ending the
                        // press.
                        bool noControl = Control.ModifierKeys != Keys.Control;
                        if (noControl)
                        {
                            // Continues only when HandleMouseDown found a clone source and locked
                            // the bitmap; ContinueStroke relies on the pixel fields set there.
                            bool hasOrigin = OriginX != 0.0 && OriginY != 0.0;
                            if (hasOrigin)
                            {
                                ContinueStroke(e.X, e.Y);
                            }
                        }
                    }
                    bool restoreMode = copyModeCheck.Checked;
                    if (restoreMode)
                    {
                        // DrawEraserStroke relies on the two bitmaps that HandleMouseDown locked
                        // for copyModeCheck.
                        DrawEraserStroke(e.X, e.Y);
                    }
                    bool drawMode = DrawOption.Checked;
                    if (drawMode)
                    {
                        bool notPicking = !IsPickerActive;
                        if (notPicking)
                        {
                            DrawStampAt(e.X, e.Y);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Ends a press: it clears the stroke state, unlocks the copyModeCheck bitmaps, restores
        /// the tool cursor and shows the system cursor again. The casts on SelectedItem throw if a
        /// tool combo has no ImageComboItem selected; the outer catch then ends the handler and
        /// skips the remaining steps, including clearing wasDragged.
        /// </summary>
        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                LastPointX = -1.0;
                LastPointY = -1.0;
                bool offMode = offModeCheck.Checked;
                if (offMode)
                {
                    isDragActive = false;
                    // PreviewBox gets the cursor returned by MiscHelpers.GetWaitCursor once
                    // panning ends.
                    PreviewBox.Cursor = MiscHelpers.GetWaitCursor();
                }
                bool redEyeMode = RedEyeOption.Checked;
                if (redEyeMode)
                {
                    bool rightButton = e.Button == MouseButtons.Right;
                    if (rightButton)
                    {
                        // The brush cursor is rebuilt from the selected RedEyeBox item's Tag; this
                        // happens only on a right release, the button that pans in this mode.
                        ApplyBrushCursor(1, ((ImageComboItem)RedEyeBox.SelectedItem).Tag, 0);
                        isDragActive = false;
                    }
                }
                bool cloneMode = CopyOption.Checked;
                if (cloneMode)
                {
                    // In CopyOption mode the cursor is reset on every release, whichever button
                    // was used.
                    ApplyBrushCursor(3, ((ImageComboItem)CopyToolBox.SelectedItem).Tag, 0);
                    isDragActive = false;
                }
                bool restoreMode = copyModeCheck.Checked;
                if (restoreMode)
                {
                    bool leftButton = e.Button == MouseButtons.Left;
                    if (leftButton)
                    {
                        try
                        {
                            // Each UnlockBits has its own try, so a failure unlocking the working
                            // copy still lets OriginalImage be unlocked. This covers, for
                            // instance, a left release that had no matching lock.
                            workingBitmap.UnlockBits(lockedData);
                        }
                        catch
                        {
                        }
                        try
                        {
                            OriginalImage.UnlockBits(originalLock);
                        }
                        catch
                        {
                        }
                        ApplyBrushCursor(2, ((ImageComboItem)PrimaryToolBox.SelectedItem).Tag, 0);
                        isDragActive = false;
                    }
                    else
                    {
                        // Non-left release: the pan cursor is replaced by the brush cursor, and
                        // the locks taken for a left stroke stay as they are.
                        bool stillRestoring = copyModeCheck.Checked;
                        if (stillRestoring)
                        {
                            ApplyBrushCursor(2, ((ImageComboItem)PrimaryToolBox.SelectedItem).Tag, 0);
                        }
                    }
                }
                bool drawMode = DrawOption.Checked;
                if (drawMode)
                {
                    bool rightButton = e.Button == MouseButtons.Right;
                    if (rightButton)
                    {
                        bool notPicking = !IsPickerActive;
                        if (notPicking)
                        {
                            ApplyBrushCursor(4, ((ImageComboItem)DrawToolBox.SelectedItem).Tag, 0);
                        }
                        else
                        {
                            // While the colour picker is active, the cursor is set with the
                            // constants 5 and 45 instead of a combo item's Tag.
                            ApplyBrushCursor(5, 45, 0);
                        }
                        isDragActive = false;
                    }
                }
                bool drawModeAgain = DrawOption.Checked;
                if (drawModeAgain)
                {
                    bool leftButton = e.Button == MouseButtons.Left;
                    if (leftButton)
                    {
                        // Pairs with the Cursor.Hide in HandleMouseDown for a left stroke with
                        // DrawOption checked.
                        Cursor.Show();
                    }
                }
                bool redEyeModeAgain = RedEyeOption.Checked;
                if (redEyeModeAgain)
                {
                    bool leftButton = e.Button == MouseButtons.Left;
                    if (leftButton)
                    {
                        Cursor.Show();
                    }
                }
                // Cleared on every release so the next press can paint clone strokes again.
                wasDragged = false;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Steps the view on each wheel notch while the preview is visible. For the duration of the
        /// call zoomFactor is raised by 30 and then restored, so both ZoomIn and the track bar step
        /// see the larger value. With zoomFactor 10, a downward notch with sizeTrackBar at 300 and
        /// a minimum of 100 sets it to 260.
        /// </summary>
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                bool visible = PreviewBox.Visible;
                if (visible)
                {
                    int savedZoom = zoomFactor;
                    zoomFactor += 30;
                    PreviewBox.SuspendLayout();
                    bool wheelUp = e.Delta > 0;
                    if (wheelUp)
                    {
                        ZoomIn();
                    }
                    bool wheelDown = e.Delta < 0;
                    if (wheelDown)
                    {
                        try
                        {
                            // The step is applied only if the result stays strictly above Minimum;
                            // otherwise the value is left unchanged, not clamped. The inner catch
                            // keeps an out-of-range value from skipping the restore of zoomFactor.
                            bool canShrink = sizeTrackBar.Value - zoomFactor > sizeTrackBar.Minimum;
                            if (canShrink)
                            {
                                sizeTrackBar.Value -= zoomFactor;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    PreviewBox.Invalidate();
                    zoomFactor = savedZoom;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Marks the four arrow keys as input keys, so WinForms delivers them to KeyDown instead of
        /// using them to move focus between controls; all other keys pass through unchanged.
        /// </summary>
        protected void HandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            if (keyCode != Keys.Left)
            {
                if (keyCode != Keys.Right)
                {
                    if (keyCode != Keys.Down)
                    {
                        if (keyCode == Keys.Up)
                        {
                            e.IsInputKey = true;
                        }
                    }
                    else
                    {
                        e.IsInputKey = true;
                    }
                }
                else
                {
                    e.IsInputKey = true;
                }
            }
            else
            {
                e.IsInputKey = true;
            }
        }
        /// <summary>
        /// Shows the pressed image on the matching on-screen button, sets keyMoveStep to a distinct
        /// value per key and starts the repeated action; HandleKeyUp reverses both. Keys are tested
        /// in a fixed order, so the first match wins.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            bool visible = PreviewBox.Visible;
            if (visible)
            {
                bool rightKey = e.KeyCode == Keys.Right;
                if (rightKey)
                {
                    rightArrow.Image = PassbildPro.Properties.Resources.O_down;
                    keyMoveStep = 6;
                    StartKeyAction();
                }
                else
                {
                    bool leftKey = e.KeyCode == Keys.Left;
                    if (leftKey)
                    {
                        leftArrow.Image = PassbildPro.Properties.Resources.W_down;
                        keyMoveStep = 5;
                        StartKeyAction();
                    }
                    else
                    {
                        bool upKey = e.KeyCode == Keys.Up;
                        if (upKey)
                        {
                            upArrow.Image = PassbildPro.Properties.Resources.N_down;
                            keyMoveStep = 3;
                            StartKeyAction();
                        }
                        else
                        {
                            bool downKey = e.KeyCode == Keys.Down;
                            if (downKey)
                            {
                                downArrow.Image = PassbildPro.Properties.Resources.S_down;
                                keyMoveStep = 4;
                                StartKeyAction();
                            }
                            else
                            {
                                bool addKey = e.KeyCode == Keys.Add;
                                if (addKey)
                                {
                                    zoomInButton.Image = PassbildPro.Properties.Resources.LupePlus_down;
                                    keyMoveStep = 1;
                                    StartKeyAction();
                                }
                                else
                                {
                                    bool subtractKey = e.KeyCode == Keys.Subtract;
                                    if (subtractKey)
                                    {
                                        zoomOutButton.Image = PassbildPro.Properties.Resources.LupeMinus_down;
                                        keyMoveStep = 2;
                                        StartKeyAction();
                                    }
                                    else
                                    {
                                        // Undo and Redo need exactly Control held; Ctrl+Shift+Z
                                        // does nothing here.
                                        bool undoKey = e.KeyCode == Keys.Z && Control.ModifierKeys == Keys.Control;
                                        if (undoKey)
                                        {
                                            Undo();
                                        }
                                        else
                                        {
                                            bool redoKey = e.KeyCode == Keys.Y && Control.ModifierKeys == Keys.Control;
                                            if (redoKey)
                                            {
                                                Redo();
                                            }
                                            else
                                            {
                                                // Matches pressing Ctrl or Alt by itself, the same
                                                // modifiers HandleMouseDown treats as source
                                                // selection in CopyOption mode, and shows a cross
                                                // cursor while they are held.
                                                bool modifierPressed = e.KeyData == (Keys.Control | Keys.ControlKey) || e.KeyData == (Keys.Alt | Keys.Menu);
                                                if (modifierPressed)
                                                {
                                                    bool cloneMode = CopyOption.Checked;
                                                    if (cloneMode)
                                                    {
                                                        PreviewBox.Cursor = Cursors.Cross;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Restores each button's normal image and stops the action started in HandleKeyDown.
        /// </summary>
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            bool visible = PreviewBox.Visible;
            if (visible)
            {
                bool rightKey = e.KeyCode == Keys.Right;
                if (rightKey)
                {
                    rightArrow.Image = PassbildPro.Properties.Resources.O;
                    StopKeyAction();
                }
                else
                {
                    bool leftKey = e.KeyCode == Keys.Left;
                    if (leftKey)
                    {
                        leftArrow.Image = PassbildPro.Properties.Resources.W;
                        StopKeyAction();
                    }
                    else
                    {
                        bool upKey = e.KeyCode == Keys.Up;
                        if (upKey)
                        {
                            upArrow.Image = PassbildPro.Properties.Resources.N;
                            StopKeyAction();
                        }
                        else
                        {
                            bool downKey = e.KeyCode == Keys.Down;
                            if (downKey)
                            {
                                downArrow.Image = PassbildPro.Properties.Resources.S;
                                StopKeyAction();
                            }
                            else
                            {
                                bool addKey = e.KeyCode == Keys.Add;
                                if (addKey)
                                {
                                    zoomInButton.Image = PassbildPro.Properties.Resources.LupePlus;
                                    StopKeyAction();
                                }
                                else
                                {
                                    bool subtractKey = e.KeyCode == Keys.Subtract;
                                    if (subtractKey)
                                    {
                                        zoomOutButton.Image = PassbildPro.Properties.Resources.LupeMinus;
                                        StopKeyAction();
                                    }
                                    else
                                    {
                                        // Releasing Ctrl or Alt turns the cross cursor from
                                        // HandleKeyDown back into the clone brush cursor from
                                        // CopyToolBox's selected item.
                                        bool modifierReleased = e.KeyData == Keys.ControlKey || e.KeyData == Keys.Menu;
                                        if (modifierReleased)
                                        {
                                            bool cloneMode = CopyOption.Checked;
                                            if (cloneMode)
                                            {
                                                ImageComboItem item = (ImageComboItem)CopyToolBox.SelectedItem;
                                                ApplyBrushCursor(3, item.Tag, 0);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Resizes PreviewBox to the track bar value while keeping it centred, since the width
        /// changes by the same number of pixels as the height and the location moves by half that
        /// amount. For example, a height of 400, a width of 300 and a value of 360 give a
        /// difference of 40: the width becomes 260 and the location moves by (+20, +20).
        /// </summary>
        private void ResizeImage(object sender, EventArgs e)
        {
            try
            {
                PreviewBox.SuspendLayout();
                int difference = sizeTrackBar.Value - PreviewBox.Height;
                bool shrinking = difference < 0;
                if (shrinking)
                {
                    difference *= -1;
                    // A shrink that would leave the width below minImageWidth is refused outright;
                    // the early return also skips the redraw and ComputeCenterOffsets.
                    bool wideEnough = PreviewBox.Width - difference >= minImageWidth;
                    if (wideEnough)
                    {
                        PreviewBox.Height = sizeTrackBar.Value;
                        PreviewBox.Width -= difference;
                        PreviewBox.Location = new Point(PreviewBox.Location.X + difference / 2, PreviewBox.Location.Y + difference / 2);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // A zero difference also takes this branch, which changes no size but still
                    // redraws and recomputes the offsets.
                    PreviewBox.Height = sizeTrackBar.Value;
                    PreviewBox.Width += difference;
                    PreviewBox.Location = new Point(PreviewBox.Location.X - difference / 2, PreviewBox.Location.Y - difference / 2);
                }
                PreviewBox.Invalidate();
                PreviewBox.Update();
                // BorderY and BorderX are recalculated by reference from the new size and
                // location.
                ComputeCenterOffsets(ref BorderY, ref BorderX);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Hands keyboard focus back to focusPanel.
        /// </summary>
        private void FocusPanelOnCheck(object sender, EventArgs e)
        {
            focusPanel.Focus();
        }
        private void FocusPanelOnChange(object sender, EventArgs e)
        {
            focusPanel.Focus();
        }
        private void HandleZoomComboChanged(object sender, EventArgs e)
        {
            ApplyZoomSelection();
        }
        /// <summary>
        /// Maps the selected zoom text to zoomFactor and stores that same text in
        /// Settings.Default.Zoom. Every comparison is tested, and a null or unmatched selection
        /// leaves zoomFactor unchanged. A selected item that is not a string makes the cast throw,
        /// and the empty catch skips to the focus and save steps, which always run.
        /// </summary>
        private void ApplyZoomSelection()
        {
            try
            {
                // Switches the combo box off and straight back on before its selection is read.
                zoomCombo.Enabled = false;
                zoomCombo.Enabled = true;
                bool zoom1 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("3Ź");
                if (zoom1)
                {
                    zoomFactor = 1;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("3Ź");
                }
                bool zoom3 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("0Ź");
                if (zoom3)
                {
                    zoomFactor = 3;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("0Ź");
                }
                bool zoom5 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("1Ź");
                if (zoom5)
                {
                    zoomFactor = 5;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("1Ź");
                }
                bool zoom10 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("6Ź");
                if (zoom10)
                {
                    zoomFactor = 10;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("6Ź");
                }
                bool zoom15 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("7Ź");
                if (zoom15)
                {
                    zoomFactor = 15;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("7Ź");
                }
                bool zoom20 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("4Ź");
                if (zoom20)
                {
                    zoomFactor = 20;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("4Ź");
                }
                bool zoom25 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("5Ź");
                if (zoom25)
                {
                    zoomFactor = 25;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("5Ź");
                }
                bool zoom30 = (string)zoomCombo.SelectedItem == StringDecoder.Decode(":Ź");
                if (zoom30)
                {
                    zoomFactor = 30;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode(":Ź");
                }
                bool zoom35 = (string)zoomCombo.SelectedItem == StringDecoder.Decode(";Ź");
                if (zoom35)
                {
                    zoomFactor = 35;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode(";Ź");
                }
                bool zoom40 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("2Ĳɹ");
                if (zoom40)
                {
                    zoomFactor = 40;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("2Ĳɹ");
                }
                bool zoom60 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("1Ĳɹ");
                if (zoom60)
                {
                    zoomFactor = 60;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("1Ĳɹ");
                }
                bool zoom150 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("0Ĳɹ");
                if (zoom150)
                {
                    zoomFactor = 150;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("0Ĳɹ");
                }
                bool zoom250 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("7Ĳɹ");
                if (zoom250)
                {
                    zoomFactor = 250;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("7Ĳɹ");
                }
                bool zoom350 = (string)zoomCombo.SelectedItem == StringDecoder.Decode("6Ĳɹ");
                if (zoom350)
                {
                    zoomFactor = 350;
                    PassbildPro.Properties.Settings.Default.Zoom = StringDecoder.Decode("6Ĳɹ");
                }
            }
            catch
            {
            }
            focusPanel.Focus();
            SaveSettings();
        }
        /// <summary>
        /// Unlike the input handlers, a failed save is not swallowed but passed to
        /// Program.HandleException.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                PassbildPro.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                PassbildPro.Program.HandleException(ex);
            }
        }
        private void HandleMoveComboChanged(object sender, EventArgs e)
        {
            ApplyMoveSelection();
        }
        /// <summary>
        /// Works like ApplyZoomSelection for moveFactor and Settings.Default.Move, with the same
        /// null and unmatched behaviour, except that the settings are saved before focus moves back
        /// to focusPanel.
        /// </summary>
        private void ApplyMoveSelection()
        {
            try
            {
                moveCombo.Enabled = false;
                moveCombo.Enabled = true;
                bool move1 = (string)moveCombo.SelectedItem == StringDecoder.Decode("2Œɹ");
                if (move1)
                {
                    moveFactor = 1;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("2Œɹ");
                }
                bool move2 = (string)moveCombo.SelectedItem == StringDecoder.Decode("1Œɹ");
                if (move2)
                {
                    moveFactor = 2;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("1Œɹ");
                }
                bool move3 = (string)moveCombo.SelectedItem == StringDecoder.Decode("0Œɹ");
                if (move3)
                {
                    moveFactor = 3;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("0Œɹ");
                }
                bool move4 = (string)moveCombo.SelectedItem == StringDecoder.Decode("7Œɹ");
                if (move4)
                {
                    moveFactor = 4;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("7Œɹ");
                }
                bool move5 = (string)moveCombo.SelectedItem == StringDecoder.Decode("6Œɹ");
                if (move5)
                {
                    moveFactor = 5;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("6Œɹ");
                }
                bool move6 = (string)moveCombo.SelectedItem == StringDecoder.Decode("5Œɹ");
                if (move6)
                {
                    moveFactor = 6;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("5Œɹ");
                }
                bool move7 = (string)moveCombo.SelectedItem == StringDecoder.Decode("4Œɹ");
                if (move7)
                {
                    moveFactor = 7;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("4Œɹ");
                }
                bool move8 = (string)moveCombo.SelectedItem == StringDecoder.Decode(";Œɹ");
                if (move8)
                {
                    moveFactor = 8;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode(";Œɹ");
                }
                bool move9 = (string)moveCombo.SelectedItem == StringDecoder.Decode(":Œɹ");
                if (move9)
                {
                    moveFactor = 9;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode(":Œɹ");
                }
                bool move10 = (string)moveCombo.SelectedItem == StringDecoder.Decode("");
                if (move10)
                {
                    moveFactor = 10;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("");
                }
                bool move20 = (string)moveCombo.SelectedItem == StringDecoder.Decode("");
                if (move20)
                {
                    moveFactor = 20;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("");
                }
                bool move30 = (string)moveCombo.SelectedItem == StringDecoder.Decode("");
                if (move30)
                {
                    moveFactor = 30;
                    PassbildPro.Properties.Settings.Default.Move = StringDecoder.Decode("");
                }
            }
            catch
            {
            }
            SaveSettings();
            focusPanel.Focus();
        }
    }
}
