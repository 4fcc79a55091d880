/*
 * Loads caption CSV files into a MenuLocalizer and checks several things. It checks how rows are
 * read and what a lookup gives for a key with no row. It checks that a failed load leaves the
 * earlier captions in place. It checks that the shipped English file has captions for keys the
 * program needs.
 */
using System;
using System.IO;
using System.Linq;
using Localization;
using LocalizationPackage;
using Xunit;

namespace CADvizor.Tests.Shared
{
    // The menu and message captions that every screen looks up by key.
    public class LocalizationTests
    {
        [Fact]
        public void LoaderRules()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            try
            {
                // The file holds one comment line, a full BtnOK row, a second BtnOK row, and a
                // BtnCancel caption holding a literal backslash-n.
                File.WriteAllText(path, "# comment\nBtnOK,Ok,Press it,Tip,Body,Foot\nBtnOK,Second,,,,\nBtnCancel,Two\\nlines,,,,\n");
                var loc = new MenuLocalizer();
                loc.Load(path);
                // The first BtnOK row wins over the later duplicate; its columns after the key
                // fill the caption, the content and the supertip title.
                Assert.Equal("Ok", loc.GetCaption(MenuStrings.BtnOK));
                Assert.Equal("Press it", loc.GetContent(MenuStrings.BtnOK));
                Assert.Equal("Tip", loc.GetMenu(MenuStrings.BtnOK).Supertip.Title);
                // The two-character escape in the file comes back as Environment.NewLine.
                Assert.Equal("Two" + Environment.NewLine + "lines", loc.GetCaption(MenuStrings.BtnCancel));
                // A key with no row reads back as an empty caption, while GetMenu still returns an
                // entry whose caption is the text None.
                Assert.Equal("", loc.GetCaption(MenuStrings.PartNo));
                Assert.Equal("None", loc.GetMenu(MenuStrings.PartNo).Caption);
            }
            finally
            {
                // The temp file is removed even when an assert fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void AFileThatFailsToLoadKeepsTheCaptionsLoadedBefore()
        {
            // The shipped English captions sit beside the test assembly, under menu_languages.
            var file = Path.Combine(Path.GetDirectoryName(typeof(LocalizationTests).Assembly.Location), "menu_languages", "en.csv");
            var loc = new MenuLocalizer();
            loc.Load(file);
            string ok = loc.GetCaption(MenuStrings.BtnOK);
            Assert.NotEqual("", ok);
            // A missing file: the load throws, and the lookups still answer from the earlier file.
            Assert.ThrowsAny<Exception>(() => loc.Load(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv")));
            Assert.Equal(ok, loc.GetCaption(MenuStrings.BtnOK));
        }

        [Fact]
        public void ShippedCaptionsCoverKeysTheProgramLooksUp()
        {
            // Keys of the start (Program.cs), the project-opening dialog and the part columns.
            var file = Path.Combine(Path.GetDirectoryName(typeof(LocalizationTests).Assembly.Location), "menu_languages", "en.csv");
            var loc = new MenuLocalizer();
            loc.Load(file);
            var keys = new[] { MenuStrings.StrMsgRestart, MenuStrings.StrAlreadyRunning, MenuStrings.BtnOK, MenuStrings.BtnCancel,
                               MenuStrings.Msg_AccessRightIsReadOnly, MenuStrings.PartNo, MenuStrings.SerialNo };
            // Collecting every key with an empty caption makes a failure name all the missing
            // keys, not only the first.
            Assert.Empty(keys.Where(k => loc.GetCaption(k) == ""));
        }
    }
}
