/*
 * Holds four integer margins and saves them to, or loads them from, a small indented UTF-8 XML
 * file whose root is "Settings" in the "XmlSet" namespace. SaveToXml writes the margins as four
 * child elements in a fixed order. LoadFromXml reads them back in that same order and always hands
 * the caller a new instance, falling back to -1 margins when the file cannot be parsed.
 */
using System;
using System.Text;
using System.Xml;

namespace PassportPhoto.Data
{
    public class BleedSettings
    {
        /// <summary>
        /// Every margin starts at -1, the same value the loader falls back to.
        /// </summary>
        public IntValue LeftMargin = new IntValue(-1);
        public IntValue TopMargin = new IntValue(-1);
        public IntValue RightMargin = new IntValue(-1);
        public IntValue BottomMargin = new IntValue(-1);

        public BleedSettings()
        { }

        /// <summary>
        /// Any exception, such as an unwritable path, is swallowed, so the caller gets no sign that
        /// nothing was saved.
        /// </summary>
        public void SaveToXml(string path)
        {
            try
            {
                XmlTextWriter textWriter = new XmlTextWriter(path, System.Text.Encoding.UTF8);

                // we want the output formatted
                textWriter.Formatting = Formatting.Indented;

                // start writing
                textWriter.WriteStartElement("Settings", "XmlSet");

                textWriter.WriteElementString("Window_Placement_1_left", LeftMargin.Value.ToString());
                textWriter.WriteElementString("Window_Placement_2_top", TopMargin.Value.ToString());
                textWriter.WriteElementString("Window_Placement_3_width", RightMargin.Value.ToString());
                textWriter.WriteElementString("Window_Placement_4_height", BottomMargin.Value.ToString());
                
                textWriter.WriteEndElement();

                // close everything
                textWriter.Close();
            }
            catch (Exception)
            {
                // Error 
            }
        }

        /// <summary>
        /// The ref parameter is always replaced by a new instance, on success and on failure alike,
        /// so the caller's previous object is never changed.
        /// </summary>
        public static void LoadFromXml(string path, ref BleedSettings settings)
        {
            XmlTextReader textReader = null;
            try
            {
                textReader = new XmlTextReader(path);
                // With no resolver, external DTDs and entities named in the file are not fetched.
                textReader.XmlResolver = null;

                settings = new BleedSettings();

                // Read the root node
                textReader.Read();
                textReader.ReadStartElement("Settings", "XmlSet");


                // ReadElementString needs the elements in exactly this order. If any element is
                // missing or out of order, or holds text Convert.ToInt32 rejects (such as "" or
                // "abc"), all four margins are reset to -1, including any already read.
                try
                {
                    settings.LeftMargin.Value = Convert.ToInt32(textReader.ReadElementString("Window_Placement_1_left"));
                    settings.TopMargin.Value = Convert.ToInt32(textReader.ReadElementString("Window_Placement_2_top"));
                    settings.RightMargin.Value = Convert.ToInt32(textReader.ReadElementString("Window_Placement_3_width"));
                    settings.BottomMargin.Value = Convert.ToInt32(textReader.ReadElementString("Window_Placement_4_height"));
                }
                catch
                {
                    settings.LeftMargin.Value = -1;
                    settings.TopMargin.Value = -1;
                    settings.RightMargin.Value = -1;
                    settings.BottomMargin.Value = -1;
                }

                textReader.Close();
            }
            catch (Exception)
            {
                if (textReader != null)
                    textReader.Close();
                // Failures outside the margin block, such as a missing file or a wrong root
                // element, leave fresh defaults of all -1.
                settings = new BleedSettings();
            }
        }
    }
}
