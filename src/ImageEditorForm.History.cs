/*
 * Keeps a fixed-size undo and redo history of the preview image, plus a few form event handlers.
 * CaptureState stores a clone of PreviewBox.Image in the next slot of undoHistory and marks a
 * snapshot as pending. The first Undo after a capture saves the newest image in CurrentSnapshot
 * and then steps Cursor back. Redo steps forward through the slots and, past the last one,
 * restores CurrentSnapshot. Index is one past the newest filled slot, and Cursor is the slot shown
 * or the next one to fill.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
    public partial class ImageEditorForm : Form
    {
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal, not from the finalizer
            // path.
            if ( disposing && this.components != null )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void ToolSelectionChanged( object sender, EventArgs e )
        {
            bool isChecked = copyModeCheck.Checked;
            // A tool change has an effect here only while copy mode is checked.
            if (isChecked)
            {
                this.ApplyBrushCursor( 2, ((ImageComboItem)this.PrimaryToolBox.SelectedItem).Tag, 0);
                this.PrimaryToolBox.SelectedIndex = this.PrimaryToolBox.SelectedIndex;
                try
                {
                    // A failure writing this setting is swallowed so that the save and the focus
                    // change still happen.
                    PassbildPro.Properties.Settings.Default.iWerkzeugLoeschen = this.PrimaryToolBox.SelectedIndex;
                }
                catch
                {
                }
                this.SaveSettings();
                this.focusPanel.Focus();
            }
        }
        public void CaptureState()
        {
            try
            {
                try
                {
                    this.isSnapshotPending = true;
                    // While there is room, the slot at Cursor is filled and becomes the newest,
                    // and resetting Index drops any redo entries past it.
                    if ( this.undoHistory.Cursor < this.undoHistory.Slots.Length )
                    {
                        this.undoHistory.Slots[this.undoHistory.Cursor].Bitmap = (System.Drawing.Bitmap)this.PreviewBox.Image.Clone();
                        this.undoHistory.Cursor++;
                        this.undoHistory.Index = this.undoHistory.Cursor;
                    }
                    else
                    {
                        // When the history is full, every slot shifts down one and the oldest is
                        // discarded, then the new clone goes in the last slot; Cursor and Index
                        // are left unchanged.
                        for ( int slot = 1; slot < this.undoHistory.Slots.Length; slot++ )
                        {
                            this.undoHistory.Slots[slot - 1].DisposeBitmap();
                            this.undoHistory.Slots[slot-1].Bitmap = (System.Drawing.Bitmap)this.undoHistory.Slots[slot].Bitmap.Clone();
                        }
                        this.undoHistory.Slots[this.undoHistory.Slots.Length-1].DisposeBitmap();
                        this.undoHistory.Slots[this.undoHistory.Slots.Length-1].Bitmap = (System.Drawing.Bitmap)this.PreviewBox.Image.Clone();
                    }
                }
                catch
                {
                }
            }
            catch ( Exception )
            {
            }
        }
        private void Undo()
        {
            try
            {
                // The first undo after a capture keeps the newest image in CurrentSnapshot so that
                // Redo can return to it past the last slot.
                bool pending = this.isSnapshotPending;
                if (pending)
                {
                    this.isSnapshotPending = false;
                    this.CurrentSnapshot.DisposeBitmap();
                    this.CurrentSnapshot.Bitmap = (System.Drawing.Bitmap)this.PreviewBox.Image.Clone();
                }
                bool canUndo = this.undoHistory.Cursor > 0;
                if (canUndo)
                {
                    // For example, after one capture Cursor goes from 1 to 0 and slot 0, the image
                    // captured before the change, is shown.
                    this.undoHistory.Cursor--;
                    this.ShowSnapshot( this.undoHistory.Slots[this.undoHistory.Cursor] );
                }
            }
            catch ( Exception )
            {
            }
        }
        private void ShowSnapshot( BitmapSlot snapshot )
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A clone is shown so that the slot keeps its own bitmap for later undo and redo.
                this.PreviewBox.Image = (System.Drawing.Image)snapshot.Bitmap.Clone();
                this.RefreshPreview();
                this.Cursor = Cursors.Default;
            }
            catch ( Exception exc)
            {
                PassbildPro.Program.HandleException(exc);
            }
        }
        private void Redo()
        {
            try
            {
                // A later slot exists only when Cursor is at least two below Index.
                bool canRedo = this.undoHistory.Cursor < this.undoHistory.Index - 1;
                if (canRedo)
                {
                    // The two increments and the decrement inside Undo net one step forward: with
                    // Index 3 and Cursor 1, Cursor ends at 2 and slot 2 is shown.
                    this.undoHistory.Cursor++;
                    this.undoHistory.Cursor++;
                    this.Undo();
                }
                else
                {
                    // At the end of the slots, CurrentSnapshot is shown only if Undo has stored it
                    // since the last capture, and Cursor then returns to Index.
                    bool notPending = !this.isSnapshotPending;
                    if (notPending)
                    {
                        this.ShowSnapshot( this.CurrentSnapshot );
                        this.undoHistory.Cursor = this.undoHistory.Index;
                    }
                }
            }
            catch ( Exception )
            {
            }
        }
        private void MaximizeOnLoad( object sender, EventArgs e )
        {
            this.WindowState = FormWindowState.Maximized;
        }
    }
}
