/*
 * Draws a combo box whose rows can show an icon from an attached ImageList followed by text. The
 * constructor switches the control to owner drawing, and OnDrawItem then paints every row: a
 * background that depends on selection, a focus rectangle, and then the row's content. An
 * ImageComboItem is drawn with its own text, font and color, and its image is looked up by
 * ImageIndex in the box's ImageList. Any other object is drawn as its ToString text in the
 * control's font.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;

namespace ImageEditor
{
    public class ImageComboBox : ComboBox
    {
        private ImageList imageList = null;

        public ImageComboBox() : base()
        {
            // Owner drawing makes Windows Forms send row painting to OnDrawItem; without it the
            // override below never runs and rows show only their ToString text.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        public ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                imageList = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // The background and focus rectangle are painted before the index check, so the empty
            // edit area (index -1) is still cleared.
            using (SolidBrush selectedBrush = new SolidBrush(Color.LightGreen))
            using (SolidBrush unselectedBrush = new SolidBrush(Color.White))
            {
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(selectedBrush, e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(unselectedBrush, e.Bounds);
                }
                e.DrawFocusRectangle();
            }

            if (e.Index < 0) return;

            if (Items[e.Index] is ImageComboItem)
            {
                // With no image list assigned, an ImageComboItem gets no text at all, only the
                // background painted above.
                if (imageList != null)
                {
                    ImageComboItem item = (ImageComboItem)Items[e.Index];
                    if (!(item.ImageIndex == -1))
                    {
                        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, item.ImageIndex);
                        // Centers the text vertically in the row, then raises it by 3 pixels
                        // scaled for DPI. The float difference is truncated before the integer
                        // halving: top 0, height 20, font size 9 and scale 1 give -3 + 11/2 = -3 +
                        // 5 = 2.
                        int textTop = (e.Bounds.Top - (int)(3 * MiscHelpers.GetDpiScale())) + (int)(e.Bounds.Height - item.Font.Size) / 2;
                        using (SolidBrush brush = new SolidBrush(item.ForeColor))
                        {
                            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                            e.Graphics.DrawString(item.Text, item.Font, brush, e.Bounds.Left + imageList.ImageSize.Width, textTop);
                        }
                    }
                    else
                    {
                        using (SolidBrush brush = new SolidBrush(item.ForeColor))
                        {
                            // Rows without an image keep the image-width offset, so their text
                            // lines up with rows that have icons, but it is drawn at the row's top
                            // without centering.
                            e.Graphics.DrawString(item.Text, item.Font, brush, e.Bounds.Left + imageList.ImageSize.Width, e.Bounds.Top);
                        }
                    }
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, brush, e.Bounds.Left, e.Bounds.Top);
                }
            }
        }
    }

    /// <summary>
    /// Holds the data for one row. An ImageIndex of -1, the default of the three-argument
    /// constructor, means no icon is drawn, and ToString returns the text so the combo box's own
    /// text handling shows it.
    /// </summary>
    public class ImageComboItem
    {
        private Font font;
        private Color foreColor = Color.Black;
        private int imageIndex = -1;
        private int tag = 0;
        private string text = "";

        public ImageComboItem(string text, Font font, Color foreColor)
        {
            this.text = text;
            this.font = font;
            this.foreColor = foreColor;
        }

        public ImageComboItem(string text, Font font, Color foreColor, int imageIndex, int tag)
        {
            this.text = text;
            this.font = font;
            this.foreColor = foreColor;
            this.imageIndex = imageIndex;
            this.tag = tag;
        }

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }

        public int ImageIndex
        {
            get
            {
                return imageIndex;
            }
            set
            {
                imageIndex = value;
            }
        }

        public int Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
