using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ImageEditor
{
    /// <summary>
    /// Druckvorschau eines einzelnen Fotos: zeigt das Foto auf der Seite und druckt es in der Größe, die seine Auflösung ergibt.
    /// </summary>
    public class ImageProfile : PrintPageForm
    {
        /// <summary>
        /// Das Foto für den Druck; seine Auflösung bestimmt die gedruckte Größe.
        /// </summary>
        public Bitmap PrintImage { get; set; }

        /// <summary>
        /// Die Bildschirmkopie des Fotos (150 dpi) für die Vorschau.
        /// </summary>
        public Bitmap PreviewImage { get; set; }

        public ImageProfile()
        {
            Text = "Druckvorschau";
        }

        /// <summary>
        /// Setzt den Hinweis (z. B. den Druckkorrekturfaktor), der unter der Vorschau steht.
        /// </summary>
        public void SetInfoText(string info)
        {
            infoLabel.Text = info;
        }

        /// <summary>
        /// Druckt das Foto ohne Vorschau auf dem eingestellten Drucker.
        /// </summary>
        public void PrintDirectly()
        {
            printDocument.Print();
        }

        /// <summary>
        /// Zeichnet das Foto 10 mm vom Seitenrand in der Größe, die seine Auflösung ergibt.
        /// </summary>
        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Bitmap bild = PrintImage ?? PreviewImage;
            if (bild == null)
                return;
            float breite = bild.Width / bild.HorizontalResolution * 25.4f;
            float hoehe = bild.Height / bild.VerticalResolution * 25.4f;
            if (isPreview && PreviewImage != null)
                bild = PreviewImage;
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(bild, new RectangleF(e.PageBounds.Left * 0.254f + 10f, e.PageBounds.Top * 0.254f + 10f, breite, hoehe));
            e.HasMorePages = false;
        }
    }
}
