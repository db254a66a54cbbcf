using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ImageEditor
{
    /// <summary>
    /// Das Fenster der Druckvorschauen (Passbild Drucker, einzelnes Foto): die Seite als Bild, ein Hinweis, Drucken und Schließen.
    /// </summary>
    public abstract class PrintPageForm : Form
    {
        internal PrintDocument printDocument;
        private PictureBox previewBox;
        protected Label infoLabel;
        private Button printButton;
        private Button closeButton;
        private Panel buttonPanel;

        /// <summary>
        /// Gesetzt, während die Seite für die Vorschau gezeichnet wird.
        /// </summary>
        protected bool isPreview;

        protected PrintPageForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.printDocument = new PrintDocument();
            this.previewBox = new PictureBox();
            this.infoLabel = new Label();
            this.printButton = new Button();
            this.closeButton = new Button();
            this.buttonPanel = new Panel();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // printDocument
            this.printDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
            // previewBox
            this.previewBox.BackColor = Color.DimGray;
            this.previewBox.Dock = DockStyle.Fill;
            this.previewBox.SizeMode = PictureBoxSizeMode.Zoom;
            // infoLabel
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new Point(12, 18);
            // printButton
            this.printButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.printButton.Location = new Point(332, 10);
            this.printButton.Size = new Size(110, 30);
            this.printButton.Text = "Drucken";
            this.printButton.Click += new EventHandler(this.OnPrintClick);
            // closeButton
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(452, 10);
            this.closeButton.Size = new Size(110, 30);
            this.closeButton.Text = "Schließen";
            // buttonPanel
            this.buttonPanel.Controls.Add(this.infoLabel);
            this.buttonPanel.Controls.Add(this.printButton);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Size = new Size(574, 50);
            // PrintPageForm
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(574, 760);
            this.Controls.Add(this.previewBox);
            this.Controls.Add(this.buttonPanel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Zeichnet die Seite; für den Druck und, mit isPreview, für die Vorschau.
        /// </summary>
        protected abstract void OnPrintPage(object sender, PrintPageEventArgs e);

        /// <summary>
        /// Zeichnet die Seite so, wie sie gedruckt wird, als Bild (100 dpi); ohne Drucker auf A4.
        /// </summary>
        internal Bitmap RenderPage()
        {
            Rectangle page = new Rectangle(0, 0, 827, 1169);
            if (printDocument.PrinterSettings.IsValid)
                page = new Rectangle(0, 0, printDocument.DefaultPageSettings.PaperSize.Width, printDocument.DefaultPageSettings.PaperSize.Height);
            Bitmap bmp = new Bitmap(page.Width, page.Height);
            bmp.SetResolution(100f, 100f);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                isPreview = true;
                try
                {
                    OnPrintPage(this, new PrintPageEventArgs(g, page, page, null));
                }
                finally
                {
                    isPreview = false;
                }
            }
            return bmp;
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            if (previewBox.Image != null)
                previewBox.Image.Dispose();
            previewBox.Image = RenderPage();
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = printDocument;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            try
            {
                printDocument.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Printed();
            if (PassbildPro.Properties.Settings.Default.bClosePreviewAfterPrint)
                Close();
        }

        /// <summary>
        /// Nach einem Druck, bevor das Fenster auf Wunsch schließt.
        /// </summary>
        protected virtual void Printed()
        {
        }
    }
}
