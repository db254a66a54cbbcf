/*
 * Keeps a five-entry list of recently opened image paths in Settings.Default, with a cached
 * thumbnail per entry, and holds menu and button handlers for the main editor form. RememberImage
 * puts a path into LastBild1 to LastBild5 and writes its thumbnail, then calls RestoreThumbnails,
 * which copies the surviving paths and thumbnails into thumbnailSlots and deletes each cached file
 * that no slot matches. The cache name for an image is built the same way in both methods and in
 * the sweep, from the parent folder name, a decoded separator, the base name and a decoded suffix,
 * so all three places must change together. The remaining methods switch display modes, push undo
 * history, read and filter image property items, open an image for print preview with a correction
 * factor, and store mask and correction choices in the settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using PassbildPro;
using PassbildPro.Properties;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Records imagePath as the newest recent entry unless it is already listed with a cached
        /// thumbnail; otherwise it fills the first free LastBild slot or shifts the list down,
        /// saves a thumbnail of sourceImage and refreshes the slots. The checked block only guards
        /// the "+ 1" in the Substring call.
        /// </summary>
        private void RememberImage(string imagePath)
        {
            checked
            {
                // The cache folder is created on demand so that the File.Exists, File.Delete and
                // SaveThumbnail calls below have a target directory.
                bool flag = !Directory.Exists(cacheFolder);
                if (flag)
                {
                    Directory.CreateDirectory(cacheFolder);
                }

                string directoryName = Path.GetDirectoryName(imagePath);
                // LastIndexOf returns -1 when there is no backslash, and the +1 then yields index
                // 0, so the whole directory string is used. A root path makes GetDirectoryName
                // return null, and this line throws outside the try block, so the exception
                // reaches the caller.
                string text = directoryName.Substring(directoryName.LastIndexOf('\\') + 1);
                // The cache key joins the parent folder name and the base name, so the same file
                // name in two folders with the same name maps to one thumbnail. Example:
                // C:\Pics\Trip\img01.jpg gives cacheFolder + "Trip" + separator + "img01" +
                // suffix. Because cacheFolder is joined by plain concatenation, it must already
                // end with a path separator for the file to land inside it.
                string text2 = cacheFolder + text + StringDecoder.bzq("^") + Path.GetFileNameWithoutExtension(imagePath) + StringDecoder.bzq("*\u0173\u026c\u0366");
                // These five checks return early only when the path is already listed and its
                // thumbnail exists, so a listed image keeps its position and is not moved to the
                // front. A listed path whose thumbnail is missing goes on as a new entry and can
                // then occupy two slots.
                bool flag2 = imagePath == Settings.Default.LastBild1;
                if (flag2)
                {
                    bool flag3 = File.Exists(text2);
                    if (flag3)
                    {
                        return;
                    }
                }

                bool flag4 = imagePath == Settings.Default.LastBild2;
                if (flag4)
                {
                    bool flag5 = File.Exists(text2);
                    if (flag5)
                    {
                        return;
                    }
                }

                bool flag6 = imagePath == Settings.Default.LastBild3;
                if (flag6)
                {
                    bool flag7 = File.Exists(text2);
                    if (flag7)
                    {
                        return;
                    }
                }

                bool flag8 = imagePath == Settings.Default.LastBild4;
                if (flag8)
                {
                    bool flag9 = File.Exists(text2);
                    if (flag9)
                    {
                        return;
                    }
                }

                bool flag10 = imagePath == Settings.Default.LastBild5;
                if (flag10)
                {
                    bool flag11 = File.Exists(text2);
                    if (flag11)
                    {
                        return;
                    }
                }

                // A thumbnail left over for a path that is not listed is removed first, so
                // SaveThumbnail writes a fresh image rather than meeting an existing file.
                bool flag12 = File.Exists(text2);
                if (flag12)
                {
                    File.Delete(text2);
                }

                try
                {
                    // flag13 marks that a slot took the path, so only the first slot equal to the
                    // sentinel from StringDecoder.bzq is filled. That sentinel is the same value
                    // RestoreThumbnails writes when an entry's file has vanished.
                    bool flag13 = false;
                    bool flag14 = Settings.Default.LastBild1 == StringDecoder.bzq("");
                    if (flag14)
                    {
                        Settings.Default.LastBild1 = imagePath;
                        flag13 = true;
                    }

                    bool flag15 = Settings.Default.LastBild2 == StringDecoder.bzq("") && !flag13;
                    if (flag15)
                    {
                        Settings.Default.LastBild2 = imagePath;
                        flag13 = true;
                    }

                    bool flag16 = Settings.Default.LastBild3 == StringDecoder.bzq("") && !flag13;
                    if (flag16)
                    {
                        Settings.Default.LastBild3 = imagePath;
                        flag13 = true;
                    }

                    bool flag17 = Settings.Default.LastBild4 == StringDecoder.bzq("") && !flag13;
                    if (flag17)
                    {
                        Settings.Default.LastBild4 = imagePath;
                        flag13 = true;
                    }

                    bool flag18 = Settings.Default.LastBild5 == StringDecoder.bzq("") && !flag13;
                    if (flag18)
                    {
                        Settings.Default.LastBild5 = imagePath;
                        flag13 = true;
                    }

                    // With all five slots taken, the list shifts down one place and the oldest
                    // entry falls off the end. Example: A,B,C,D,E plus new X becomes X,A,B,C,D.
                    // E's thumbnail is then deleted by the sweep in RestoreThumbnails, because no
                    // slot matches it any more.
                    bool flag19 = !flag13;
                    if (flag19)
                    {
                        Settings.Default.LastBild5 = Settings.Default.LastBild4;
                        Settings.Default.LastBild4 = Settings.Default.LastBild3;
                        Settings.Default.LastBild3 = Settings.Default.LastBild2;
                        Settings.Default.LastBild2 = Settings.Default.LastBild1;
                        Settings.Default.LastBild1 = imagePath;
                    }

                    // The thumbnail is taken from the current sourceImage, not from the file at
                    // imagePath, so this method must run while the image being remembered is the
                    // one loaded. The cast to Bitmap throws if sourceImage is another Image type,
                    // and HandleError receives it after the settings have already changed.
                    this.SaveThumbnail((Bitmap)this.sourceImage, text2, 70);
                    this.RestoreThumbnails();
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                }
            }
        }


        /// <summary>
        /// Copies the recent-image settings into thumbnailSlots in order and loads each cached
        /// thumbnail. An entry whose file no longer exists is reset to the sentinel. The method
        /// then deletes every file in the cache folder that matches none of the first five slots.
        /// Errors outside the per-entry blocks go to HandleError.
        /// </summary>
        private void RestoreThumbnails()
        {
            try
            {
                checked
                {
                    // num is the next slot index. It advances only for settings that are not the
                    // sentinel, so set entries pack toward slot 0. Example: if LastBild1 is the
                    // sentinel and LastBild2 is set, LastBild2 fills slot 0. It also advances for
                    // an entry whose file is gone, so that slot's image is cleared but its Text
                    // keeps whatever it held before.
                    int num = 0;
                    bool flag = Settings.Default.LastBild1 != StringDecoder.bzq("");
                    if (flag)
                    {
                        try
                        {
                            bool flag2 = File.Exists(Settings.Default.LastBild1);
                            if (flag2)
                            {
                                // The slot's Text holds the full path. OpenRecentImage reads it
                                // back from the sender, and the sweep below rebuilds each cache
                                // key from it.
                                this.thumbnailSlots[num].Text = Settings.Default.LastBild1;
                                try
                                {
                                    string directoryName = Path.GetDirectoryName(this.thumbnailSlots[num].Text);
                                    string text = directoryName.Substring(directoryName.LastIndexOf('\\') + 1);
                                    string text2 = cacheFolder + text + StringDecoder.bzq("^") + Path.GetFileNameWithoutExtension(Settings.Default.LastBild1) + StringDecoder.bzq("*\u0173\u026c\u0366");
                                    bool flag3 = File.Exists(text2);
                                    if (flag3)
                                    {
                                        // When the thumbnail file is missing, the slot's image is
                                        // cleared rather than left showing an older picture. A
                                        // failure while loading is swallowed by the empty catch,
                                        // and the slot keeps its previous image.
                                        this.thumbnailSlots[num].Image = this.LoadBitmapFromFile(text2);
                                    }
                                    else
                                    {
                                        this.thumbnailSlots[num].Image = null;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // A recent entry whose source file has been deleted or moved is
                                // dropped from the settings here. Its cached thumbnail is then
                                // removed by the sweep at the end of this method.
                                Settings.Default.LastBild1 = StringDecoder.bzq("");
                                this.thumbnailSlots[num].Image = null;
                            }
                        }
                        catch
                        {
                        }
                        // This increment sits after the try, so a swallowed exception in this
                        // entry still uses up a slot index.
                        num++;
                    }

                    // The second to fifth entries repeat the first entry's logic. Any change to
                    // the cache name or the slot rules must be made in all five blocks and in the
                    // sweep below.
                    bool flag4 = Settings.Default.LastBild2 != StringDecoder.bzq("");
                    if (flag4)
                    {
                        try
                        {
                            bool flag5 = File.Exists(Settings.Default.LastBild2);
                            if (flag5)
                            {
                                this.thumbnailSlots[num].Text = Settings.Default.LastBild2;
                                try
                                {
                                    string directoryName2 = Path.GetDirectoryName(this.thumbnailSlots[num].Text);
                                    string text3 = directoryName2.Substring(directoryName2.LastIndexOf('\\') + 1);
                                    string text4 = cacheFolder + text3 + StringDecoder.bzq("^") + Path.GetFileNameWithoutExtension(Settings.Default.LastBild2) + StringDecoder.bzq("*\u0173\u026c\u0366");
                                    bool flag6 = File.Exists(text4);
                                    if (flag6)
                                    {
                                        this.thumbnailSlots[num].Image = this.LoadBitmapFromFile(text4);
                                    }
                                    else
                                    {
                                        this.thumbnailSlots[num].Image = null;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                Settings.Default.LastBild2 = StringDecoder.bzq("");
                                this.thumbnailSlots[num].Image = null;
                            }
                        }
                        catch
                        {
                        }
                        num++;
                    }

                    bool flag7 = Settings.Default.LastBild3 != StringDecoder.bzq("");
                    if (flag7)
                    {
                        try
                        {
                            bool flag8 = File.Exists(Settings.Default.LastBild3);
                            if (flag8)
                            {
                                this.thumbnailSlots[num].Text = Settings.Default.LastBild3;
                                try
                                {
                                    string directoryName3 = Path.GetDirectoryName(this.thumbnailSlots[num].Text);
                                    string text5 = directoryName3.Substring(directoryName3.LastIndexOf('\\') + 1);
                                    string text6 = cacheFolder + text5 + StringDecoder.bzq("^") + Path.GetFileNameWithoutExtension(Settings.Default.LastBild3) + StringDecoder.bzq("*\u0173\u026c\u0366");
                                    bool flag9 = File.Exists(text6);
                                    if (flag9)
                                    {
                                        this.thumbnailSlots[num].Image = this.LoadBitmapFromFile(text6);
                                    }
                                    else
                                    {
                                        this.thumbnailSlots[num].Image = null;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                Settings.Default.LastBild3 = StringDecoder.bzq("");
                                this.thumbnailSlots[num].Image = null;
                            }
                        }
                        catch
                        {
                        }
                        num++;
                    }

                    bool flag10 = Settings.Default.LastBild4 != StringDecoder.bzq("");
                    if (flag10)
                    {
                        try
                        {
                            bool flag11 = File.Exists(Settings.Default.LastBild4);
                            if (flag11)
                            {
                                this.thumbnailSlots[num].Text = Settings.Default.LastBild4;
                                try
                                {
                                    string directoryName4 = Path.GetDirectoryName(this.thumbnailSlots[num].Text);
                                    string text7 = directoryName4.Substring(directoryName4.LastIndexOf('\\') + 1);
                                    string text8 = cacheFolder + text7 + StringDecoder.bzq("^") + Path.GetFileNameWithoutExtension(Settings.Default.LastBild4) + StringDecoder.bzq("*\u0173\u026c\u0366");
                                    bool flag12 = File.Exists(text8);
                                    if (flag12)
                                    {
                                        this.thumbnailSlots[num].Image = this.LoadBitmapFromFile(text8);
                                    }
                                    else
                                    {
                                        this.thumbnailSlots[num].Image = null;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                Settings.Default.LastBild4 = StringDecoder.bzq("");
                                this.thumbnailSlots[num].Image = null;
                            }
                        }
                        catch
                        {
                        }
                        num++;
                    }

                    bool flag13 = Settings.Default.LastBild5 != StringDecoder.bzq("");
                    if (flag13)
                    {
                        try
                        {
                            bool flag14 = File.Exists(Settings.Default.LastBild5);
                            if (flag14)
                            {
                                this.thumbnailSlots[num].Text = Settings.Default.LastBild5;
                                try
                                {
                                    string directoryName5 = Path.GetDirectoryName(this.thumbnailSlots[num].Text);
                                    string text9 = directoryName5.Substring(directoryName5.LastIndexOf('\\') + 1);
                                    string text10 = cacheFolder + text9 + StringDecoder.bzq("^") + Path.GetFileNameWithoutExtension(Settings.Default.LastBild5) + StringDecoder.bzq("*\u0173\u026c\u0366");
                                    bool flag15 = File.Exists(text10);
                                    if (flag15)
                                    {
                                        this.thumbnailSlots[num].Image = this.LoadBitmapFromFile(text10);
                                    }
                                    else
                                    {
                                        this.thumbnailSlots[num].Image = null;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                Settings.Default.LastBild5 = StringDecoder.bzq("");
                                this.thumbnailSlots[num].Image = null;
                            }
                        }
                        catch
                        {
                        }
                        num++;
                    }

                    bool flag16 = Directory.Exists(cacheFolder);
                    if (flag16)
                    {
                        // Every file below the cache folder, subfolders included, is a candidate
                        // for deletion. A file survives only when its name without extension
                        // equals the key rebuilt from one of the slot Texts.
                        List<string> list = this.GetFilesRecursive(cacheFolder, true);
                        List<string>.Enumerator enumerator = list.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            string text11 = enumerator.Current;
                            bool flag17 = false;
                            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(text11);
                            string text12 = StringDecoder.bzq("");
                            // This assumes at least five thumbnailSlots. A bad index, or a slot
                            // Text without a directory, throws inside the try, and the loop moves
                            // on to the next slot.
                            for (int i = 0; i < 5; i++)
                            {
                                try
                                {
                                    text12 = Path.GetFileNameWithoutExtension(this.thumbnailSlots[i].Text);
                                    string directoryName6 = Path.GetDirectoryName(this.thumbnailSlots[i].Text);
                                    string text13 = directoryName6.Substring(directoryName6.LastIndexOf('\\') + 1);
                                    // Only the folder name, separator and base name are rebuilt
                                    // here, without the suffix. The match therefore relies on
                                    // Path.GetFileNameWithoutExtension stripping the cache file's
                                    // suffix back to exactly this key.
                                    text12 = text13 + StringDecoder.bzq("^") + text12;
                                    bool flag18 = fileNameWithoutExtension.Equals(text12);
                                    if (flag18)
                                    {
                                        flag17 = true;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }

                            bool flag19 = !flag17;
                            if (flag19)
                            {
                                try
                                {
                                    // Deletion failures, such as a file still open, are ignored,
                                    // and the file is tried again on the next call.
                                    File.Delete(text11);
                                }
                                catch
                                {
                                }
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
        /// Returns the paths of all files in folder. With recursive set, it then adds the files of
        /// each subfolder, depth first, each folder's own files before those of its subfolders. A
        /// missing or unreadable folder throws from Directory.GetFiles or GetDirectories, and the
        /// catch rethrows that same exception object, so the caller gets nothing partial.
        /// </summary>
        public List<string> GetFilesRecursive(string folder, bool recursive)
        {
            List<string> list = new List<string>();
            try
            {
                checked
                {
                    string[] files = Directory.GetFiles(folder);
                    string[] directories = Directory.GetDirectories(folder);
                    for (int i = 0; i < files.Length; i++)
                    {
                        list.Add(files[i].ToString());
                    }

                    bool flag = recursive;
                    if (flag)
                    {
                        for (int j = 0; j < directories.Length; j++)
                        {
                            list.AddRange(this.GetFilesRecursive(directories[j], recursive));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }


        /// <summary>
        /// Opens the path held in the clicked item's Text on a new thread running
        /// RunLoadImageThread. Nothing happens when the text is the sentinel, the file is gone or
        /// isBusy is set. A sender that is not a ToolStripMenuItem throws InvalidCastException,
        /// which goes to HandleError.
        /// </summary>
        private void OpenRecentImage(object sender, EventArgs e)
        {
            try
            {
                string text = ((ToolStripMenuItem)sender).Text;
                bool flag = text != StringDecoder.bzq("");
                if (flag)
                {
                    bool flag2 = File.Exists(text);
                    if (flag2)
                    {
                        bool flag3 = !this.isBusy;
                        if (flag3)
                        {
                            ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(this.RunLoadImageThread);
                            Thread thread = new Thread(parameterizedThreadStart);
                            // The thread is started without a name or a background flag, so it is
                            // a foreground thread and can keep the process alive until the load
                            // finishes.
                            thread.Start(new MainForm2.ImageLoadArgs(text, false));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
        }


        private void OnPlaceholderClick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Switches to the first display mode: it marks firstModeBox green, shows the six panels,
        /// stores Ausgabeart 0 and calls ApplyLayout with 99 first and imageMode second.
        /// ShowEditMode passes these two arguments in the opposite order.
        /// </summary>
        private void ShowPreviewMode(object sender, EventArgs e)
        {
            try
            {
                // History is pushed only when an image is showing and the call is not part of
                // restoring a state, so restoring an undo step does not add a new entry.
                bool flag = this.previewBox.Visible && !this.isRestoringState;
                if (flag)
                {
                    this.PushHistory();
                }

                this.hintLabel.Visible = false;
                try
                {
                    Settings.Default.Ausgabeart = 0;
                }
                catch
                {
                }

                this.firstModeBox.BackColor = Color.LimeGreen;
                this.secondModeBox.BackColor = SystemColors.AppWorkspace;
                this.sheetPanel.Visible = true;
                this.sidePanel.Visible = true;
                this.gridPanel.Visible = true;
                this.framePanel.Visible = true;
                this.toolPanel.Visible = true;
                this.mainPanel.Visible = true;
                this.ApplyLayout(99, this.imageMode);
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
            // UpdateSlotPanel sits outside the try, so it runs even when a step above failed and
            // HandleError reported it.
            this.UpdateSlotPanel();
        }


        /// <summary>
        /// Switches to the second display mode, the mirror of ShowPreviewMode: it shows hintLabel,
        /// marks secondModeBox green, hides the six panels and stores Ausgabeart 1.
        /// </summary>
        private void ShowEditMode(object sender, EventArgs e)
        {
            try
            {
                bool flag = this.previewBox.Visible && !this.isRestoringState;
                if (flag)
                {
                    this.PushHistory();
                }

                this.hintLabel.Visible = true;
                this.secondModeBox.BackColor = Color.LimeGreen;
                this.firstModeBox.BackColor = SystemColors.AppWorkspace;
                this.sheetPanel.Visible = false;
                this.sidePanel.Visible = false;
                this.gridPanel.Visible = false;
                this.framePanel.Visible = false;
                this.toolPanel.Visible = false;
                this.mainPanel.Visible = false;
                this.ApplyLayout(this.imageMode, 99);
                // Unlike ShowPreviewMode, this settings write has no try of its own. A failure
                // here reaches HandleError after the layout has already changed.
                Settings.Default.Ausgabeart = 1;
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
            }
            this.UpdateSlotPanel();
        }


        /// <summary>
        /// Reads the property items of the file at path into exifItems and imageOptions.box, then
        /// releases the file by disposing the bitmap. On any failure both fields keep their
        /// previous values.
        /// </summary>
        private void LoadPropertyItems(string path)
        {
            try
            {
                Bitmap bitmap = new Bitmap(path);
                this.exifItems = bitmap.PropertyItems;
                this.imageOptions.box = this.exifItems;
                bitmap.Dispose();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// The same as the path overload, but the caller keeps ownership of image, so it is not
        /// disposed here.
        /// </summary>
        private void LoadPropertyItems(Bitmap image)
        {
            try
            {
                this.exifItems = image.PropertyItems;
                this.imageOptions.box = this.exifItems;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Returns true when the file has a property item with Id 305 whose bytes, read as UTF-8 up
        /// to Len, contain the decoded marker string. It returns false when no such item exists or
        /// when anything throws, including an unreadable file.
        /// </summary>
        private bool ContainsMaskTag(string path)
        {
            bool result = false;
            try
            {
                Bitmap bitmap = new Bitmap(path);
                checked
                {
                    int num = 0;
                    // PropertyItems is read through the getter on each pass, and the loop stops at
                    // the first matching item.
                    while (num < bitmap.PropertyItems.Length)
                    {
                        bool flag = bitmap.PropertyItems[num].Id == 305;
                        if (flag)
                        {
                            string @string = Encoding.UTF8.GetString(bitmap.PropertyItems[num].Value, 0, bitmap.PropertyItems[num].Len);
                            bool flag2 = @string.Contains(StringDecoder.bzq(""));
                            if (flag2)
                            {
                                result = true;
                                break;
                            }
                        }
                        num++;
                    }
                    bitmap.Dispose();
                    return result;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Writes a filtered set of the items held in exifItems onto image and returns the same
        /// image instance. Id 305 gets a replacement value, the four listed Ids are written as they
        /// are, and other Ids are copied only outside the excluded ranges. If exifItems is null or
        /// a write throws, the exception is swallowed and image is returned with the items written
        /// so far.
        /// </summary>
        public Bitmap StripMetadata(Bitmap image)
        {
            try
            {
                PropertyItem[] array = this.exifItems;
                checked
                {
                    int i = 0;
                    while (i < array.Length)
                    {
                        PropertyItem propertyItem = array[i];
                        bool flag = propertyItem.Id == 305;
                        if (flag)
                        {
                            Encoding aSCII = Encoding.ASCII;
                            string text = StringDecoder.bzq("");
                            // Len is set from the character count, which matches the byte count
                            // because Encoding.ASCII writes one byte per character. PropertyItem
                            // is a reference type, so this edit also changes the entry stored in
                            // exifItems for later calls.
                            propertyItem.Len = text.Length;
                            propertyItem.Value = aSCII.GetBytes(text);
                            image.SetPropertyItem(propertyItem);
                        }

                        // These four Ids lie inside 250 to 600, so the general filter below
                        // excludes them, and only this check writes them.
                        bool flag2 = propertyItem.Id == 270 || propertyItem.Id == 271 || propertyItem.Id == 272 || propertyItem.Id == 315;
                        if (flag2)
                        {
                            image.SetPropertyItem(propertyItem);
                        }

                        // An item is copied only when its Id is outside 250 to 600, outside 34000
                        // to 35000 and not one of the other listed values. Example: Id 700 is
                        // copied, while Id 300 and Id 34500 are not. Id 305 is excluded here
                        // because its edited form was already written above.
                        bool flag3 = !((propertyItem.Id >= 250 && propertyItem.Id <= 600) || propertyItem.Id == 40960 || propertyItem.Id == 40961 || propertyItem.Id == 37121 || propertyItem.Id == 37122 || propertyItem.Id == 40962 || propertyItem.Id == 40963 || propertyItem.Id == 40964 || propertyItem.Id == 34665 || propertyItem.Id == 34853 || propertyItem.Id == 305 || (propertyItem.Id >= 34000 && propertyItem.Id <= 35000));
                        if (flag3)
                        {
                            image.SetPropertyItem(propertyItem);
                        }
                        i++;
                    }
                }
            }
            catch (Exception)
            {
            }
            return image;
        }


        /// <summary>
        /// Flips the sharpen menu check, stores it in bSharpen and saves the settings. The check
        /// mark changes even if the settings write fails.
        /// </summary>
        private void ToggleSharpen(object sender, EventArgs e)
        {
            this.sharpenMenuItem.Checked = !this.sharpenMenuItem.Checked;
            try
            {
                Settings.Default.bSharpen = this.sharpenMenuItem.Checked;
            }
            catch
            {
            }
            this.SaveSettings();
        }


        /// <summary>
        /// Lets the user pick an image and remembers its folder in LadePfad. It then gives the
        /// print preview two copies: one with its resolution adjusted by correctionFactor, and a
        /// resampled copy at 150 DPI. Afterwards it shows the preview modally, or calls azd when
        /// bDruckvorschauausblenden is set. Any failure resets the cursor, shows a message box and
        /// clears previewBox.
        /// </summary>
        private void OpenImageDialog()
        {
            try
            {
                try
                {
                    this.openFileDialog.InitialDirectory = Settings.Default.LadePfad;
                }
                catch
                {
                }

                this.openFileDialog.FileName = StringDecoder.bzq("");
                bool flag = this.openFileDialog.ShowDialog() == DialogResult.OK;
                if (flag)
                {
                    this.Focus();
                    this.Cursor = Cursors.WaitCursor;
                    if (this.openFileDialog.FileName != null)
                    {
                        Settings.Default.LadePfad = Path.GetDirectoryName(this.openFileDialog.FileName);
                    }

                    Bitmap bitmap = (Bitmap)Image.FromFile(this.openFileDialog.FileName);
                    // num is the image width in centimetres at its stored resolution. num2 adds
                    // correctionFactor percent of it. Example: 1200 px at 300 DPI is 4 in, or
                    // 10.16 cm. A factor of 5 adds 0.508 cm.
                    double num = bitmap.Width / bitmap.HorizontalResolution * 2.54;
                    double num2 = num * (this.correctionFactor / 100.0);
                    string text;
                    // Both signs build the label the same way, from a decoded prefix, the factor
                    // and a decoded suffix. A zero factor uses the decoded value alone.
                    if (this.correctionFactor != 0.0)
                    {
                        bool flag2 = this.correctionFactor > 0.0;
                        if (flag2)
                        {
                            string text2 = StringDecoder.bzq("");
                            double num3 = this.correctionFactor;
                            text = text2 + num3.ToString() + StringDecoder.bzq("'\u0128");
                        }
                        else
                        {
                            string text2 = StringDecoder.bzq("");
                            double num3 = this.correctionFactor;
                            text = text2 + num3.ToString() + StringDecoder.bzq("'\u0128");
                        }
                    }
                    else
                    {
                        text = StringDecoder.bzq("");
                    }
                    // An existing preview form is reused: first this form's field, then the one
                    // held in imageOptions.bol. A new one is created only when neither exists, and
                    // it is stored in both places. If construction fails, printPreview stays null,
                    // and the next line throws into the outer catch.
                    bool flag3 = this.printPreview == null;
                    if (flag3)
                    {
                        bool flag4 = this.imageOptions.bol != null;
                        if (flag4)
                        {
                            this.printPreview = this.imageOptions.bol;
                        }
                        else
                        {
                            try
                            {
                                this.printPreview = new PrintPreviewForm();
                                this.imageOptions.bol = this.printPreview;
                            }
                            catch
                            {
                            }
                        }
                    }
                    this.printPreview.azb(text);
                    this.printPreview.awp = bitmap;
                    // The new resolution is the pixel width divided by the corrected width in
                    // inches, so the printed width grows by the correction. Example: 10.16 + 0.508
                    // = 10.668 cm, or 4.2 in, and 1200 / 4.2 rounds to 286 DPI for both axes.
                    this.printPreview.awp.SetResolution((float)Math.Round((double)bitmap.Width / ((num + num2) / 2.54), 0), (float)Math.Round((double)bitmap.Width / ((num + num2) / 2.54), 0));
                    float num4 = 150f;
                    // The second copy is resampled so that its physical size stays the same at 150
                    // DPI. Example: a 1200 px wide bitmap reporting 300 DPI becomes 1200 × 150 /
                    // 300 = 600 px wide.
                    int width = (int)Math.Round((double)((float)bitmap.Width * num4 / bitmap.HorizontalResolution));
                    int height = (int)Math.Round((double)((float)bitmap.Height * num4 / bitmap.VerticalResolution));
                    Bitmap bitmap2 = new Bitmap(bitmap, new Size(width, height));
                    bitmap2.SetResolution(num4, num4);
                    this.printPreview.awq = bitmap2;
                    bool flag5 = Settings.Default.bDruckvorschauausblenden;
                    if (flag5)
                    {
                        this.printPreview.azd();
                    }
                    else
                    {
                        this.printPreview.ShowDialog();
                    }
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    this.editorPanel.Focus();
                }
            }
            catch (Exception)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(StringDecoder.bzq(""), StringDecoder.bzq(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.editorPanel.Focus();
                bool flag6 = this.previewBox.Image != null;
                if (flag6)
                {
                    this.previewBox.Image = null;
                }
            }
        }


        private void OnFirstResetClick(object sender, EventArgs e)
        {
            this.ResetView();
        }


        private void OnSecondResetClick(object sender, EventArgs e)
        {
            this.ResetView();
        }


        /// <summary>
        /// Resets mask and mode to 10 and records history first, so the reset can be undone.
        /// ApplyLayout is called before imageMode is overwritten, so it receives the previous mode
        /// as its first argument. Portrait orientation is then forced, and the parameterless
        /// ApplyLayout runs after the repaint.
        /// </summary>
        private void ResetView()
        {
            this.maskType = 10;
            this.PushHistory();
            this.ApplyLayout(this.imageMode, 10);
            this.imageMode = 10;
            bool flag = !this.isPortrait;
            if (flag)
            {
                this.isPortrait = true;
            }
            this.Refresh();
            this.ApplyLayout();
        }


        /// <summary>
        /// Sets both mask settings to true, saves them and applies mask type 10. The settings are
        /// saved before ApplyMaskSelection runs.
        /// </summary>
        private void OnMaskBothClick(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.bMaskePassbildUSAmit = true;
                Settings.Default.bMaskePassbildUSA = true;
            }
            catch
            {
            }
            this.SaveSettings();
            this.maskType = 10;
            this.ApplyMaskSelection();
        }


        /// <summary>
        /// Selects mask type 9 and turns bMaskePassbildUSA off. bMaskePassbildUSAmit is left as it
        /// was, so the next OnMaskBothClick or OnMaskOnlyClick sets it explicitly.
        /// </summary>
        private void OnMaskOffClick(object sender, EventArgs e)
        {
            this.maskType = 9;
            try
            {
                Settings.Default.bMaskePassbildUSA = false;
            }
            catch
            {
            }
            this.SaveSettings();
            this.ApplyMaskSelection();
        }


        /// <summary>
        /// Like OnMaskBothClick, but it clears bMaskePassbildUSAmit, so only the first flag is set
        /// when mask type 10 is applied.
        /// </summary>
        private void OnMaskOnlyClick(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.bMaskePassbildUSA = true;
                Settings.Default.bMaskePassbildUSAmit = false;
            }
            catch
            {
            }
            this.SaveSettings();
            this.maskType = 10;
            this.ApplyMaskSelection();
        }


        /// <summary>
        /// Reads a correction factor from the clicked item's Tag and stores and saves it.
        /// correctionFactor is then taken back from the settings, so if the write failed, the
        /// previously stored value stays in effect. The factor is also passed to imageOptions.bon,
        /// and the clicked item becomes the only checked one in correctionMenuItems.
        /// </summary>
        private void OnZoomItemClick(object sender, EventArgs e)
        {
            try
            {
                double num = MiscHelpers.ParseDouble(((ToolStripMenuItem)sender).Tag);
                try
                {
                    Settings.Default.dDruckKorrekturFaktor = num;
                }
                catch
                {
                }
                this.SaveSettings();
                this.correctionFactor = Settings.Default.dDruckKorrekturFaktor;
                this.imageOptions.bon = this.correctionFactor;
                checked
                {
                    for (int i = 0; i < this.correctionMenuItems.Length; i++)
                    {
                        // Equals compares the items by reference here, so exactly the clicked
                        // instance is checked, and an item outside the array leaves every entry
                        // unchecked.
                        bool flag = this.correctionMenuItems[i].Equals((ToolStripMenuItem)sender);
                        if (flag)
                        {
                            this.correctionMenuItems[i].Checked = true;
                        }
                        else
                        {
                            this.correctionMenuItems[i].Checked = false;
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
        /// Opening this menu calls Undo, but only while forwardMenuItem is enabled.
        /// </summary>
        private void OnForwardMenuOpening(object sender, EventArgs e)
        {
            bool flag = this.forwardMenuItem.Enabled;
            if (flag)
            {
                this.Undo();
            }
        }


        /// <summary>
        /// Opening this menu calls Redo, but only while backMenuItem is enabled.
        /// </summary>
        private void OnBackMenuOpening(object sender, EventArgs e)
        {
            bool flag = this.backMenuItem.Enabled;
            if (flag)
            {
                this.Redo();
            }
        }


        /// <summary>
        /// Stops autoRotateTimer on its first tick, so each time the timer is enabled this handler
        /// runs once.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            this.autoRotateTimer.Enabled = false;
        }


        /// <summary>
        /// A history entry is pushed at every mouse press on the preview, so an undo returns to the
        /// state from before that press.
        /// </summary>
        private void OnPreviewMouseDown(object sender, MouseEventArgs e)
        {
            this.PushHistory();
        }
    }
}
