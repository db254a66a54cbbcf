/*
 * Handles the main form's file drop, frame overlay, preview centering and a five-slot
 * recent-images list kept in the application settings. Dropped files and picked recent items both
 * start LoadImageThread on a new thread, and only while isLoading is false. The frame settings
 * feed RedrawFrame, which paints a border onto a transparent bitmap held by imageCanvas.
 * SaveRecentImage updates the LastBild1 to LastBild5 slots and writes a thumbnail under TempPath.
 * RefreshRecentMenu then copies the slots into ViewMenuItems and deletes thumbnails that no menu
 * entry refers to any more.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Drawing.Imaging;
using System.Threading;

namespace ImageEditor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Maps a list index to a scale value of 50 × (index + 1) for indexes 0 to 11, so index 3
        /// gives 200 and index 11 gives 600; any other index, negative ones included, falls back to
        /// 300, the same value as index 5.
        /// </summary>
        private float ScaleForIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return 50;
                case 1:
                    return 100;
                case 2:
                    return 150;
                case 3:
                    return 200;
                case 4:
                    return 250;
                case 5:
                    return 300;
                case 6:
                    return 350;
                case 7:
                    return 400;
                case 8:
                    return 450;
                case 9:
                    return 500;
                case 10:
                    return 550;
                case 11:
                    return 600;
                default:
                    return 300;
            }
        }

        /// <summary>
        /// Sets the Move effect only when the drag carries a file-drop list; for other data the
        /// effect is left unchanged, and if it stays None, Windows Forms does not raise DragDrop
        /// for it.
        /// </summary>
        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Loads only the first dropped file, on a background thread, and ignores the drop while a
        /// load is already flagged in isLoading; the true flag in LoadRequest is what sets this
        /// path apart from OpenRecentItem, which passes false.
        /// </summary>
        private void HandleDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The false argument asks for the exact FileDrop format with no automatic
                // conversion from other data formats.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                if (files[0] != "")
                {
                    if (!this.isLoading)
                    {
                        new Thread(new ParameterizedThreadStart(this.LoadImageThread)).Start(new LoadRequest(files[0], true));
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Opens the full colour dialog preset to the current frame colour, then stores a new pick
        /// both on FramePanel, which RedrawFrame reads as the pen colour, and in the settings.
        /// </summary>
        private void PickFrameColor(object sender, EventArgs e)
        {
            try
            {
                this.frameColorDialog.AllowFullOpen = true;
                this.frameColorDialog.FullOpen = true;
                this.frameColorDialog.Color = this.FramePanel.BackColor;
                if (this.frameColorDialog.ShowDialog() != DialogResult.Cancel)
                {
                    this.FramePanel.BackColor = this.frameColorDialog.Color;
                    try
                    {
                        // Stores the colour as decimal channels joined by colons, for example pure
                        // red becomes "255:0:0"; alpha is dropped, and a failed settings write is
                        // ignored so the panel colour still applies.
                        PassbildPro.Properties.Settings.Default.clRahmenFarbe = this.frameColorDialog.Color.R.ToString() + ":" + this.frameColorDialog.Color.G.ToString() + ":" + this.frameColorDialog.Color.B.ToString();
                    }
                    catch
                    {
                    }
                    this.SaveSettings();
                }
                // The overlay is redrawn and the canvas refreshed even when the dialog was
                // cancelled.
                this.RedrawFrame();
                this.imageCanvas.Refresh();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Persists the frame checkbox state and redraws at once, because RedrawFrame reads
        /// FrameCheckBox.Checked to decide whether to paint the border or clear the overlay.
        /// </summary>
        private void FrameBorderToggled(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    PassbildPro.Properties.Settings.Default.bRahmenZeichnen = this.FrameCheckBox.Checked;
                }
                catch
                {
                }
                this.SaveSettings();
                this.RedrawFrame();
                this.imageCanvas.Refresh();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Paints the frame border onto imageCanvas.Image as an overlay; nothing happens while
        /// photoBox is hidden or ImageMode is 0 or 10, and exceptions are passed to HandleError.
        /// </summary>
        private void RedrawFrame()
        {
            try
            {
                if (this.photoBox.Visible)
                {
                    if (this.ImageMode != 0 && this.ImageMode != 10)
                    {
                        // With the checkbox on and a mode other than 9 the border is drawn;
                        // otherwise, including mode 9 with the checkbox on, the overlay image is
                        // removed.
                        if (this.FrameCheckBox.Checked && this.ImageMode != 0 && this.ImageMode != 9)
                        {
                            // A zero-sized canvas is skipped, because a Bitmap cannot be created
                            // with a width or height of zero.
                            if (this.imageCanvas.Width > 0 && this.imageCanvas.Height > 0)
                            {
                                // The overlay bitmap is created on first use and recreated
                                // whenever the canvas size changes, so it always matches the
                                // canvas pixel for pixel.
                                if (this.imageCanvas.Image == null)
                                {
                                    this.imageCanvas.Image = new Bitmap(this.imageCanvas.Width, this.imageCanvas.Height);
                                }
                                else if (this.imageCanvas.Image.Width != this.imageCanvas.Width || this.imageCanvas.Image.Height != this.imageCanvas.Height)
                                {
                                    this.imageCanvas.Image = new Bitmap(this.imageCanvas.Width, this.imageCanvas.Height);
                                }
                                // Pen width scales with the longer canvas side:
                                // frameWidthUpDown.Value is in tenths, so a value of 5 on a
                                // 400×600 canvas gives 0.5 × 600 / ComputeCropScale(), which is 10
                                // if that call returns 30.
                                float penWidth = 0f;
                                if (this.imageCanvas.Width <= this.imageCanvas.Height)
                                {
                                    penWidth = (float)Math.Round((double)(this.frameWidthUpDown.Value / 10m) * (double)this.imageCanvas.Height / this.ComputeCropScale());
                                }
                                else
                                {
                                    penWidth = (float)Math.Round((double)(this.frameWidthUpDown.Value / 10m) * (double)this.imageCanvas.Width / this.ComputeCropScale());
                                }
                                // The pen draws centred on the rectangle's edge, so moving the
                                // rectangle in by half the truncated width keeps the stroke inside
                                // the bitmap; with a width of 10 the inset is 5 and a 400×600
                                // canvas gets the rectangle (5, 5, 388, 588).
                                int lineWidth = (int)penWidth;
                                int inset = lineWidth / 2;
                                Graphics graphics = Graphics.FromImage(this.imageCanvas.Image);
                                // Clearing to Transparent leaves only the border opaque, so
                                // whatever sits under the canvas shows through.
                                graphics.Clear(Color.Transparent);
                                using (Pen pen = new Pen(this.FramePanel.BackColor, penWidth))
                                {
                                    graphics.DrawRectangle(pen, new Rectangle(inset, inset, this.imageCanvas.Width - lineWidth - 2, this.imageCanvas.Height - lineWidth - 2));
                                }
                            }
                        }
                        else
                        {
                            // Setting the image to null removes the old border; the next draw then
                            // allocates a fresh bitmap.
                            this.imageCanvas.Image = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Moves focus off the control that just received it and onto focusAnchor.
        /// </summary>
        private void FocusAnchorOnEnter(object sender, EventArgs e)
        {
            this.focusAnchor.Focus();
        }

        /// <summary>
        /// Used as an event handler to take focus away, repaint the frame overlay and force the
        /// canvas to refresh at once.
        /// </summary>
        private void RefreshPreview(object sender, EventArgs e)
        {
            this.focusAnchor.Focus();
            this.RedrawFrame();
            this.imageCanvas.Refresh();
        }

        /// <summary>
        /// Calls SaveState first, then places photoBox so that its centre lines up with
        /// focusAnchor's; the canvas is hidden during the move so the intermediate position is not
        /// painted.
        /// </summary>
        private void CenterPreview(object sender, EventArgs e)
        {
            this.SaveState();
            this.imageCanvas.Visible = false;
            // The offset is minus half the size difference, minus 0.5, then rounded to even: for a
            // photoBox of 800×600 and an anchor of 20×10, X = Round(-390.5) = -390 and Y =
            // Round(-295.5) = -296.
            this.photoBox.Location = new Point((int)Math.Round((double)(((float)this.photoBox.Width - (float)this.focusAnchor.Width) / 2f * -1f - 0.5)), (int)Math.Round((double)(((float)this.photoBox.Height - (float)this.focusAnchor.Height) / 2f * -1f - 0.5)));
            // The canvas gets the negated photoBox offset, (390, 296) in the example above, so the
            // two locations cancel out.
            this.imageCanvas.Location = new Point(this.photoBox.Location.X * -1, this.photoBox.Location.Y * -1);
            this.imageCanvas.Visible = true;
            this.focusAnchor.Focus();
        }

        /// <summary>
        /// Returns true only when both dimensions are at most 5000, so 5000×3000 passes and 5001×10
        /// fails; an exception from ImageSizeReader, for example on an unreadable file, also yields
        /// false.
        /// </summary>
        private bool IsImageSizeAllowed(string path)
        {
            bool result = false;
            try
            {
                Size size = ImageSizeReader.ReadSize(path);
                if (size.Width <= 5000 && size.Height <= 5000)
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Copies the loaded image into a new Bitmap and disposes the original, because GDI+ keeps
        /// the source file locked for as long as a Bitmap loaded from that path exists.
        /// </summary>
        public static Bitmap LoadBitmapCopy(string path)
        {
            Bitmap bitmap = new Bitmap(path);
            Bitmap result = new Bitmap(bitmap);
            bitmap.Dispose();
            return result;
        }

        /// <summary>
        /// Records path at the front of the recent list and writes its thumbnail, unless the path
        /// is already in one of the five slots and its thumbnail file exists.
        /// </summary>
        private void SaveRecentImage(string path)
        {
            if (!Directory.Exists(this.TempPath))
            {
                Directory.CreateDirectory(this.TempPath);
            }
            string directoryName = Path.GetDirectoryName(path);
            string folderName = directoryName.Substring(directoryName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // The thumbnail key is the parent folder name, then "^", then the file name without
            // extension, then a fixed suffix. For example, "C:\Trips\img1.jpg" maps to TempPath +
            // "Trips^img1" + suffix. The string is concatenated directly, so TempPath must end
            // with a separator.
            string thumbnailPath = this.TempPath + folderName + "^" + Path.GetFileNameWithoutExtension(path) + "*ųɬͦ";
            // Each slot check returns early only when both the path matches and the thumbnail is
            // present; a matching path whose thumbnail is missing goes on to the insertion code
            // below.
            if (path == PassbildPro.Properties.Settings.Default.LastBild1 && File.Exists(thumbnailPath))
            {
                return;
            }
            if (path == PassbildPro.Properties.Settings.Default.LastBild2 && File.Exists(thumbnailPath))
            {
                return;
            }
            if (path == PassbildPro.Properties.Settings.Default.LastBild3 && File.Exists(thumbnailPath))
            {
                return;
            }
            if (path == PassbildPro.Properties.Settings.Default.LastBild4 && File.Exists(thumbnailPath))
            {
                return;
            }
            if (path == PassbildPro.Properties.Settings.Default.LastBild5 && File.Exists(thumbnailPath))
            {
                return;
            }
            // Removes any old thumbnail under the same key before SaveThumbnail writes a new one.
            if (File.Exists(thumbnailPath))
            {
                File.Delete(thumbnailPath);
            }
            try
            {
                // The first empty slot, checked from 1 to 5, takes the path; the stored flag keeps
                // it from being written into more than one empty slot.
                bool stored = false;
                if (PassbildPro.Properties.Settings.Default.LastBild1 == "")
                {
                    PassbildPro.Properties.Settings.Default.LastBild1 = path;
                    stored = true;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild2 == "" && !stored)
                {
                    PassbildPro.Properties.Settings.Default.LastBild2 = path;
                    stored = true;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild3 == "" && !stored)
                {
                    PassbildPro.Properties.Settings.Default.LastBild3 = path;
                    stored = true;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild4 == "" && !stored)
                {
                    PassbildPro.Properties.Settings.Default.LastBild4 = path;
                    stored = true;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild5 == "" && !stored)
                {
                    PassbildPro.Properties.Settings.Default.LastBild5 = path;
                    stored = true;
                }
                // When all five slots are full, every entry moves down one place, the entry in
                // slot 5 is discarded, and the new path goes into slot 1.
                if (!stored)
                {
                    PassbildPro.Properties.Settings.Default.LastBild5 = PassbildPro.Properties.Settings.Default.LastBild4;
                    PassbildPro.Properties.Settings.Default.LastBild4 = PassbildPro.Properties.Settings.Default.LastBild3;
                    PassbildPro.Properties.Settings.Default.LastBild3 = PassbildPro.Properties.Settings.Default.LastBild2;
                    PassbildPro.Properties.Settings.Default.LastBild2 = PassbildPro.Properties.Settings.Default.LastBild1;
                    PassbildPro.Properties.Settings.Default.LastBild1 = path;
                }
                // The thumbnail is taken from sourceImage, the image currently held by the form,
                // so it must be the image that belongs to path when this runs.
                SaveThumbnail(this.sourceImage, thumbnailPath, 70);
                this.RefreshRecentMenu();
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Copies the five recent-image slots into ViewMenuItems along with their thumbnails,
        /// clears slots whose files no longer exist, and then deletes stale thumbnails from
        /// TempPath.
        /// </summary>
        private void RefreshRecentMenu()
        {
            try
            {
                // The menu index advances for every non-empty slot, even one cleared below because
                // its file is missing; filled slots therefore map in order onto the first menu
                // items.
                int menuIndex = 0;
                // The same steps repeat for each of the five slots: an existing file sets the
                // item's text and, if a thumbnail exists, a lock-free copy of it as the item's
                // image.
                if (PassbildPro.Properties.Settings.Default.LastBild1 != "")
                {
                    try
                    {
                        if (File.Exists(PassbildPro.Properties.Settings.Default.LastBild1))
                        {
                            this.ViewMenuItems[menuIndex].Text = PassbildPro.Properties.Settings.Default.LastBild1;
                            try
                            {
                                string directoryName = Path.GetDirectoryName(this.ViewMenuItems[menuIndex].Text);
                                string folderName = directoryName.Substring(directoryName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                string thumbnailPath = this.TempPath + folderName + "^" + Path.GetFileNameWithoutExtension(PassbildPro.Properties.Settings.Default.LastBild1) + "*ųɬͦ";
                                if (File.Exists(thumbnailPath))
                                {
                                    this.ViewMenuItems[menuIndex].Image = MainForm.LoadBitmapCopy(thumbnailPath);
                                }
                                else
                                {
                                    this.ViewMenuItems[menuIndex].Image = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // A file that no longer exists empties its slot and removes the item's
                            // image, but the item keeps its old text.
                            PassbildPro.Properties.Settings.Default.LastBild1 = "";
                            this.ViewMenuItems[menuIndex].Image = null;
                        }
                    }
                    catch
                    {
                    }
                    menuIndex++;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild2 != "")
                {
                    try
                    {
                        if (File.Exists(PassbildPro.Properties.Settings.Default.LastBild2))
                        {
                            this.ViewMenuItems[menuIndex].Text = PassbildPro.Properties.Settings.Default.LastBild2;
                            try
                            {
                                string directoryName = Path.GetDirectoryName(this.ViewMenuItems[menuIndex].Text);
                                string folderName = directoryName.Substring(directoryName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                string thumbnailPath = this.TempPath + folderName + "^" + Path.GetFileNameWithoutExtension(PassbildPro.Properties.Settings.Default.LastBild2) + "*ųɬͦ";
                                if (File.Exists(thumbnailPath))
                                {
                                    this.ViewMenuItems[menuIndex].Image = MainForm.LoadBitmapCopy(thumbnailPath);
                                }
                                else
                                {
                                    this.ViewMenuItems[menuIndex].Image = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            PassbildPro.Properties.Settings.Default.LastBild2 = "";
                            this.ViewMenuItems[menuIndex].Image = null;
                        }
                    }
                    catch
                    {
                    }
                    menuIndex++;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild3 != "")
                {
                    try
                    {
                        if (File.Exists(PassbildPro.Properties.Settings.Default.LastBild3))
                        {
                            this.ViewMenuItems[menuIndex].Text = PassbildPro.Properties.Settings.Default.LastBild3;
                            try
                            {
                                string directoryName = Path.GetDirectoryName(this.ViewMenuItems[menuIndex].Text);
                                string folderName = directoryName.Substring(directoryName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                string thumbnailPath = this.TempPath + folderName + "^" + Path.GetFileNameWithoutExtension(PassbildPro.Properties.Settings.Default.LastBild3) + "*ųɬͦ";
                                if (File.Exists(thumbnailPath))
                                {
                                    this.ViewMenuItems[menuIndex].Image = MainForm.LoadBitmapCopy(thumbnailPath);
                                }
                                else
                                {
                                    this.ViewMenuItems[menuIndex].Image = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            PassbildPro.Properties.Settings.Default.LastBild3 = "";
                            this.ViewMenuItems[menuIndex].Image = null;
                        }
                    }
                    catch
                    {
                    }
                    menuIndex++;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild4 != "")
                {
                    try
                    {
                        if (File.Exists(PassbildPro.Properties.Settings.Default.LastBild4))
                        {
                            this.ViewMenuItems[menuIndex].Text = PassbildPro.Properties.Settings.Default.LastBild4;
                            try
                            {
                                string directoryName = Path.GetDirectoryName(this.ViewMenuItems[menuIndex].Text);
                                string folderName = directoryName.Substring(directoryName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                string thumbnailPath = this.TempPath + folderName + "^" + Path.GetFileNameWithoutExtension(PassbildPro.Properties.Settings.Default.LastBild4) + "*ųɬͦ";
                                if (File.Exists(thumbnailPath))
                                {
                                    this.ViewMenuItems[menuIndex].Image = MainForm.LoadBitmapCopy(thumbnailPath);
                                }
                                else
                                {
                                    this.ViewMenuItems[menuIndex].Image = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            PassbildPro.Properties.Settings.Default.LastBild4 = "";
                            this.ViewMenuItems[menuIndex].Image = null;
                        }
                    }
                    catch
                    {
                    }
                    menuIndex++;
                }
                if (PassbildPro.Properties.Settings.Default.LastBild5 != "")
                {
                    try
                    {
                        if (File.Exists(PassbildPro.Properties.Settings.Default.LastBild5))
                        {
                            this.ViewMenuItems[menuIndex].Text = PassbildPro.Properties.Settings.Default.LastBild5;
                            try
                            {
                                string directoryName = Path.GetDirectoryName(this.ViewMenuItems[menuIndex].Text);
                                string folderName = directoryName.Substring(directoryName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                string thumbnailPath = this.TempPath + folderName + "^" + Path.GetFileNameWithoutExtension(PassbildPro.Properties.Settings.Default.LastBild5) + "*ųɬͦ";
                                if (File.Exists(thumbnailPath))
                                {
                                    this.ViewMenuItems[menuIndex].Image = MainForm.LoadBitmapCopy(thumbnailPath);
                                }
                                else
                                {
                                    this.ViewMenuItems[menuIndex].Image = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            PassbildPro.Properties.Settings.Default.LastBild5 = "";
                            this.ViewMenuItems[menuIndex].Image = null;
                        }
                    }
                    catch
                    {
                    }
                    menuIndex++;
                }
                // Every file under TempPath, in subfolders as well, is compared with the
                // folder^name key built from the text of each of the first five menu items, and
                // files that match none of them are deleted.
                if (Directory.Exists(this.TempPath))
                {
                    List<string> list = this.ListImageFiles(this.TempPath, true);
                    foreach (string current in list)
                    {
                        bool listed = false;
                        string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(current);
                        string entryName = "";
                        // Errors from a menu item, such as text with no directory part, are caught
                        // so that the loop simply moves on to the next item.
                        for (int i = 0; i < 5; i++)
                        {
                            try
                            {
                                entryName = Path.GetFileNameWithoutExtension(this.ViewMenuItems[i].Text);
                                string directoryName = Path.GetDirectoryName(this.ViewMenuItems[i].Text);
                                string folderName = directoryName.Substring(directoryName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                entryName = folderName + "^" + entryName;
                                if (fileNameWithoutExtension.Equals(entryName))
                                {
                                    listed = true;
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // A file that cannot be deleted, for example one still in use, is left in
                        // place silently.
                        if (!listed)
                        {
                            try
                            {
                                File.Delete(current);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Despite its name, collects every file path in directory with no filter on type, and,
        /// when recursive is true, appends each subdirectory's files after the top-level ones,
        /// depth first.
        /// </summary>
        public List<string> ListImageFiles(string directory, bool recursive)
        {
            List<string> result;
            try
            {
                List<string> list = new List<string>();
                string[] files = Directory.GetFiles(directory);
                string[] directories = Directory.GetDirectories(directory);
                int i = 0;
                while (i < files.Length)
                {
                    list.Add(files[i].ToString());
                    i++;
                }
                if (recursive)
                {
                    for (i = 0; i < directories.Length; i++)
                    {
                        list.AddRange(this.ListImageFiles(directories[i], recursive));
                    }
                }
                result = list;
            }
            catch (Exception ex)
            {
                // Any failure, such as a directory that cannot be read, goes to the caller, so a
                // single bad subfolder aborts the whole listing.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// The clicked menu item's text is used as the file path; an empty or missing file is
        /// ignored, as is a click while isLoading is set.
        /// </summary>
        private void OpenRecentItem(object sender, EventArgs e)
        {
            try
            {
                string path = ((ToolStripMenuItem)sender).Text;
                if (path != "")
                {
                    if (File.Exists(path))
                    {
                        if (!this.isLoading)
                        {
                            new Thread(new ParameterizedThreadStart(this.LoadImageThread)).Start(new LoadRequest(path, false));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }

        /// <summary>
        /// Handler with an empty body; attaching it to an event makes that event do nothing.
        /// </summary>
        private void DoNothing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches output to single mode by showing the six mode panels, highlighting the single
        /// button, storing output type 0 and calling LoadLayout with 99 first and the current
        /// ImageMode second.
        /// </summary>
        private void SwitchToSingleMode(object sender, EventArgs e)
        {
            try
            {
                // State is saved only while the photo is visible and isBusy is not set.
                if (this.photoBox.Visible)
                {
                    if (!this.isBusy)
                    {
                        this.SaveState();
                    }
                }
                this.modeLabel.Visible = false;
                try
                {
                    // A failed settings write is ignored here, while SwitchToGridMode writes its
                    // value outside any inner try.
                    PassbildPro.Properties.Settings.Default.Ausgabeart = 0;
                }
                catch
                {
                }
                this.singleModeButton.BackColor = Color.LimeGreen;
                this.gridModeButton.BackColor = SystemColors.AppWorkspace;
                this.modePanelF.Visible = true;
                this.modePanelE.Visible = true;
                this.modePanelD.Visible = true;
                this.modePanelC.Visible = true;
                this.modePanelB.Visible = true;
                this.modePanelA.Visible = true;
                // SwitchToGridMode passes the same two arguments in the opposite order.
                this.LoadLayout(99, this.ImageMode);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
            // UpdateCaptionHeight runs after the try block, so it runs even when an earlier step
            // failed.
            this.UpdateCaptionHeight();
        }

        /// <summary>
        /// Mirror of SwitchToSingleMode: shows modeLabel, hides the six mode panels, highlights the
        /// grid button, calls LoadLayout(ImageMode, 99) and stores output type 1.
        /// </summary>
        private void SwitchToGridMode(object sender, EventArgs e)
        {
            try
            {
                if (this.photoBox.Visible)
                {
                    if (!this.isBusy)
                    {
                        this.SaveState();
                    }
                }
                this.modeLabel.Visible = true;
                this.gridModeButton.BackColor = Color.LimeGreen;
                this.singleModeButton.BackColor = SystemColors.AppWorkspace;
                this.modePanelF.Visible = false;
                this.modePanelE.Visible = false;
                this.modePanelD.Visible = false;
                this.modePanelC.Visible = false;
                this.modePanelB.Visible = false;
                this.modePanelA.Visible = false;
                this.LoadLayout(this.ImageMode, 99);
                // Written last, so if an earlier step throws, the stored output type stays
                // unchanged.
                PassbildPro.Properties.Settings.Default.Ausgabeart = 1;
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
            this.UpdateCaptionHeight();
        }

        /// <summary>
        /// Reads the image's property items into exifItems and License.bia, then disposes the
        /// temporary bitmap; any failure is ignored and leaves both fields as they were.
        /// </summary>
        private void LoadMetadata(string path)
        {
            try
            {
                Bitmap bitmap = new Bitmap(path);
                this.exifItems = bitmap.PropertyItems;
                this.License.bia = this.exifItems;
                bitmap.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the path overload, this one does not dispose the bitmap, so the caller keeps
        /// ownership of it.
        /// </summary>
        private void LoadMetadata(Bitmap bitmap)
        {
            try
            {
                this.exifItems = bitmap.PropertyItems;
                this.License.bia = this.exifItems;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true when the image's Software property contains a fixed vendor string, and
        /// false when there is no match or the file cannot be read.
        /// </summary>
        private bool ContainsMarkerProperty(string path)
        {
            bool result = false;
            try
            {
                Bitmap bitmap = new Bitmap(path);
                PropertyItem[] propertyItems = bitmap.PropertyItems;
                for (int i = 0; i < propertyItems.Length; i++)
                {
                    PropertyItem propertyItem = propertyItems[i];
                    // Tag 305 (0x0131) is the TIFF/EXIF Software field, which holds the name of
                    // the program that wrote the file.
                    if (propertyItem.Id == 305)
                    {
                        // The value is decoded as UTF-8 over its full stored length, so a trailing
                        // terminator byte is kept, which does not affect the Contains test.
                        string software = Encoding.UTF8.GetString(bitmap.PropertyItems[i].Value, 0, bitmap.PropertyItems[i].Len);
                        if (software.Contains("SilverFast"))
                        {
                            result = true;
                            break;
                        }
                    }
                }
                bitmap.Dispose();
                return result;
            }
            catch (Exception)
            {
                // Any failure, whether loading the file or reading a property, counts as no match.
                return false;
            }
        }
    }
}
