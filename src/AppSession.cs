using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ImageEditor
{
    /// <summary>
    /// Der Passbild Drucker: zeigt den Bogen mit den Fotos in ihrer wirklichen Größe und druckt ihn.
    /// </summary>
    public class AppSession : PrintPageForm
    {
        /// <summary>
        /// Die Formatvorlage 0-10 des Hauptfensters.
        /// </summary>
        public int Mode { get; set; }

        /// <summary>
        /// Anzahl je Foto auf dem Bogen (Eintrag i für Foto i, -1 = automatisch den Bogen füllen).
        /// </summary>
        public ArrayList PhotoCount { get; set; }

        public bool ShowFrame { get; set; }

        public Color FrameColor { get; set; }

        /// <summary>
        /// Wird gesetzt, sobald der Bogen gedruckt wurde.
        /// </summary>
        public bool Dragging { get; set; }

        /// <summary>
        /// 0: das erste Foto so oft wie gewählt; 1: die Fotos aller Felder.
        /// </summary>
        public int OutputMode { get; set; }

        /// <summary>
        /// Die Fotos der Felder, immer hochkant.
        /// </summary>
        public Bitmap[] Images = new Bitmap[8];

        public string StandardTag { get; set; }

        /// <summary>
        /// Druckkorrektur in Prozent, um die das Foto größer oder kleiner gedruckt wird.
        /// </summary>
        public double PrintCorrectionFactor { get; set; }

        /// <summary>
        /// Die eine Druckvorschau für einzelne Fotos, die das Programm behält.
        /// </summary>
        public ImageProfile Profile { get; set; }

        /// <summary>
        /// Die EXIF-Angaben des Fotos.
        /// </summary>
        public PropertyItem[] bia;

        public bool IsLicensed { get; set; }

        public new bool Activated { get; set; }

        private const float Rand = 10f;
        private const float Abstand = 2f;

        public AppSession()
        {
            Text = "Passbilder drucken";
            VisibleChanged += new EventHandler(this.OnVisibleChanged);
        }

        /// <summary>
        /// Größe eines Fotos der Vorlage in mm (hochkant), mit der Druckkorrektur.
        /// </summary>
        private SizeF PhotoSize()
        {
            double breite, hoehe;
            switch (Mode)
            {
                case 1: breite = 4.5; hoehe = 6d; break;
                case 2: breite = 6d; hoehe = 8d; break;
                case 3: breite = 5d; hoehe = 7d; break;
                case 4: breite = 5d; hoehe = 8d; break;
                case 5: breite = 4.5; hoehe = 6.5; break;
                case 6: breite = 3.5; hoehe = 5d; break;
                case 7: breite = 4d; hoehe = 5d; break;
                case 8:
                    breite = Math.Min(PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite, PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe);
                    hoehe = Math.Max(PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite, PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe);
                    break;
                case 10: breite = 5.08; hoehe = 5.08; break;
                default: breite = 3.5; hoehe = 4.5; break;
            }
            double faktor = 1d + PrintCorrectionFactor / 100d;
            return new SizeF((float)(breite * 10d * faktor), (float)(hoehe * 10d * faktor));
        }

        /// <summary>
        /// Anzahl für Foto i aus PhotoCount; -1 = automatisch.
        /// </summary>
        private int Count(int i)
        {
            try
            {
                return Convert.ToInt32(PhotoCount[i]);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Die Fotos in der Reihenfolge auf dem Bogen: feste Anzahlen wie gewählt, die übrigen Plätze zu gleichen Teilen an die Fotos mit "automatisch".
        /// </summary>
        private List<Bitmap> SheetPhotos(int plaetze)
        {
            List<int> fotos = new List<int>();
            for (int i = 0; i < Images.Length; i++)
            {
                if (Images[i] != null && (OutputMode == 1 || i == 0))
                    fotos.Add(i);
            }
            int fest = 0, automatisch = 0;
            foreach (int i in fotos)
            {
                if (Count(i) < 0)
                    automatisch++;
                else
                    fest += Count(i);
            }
            int frei = Math.Max(0, plaetze - fest);
            List<Bitmap> liste = new List<Bitmap>();
            int k = 0;
            foreach (int i in fotos)
            {
                int n = Count(i);
                if (n < 0)
                {
                    n = frei / automatisch + (k < frei % automatisch ? 1 : 0);
                    k++;
                }
                for (int j = 0; j < n && liste.Count < plaetze; j++)
                    liste.Add(Images[i]);
            }
            return liste;
        }

        /// <summary>
        /// Zeichnet den Bogen: die Fotos in Zeilen 10 mm vom Seitenrand, 2 mm Abstand, auf Wunsch mit Rahmen.
        /// </summary>
        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            SizeF foto = PhotoSize();
            float links = e.PageBounds.Left * 0.254f + Rand;
            float oben = e.PageBounds.Top * 0.254f + Rand;
            int spalten = Math.Max(1, (int)((e.PageBounds.Width * 0.254f - 2f * Rand + Abstand) / (foto.Width + Abstand)));
            int zeilen = Math.Max(1, (int)((e.PageBounds.Height * 0.254f - 2f * Rand + Abstand) / (foto.Height + Abstand)));
            List<Bitmap> fotos = SheetPhotos(spalten * zeilen);

            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            using (Pen rahmen = new Pen(FrameColor, 0.3f))
            {
                for (int i = 0; i < fotos.Count; i++)
                {
                    RectangleF platz = new RectangleF(links + (i % spalten) * (foto.Width + Abstand), oben + (i / spalten) * (foto.Height + Abstand), foto.Width, foto.Height);
                    e.Graphics.DrawImage(fotos[i], platz);
                    if (ShowFrame)
                        e.Graphics.DrawRectangle(rahmen, platz.X, platz.Y, platz.Width, platz.Height);
                }
            }
            e.HasMorePages = false;
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            SizeF foto = PhotoSize();
            infoLabel.Text = Math.Round(foto.Width, 1) + " x " + Math.Round(foto.Height, 1) + " mm  " + StandardTag;
        }

        protected override void Printed()
        {
            Dragging = true;
        }
    }
}
