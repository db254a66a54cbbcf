using System.IO;
using PassportPhoto.Data;
using PassportPhoto.Models;
using Xunit;

namespace ImageEditor.Tests
{
    public class PassportPhotoSettingsTests
    {
        private static string TempFile(string name) => Path.Combine(Path.GetTempPath(), name);

        [Fact]
        public void BleedSettingsLoadBackWhatWasSaved()
        {
            BleedSettings saved = new BleedSettings();
            saved.LeftMargin.Value = 3; saved.TopMargin.Value = 4; saved.RightMargin.Value = 5; saved.BottomMargin.Value = 6;
            saved.SaveToXml(TempFile("passportphoto-bleed.xml"));
            BleedSettings loaded = null;
            BleedSettings.LoadFromXml(TempFile("passportphoto-bleed.xml"), ref loaded);
            Assert.Equal(new[] { 3, 4, 5, 6 }, new[] { loaded.LeftMargin.Value, loaded.TopMargin.Value, loaded.RightMargin.Value, loaded.BottomMargin.Value });
        }

        [Fact]
        public void TextSettingsLoadBackWhatWasSaved()
        {
            TextSettings saved = new TextSettings();
            saved.Header.Primary = "Kopf"; saved.Footer.Primary = "Fuß"; saved.Signature.Primary = "Unterschrift";
            saved.SaveToXml(TempFile("passportphoto-text.xml"));
            TextSettings loaded = null;
            TextSettings.LoadFromXml(TempFile("passportphoto-text.xml"), ref loaded);
            Assert.Equal(new[] { "Kopf", "Fuß", "Unterschrift" }, new[] { loaded.Header.Primary, loaded.Footer.Primary, loaded.Signature.Primary });
        }

        [Fact]
        public void FlagSettingsLoadBackWhatWasSaved()
        {
            FlagSettings saved = new FlagSettings();
            saved.OptionOne.Flag = true; saved.OptionThree.Flag = true;
            saved.SaveToXml(TempFile("passportphoto-flags.xml"));
            FlagSettings loaded = null;
            FlagSettings.LoadFromXml(TempFile("passportphoto-flags.xml"), ref loaded);
            Assert.Equal(new[] { true, false, true, false }, new[] { loaded.OptionOne.Flag, loaded.OptionTwo.Flag, loaded.OptionThree.Flag, loaded.OptionFour.Flag });
        }

        [Fact]
        public void AFileThatCannotBeReadIsReleasedForTheNextSave()
        {
            // A broken file (or, at start, another of the three layouts) fails the load; it must not stay open.
            string path = TempFile("passportphoto-broken.xml");
            File.WriteAllText(path, "kein XML");
            TextSettings text = null;
            TextSettings.LoadFromXml(path, ref text);
            FlagSettings flags = null;
            FlagSettings.LoadFromXml(path, ref flags);
            BleedSettings bleed = null;
            BleedSettings.LoadFromXml(path, ref bleed);
            bleed.LeftMargin.Value = 7;
            bleed.SaveToXml(path);
            BleedSettings.LoadFromXml(path, ref bleed);
            Assert.Equal(7, bleed.LeftMargin.Value);
        }
    }
}
