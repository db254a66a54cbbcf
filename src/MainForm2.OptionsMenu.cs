/*
 * These handlers serve the form's option menu items and tag-marked picture boxes. Most toggles
 * invert a checked menu item, copy its new state into the application settings and save at once,
 * so the choice outlasts the session. The tag handler flips one of four flags on iniSettings,
 * calls hq with iniFile and refreshes the mask icons. Others show the size dialog and relayout,
 * paint bracket lines around a caption, clear thumbnail slots after optional confirmation, open
 * links and dispose components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Einstellungen;
using Microsoft.Win32;
using System.Media;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms.VisualStyles;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
        private void HandleOptionTagClick(object sender, EventArgs args)
        {
            try
            {
                PictureBox box = (PictureBox)sender;

                int tag = 0;
                // A tag that is not numeric leaves tag at 0, so no flag flips, but the settings
                // are still written and the icons refreshed.
                int.TryParse(box.Tag.ToString(), out tag);

                // Each tag value from 1 to 4 selects exactly one flag to invert.
                if (tag == 1) iniSettings.hm.hc = !iniSettings.hm.hc;
                if (tag == 2) iniSettings.hn.hc = !iniSettings.hn.hc;
                if (tag == 3) iniSettings.ho.hc = !iniSettings.ho.hc;
                if (tag == 4) iniSettings.hp.hc = !iniSettings.hp.hc;


                // Writing and refreshing come after the flip so both see the new value.
                iniSettings.hq(iniFile);
                UpdateMaskIcons();
            }
            catch
            {
                // Any failure in the cast, parse, toggle, write or refresh ends here with only a
                // console line.
                Console.WriteLine(StringDecoder.bzq(""));
            }
        }

        private void ToggleSecurityQuestions(object sender, EventArgs args)
        {
            // The menu state is inverted first and then copied, so the item and the setting always
            // agree.
            this.securityQuestionsItem.Checked = !this.securityQuestionsItem.Checked;
            PassbildPro.Properties.Settings.Default.bShowSecurityQuestions = this.securityQuestionsItem.Checked;
            PassbildPro.Properties.Settings.Default.Save();
        }

        private void ShowOptionsDialog2(object sender, EventArgs args)
        {
            PhotoSizeDialog settings = new PhotoSizeDialog();
            DialogResult res = settings.ShowDialog();
            // The layout is reapplied only on OK; cancelling keeps the current one.
            if (res != DialogResult.OK)
                return;
            ApplyLayout();
        }

        private void ToggleRandomFrame(object sender, EventArgs args)
        {
            this.menuItem20.Checked = !this.menuItem20.Checked;
            PassbildPro.Properties.Settings.Default.bRandEinzelbild = this.menuItem20.Checked;
            PassbildPro.Properties.Settings.Default.Save();
        }

        private void ToggleHidePrintPreview(object sender, EventArgs args)
        {
            this.hidePrintPreviewItem.Checked = !this.hidePrintPreviewItem.Checked;
            PassbildPro.Properties.Settings.Default.bDruckvorschauausblenden = this.hidePrintPreviewItem.Checked;
            PassbildPro.Properties.Settings.Default.Save();
        }

        private void ToggleEmbeddedColor(object sender, EventArgs args)
        {
            this.embeddedColorItem.Checked = !this.embeddedColorItem.Checked;
            PassbildPro.Properties.Settings.Default.bUseEmbeddedColorManagement = this.embeddedColorItem.Checked;
            PassbildPro.Properties.Settings.Default.Save();
        }

        private void DrawCaptionLines(object sender, System.Windows.Forms.PaintEventArgs args)
        {
            // Offsets scale with DPI; at scale 1.5 posLeft becomes 6 and posMiddleLeft 22.5.
            float skalierung = MiscHelpers.GetDpiScale();

            float posLeft = 4 * skalierung;
            float posHeight = 1 * skalierung;
            float posMiddleLeft = 15 * skalierung;
            float posMiddleRight = 17 * skalierung;

            System.Drawing.Graphics graphics = this.CreateGraphics();
            // The caption text width sets the gap the horizontal lines leave around the text.
            SizeF messung = graphics.MeasureString(captionLabel.Text, captionLabel.Font);

            // Each side gets a vertical line from the label's mid-height up to posHeight, joined
            // to a horizontal line at mid-height.
            args.Graphics.DrawLine(Pens.Black, posLeft, captionLabel.Height / 2, posLeft, posHeight);
            // For a 200-wide label with 80-wide text at scale 1, this line ends at 100 - 40 - 17 =
            // 43 and the right one starts at 100 + 40 + 15 = 155.
            args.Graphics.DrawLine(Pens.Black, posLeft, captionLabel.Height / 2, captionLabel.Width / 2 - messung.Width / 2 - posMiddleRight, captionLabel.Height / 2);

            args.Graphics.DrawLine(Pens.Black, captionLabel.Width - posLeft, captionLabel.Height / 2, captionLabel.Width - posLeft, posHeight);
            args.Graphics.DrawLine(Pens.Black, captionLabel.Width / 2 + messung.Width / 2 + posMiddleLeft, captionLabel.Height / 2, captionLabel.Width - posLeft, captionLabel.Height / 2);
        }

        private void ConfirmAndProcessEntries(object sender, EventArgs args)
        {
            bool proceed = false;
            // The Yes/No confirmation is asked only while the security questions option is
            // checked.
            if (this.securityQuestionsItem.Checked)
            {
                DialogResult dr = MessageBox.Show(StringDecoder.bzq(""), StringDecoder.bzq(""), MessageBoxButtons.YesNo);
                bool confirmed = dr == DialogResult.Yes;
                if (confirmed == true) proceed = true;
            }
            else
            {
                proceed = true;
            }


            if (proceed == true)
            {
                // Counting starts at 1, so slot 0 is never cleared; with a Length of 0 or 1
                // nothing is cleared.
                for (int e = 1; e < this.ThumbnailViews.Length; e++)
                {
                    ClearSlot(e);
                }
            }
        }

        private void OpenHelpLink(object sender, EventArgs args)
        {
            Process.Start(StringDecoder.bzq(""));
        }

        private void OpenWebsiteLink(object sender, EventArgs args)
        {
            Process.Start(StringDecoder.bzq(""));
        }

        private void HandlePreviewMouseUp(object sender, MouseEventArgs args)
        {
            // The open request fires only while imageCheckPending is set and the preview shows no
            // image.
            if (imageCheckPending)
            {
                bool isEmpty = previewBox.Image == null;
                if (isEmpty == true) OnOpenRequested(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the form owns no container; base disposal runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
