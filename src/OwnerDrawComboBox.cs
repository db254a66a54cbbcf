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
            // Owner drawing is required, otherwise the system paints the items and OnDrawItem is
            // never called.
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
            using (SolidBrush solidBrush = new SolidBrush(Color.LightGreen))
            {
                using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                {
                    // True when the item is not selected, so unselected items get the white fill
                    // and selected ones the light green.
                    bool flag = (e.State & DrawItemState.Selected) != DrawItemState.Selected;
                    if (flag)
                    {
                        e.Graphics.FillRectangle(solidBrush2, e.Bounds);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(solidBrush, e.Bounds);
                    }
                    e.DrawFocusRectangle();
                }
            }
            // Index is -1 when the box is drawn with no current item; only the background and
            // focus rectangle are painted then.
            bool flag2 = e.Index < 0;
            if (!flag2)
            {
                bool flag3 = this.Items[e.Index] is ImageComboItem;
                if (flag3)
                {
                    // With no image list assigned, ImageComboItem entries draw no icon and no text.
                    bool flag4 = this.imageList != null;
                    if (flag4)
                    {
                        ImageComboItem item = (ImageComboItem)this.Items[e.Index];
                        bool flag5 = item.ImageIndex != -1;
                        if (flag5)
                        {
                            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            this.ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, item.ImageIndex);
                            // Centres the text vertically on the font's point size, nudged up 2
                            // pixels; the subtraction is truncated to int before halving, e.g.
                            // bounds top 0, height 20, size 9 gives 0 - 2 + 11 / 2 = 3.
                            int num = e.Bounds.Top - 2 + (int)(e.Bounds.Height - item.Font.Size) / 2;
                            using (SolidBrush solidBrush3 = new SolidBrush(item.ForeColor))
                            {
                                e.Graphics.DrawString(item.Text, item.Font, solidBrush3, (float)(e.Bounds.Left + this.imageList.ImageSize.Width), (float)num);
                            }
                        }
                        else
                        {
                            using (SolidBrush solidBrush4 = new SolidBrush(item.ForeColor))
                            {
                                // Text still starts one image width in, so items without an icon
                                // line up with those that have one.
                                e.Graphics.DrawString(item.Text, item.Font, solidBrush4, (float)(e.Bounds.Left + this.imageList.ImageSize.Width), (float)e.Bounds.Top);
                            }
                        }
                    }
                }
                else
                {
                    using (SolidBrush solidBrush5 = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, solidBrush5, (float)e.Bounds.Left, (float)e.Bounds.Top);
                    }
                }
            }
        }
    }
}
