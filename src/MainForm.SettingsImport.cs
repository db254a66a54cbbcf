/*
 * Copies values from older settings files into the current Settings.Default instance. The method
 * walks four nested levels: directories under the user's local application data folder that match
 * a decoded pattern, the settings directories inside each, the configuration files found
 * recursively in those, and the child elements of one section of each file. The first
 * double-quoted attribute value of each child is compared against a fixed list of decoded names,
 * and on a match the child's text is converted and stored in the matching property. Failures are
 * swallowed at each level, and a later file overwrites a value set by an earlier one.
 */
using System;
using System.IO;
using System.Xml;
using PassbildPro.Properties;
using System.Drawing.Imaging;


namespace ImageEditor
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes no input and returns nothing, so its only effect is changed Settings.Default
        /// values. The method itself never calls Save on Settings.Default, so it changes only the
        /// in-memory values.
        /// </summary>
        private void ImportOldUserSettings()
        {
            // This is the outermost guard. An exception from locating or listing the local
            // application data folder ends the whole import silently, because the empty catch at
            // the end swallows it, and no setting has been changed by then.
            try
            {
                // Resolves the per-user local (non-roaming) application data folder for the
                // current account. Every search below starts from this path.
                string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Only immediate subdirectories are listed, and each entry is a full path. The
                // pattern is decoded at run time and may contain the file-system wildcards * and
                // ?. If nothing matches, the array is empty and the method returns without
                // changing anything.
                String[] appDirectories = Directory.GetDirectories(localAppData, StringDecoder.DecodeString("пҢкҹ пҗэзепчк сафб еФпнпнеч"), SearchOption.TopDirectoryOnly);
                // .NET does not guarantee the order of entries from Directory.GetDirectories. When
                // two directories hold the same setting, the value that ends up in
                // Settings.Default depends on that order.
                foreach (var appDirectory in appDirectories)
                {
                    // This is the per-directory guard. Any exception thrown while searching or
                    // reading inside this directory, such as an unreadable folder, malformed XML
                    // or a missing section, skips the rest of the work for this directory and
                    // moves on to the next one. Values already assigned from earlier files stay in
                    // place.
                    try
                    {
                        string[] settingsDirectories;
                        // string.Contains is an ordinal, case-sensitive substring test on the full
                        // path. When it matches, the directory itself is the only settings
                        // directory. Otherwise a recursive search below it supplies the settings
                        // directories.
                        if (appDirectory.Contains(StringDecoder.DecodeString("пхзъбу")))
                        {
                            // A one-element array lets the same loop below handle both cases
                            // without separate code.
                            settingsDirectories = new string[] { appDirectory };
                        }
                        else
                        {
                            // AllDirectories searches the whole subtree, so matching directories
                            // nested at any depth are returned, including one nested inside
                            // another match. Without a match the array is empty and the loop below
                            // does nothing for this directory.
                            settingsDirectories = Directory.GetDirectories(appDirectory, StringDecoder.DecodeString("PassbildPro.exe*"), SearchOption.AllDirectories);
                        }

                        // The file search below is also recursive, so a file under two nested
                        // matching directories is found and read twice. The second read assigns
                        // the same values again.
                        foreach (var settingsDirectory in settingsDirectories)
                        {
                            // Collects every file below the settings directory whose name fits the
                            // decoded pattern, searching all subdirectories again. An empty result
                            // leaves this settings directory without effect.
                            String[] strFiles = Directory.GetFiles(settingsDirectory, StringDecoder.DecodeString("пхзъбу*.*пъм"), SearchOption.AllDirectories);

                            // Files are processed one after another, and each one assigns over the
                            // values of the files before it. The last file that contains a given
                            // setting therefore decides its value.
                            foreach (var configFile in strFiles)
                            {
                                // A fresh XmlDocument for each file keeps the nodes of one file
                                // from mixing with those of another.
                                XmlDocument doc = new XmlDocument();
                                // With no resolver, Load does not fetch external resources, such
                                // as a DTD or entities, that the file refers to.
                                doc.XmlResolver = null;
                                // Load throws XmlException for a malformed or empty file and an IO
                                // exception for an unreadable one. The per-directory guard catches
                                // either, and that abandons the rest of that directory's files.
                                doc.Load(configFile);
                                // Selects the first node that matches a decoded XPath, evaluated
                                // relative to the root element. SelectSingleNode returns null when
                                // nothing matches. The loop below then throws
                                // NullReferenceException on node.ChildNodes, which the
                                // per-directory guard handles.
                                XmlNode node = doc.DocumentElement.SelectSingleNode(StringDecoder.DecodeString("срфйхак"));

                                // ChildNodes holds the direct children, indexed from 0. With the
                                // default PreserveWhitespace of false, insignificant whitespace is
                                // not kept, but comment nodes are. A comment without a double
                                // quote has no parts[1], so it falls to the per-node catch.
                                for (int k = 0; k < node.ChildNodes.Count; k++)
                                {
                                    // k stays below Count, so Item(k) always returns an existing
                                    // child here.
                                    XmlNode setting = node.ChildNodes.Item(k);
                                    // OuterXml serializes the element with its own tag and all of
                                    // its content. A quote in the start tag therefore comes before
                                    // any quote in child content.
                                    String outerXml = setting.OuterXml;
                                    // Splitting on the double quote makes the odd-indexed parts
                                    // the quoted texts. Example: for <s a="A1" b="x"><v>1</v></s>
                                    // the parts are '<s a=', 'A1', ' b=', 'x' and '><v>1</v></s>',
                                    // so parts[1] is 'A1', the value of the first attribute. An
                                    // element without a double-quoted attribute leaves parts[1]
                                    // holding other text, or missing.
                                    String[] parts = outerXml.Split('\"');
                                    // This is the per-node guard. An exception anywhere in the
                                    // tests, such as a missing parts[1], a null LastChild or a
                                    // failed MiscHelpers.ParseDouble call, skips only this child
                                    // node. The continue in the catch resumes with the next index
                                    // k.
                                    try
                                    {
                                        // InnerText of the last child joins the text of all its
                                        // descendants, so a value element that holds plain text
                                        // yields that text unchanged. The value is read once,
                                        // before any name test. It throws NullReferenceException
                                        // when the element has no children, and that skips the
                                        // node.
                                        String value = setting.LastChild.InnerText;





                                        // Each test below compares parts[1] with a decoded name by
                                        // exact, case-sensitive equality, and DecodeString runs
                                        // again for each test on each node. The tests are separate
                                        // ifs, not else-if, so all of them run for a node unless a
                                        // conversion failure jumps to the next node.
                                        if (parts[1] == StringDecoder.DecodeString("ёЭпжпд"))
                                        {
                                            // String properties take the text as it is, including
                                            // an empty string, with no validation.
                                            Settings.Default.Zoom = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ды№ыдоу"))
                                        {
                                            Settings.Default.Winkel = value;
                                        }


                                        // WindowState is an Int32 property, so the text must parse
                                        // as an integer.
                                        if (parts[1] == StringDecoder.DecodeString("ХфёДф—а№ёф"))
                                        {
                                            // Convert.ToInt32 parses with the current culture. '2'
                                            // gives 2, but '2.5' or plain text throws
                                            // FormatException, and a value outside the Int32
                                            // range, such as '3000000000', throws
                                            // OverflowException. The nested catch then continues
                                            // with the next node and leaves WindowState unchanged.
                                            try { Settings.Default.WindowState = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }


                                        // An empty value element sets the name to an empty string
                                        // and overwrites any name set before.
                                        if (parts[1] == StringDecoder.DecodeString("С—оУпзепхенеплхФефу"))
                                        {
                                            Settings.Default.UserVorname = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("С—оНепзпчаенеплеУеунецд"))
                                        {
                                            Settings.Default.UserNachname = value;
                                        }

                                        // Convert.ToBoolean accepts only 'True' or 'False',
                                        // ignoring case and surrounding whitespace.
                                        if (parts[1] == StringDecoder.DecodeString("пралрыбткдрувдх"))
                                        {
                                            // A value such as '1' or 'yes' throws FormatException.
                                            // The property keeps its previous value, and the
                                            // remaining tests for this node are skipped.
                                            try { Settings.Default.UpdateRequired = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }



                                        // Path values, here and for LadePfad below, are copied as
                                        // text. Nothing here checks that the path exists.
                                        if (parts[1] == StringDecoder.DecodeString("срфоуднмоеиоуоо"))
                                        {
                                            Settings.Default.SpeicherPfad = value;
                                        }




                                        if (parts[1] == StringDecoder.DecodeString("пФывнх"))
                                        {
                                            Settings.Default.Move = value;
                                        }


                                        if (parts[1] == StringDecoder.DecodeString("нйроперепмХшафф"))
                                        {
                                            try { Settings.Default.MitRand = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        // Maske has no range check here, so any Int32 that parses
                                        // is accepted, including a negative number.
                                        if (parts[1] == StringDecoder.DecodeString("врпчл"))
                                        {
                                            try { Settings.Default.Maske = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }



                                        if (parts[1] == StringDecoder.DecodeString("иошоуПфашг"))
                                        {
                                            Settings.Default.LadePfad = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("нюи"))
                                        {
                                            Settings.Default.Key = value;
                                        }




                                        // The two offset settings come from separate nodes. One
                                        // can be imported while the other fails and keeps its old
                                        // value.
                                        if (parts[1] == StringDecoder.DecodeString("ЙпепупЮчпугмошйлкдэнБффо"))
                                        {
                                            try { Settings.Default.iYoffsetKlein = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙпепупГзпппГзолдэнБффо"))
                                        {
                                            try { Settings.Default.iYoffsetGross = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }



                                        // Each tool setting from here on is an Int32 property
                                        // filled by the same parse-or-skip pattern. A failure in
                                        // one affects only the node being processed.
                                        if (parts[1] == StringDecoder.DecodeString("ЙфзпрхупвомРмгычгочопмкгпфгс"))
                                        {
                                            try { Settings.Default.iWerkzeugZeichnen = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙфзпрхупвомФРуБпуаасдуоп"))
                                        {
                                            try
                                            {
                                                Settings.Default.iWerkzeugRoteAugen = Convert.ToInt32(value);
                                            }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИфзпрхупвомПпВСхипафнп"))
                                        {
                                            try { Settings.Default.iWerkzeugLoeschen = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙфзпрхупвомЛепчнбзтгхр"))
                                        {
                                            try { Settings.Default.iWerkzeugKopieren = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }






                                        // The four threshold settings are independent nodes. No
                                        // relation between them, such as an order or a total, is
                                        // enforced here.
                                        if (parts[1] == StringDecoder.DecodeString("ЙряркчмСгхкдтгдхзсы"))
                                        {
                                            try { Settings.Default.iSchwelleRot = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙряркчмПцтыгчд"))
                                        {
                                            try { Settings.Default.iSchwelleHelligkeit = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙряркчмдцдщгначфзпоопддддПргят31428276"))
                                        {
                                            try { Settings.Default.iSchwelleGruen = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙряркчмИмхьхДфдзе"))
                                        {
                                            try { Settings.Default.iSchwelleBlau = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }


                                        // iFilterIndex is stored as parsed. This method does not
                                        // check it against the range of any list.
                                        if (parts[1] == StringDecoder.DecodeString("ЙзпыСблгфзупзЮо"))
                                        {
                                            try { Settings.Default.iFilterIndex = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }


                                        // iAktWerkzeug is stored as parsed, without a range check.
                                        if (parts[1] == StringDecoder.DecodeString("ЙофецмНг"))
                                        {
                                            try { Settings.Default.iAktWerkzeug = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }


                                        if (parts[1] == StringDecoder.DecodeString("тмошфсгфзпоупь"))
                                        {
                                            try { Settings.Default.HochformatDruck = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("тмошходн"))
                                        {
                                            try { Settings.Default.HochFormat = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }



                                        // Format is an Int32 property, so a decimal value such as
                                        // '1.5' in the file is dropped rather than rounded.
                                        if (parts[1] == StringDecoder.DecodeString("Фзукторгоп"))
                                        {
                                            try { Settings.Default.Format = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        // DPI parses like the other integers, so '0' is accepted
                                        // and stored as 0.
                                        if (parts[1] == StringDecoder.DecodeString("ИВ"))
                                        {
                                            try { Settings.Default.DPI = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        // Double settings go through MiscHelpers.ParseDouble
                                        // instead of Convert and have no try of their own.
                                        if (parts[1] == StringDecoder.DecodeString("ИузгсуъкугхмсгфезЙугицепхмпзп"))
                                        {
                                            // Any exception from MiscHelpers.ParseDouble reaches
                                            // the per-node guard, which skips this node and every
                                            // test after this one.
                                            Settings.Default.dFreiesFormatHoehe = MiscHelpers.ParseDouble(value);
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИузгсуъкугхмсгфезЙтеишзгфп"))
                                        {
                                            Settings.Default.dFreiesFormatBreite = MiscHelpers.ParseDouble(value);
                                        }



                                        // Each height and width pair is read from separate nodes,
                                        // so a file that carries only one of them updates only
                                        // that one.
                                        if (parts[1] == StringDecoder.DecodeString("ИузгехохмгхкдтгдхзсыЙугицепхмпзп"))
                                        {
                                            Settings.Default.dFreieBewerbungHoehe = MiscHelpers.ParseDouble(value);
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИузгехохмгхкдтгдхзсыЙтеишзгфп"))
                                        {
                                            Settings.Default.dFreieBewerbungBreite = MiscHelpers.ParseDouble(value);
                                        }



                                        // Color settings are stored as the raw text from the file.
                                        // This method does not convert or check them.
                                        if (parts[1] == StringDecoder.DecodeString("ЙаугчцзтгыЩгшаг"))
                                        {
                                            Settings.Default.ColorBackground = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙкЩгшаг"))
                                        {
                                            Settings.Default.clFarbeZeichen = value;
                                        }



                                        // Convert.ToInt32 allows leading and trailing whitespace
                                        // and a leading sign, so ' -3 ' is stored as -3.
                                        if (parts[1] == StringDecoder.DecodeString("ИаглгмзпоопддднВлЙфзпре"))
                                        {
                                            try { Settings.Default.BildModus = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙфзпряпоегохмЭтгнг"))
                                        {
                                            try { Settings.Default.bFGS = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }


                                        // Printer and paper names are copied as they stand. A name
                                        // that does not match an installed printer is still
                                        // imported.
                                        if (parts[1] == StringDecoder.DecodeString("ИвБлсуцгмгчв"))
                                        {
                                            Settings.Default.DruckerName = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИофшугпГпфнгф"))
                                        {
                                            Settings.Default.Papierformat = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("БлсуцгеицгоугхмЙфзпхпоориоруог"))
                                        {
                                            try { Settings.Default.bDruckformatVorschau = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИвБлсуцгмкгпфгсДзначфгсЙфзп"))
                                        {
                                            try { Settings.Default.bDruckPositonArt = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        // iDruckPosition is read from its own node and converted
                                        // independently of the boolean tested just before it.
                                        if (parts[1] == StringDecoder.DecodeString("ИвБлсуцгмкгпфгсДзначфгсЧзс"))
                                        {
                                            try { Settings.Default.iDruckPosition = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }



                                        // The free X and Y print positions use
                                        // MiscHelpers.ParseDouble, so that helper defines the
                                        // number format they accept.
                                        if (parts[1] == StringDecoder.DecodeString("ИвБлсуцгмкгпфгсДзначфгсИеегтгыЙтеи"))
                                        {
                                            Settings.Default.dDruckpositionFreiX = MiscHelpers.ParseDouble(value);
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИвБлсуцгмкгпфгсДзначфгсИеегтгыЙлсиин"))
                                        {
                                            Settings.Default.dDruckpositionFreiY = MiscHelpers.ParseDouble(value);
                                        }



                                        // LastBild1 to LastBild5 are five string settings, each
                                        // from its own node. A node missing from the file leaves
                                        // the matching property untouched.
                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчВкцОлтлчутдиопЧЪноЬл"))
                                        {
                                            Settings.Default.LastBild1 = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчВкцОлтлчутдиопЧЪноЬк"))
                                        {
                                            Settings.Default.LastBild2 = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчВкцОлтлчутдиопЧЪноЬй"))
                                        {
                                            Settings.Default.LastBild3 = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчВкцОлтлчутдиопЧЪноЬи"))
                                        {
                                            Settings.Default.LastBild4 = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчВкцОлтлчутдиопЧЪноЬз"))
                                        {
                                            Settings.Default.LastBild5 = value;
                                        }




                                        if (parts[1] == StringDecoder.DecodeString("ИеуфеуавтлоурпнйртоверсурфСдоникопуцв"))
                                        {
                                            try { Settings.Default.bFesterDruckrand = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        // Ausgabeart is an Int32 property, unlike the boolean
                                        // settings around it.
                                        if (parts[1] == StringDecoder.DecodeString("ИеуфеуавтлоурпнйртоверсурфЧоо"))
                                        {
                                            try { Settings.Default.Ausgabeart = Convert.ToInt32(value); }
                                            catch { continue; }
                                        }

                                        // bFM and bSM are separate boolean nodes. Nothing here
                                        // makes them exclusive, so both can end up true.
                                        if (parts[1] == StringDecoder.DecodeString("ИеуфпнпчнйфзпоеузФГ"))
                                        {
                                            try { Settings.Default.bFM = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфпнпчнйфзпоеузУн"))
                                        {
                                            try { Settings.Default.bSM = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфЭщзфлипзоезеУцепсчс"))
                                        {
                                            try { Settings.Default.bSharpen = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }


                                        if (parts[1] == StringDecoder.DecodeString("ИеуфТегтоноуоурофшМвйоепФакир"))
                                        {
                                            try { Settings.Default.bMaskePassbildUSA = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        // The comparison is full equality, not a prefix test, so a
                                        // node matches this name only if its text equals the
                                        // decoded name completely.
                                        if (parts[1] == StringDecoder.DecodeString("ИеуфТегтоноудоурофшМвйоепФакирупчйакгчу"))
                                        {
                                            try { Settings.Default.bMaskePassbildUSAmit = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }


                                        // dDruckKorrekturFaktor is stored as parsed. A zero or
                                        // negative factor is not rejected here.
                                        if (parts[1] == StringDecoder.DecodeString("ЙфлезовоУгмФоупомРзтувзоуц"))
                                        {
                                            Settings.Default.dDruckKorrekturFaktor = MiscHelpers.ParseDouble(value);
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙаугчцзтгыУзшоц"))
                                        {
                                            Settings.Default.ColorText = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфБьблхкыйеозгюзуфчмофклдуЙфзпхму"))
                                        {
                                            try { Settings.Default.bDatumEinblenden = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфТегторяунгффзоуФзшоууффо"))
                                        {
                                            try { Settings.Default.bTextEinblenden = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        // The text is kept exactly as InnerText returns it,
                                        // including leading and trailing spaces.
                                        if (parts[1] == StringDecoder.DecodeString("срфосзпцфзьгуптгнмзпоопддоуорьеуТегтоортдецух"))
                                        {
                                            Settings.Default.sTextTextEinblenden = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("УложчьдлхС—оНт"))
                                        {
                                            Settings.Default.Schriftart = value;
                                        }



                                        if (parts[1] == StringDecoder.DecodeString("ИеуфПдкдвлхдйгхдсшу"))
                                        {
                                            try { Settings.Default.bLineal = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ЙаугчцзтгыАгоцдпероуо"))
                                        {
                                            Settings.Default.ColorRandVorschau = value;
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфУоупом"))
                                        {
                                            try { Settings.Default.bUntenOpen = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфДеуфаугдгхеидлоула"))
                                        {
                                            try { Settings.Default.bBesteAufloesung = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфПдфгепйзупоу"))
                                        {
                                            try { Settings.Default.bBesteAufloesung = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }





                                        // AnzahlBilder0 to AnzahlBilder10 are not scalar text.
                                        // ReadIntValues receives the child nodes of the first
                                        // child of the value element, one level deeper than the
                                        // value that InnerText read.
                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс0"))
                                        {
                                            // If the value element has no child, FirstChild is
                                            // null. The NullReferenceException this causes is
                                            // caught here, and processing moves on to the next
                                            // node.
                                            try { Settings.Default.AnzahlBilder0 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс1"))
                                        {
                                            try { Settings.Default.AnzahlBilder1 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс2"))
                                        {
                                            try { Settings.Default.AnzahlBilder2 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс3"))
                                        {
                                            try { Settings.Default.AnzahlBilder3 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс4"))
                                        {
                                            try { Settings.Default.AnzahlBilder4 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс5"))
                                        {
                                            try { Settings.Default.AnzahlBilder5 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс6"))
                                        {
                                            try { Settings.Default.AnzahlBilder6 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс7"))
                                        {
                                            try { Settings.Default.AnzahlBilder7 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХсЗё"))
                                        {
                                            try { Settings.Default.AnzahlBilder8 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс9"))
                                        {
                                            try { Settings.Default.AnzahlBilder9 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ФгрфаугддейчодгботчрзфчХс01"))
                                        {
                                            try { Settings.Default.AnzahlBilder10 = ReadIntValues(setting.LastChild.FirstChild.ChildNodes); }
                                            catch { continue; }
                                        }



                                        // The three print and preview flags that follow are each a
                                        // plain Convert.ToBoolean with the same skip on failure.
                                        if (parts[1] == StringDecoder.DecodeString("Иеуфрсцгбезуптгшпнйфзпоооуорьгччзфмгчку"))
                                        {
                                            try { Settings.Default.bClosePrintDialog = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфрсцгбезуптгшпнйфзпоеузУпзшемуаеТдзгцту"))
                                        {
                                            try { Settings.Default.bClosePreviewAfterPrint = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфрсцгбезуптгшпнйфзпоеузУпзшемуаепмфддфмузуухс"))
                                        {
                                            try { Settings.Default.bClosePreviewAfterSave = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }




                                        // Both Verschnitt settings are decimal properties,
                                        // converted with the current culture.
                                        if (parts[1] == StringDecoder.DecodeString("ДипцФчвеытгпаугт"))
                                        {
                                            // Convert.ToDecimal uses the current culture's
                                            // separators. Under en-US the comma is a group
                                            // separator, so '0,5' is read as 5, while under a
                                            // culture with a decimal comma it is 0.5. Text that
                                            // fails to parse throws FormatException, and the node
                                            // is skipped.
                                            try { Settings.Default.VerschnittPassbild = Convert.ToDecimal(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("БедцДвцленза"))
                                        {
                                            try { Settings.Default.VerschnittBewerbungsbild = Convert.ToDecimal(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфПдгдепхдгепачгс"))
                                        {
                                            try { Settings.Default.bRandEinzelbild = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }




                                        if (parts[1] == StringDecoder.DecodeString("ИеуфРмпчзшлёлоуфгтицепиглъуоФсчсзуа"))
                                        {
                                            try { Settings.Default.bShowSecurityQuestions = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("ИеуфОнцоймулгнресуеегчкдуоуорьмСгхакдуфхуофйшпчгфхе"))
                                        {
                                            try { Settings.Default.bDruckvorschauausblenden = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }

                                        if (parts[1] == StringDecoder.DecodeString("Иеуфхчгпцгрфпхпрхшмврфрвп"))
                                        {
                                            try { Settings.Default.bEigeneDruckeinstellungen = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }




                                        // This is the last recognised name. A child node that
                                        // matches none of the names falls through every test and
                                        // changes nothing.
                                        if (parts[1] == StringDecoder.DecodeString("ИеуфвингднгхФефдефпувзрферлкшфхенгйторыт"))
                                        {
                                            // A failed conversion here reaches the same continue,
                                            // but the effect is the same as finishing the node,
                                            // since no tests follow.
                                            try { Settings.Default.bUseEmbeddedColorManagement = Convert.ToBoolean(value); }
                                            catch { continue; }
                                        }


                                    }
                                    catch { continue; }
                                }
                            }
                        }
                    }
                    catch { continue; }
                }
            }
            catch
            {
            }
        }
    }
}
