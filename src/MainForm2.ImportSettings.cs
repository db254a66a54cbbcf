/*
 * Imports user settings from settings files that other installations or earlier runs left under
 * the current user's local application data folder, and copies the recognised values into
 * PassbildPro.Properties.Settings.Default. The search runs in three levels: top-level folders that
 * match a pattern, the matching settings folders inside them, and every matching file under those.
 * Each file is loaded as XML, and every child of one chosen node is matched by its first quoted
 * attribute value against a fixed set of setting names. Any failure is swallowed at the narrowest
 * enclosing try, so a bad value, node, file or folder is skipped and the import goes on with the
 * rest.
 */
using System;
using System.Windows.Forms;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Returns nothing and lets no exception escape. When the same key appears in several
        /// files, the file read last wins, because each file's values overwrite those already
        /// assigned. Files are read in the order the directory and file searches return them. The
        /// values are assigned only in memory on Settings.Default, and nothing in this method calls
        /// Save. Because of the nested try blocks, how much is skipped depends on where an error
        /// happens: one setting, the rest of one node, the rest of one top-level folder, or the
        /// whole import.
        /// </summary>
        private void ImportSettings()
        {
            // This outermost try only guards the folder lookup and the top-level directory search.
            // If either throws, for example because the folder is missing or access is denied,
            // nothing is imported and the method returns quietly.
            try
            {
                // The folder is resolved for the current user, so only that user's local settings
                // are searched.
                string localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                // TopDirectoryOnly limits this first search to the immediate children of the local
                // application data folder. The decoded string is used as a wildcard search
                // pattern, so it may match several folders.
                string[] folders = System.IO.Directory.GetDirectories(localAppData, StringDecoder.bzq("AwghBkB5E0QEByAGHkEVaw.XY"), System.IO.SearchOption.TopDirectoryOnly);

                // Each top-level folder is handled in its own try. A failure inside one folder
                // ends work on that folder only, and the loop moves on to the next one.
                for (int i = 0; i < folders.Length; i++)
                {
                    // This try also catches errors that escape the file loop. These include a file
                    // that cannot be read or parsed, and a file with no node at the selected path.
                    // When one occurs, the remaining files and settings folders of this top-level
                    // folder are skipped.
                    try
                    {
                        string folder = folders[i];
                        string[] settingsFolders;
                        // Contains is a plain substring test on the full path, while
                        // GetDirectories treats the same decoded text as a wildcard pattern. When
                        // the top-level path already contains the text, that folder itself is
                        // taken as the only settings folder. Otherwise every matching descendant
                        // folder at any depth is collected.
                        if (folder.Contains(StringDecoder.bzq("KBc2ag..")))
                            settingsFolders = new string[] { folder };
                        else
                            settingsFolders = System.IO.Directory.GetDirectories(folder, StringDecoder.bzq("KBc2ag.."), System.IO.SearchOption.AllDirectories);

                        // The searches at both levels are recursive. So if one matched folder lies
                        // inside another, files under the inner folder are returned for both and
                        // applied twice, which assigns the same values again.
                        for (int j = 0; j < settingsFolders.Length; j++)
                        {
                            // AllDirectories makes this return matching files in every subfolder
                            // of the settings folder, not only the files directly inside it.
                            string[] configFiles = System.IO.Directory.GetFiles(settingsFolders[j], StringDecoder.bzq("CV8kBVp9.."), System.IO.SearchOption.AllDirectories);

                            // The files are processed one after another with no merging step. Each
                            // assignment below simply replaces whatever an earlier file set for
                            // the same key.
                            for (int k = 0; k < configFiles.Length; k++)
                            {
                                // A fresh XmlDocument is created for each file, so no nodes or
                                // state carry over from one file to the next.
                                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                                // With the resolver cleared, Load does not fetch external
                                // resources that the file refers to, such as a DTD or external
                                // entities.
                                document.XmlResolver = null;
                                // If the file is missing, locked or not well-formed XML, Load
                                // throws. The folder-level catch then ends processing of this
                                // top-level folder.
                                document.Load(configFiles[k]);

                                // The XPath expression is evaluated relative to the root element.
                                // If no node matches, SelectSingleNode returns null, the next line
                                // throws when it reads ChildNodes, and the folder-level catch
                                // takes over.
                                System.Xml.XmlNode settingsNode = document.DocumentElement.SelectSingleNode(StringDecoder.bzq("CV80JQx5VEQHBXYMBUUdDQ.."));
                                // Comments and other non-element children are visited too. Their
                                // OuterXml has no quoted attribute, so reading parts[1] throws,
                                // and the per-node catch skips them.
                                for (int n = 0; n < settingsNode.ChildNodes.Count; n++)
                                {
                                    // Item(n) is read by index on every pass. The document is not
                                    // changed during the loop, so the indexes stay valid.
                                    System.Xml.XmlNode node = settingsNode.ChildNodes.Item(n);

                                    // Splitting the element's markup on double quotes puts the
                                    // first attribute value at index 1. Example: <item key="K"
                                    // kind="T"><v>5</v></item> splits into "<item key=", "K", "
                                    // kind=", "T" and "><v>5</v></item>". So parts[1] is "K", and
                                    // the value read below is "5".
                                    string[] parts = node.OuterXml.Split('\"');

                                    string value;
                                    // Everything for one node sits inside this try. An unguarded
                                    // exception, from a missing last child, a missing quoted
                                    // attribute or an unguarded parse, stops the remaining
                                    // comparisons for this node only. Processing then continues
                                    // with the next node.
                                    try
                                    {
                                        // The value is read before any name is compared. So a node
                                        // with no children throws a NullReferenceException here
                                        // and is skipped even if its key would not match anything.
                                        // InnerText joins all text beneath the last child.
                                        value = node.LastChild.InnerText;

                                        // Each if compares the key by ordinal string equality with
                                        // the decoded name. Matching is therefore case-sensitive,
                                        // and a key that matches nothing is ignored. The ifs are
                                        // independent rather than else-if, so every comparison
                                        // runs for every node, and a key equal to more than one
                                        // decoded name updates each matching setting.
                                        if (parts[1] == StringDecoder.bzq("EEg4BDp8RUIRCw0QCgReD15XVFI."))
                                            PassbildPro.Properties.Settings.Default.Zoom = value;
                                        if (parts[1] == StringDecoder.bzq("HVgkBkJzRl1LFAUKC11eXg.."))
                                            PassbildPro.Properties.Settings.Default.Winkel = value;

                                        // Numeric and boolean settings are converted inside their
                                        // own try. If the text is not a valid number or is out of
                                        // the Int32 range, Convert.ToInt32 throws, the setting
                                        // keeps its previous value, and the comparisons for this
                                        // node go on. For example, "12" becomes 12, while "12.5"
                                        // or "99999999999" leaves the setting unchanged.
                                        if (parts[1] == StringDecoder.bzq("FUEdJw0SCxQTUkZeQQNWWg.."))
                                        { try { PassbildPro.Properties.Settings.Default.WindowState = Convert.ToInt32(value); } catch { } }

                                        // Convert.ToBoolean accepts only "True" or "False",
                                        // ignoring case and surrounding white space. Any other
                                        // text, such as "1" or "yes", throws, and the setting is
                                        // left as it was.
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVUECFgHVVIgQE9FC14GAl8BUw.."))
                                        { try { PassbildPro.Properties.Settings.Default.UpdateRequired = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("DF1sCkd8RUUWBV0gCVIoCFlfBXUEUwlfRkZXXXtBeAo.."))
                                            PassbildPro.Properties.Settings.Default.SpeicherPfad = value;

                                        if (parts[1] == StringDecoder.bzq("AF8zAUd9VA4NAF0iDkI.."))
                                            PassbildPro.Properties.Settings.Default.Move = value;

                                        if (parts[1] == StringDecoder.bzq("CUU0CkBzQw8gBUYPCkchGlo.."))
                                        { try { PassbildPro.Properties.Settings.Default.MitRand = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("DFw6DUB1.."))
                                        { try { PassbildPro.Properties.Settings.Default.Maske = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("CUU+DUdyQ0UQBUs.."))
                                            PassbildPro.Properties.Settings.Default.LadePfad = value;


                                        if (parts[1] == StringDecoder.bzq("AV8wAA.."))
                                            PassbildPro.Properties.Settings.Default.ID = value;

                                        // The integer settings from here on follow the same
                                        // guarded pattern. A bad value affects only the one
                                        // setting it was meant for.
                                        if (parts[1] == StringDecoder.bzq("HUU8CkB4dEUCAkkiDFEuX1lWQQ.."))
                                        { try { PassbildPro.Properties.Settings.Default.iYoffsetKlein = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("HUU8CkB4dEUCC1szC1YlWlNQTw.."))
                                        { try { PassbildPro.Properties.Settings.Default.iYoffsetGross = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkLV10mVVxBVFccXw0_KRAjagkJDQQ."))
                                        { try { PassbildPro.Properties.Settings.Default.iWerkzeugZeichnen = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkLV10mVVxBVFcbW1cLWSpQJCMeCRc."))
                                        { try { PassbildPro.Properties.Settings.Default.iWerkzeugRoteAugen = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkLV10mVVxBVFcXQFoaQDIyCTUpARAdASsOAA.."))
                                        { try { PassbildPro.Properties.Settings.Default.iWerkzeugLoeschen = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkLV10mVVxBVFcRQFAcVjk4Biw5HxoIJCALAA.."))
                                        { try { PassbildPro.Properties.Settings.Default.iWerkzeugKopieren = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkERF8lQltRBVUcVFYQUTIwHioQFCoGDhMg"))
                                        { try { PassbildPro.Properties.Settings.Default.iSchwelleRot = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkERF8lQltRBVUSWFwBQyYrEzANHAUOOAMJ"))
                                        { try { PassbildPro.Properties.Settings.Default.iSchwelleHelligkeit = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkERF8lQltRBVUNV14WVSI2JzwUOAAC"))
                                        { try { PassbildPro.Properties.Settings.Default.iSchwelleGruen = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkERF8lQltRBVUNXFoBUTM7EA.."))
                                        { try { PassbildPro.Properties.Settings.Default.iSchwelleBlau = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1UQBXkNVFcwXFV4TlMjVBI2XTciOCVKTQUOOAYbDh03Ewk."))
                                        { try { PassbildPro.Properties.Settings.Default.iFilterIndex = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("FUE8FFZzX1QDCn8qVHclQ1ZKVBcERg0hJjk3NRgJQT4EBCo."))
                                        { try { PassbildPro.Properties.Settings.Default.iAktWerkzeug = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("DVU4CkdzX3B5E0QEByAGHkEVG0UIXUgWX19BUUpER34BQQZF.."))
                                        { try { PassbildPro.Properties.Settings.Default.HochformatDruck = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("DVUzUkdqXFQVC34QVEAHUw.."))
                                        { try { PassbildPro.Properties.Settings.Default.HochFormat = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("DF8kQEtzX0UTCkkw"))
                                        { try { PassbildPro.Properties.Settings.Default.Format = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("DF8kQEtzX0UTCkkw"))
                                        { try { PassbildPro.Properties.Settings.Default.DPI = Convert.ToInt32(value); } catch { } }

                                        // Unlike the guarded conversions, the ParseDouble calls
                                        // have no try of their own. If ParseDouble throws, the
                                        // per-node catch ends this node's processing, but no other
                                        // setting in this node would match the same key anyway.
                                        if (parts[1] == StringDecoder.bzq("RUQ0N1JycBM0DVsKFkI3AlRScHcJWhQ3UQcnWVVcHAIMHlteWRYB"))
                                            PassbildPro.Properties.Settings.Default.dFreiesFormatHoehe = MiscHelpers.ParseDouble(value);
                                        if (parts[1] == StringDecoder.bzq("RUQ0N1JycBM0DVsKFkI3AlRScH8GXBc6QCsvX0RXRxYI"))
                                            PassbildPro.Properties.Settings.Default.dFreiesFormatBreite = MiscHelpers.ParseDouble(value);
                                        if (parts[1] == StringDecoder.bzq("RUQ0N1JycBM0DVsKFkI3AlRScH59ChMUEBcsHQ0oPQMTGhM."))
                                            PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe = MiscHelpers.ParseDouble(value);
                                        if (parts[1] == StringDecoder.bzq("RUQ0N1JycBM0DVsKFkI3AlRScH59ChMUEBcsHQ0oPQMTGhM6Hw8QHhMT"))
                                            PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite = MiscHelpers.ParseDouble(value);

                                        // Colour, path and name settings are copied as raw
                                        // strings. Whatever text the file holds is stored without
                                        // any check that it is a valid colour, path or printer
                                        // name.
                                        if (parts[1] == StringDecoder.bzq("XUUnDlN5XD0vEVAVKQ.."))
                                            PassbildPro.Properties.Settings.Default.ColorBackground = value;

                                        if (parts[1] == StringDecoder.bzq("X0IkC0BXfEQHBF0gXw.."))
                                            PassbildPro.Properties.Settings.Default.clFarbeZeichen = value;

                                        if (parts[1] == StringDecoder.bzq("XFgnJ1RqXEISEg.."))
                                        { try { PassbildPro.Properties.Settings.Default.BildModus = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("W19nKxprXFQLC34RVkU.."))
                                        { try { PassbildPro.Properties.Settings.Default.bFGS = Convert.ToBoolean(value); } catch { } }

                                        // Like the other string assignments, this only replaces
                                        // the stored text. Nothing here checks that the named
                                        // printer or paper format exists on this machine.
                                        if (parts[1] == StringDecoder.bzq("XUUnL0RCdEoSCkEw"))
                                            PassbildPro.Properties.Settings.Default.DruckerName = value;

                                        if (parts[1] == StringDecoder.bzq("T0E2DEBzTHwMA1kyKlAnVFNfQw.."))
                                            PassbildPro.Properties.Settings.Default.Papierformat = value;

                                        if (parts[1] == StringDecoder.bzq("XXYkLEBzRlofBXEhDUU2UlZxXlc3V1ocDSYXIR4NAxA."))
                                        { try { PassbildPro.Properties.Settings.Default.bDruckformatVorschau = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XXYkLEBzRlofBXAHQlsgUl9U"))
                                        { try { PassbildPro.Properties.Settings.Default.bDruckPositonArt = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XXYkLEBzRlofBXAHQlsgUl9UEVYQWVAhVA.."))
                                        { try { PassbildPro.Properties.Settings.Default.iDruckPosition = Convert.ToInt32(value); } catch { } }

                                        // The two coordinate values are parsed separately by
                                        // ParseDouble, so a file can supply one of them without
                                        // the other.
                                        if (parts[1] == StringDecoder.bzq("XXYkLEBzRlofBXAHQlsgUl9UEVYQWVAhVAJFJhUmCUkvCA4."))
                                            PassbildPro.Properties.Settings.Default.dDruckpositionFreiX = MiscHelpers.ParseDouble(value);
                                        if (parts[1] == StringDecoder.bzq("XXYkLEBzRlofBXAHQlsgUl9UEVYQWVAhVAJFJhUmCUkvCA0."))
                                            PassbildPro.Properties.Settings.Default.dDruckpositionFreiY = MiscHelpers.ParseDouble(value);

                                        // The five LastBild entries are matched separately. A file
                                        // that holds only some of them updates just those slots
                                        // and leaves the others as they were.
                                        if (parts[1] == StringDecoder.bzq("XX8vDEBzXkUREFsgVg.."))
                                            PassbildPro.Properties.Settings.Default.LastBild1 = value;
                                        if (parts[1] == StringDecoder.bzq("XX8vDEBzXkUREFsgVg+xs7zQ.."))
                                            PassbildPro.Properties.Settings.Default.LastBild2 = value;
                                        if (parts[1] == StringDecoder.bzq("XX8vDEBzXkUREFsgVg+xs7zQxs7OzQ.."))
                                            PassbildPro.Properties.Settings.Default.LastBild3 = value;
                                        if (parts[1] == StringDecoder.bzq("XX8vDEBzXkUREFsgVg+xs7zQxs7OzQxs7OlgUnl9w1xeXg.."))
                                            PassbildPro.Properties.Settings.Default.LastBild4 = value;
                                        if (parts[1] == StringDecoder.bzq("XX8vDEBzXkUREFsgVg+xs7zQxs7OzQxs7OlgUnl9w1xeXhBXXl9qUUs."))
                                            PassbildPro.Properties.Settings.Default.LastBild5 = value;

                                        if (parts[1] == StringDecoder.bzq("XUUnM1tydUAKDFcgWQ.."))
                                        { try { PassbildPro.Properties.Settings.Default.bFesterDruckrand = Convert.ToBoolean(value); } catch { } }

                                        // Ausgabeart is converted with Convert.ToInt32 like the
                                        // other integer settings, so only integer text in the
                                        // Int32 range is accepted.
                                        if (parts[1] == StringDecoder.bzq("DVcgBw0.."))
                                        { try { PassbildPro.Properties.Settings.Default.Ausgabeart = Convert.ToInt32(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XUQ2Dg.."))
                                        { try { PassbildPro.Properties.Settings.Default.bFM = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("Y0A+Dg.."))
                                        { try { PassbildPro.Properties.Settings.Default.bSM = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XlYmDEJ9XF0WC1A2DUUgBl5XQRMUVg1kcVEQGQwTGCkTBAs."))
                                        { try { PassbildPro.Properties.Settings.Default.bSharpen = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XkMmIVRldUYSEUQxAWo+M1RQXFgWUVMUWTY2KBwWHhUKNg0Z"))
                                        { try { PassbildPro.Properties.Settings.Default.bMaskePassbildUSA = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XkMmIVRldUYSEUQxAWo+M1RQXFgWUVMUWTY2KBwWHhUKNg0c"))
                                        { try { PassbildPro.Properties.Settings.Default.bMaskePassbildUSAmit = Convert.ToBoolean(value); } catch { } }

                                        // This factor goes through ParseDouble without a guard of
                                        // its own, so the note about unguarded parsing applies
                                        // here too.
                                        if (parts[1] == StringDecoder.bzq("XkUlKVZrUU8dAVA2XwgyU1hBXndUTgxXUBlBLTsXGBwCKg0XBi8CAw.."))
                                            PassbildPro.Properties.Settings.Default.dDruckKorrekturFaktor = MiscHelpers.ParseDouble(value);

                                        if (parts[1] == StringDecoder.bzq("XUUnJFB6EVAWEQ.."))
                                            PassbildPro.Properties.Settings.Default.ColorText = value;

                                        if (parts[1] == StringDecoder.bzq("HVAgMkJpRFIUBXsHV2ogRldRC1MHEVMNaDExECMVTR4VOQIc"))
                                        { try { PassbildPro.Properties.Settings.Default.bDatumEinblenden = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XkY2B1x9QkMQDRY0XQ.."))
                                        { try { PassbildPro.Properties.Settings.Default.bTextEinblenden = Convert.ToBoolean(value); } catch { } }

                                        // The text to show is copied as it stands. It is stored
                                        // apart from the boolean switch in the line before, and
                                        // the two are imported independently.
                                        if (parts[1] == StringDecoder.bzq("XkY2B1x9QkMQDRY0XTU9C15JXkY0Xw5fa0AgBj1_SQ.."))
                                            PassbildPro.Properties.Settings.Default.sTextTextEinblenden = value;

                                        if (parts[1] == StringDecoder.bzq("RVwgB3B4Xg4WFVklXRM5EA.."))
                                            PassbildPro.Properties.Settings.Default.Schriftart = value;

                                        if (parts[1] == StringDecoder.bzq("XlkVAUBpRl8Q"))
                                        { try { PassbildPro.Properties.Settings.Default.bLineal = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("XUUnKF0uXEMLBUBqXF41QV5NSlcmRU8LWCkgRws0FBQ0KBwL"))
                                            PassbildPro.Properties.Settings.Default.ColorRandVorschau = value;

                                        if (parts[1] == StringDecoder.bzq("XF03MkRwQ1AODE0wQBYgVFZKUVMdEV02VTNU"))
                                        { try { PassbildPro.Properties.Settings.Default.bUntenOpen = Convert.ToBoolean(value); } catch { } }

                                        // Both comparisons here assign the same bBesteAufloesung
                                        // setting. If both keys appear in one file, the one that
                                        // comes later in the node order wins.
                                        if (parts[1] == StringDecoder.bzq("HV0hAUJ6RnMJCkcwN0IgU19B"))
                                        { try { PassbildPro.Properties.Settings.Default.bBesteAufloesung = Convert.ToBoolean(value); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("HV0hAUJ6RnMJCkcwN2IlVl9CUlggWkQQXQ.."))
                                        { try { PassbildPro.Properties.Settings.Default.bBesteAufloesung = Convert.ToBoolean(value); } catch { } }

                                        // For these array-like settings the data sits two levels
                                        // below the setting node: the children of the first child
                                        // of its last child. ReadIntegerNodes receives that child
                                        // list. Any exception, including a null FirstChild, is
                                        // swallowed, and the stored value stays as it was.
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1Y.."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder0 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1w.."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder1 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXg.."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder2 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBUWB0taX18."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder3 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBXWVlAXl0."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder4 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBXWU1NUlw."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder5 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBVdBFVdVlo."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder6 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBVbU11fXls."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder7 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBVfX1VTUF8."))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder8 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBXXlRfX1MQ"))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder9 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }
                                        // The AnzahlBilder entries 0 through 10 each need their
                                        // own key match, so a file with fewer entries updates only
                                        // the ones it contains.
                                        if (parts[1] == StringDecoder.bzq("AF8zDEB0RVViX0Q2UkwwEUxcC1bTWh9w1xeXhBXXl9RXVQQ"))
                                        { try { PassbildPro.Properties.Settings.Default.AnzahlBilder10 = ReadIntegerNodes(node.LastChild.FirstChild.ChildNodes); } catch { } }

                                        // The dialog and preview switches that follow are separate
                                        // booleans. Each is converted and guarded on its own.
                                        if (parts[1] == StringDecoder.bzq("XF03IVlgcFgLFWs2WEcgRFp_UUM6XFYtUScpWg.."))
                                        { try { PassbildPro.Properties.Settings.Default.bClosePrintDialog = Convert.ToBoolean(value); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("XF03IVlgcFgLFWs2WEcgRFp_UUMLUEYPZCY2ISYrIx0eDC8.."))
                                        { try { PassbildPro.Properties.Settings.Default.bClosePreviewAfterPrint = Convert.ToBoolean(value); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("XF03IVlgcFgLFWs2WEcgRFp_UUM8XFoHRSA9PQsnNAw0BRELAA.."))
                                        { try { PassbildPro.Properties.Settings.Default.bClosePreviewAfterSave = Convert.ToBoolean(value); } catch { } }

                                        // Convert.ToDecimal parses using the current culture's
                                        // number format. So text written with a different decimal
                                        // separator can throw, and the catch then leaves the
                                        // setting unchanged, or it can be read as a different
                                        // number.
                                        if (parts[1] == StringDecoder.bzq("VVsgIUB4VUVcHAE1fRkhWkZQQx0a"))
                                        { try { PassbildPro.Properties.Settings.Default.VerschnittPassbild = Convert.ToDecimal(value); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("VVsgIUB4VUVcHAE1fRkhWkZQQx0aSAQdZgcOBzUQ"))
                                        { try { PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild = Convert.ToDecimal(value); } catch { } }
                                        if (parts[1] == StringDecoder.bzq("VX8sDEB6QwMgHXEvUV4.."))
                                        { try { PassbildPro.Properties.Settings.Default.bRandEinzelbild = Convert.ToBoolean(value); } catch { } }

                                        // Like the other booleans, this switch changes only when
                                        // the text is exactly a boolean literal, ignoring case and
                                        // surrounding white space.
                                        if (parts[1] == StringDecoder.bzq("UnosFFNqXk8QEVEgHm8lRV9K"))
                                        { try { PassbildPro.Properties.Settings.Default.bShowSecurityQuestions = Convert.ToBoolean(value); } catch { } }

                                        if (parts[1] == StringDecoder.bzq("RFguBEB5Q147DVYvDme9x14.."))
                                        { try { PassbildPro.Properties.Settings.Default.bDruckvorschauausblenden = Convert.ToBoolean(value); } catch { } }


                                        // These last switches use the same guarded
                                        // Convert.ToBoolean pattern, so invalid text leaves each
                                        // of them unchanged.
                                        if (parts[1] == StringDecoder.bzq("fUY9yAw9QVE4BVY3WF8mXVdW-8sdW18-XDouJyY9REAiNxQFGh00NCcyQVwuBA.."))
                                        { try { PassbildPro.Properties.Settings.Default.bEigeneDruckeinstellungen = Convert.ToBoolean(value); } catch { } }

                                        // This is the final comparison for a node. After it, the
                                        // loop goes on to the next child node of the selected
                                        // settings node.
                                        if (parts[1] == StringDecoder.bzq("WF08yABADyAPHEU0Dm8DQ0pPcW9ZWlBzWTY4CDU6DBMVOToXVS8TBBETAw.."))
                                        { try { PassbildPro.Properties.Settings.Default.bUseEmbeddedColorManagement = Convert.ToBoolean(value); } catch { } }

                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                    }
                    catch
                    { }
                }
            }
            catch
            { }
        }
    }
}
