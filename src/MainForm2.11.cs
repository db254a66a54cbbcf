using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
        public partial class History
        {
            private int slotCapacity = 10;
            public History()
            {
                Entries = new PoolSlot[slotCapacity];
                var index = 0;
                while (index < slotCapacity)
                {
                    Entries[index] = new PoolSlot();
                    index++;
                }
                Count = 0;
                Count2 = 0;
            }
        }

        public class ImageSlot
        {
            public ViewState Info;
            public PictureBox Picture;
            public ImageSlot()
            {
                Info = new ViewState();
                Picture = new PictureBox();
            }
        }

        private sealed class ImageLoadWorker
        {
            public MainForm2 Owner;
            public string FilePath;
            public bool RefreshCache;

            internal void Run()
            {
                try
                {
                    Owner.Cursor = Cursors.WaitCursor;
                    Owner.previewBox.Visible = false;
                    Owner.waitLabel.IsScaling = false;
                    Owner.waitLabel.Visible = true;
                    Owner.Refresh();
                    Owner.imageCheckPending = false;
                    Owner.CurrentFilePath = FilePath;
                    bool loaded = true;
                    Bitmap bitmap = new Bitmap(1, 1);
                    try
                    {
                        if (PassbildPro.Properties.Settings.Default.bUseEmbeddedColorManagement)
                        {
                            try
                            {
                                bitmap = (Bitmap)Image.FromFile(FilePath, true);
                            }
                            catch
                            {
                                bitmap = (Bitmap)Image.FromFile(FilePath);
                            }
                        }
                        else
                        {
                            bitmap = (Bitmap)Image.FromFile(FilePath);
                        }
                        Owner.LoadPropertyItems(bitmap);
                        bitmap = Owner.ResizeToFit(bitmap, Owner.maxPixelSize);
                        Owner.ApplyLoadedImage(bitmap);
                    }
                    catch
                    {
                        Owner.Cursor = Cursors.Default;
                        loaded = false;
                    }
                    if (!loaded)
                    {
                        Owner.previewBox.Visible = false;
                        Owner.waitLabel.IsScaling = true;
                        Owner.waitLabel.Visible = true;
                        Owner.Refresh();
                        Owner.TryLoadScaledImage(bitmap, FilePath, RefreshCache);
                    }
                    if (bitmap != null)
                    {
                        bitmap.Dispose();
                    }
                    if (RefreshCache)
                    {
                        try
                        {
                            Owner.RememberImage(FilePath);
                        }
                        catch
                        {
                        }
                    }
                    Owner.editorPanel.BackgroundImage = null;
                    Owner.editorPanel.BackColor = Color.Black;
                    try
                    {
                        Owner.sizeTrackBar.Value = Owner.previewBox.Height;
                    }
                    catch
                    {
                    }
                    Owner.offsetSlider.Enabled = true;
                    if (Owner.resetPending)
                    {
                        Owner.resetPending = false;
                    }
                    Owner.previewBox.Visible = true;
                    Owner.previewBox.Refresh();
                    Owner.waitLabel.Visible = false;
                    Owner.RestoreThumbnails();
                    if (Owner.borderCheck.Checked)
                    {
                        Owner.DrawFrame();
                    }
                    Owner.Cursor = Cursors.Default;
                    Owner.UpdateControlStates();
                }
                catch (Exception ex)
                {
                    if (Owner.previewBox.Image != null)
                    {
                        Owner.previewBox.Visible = true;
                    }
                    else
                    {
                        Owner.imageCheckPending = true;
                    }
                    Owner.waitLabel.Visible = false;
                    Owner.Cursor = Cursors.Default;
                    MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Owner.editorPanel.Focus();
                    Owner.HandleError(ex);
                }
                Owner.isBusy = false;
            }
        }

        private sealed class BitmapDisplayTask
        {
            public MainForm2 Owner;
            public Bitmap Bitmap;

            internal void Apply()
            {
                Owner.ApplyLoadedImage(Bitmap);
            }
        }
    }
}
