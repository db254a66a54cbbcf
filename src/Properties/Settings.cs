// The program's user settings (user.config), written from how the code reads and writes them.
using System.Configuration;

namespace PassbildPro.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder0 { get => (System.Collections.ArrayList)this["AnzahlBilder0"]; set => this["AnzahlBilder0"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder1 { get => (System.Collections.ArrayList)this["AnzahlBilder1"]; set => this["AnzahlBilder1"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder2 { get => (System.Collections.ArrayList)this["AnzahlBilder2"]; set => this["AnzahlBilder2"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder3 { get => (System.Collections.ArrayList)this["AnzahlBilder3"]; set => this["AnzahlBilder3"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder4 { get => (System.Collections.ArrayList)this["AnzahlBilder4"]; set => this["AnzahlBilder4"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder5 { get => (System.Collections.ArrayList)this["AnzahlBilder5"]; set => this["AnzahlBilder5"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder6 { get => (System.Collections.ArrayList)this["AnzahlBilder6"]; set => this["AnzahlBilder6"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder7 { get => (System.Collections.ArrayList)this["AnzahlBilder7"]; set => this["AnzahlBilder7"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder8 { get => (System.Collections.ArrayList)this["AnzahlBilder8"]; set => this["AnzahlBilder8"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder9 { get => (System.Collections.ArrayList)this["AnzahlBilder9"]; set => this["AnzahlBilder9"] = value; }

        [UserScopedSetting]
        public System.Collections.ArrayList AnzahlBilder10 { get => (System.Collections.ArrayList)this["AnzahlBilder10"]; set => this["AnzahlBilder10"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Ausgabeart { get => (int)this["Ausgabeart"]; set => this["Ausgabeart"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int BildModus { get => (int)this["BildModus"]; set => this["BildModus"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Format { get => (int)this["Format"]; set => this["Format"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int WindowState { get => (int)this["WindowState"]; set => this["WindowState"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iDruckPosition { get => (int)this["iDruckPosition"]; set => this["iDruckPosition"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public int DPI { get => (int)this["DPI"]; set => this["DPI"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int Maske { get => (int)this["Maske"]; set => this["Maske"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int iAktWerkzeug { get => (int)this["iAktWerkzeug"]; set => this["iAktWerkzeug"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int iFilterIndex { get => (int)this["iFilterIndex"]; set => this["iFilterIndex"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iSchwelleBlau { get => (int)this["iSchwelleBlau"]; set => this["iSchwelleBlau"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iSchwelleGruen { get => (int)this["iSchwelleGruen"]; set => this["iSchwelleGruen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iSchwelleHelligkeit { get => (int)this["iSchwelleHelligkeit"]; set => this["iSchwelleHelligkeit"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iSchwelleRot { get => (int)this["iSchwelleRot"]; set => this["iSchwelleRot"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iWerkzeugKopieren { get => (int)this["iWerkzeugKopieren"]; set => this["iWerkzeugKopieren"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iWerkzeugLoeschen { get => (int)this["iWerkzeugLoeschen"]; set => this["iWerkzeugLoeschen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iWerkzeugRoteAugen { get => (int)this["iWerkzeugRoteAugen"]; set => this["iWerkzeugRoteAugen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iWerkzeugZeichnen { get => (int)this["iWerkzeugZeichnen"]; set => this["iWerkzeugZeichnen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iYoffsetGross { get => (int)this["iYoffsetGross"]; set => this["iYoffsetGross"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int iYoffsetKlein { get => (int)this["iYoffsetKlein"]; set => this["iYoffsetKlein"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ColorBackground { get => (string)this["ColorBackground"]; set => this["ColorBackground"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ColorRandVorschau { get => (string)this["ColorRandVorschau"]; set => this["ColorRandVorschau"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ColorText { get => (string)this["ColorText"]; set => this["ColorText"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DruckerName { get => (string)this["DruckerName"]; set => this["DruckerName"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ID { get => (string)this["ID"]; set => this["ID"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Key { get => (string)this["Key"]; set => this["Key"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LadePfad { get => (string)this["LadePfad"]; set => this["LadePfad"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastBild1 { get => (string)this["LastBild1"]; set => this["LastBild1"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastBild2 { get => (string)this["LastBild2"]; set => this["LastBild2"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastBild3 { get => (string)this["LastBild3"]; set => this["LastBild3"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastBild4 { get => (string)this["LastBild4"]; set => this["LastBild4"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastBild5 { get => (string)this["LastBild5"]; set => this["LastBild5"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Move { get => (string)this["Move"]; set => this["Move"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Zoom { get => (string)this["Zoom"]; set => this["Zoom"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Winkel { get => (string)this["Winkel"]; set => this["Winkel"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Papierformat { get => (string)this["Papierformat"]; set => this["Papierformat"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Schriftart { get => (string)this["Schriftart"]; set => this["Schriftart"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SpeicherPfad { get => (string)this["SpeicherPfad"]; set => this["SpeicherPfad"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserNachname { get => (string)this["UserNachname"]; set => this["UserNachname"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserVorname { get => (string)this["UserVorname"]; set => this["UserVorname"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string sTextTextEinblenden { get => (string)this["sTextTextEinblenden"]; set => this["sTextTextEinblenden"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UpdateAdresse { get => (string)this["UpdateAdresse"]; set => this["UpdateAdresse"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0:0:0")]
        public string clFarbeZeichen { get => (string)this["clFarbeZeichen"]; set => this["clFarbeZeichen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0:0:0")]
        public string clRahmenFarbe { get => (string)this["clRahmenFarbe"]; set => this["clRahmenFarbe"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HochFormat { get => (bool)this["HochFormat"]; set => this["HochFormat"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HochformatDruck { get => (bool)this["HochformatDruck"]; set => this["HochformatDruck"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UpdateRequired { get => (bool)this["UpdateRequired"]; set => this["UpdateRequired"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MitRand { get => (bool)this["MitRand"]; set => this["MitRand"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bBesteAufloesung { get => (bool)this["bBesteAufloesung"]; set => this["bBesteAufloesung"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bClosePreviewAfterPrint { get => (bool)this["bClosePreviewAfterPrint"]; set => this["bClosePreviewAfterPrint"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bClosePreviewAfterSave { get => (bool)this["bClosePreviewAfterSave"]; set => this["bClosePreviewAfterSave"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bClosePrintDialog { get => (bool)this["bClosePrintDialog"]; set => this["bClosePrintDialog"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bDatumEinblenden { get => (bool)this["bDatumEinblenden"]; set => this["bDatumEinblenden"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bDruckPositonArt { get => (bool)this["bDruckPositonArt"]; set => this["bDruckPositonArt"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bDruckformatVorschau { get => (bool)this["bDruckformatVorschau"]; set => this["bDruckformatVorschau"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bDruckvorschauausblenden { get => (bool)this["bDruckvorschauausblenden"]; set => this["bDruckvorschauausblenden"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bEigeneDruckeinstellungen { get => (bool)this["bEigeneDruckeinstellungen"]; set => this["bEigeneDruckeinstellungen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bFGS { get => (bool)this["bFGS"]; set => this["bFGS"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bFM { get => (bool)this["bFM"]; set => this["bFM"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bFesterDruckrand { get => (bool)this["bFesterDruckrand"]; set => this["bFesterDruckrand"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bLineal { get => (bool)this["bLineal"]; set => this["bLineal"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bMaskePassbildUSA { get => (bool)this["bMaskePassbildUSA"]; set => this["bMaskePassbildUSA"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bMaskePassbildUSAmit { get => (bool)this["bMaskePassbildUSAmit"]; set => this["bMaskePassbildUSAmit"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bRahmenZeichnen { get => (bool)this["bRahmenZeichnen"]; set => this["bRahmenZeichnen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bRandEinzelbild { get => (bool)this["bRandEinzelbild"]; set => this["bRandEinzelbild"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bSM { get => (bool)this["bSM"]; set => this["bSM"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bSharpen { get => (bool)this["bSharpen"]; set => this["bSharpen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bShowSecurityQuestions { get => (bool)this["bShowSecurityQuestions"]; set => this["bShowSecurityQuestions"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bTextEinblenden { get => (bool)this["bTextEinblenden"]; set => this["bTextEinblenden"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bUntenOpen { get => (bool)this["bUntenOpen"]; set => this["bUntenOpen"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool bUseEmbeddedColorManagement { get => (bool)this["bUseEmbeddedColorManagement"]; set => this["bUseEmbeddedColorManagement"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0.5")]
        public decimal VerschnittBewerbungsbild { get => (decimal)this["VerschnittBewerbungsbild"]; set => this["VerschnittBewerbungsbild"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0.5")]
        public decimal VerschnittPassbild { get => (decimal)this["VerschnittPassbild"]; set => this["VerschnittPassbild"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double dDruckKorrekturFaktor { get => (double)this["dDruckKorrekturFaktor"]; set => this["dDruckKorrekturFaktor"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double dDruckpositionFreiX { get => (double)this["dDruckpositionFreiX"]; set => this["dDruckpositionFreiX"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double dDruckpositionFreiY { get => (double)this["dDruckpositionFreiY"]; set => this["dDruckpositionFreiY"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("3.5")]
        public double dFreieBewerbungBreite { get => (double)this["dFreieBewerbungBreite"]; set => this["dFreieBewerbungBreite"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("3.5")]
        public double dFreiesFormatBreite { get => (double)this["dFreiesFormatBreite"]; set => this["dFreiesFormatBreite"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("4.5")]
        public double dFreieBewerbungHoehe { get => (double)this["dFreieBewerbungHoehe"]; set => this["dFreieBewerbungHoehe"] = value; }

        [UserScopedSetting]
        [DefaultSettingValue("4.5")]
        public double dFreiesFormatHoehe { get => (double)this["dFreiesFormatHoehe"]; set => this["dFreiesFormatHoehe"] = value; }
    }
}
