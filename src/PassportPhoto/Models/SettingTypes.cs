/*
 * Four small holders, each pairing an int, double, string or bool with a label string, plus two
 * groups that persist selected values to indented UTF-8 XML files rooted at "Settings" in the
 * "XmlSet" namespace. TextSettings stores only the Primary string of three TextSetting values.
 * FlagSettings stores only the Flag of four BoolSetting values. Each group's LoadFromXml expects
 * the elements in the order SaveToXml writes them, and it always gives the caller a new instance.
 */
using System;
using System.Text;
using System.Xml;

namespace PassportPhoto.Models
{
    /// <summary>
    /// A parameterless or one-argument construction leaves Caption as "", never null.
    /// </summary>
    public class IntSetting
    {
        public int Number;
        public string Caption;

        public IntSetting()
        {
            this.Number = 0;
            Caption = "";
        }

        public IntSetting(int number)
        {
            this.Number = number;
            Caption = "";
        }

        public IntSetting(int number, string caption)
        {
            this.Number = number;
            this.Caption = caption;
        }

    }

    /// <summary>
    /// Amount defaults to 0 and Unit to "" unless they are passed in.
    /// </summary>
    public class DoubleSetting
    {
        public double Amount;
        public string Unit;

        public DoubleSetting()
        {
            this.Amount = 0;
            Unit = "";
        }

        public DoubleSetting(double amount)
        {
            this.Amount = amount;
            Unit = "";
        }

        public DoubleSetting(double amount, string unit)
        {
            this.Amount = amount;
            this.Unit = unit;
        }
    }

    /// <summary>
    /// Both strings default to ""; the two-argument constructor stores what it is given, null
    /// included.
    /// </summary>
    public class TextSetting
    {
        public string Primary;
        public string Secondary;

        public TextSetting()
        {
            this.Primary = "";
            Secondary = "";
        }

        public TextSetting(string primary)
        {
            this.Primary = primary;
            Secondary = "";
        }

        public TextSetting(string primary, string secondary)
        {
            this.Primary = primary;
            this.Secondary = secondary;
        }
    }

    /// <summary>
    /// Flag defaults to false and Note to "" unless they are passed in.
    /// </summary>
    public class BoolSetting
    {
        public bool Flag;
        public string Note;

        public BoolSetting()
        {
            this.Flag = false;
            Note = "";
        }

        public BoolSetting(bool flag)
        {
            this.Flag = flag;
            Note = "";
        }

        public BoolSetting(bool flag, string note)
        {
            this.Flag = flag;
            this.Note = note;
        }
    }

    public class TextSettings
    {
        /// <summary>
        /// Starting with empty strings means SaveToXml can call ToString on each Primary without a
        /// null check.
        /// </summary>
        public TextSetting Header = new TextSetting("", "");
        public TextSetting Footer = new TextSetting("", "");
        public TextSetting Signature = new TextSetting("", "");

        public TextSettings()
        { }

        /// <summary>
        /// Only Primary is written; Secondary is never persisted, so after a reload it is always
        /// "". Errors, including a null Primary, are swallowed by the catch.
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

                textWriter.WriteElementString("Form_Width", Header.Primary.ToString());
                textWriter.WriteElementString("Form_Height", Footer.Primary.ToString());
                textWriter.WriteElementString("Form_Maximized", Signature.Primary.ToString());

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
        /// Unlike a per-field fallback, any failure here, such as a missing file or an element
        /// missing or out of order, discards the values already read and returns an all-empty
        /// instance.
        /// </summary>
        public static void LoadFromXml(string path, ref TextSettings settings)
        {
            XmlTextReader textReader = null;
            try
            {
                textReader = new XmlTextReader(path);
                // With no resolver, external DTDs and entities are not fetched.
                textReader.XmlResolver = null;

                settings = new TextSettings();

                // Read the root node
                textReader.Read();
                textReader.ReadStartElement("Settings", "XmlSet");

                // The element text is taken as-is, so an empty element loads as "".
                settings.Header.Primary = textReader.ReadElementString("Form_Width");
                settings.Footer.Primary = textReader.ReadElementString("Form_Height");
                settings.Signature.Primary = textReader.ReadElementString("Form_Maximized");
                
                textReader.Close();
            }
            catch (Exception)
            {
                if (textReader != null)
                    textReader.Close();
                settings = new TextSettings();
            }
        }
    }

    /// <summary>
    /// Four independent flags, each starting false with an empty note; only the flags are saved.
    /// </summary>
    public class FlagSettings
    {
        public BoolSetting OptionOne = new BoolSetting(false, "");
        public BoolSetting OptionTwo = new BoolSetting(false, "");
        public BoolSetting OptionThree = new BoolSetting(false, "");
        public BoolSetting OptionFour = new BoolSetting(false, "");

        public FlagSettings()
        { }

        /// <summary>
        /// bool.ToString writes "True" or "False", which Boolean.TryParse reads back without regard
        /// to case.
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

                textWriter.WriteElementString("optMuenchen", OptionOne.Flag.ToString());
                textWriter.WriteElementString("optHameln", OptionTwo.Flag.ToString());
                textWriter.WriteElementString("optFulda", OptionThree.Flag.ToString());
                textWriter.WriteElementString("optDortmund", OptionFour.Flag.ToString());

                textWriter.WriteEndElement();

                // close everything
                textWriter.Close();
            }
            catch (Exception)
            {
                // Error 
            }
        }

        public static void LoadFromXml(string path, ref FlagSettings settings)
        {
            XmlTextReader textReader = null;
            try
            {
                textReader = new XmlTextReader(path);
                textReader.XmlResolver = null;

                settings = new FlagSettings();

                // Read the root node
                textReader.Read();
                textReader.ReadStartElement("Settings", "XmlSet");

                // TryParse sets its out value to false whenever the text does not parse, so text
                // like "yes" or "" loads as false without throwing. Only a missing or misordered
                // element reaches the outer catch, which then resets all four flags.
                settings.OptionOne.Flag = false;
                settings.OptionTwo.Flag = false;
                settings.OptionThree.Flag = false;
                settings.OptionFour.Flag = false;

                Boolean.TryParse(textReader.ReadElementString("optMuenchen"), out settings.OptionOne.Flag);
                Boolean.TryParse(textReader.ReadElementString("optHameln"), out settings.OptionTwo.Flag);
                Boolean.TryParse(textReader.ReadElementString("optFulda"), out settings.OptionThree.Flag);
                Boolean.TryParse(textReader.ReadElementString("optDortmund"), out settings.OptionFour.Flag);

                textReader.Close();
            }
            catch (Exception)
            {
                if (textReader != null)
                    textReader.Close();
                settings = new FlagSettings();
            }
        }
    }
}
