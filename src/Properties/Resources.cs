// Resources of the program: placeholders for the art and the few strings that the code reads.
namespace PassbildPro.Properties
{
    // The art of the program is not in the first commit: every image is a blank placeholder.
    internal static class Resources
    {
        private static System.Drawing.Bitmap Blank() => new System.Drawing.Bitmap(32, 32);

        internal static System.Drawing.Bitmap AusdrukArt1 => Blank();
        internal static System.Drawing.Bitmap AusdrukArt2 => Blank();
        internal static System.Drawing.Bitmap Bildanpassung => Blank();
        internal static System.Drawing.Bitmap Bildbearbeitung => Blank();
        internal static System.Drawing.Bitmap Drehen_Links => Blank();
        internal static System.Drawing.Bitmap Drehen_Links90 => Blank();
        internal static System.Drawing.Bitmap Drehen_Links_down => Blank();
        internal static System.Drawing.Bitmap Drehen_Links_down90 => Blank();
        internal static System.Drawing.Bitmap Drehen_Links_enter => Blank();
        internal static System.Drawing.Bitmap Drehen_Links_enter90 => Blank();
        internal static System.Drawing.Bitmap Drehen_Rechts => Blank();
        internal static System.Drawing.Bitmap Drehen_Rechts90 => Blank();
        internal static System.Drawing.Bitmap Drehen_Rechts_down => Blank();
        internal static System.Drawing.Bitmap Drehen_Rechts_down90 => Blank();
        internal static System.Drawing.Bitmap Drehen_Rechts_enter => Blank();
        internal static System.Drawing.Bitmap Drehen_Rechts_enter90 => Blank();
        internal static System.Drawing.Bitmap EU_DE => Blank();
        internal static System.Drawing.Bitmap Eraser => Blank();
        internal static System.Drawing.Bitmap Farbe_Blau => Blank();
        internal static System.Drawing.Bitmap Farbe_Gruen => Blank();
        internal static System.Drawing.Bitmap Farbe_Rot => Blank();
        internal static System.Drawing.Bitmap Helligkeit => Blank();
        internal static System.Drawing.Bitmap Klappe_auf_normal => Blank();
        internal static System.Drawing.Bitmap Klappe_auf_MouseEnter => Blank();
        internal static System.Drawing.Bitmap Klappe_zu_normal => Blank();
        internal static System.Drawing.Bitmap Klappe_zu_MouseEnter => Blank();
        internal static System.Drawing.Bitmap Kontrast => Blank();
        internal static System.Drawing.Bitmap Lineal => Blank();
        internal static System.Drawing.Bitmap LupeMinus => Blank();
        internal static System.Drawing.Bitmap LupeMinus_down => Blank();
        internal static System.Drawing.Bitmap LupeMinus_enter => Blank();
        internal static System.Drawing.Bitmap LupePlus => Blank();
        internal static System.Drawing.Bitmap LupePlus_down => Blank();
        internal static System.Drawing.Bitmap LupePlus_enter => Blank();
        internal static System.Drawing.Bitmap Masken_Zusammen_Minus => Blank();
        internal static System.Drawing.Bitmap Masken_Zusammen_Plus => Blank();
        internal static System.Drawing.Bitmap MeinPassbild => Blank();
        internal static System.Drawing.Bitmap Musterbereich => Blank();
        internal static System.Drawing.Bitmap N => Blank();
        internal static System.Drawing.Bitmap NOK => Blank();
        internal static System.Drawing.Bitmap NOK_klein => Blank();
        internal static System.Drawing.Bitmap N_down => Blank();
        internal static System.Drawing.Bitmap N_enter => Blank();
        internal static System.Drawing.Bitmap O => Blank();
        internal static System.Drawing.Bitmap OK => Blank();
        internal static System.Drawing.Bitmap OK_klein => Blank();
        internal static System.Drawing.Bitmap O_down => Blank();
        internal static System.Drawing.Bitmap O_enter => Blank();
        internal static System.Drawing.Bitmap Passbild_mac => Blank();
        internal static System.Drawing.Bitmap Red_eye => Blank();
        internal static System.Drawing.Bitmap RoteAugen_dunkel => Blank();
        internal static System.Drawing.Bitmap RoteAugen_hell => Blank();
        internal static System.Drawing.Bitmap S => Blank();
        internal static System.Drawing.Bitmap S_down => Blank();
        internal static System.Drawing.Bitmap S_enter => Blank();
        internal static System.Drawing.Bitmap Scharf => Blank();
        internal static System.Drawing.Bitmap Stamp => Blank();
        internal static System.Drawing.Bitmap USA => Blank();
        internal static System.Drawing.Bitmap Verschieben => Blank();
        internal static System.Drawing.Bitmap W => Blank();
        internal static System.Drawing.Bitmap W_down => Blank();
        internal static System.Drawing.Bitmap W_enter => Blank();
        internal static System.Drawing.Bitmap Zeichenwerkzeug => Blank();
        internal static System.Drawing.Bitmap Zentrieren => Blank();
        internal static System.Drawing.Bitmap _01_Maske_button_ohne => Blank();
        internal static System.Drawing.Bitmap _01_Maske_button_ohne_USA => Blank();
        internal static System.Drawing.Bitmap _02_Maske_button_Augen_ohne => Blank();
        internal static System.Drawing.Bitmap _02_Maske_button_Maske_ohne_USA => Blank();
        internal static System.Drawing.Bitmap _03_Maske_button_Augen_mit => Blank();
        internal static System.Drawing.Bitmap _03_Maske_button_Maske_mit_USA => Blank();
        internal static System.Drawing.Bitmap _04_Maske_button_Gesicht_ohne => Blank();
        internal static System.Drawing.Bitmap _05_Maske_button_Gesicht_mit => Blank();
        internal static System.Drawing.Bitmap _06_Maske_kid_button_Augen_ohne => Blank();
        internal static System.Drawing.Bitmap _07_Maske_kid_button_Augen_mit => Blank();
        internal static System.Drawing.Bitmap _08_Maske_klein_button_Gesicht_ohne => Blank();
        internal static System.Drawing.Bitmap _09_Maske_klein_button_Gesicht_mit => Blank();
        internal static string _2_x_2_US_2 => "2 x 2 US";
        internal static string _3_5_x_5_cm => "3,5 x 5 cm";
        internal static string _4_5_x_6_cm => "4,5 x 6 cm";
        internal static string _4_x_5_cm => "4 x 5 cm";
        internal static string _5_x_7_cm => "5 x 7 cm";
        internal static string _6_x_8_cm => "6 x 8 cm";
        internal static System.Drawing.Bitmap bildloeschen => Blank();
        internal static System.Drawing.Bitmap bildtauschen => Blank();
        internal static System.Drawing.Bitmap logo => Blank();
        internal static System.Drawing.Bitmap logo_background => Blank();
        internal static System.Drawing.Bitmap logo_klein => Blank();
        internal static System.Drawing.Bitmap logo_voll => Blank();
        internal static System.Drawing.Bitmap maske_USA => Blank();
        internal static System.Drawing.Bitmap maske_USA_ohne => Blank();
        internal static System.Drawing.Bitmap maske_gross_augen_mit => Blank();
        internal static System.Drawing.Bitmap maske_gross_augen_ohne => Blank();
        internal static System.Drawing.Bitmap maske_gross_gesicht_mit => Blank();
        internal static System.Drawing.Bitmap maske_gross_gesicht_ohne => Blank();
        internal static System.Drawing.Bitmap maske_klein_augen_mit => Blank();
        internal static System.Drawing.Bitmap maske_klein_augen_ohne => Blank();
        internal static System.Drawing.Bitmap maske_klein_gesicht_mit => Blank();
        internal static System.Drawing.Bitmap maske_klein_gesicht_ohne => Blank();
        internal static System.Drawing.Bitmap mehrere_bilder_auf_einem => Blank();
        internal static System.Drawing.Bitmap open_file => Blank();
        internal static System.Drawing.Bitmap open_lizenz_file => Blank();
        internal static System.Drawing.Bitmap pipete_klein => Blank();
        internal static System.Drawing.Bitmap print_file => Blank();
        internal static System.Drawing.Bitmap save_file => Blank();

        internal static string CEB_E5 => "CEB E5";
        internal static string ISO_E4 => "ISO E4";
        internal static string React_E6 => "React E6";
        internal static string _3_5_x_4_5_cm => "3,5 x 4,5 cm";
        internal static string Label_PhotoSize_Prefix => "";
    }
}

namespace FenraTor.Properties
{
    // The art of the program is not in the first commit: every image is a blank placeholder.
    internal static class Resources
    {
        private static System.Drawing.Bitmap Blank() => new System.Drawing.Bitmap(32, 32);

        internal static System.Drawing.Bitmap MeinPassbild => Blank();
        internal static System.Drawing.Bitmap Passbild_mac => Blank();
    }
}
