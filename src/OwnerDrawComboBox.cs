/*
 * A ComboBox that paints its own items: each row's background is filled light green when selected
 * and white otherwise, with a focus rectangle on top. ImageComboItem entries then get an icon from
 * the assigned ImageList followed by their own text, font and colour. Other items are drawn as
 * plain text from ToString. The image list is kept in a private field, set through the ImageList
 * property and read on every draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
    public class OwnerDrawComboBox : ComboBox
    {
        private ImageList imageList = null;

        public OwnerDrawComboBox()
        {
            // Owner-draw mode is what makes item painting go through the OnDrawItem override
            // below.
            base.DrawMode = DrawMode.OwnerDrawVariable;
        }

        public ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
                this.imageList = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            using (SolidBrush selectedBrush = new SolidBrush(Color.LightGreen))
            {
                using (SolidBrush unselectedBrush = new SolidBrush(Color.White))
                {
                    // The background and focus rectangle are drawn before the index check, so they
                    // are painted even when e.Index is -1.
                    bool notSelected = (e.State & DrawItemState.Selected) != DrawItemState.Selected;
                    if (notSelected)
                    {
                        e.Graphics.FillRectangle(unselectedBrush, e.Bounds);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(selectedBrush, e.Bounds);
                    }
                    e.DrawFocusRectangle();
                }
            }
            // An index of -1 means there is no item to paint, so only the background is drawn.
            bool noItem = e.Index < 0;
            if (!noItem)
            {
                bool isImageItem = this.Items[e.Index] is ImageComboItem;
                if (isImageItem)
                {
                    // With no image list assigned, ImageComboItem entries draw no icon and no text.
                    bool hasImageList = this.imageList != null;
                    if (hasImageList)
                    {
                        ImageComboItem item = (ImageComboItem)this.Items[e.Index];
                        bool hasImage = item.ImageIndex != -1;
                        if (hasImage)
                        {
                            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            this.ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, item.ImageIndex);
                            // The float difference is cast to int before the division, so it
                            // truncates: Top 20, Height 16 and font size 9 give (int)7f / 2 = 3,
                            // and 20 - 2 + 3 = 21.
                            int textTop = e.Bounds.Top - 2 + (int)(e.Bounds.Height - item.Font.Size) / 2;
                            using (SolidBrush textBrush = new SolidBrush(item.ForeColor))
                            {
                                e.Graphics.DrawString(item.Text, item.Font, textBrush, e.Bounds.Left + this.imageList.ImageSize.Width, textTop);
                            }
                        }
                        else
                        {
                            using (SolidBrush textBrush = new SolidBrush(item.ForeColor))
                            {
                                // Text is still offset by the image width, so it lines up with the
                                // text of rows that have icons.
                                e.Graphics.DrawString(item.Text, item.Font, textBrush, e.Bounds.Left + this.imageList.ImageSize.Width, e.Bounds.Top);
                            }
                        }
                    }
                }
                else
                {
                    using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
                    {
                        // Plain items use the event's font and colour rather than their own.
                        e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, textBrush, e.Bounds.Left, e.Bounds.Top);
                    }
                }
            }
        }
    }
}
