/*
 * Checks Config's XML storage by writing a Config.xml into the working folder and reading it back.
 * A full set of non-default values must survive WriteConfig then ReadConfig unchanged, while
 * unparsable, out-of-range or missing elements must each come back as the fallback values listed
 * once in AssertFallbacks.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace Ez_PSP2PS3.Tests
{
    [TestFixture]
    public class ConfigTests : WorkingFolderTest
    {
        /// <summary>
        /// Folder fallbacks are expected to be the running executable's folder with a trailing
        /// backslash.
        /// </summary>
        private static readonly string exeFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\";

        private static CONFIG Read(string elements)
        {
            // Replaces any earlier file, so each call tests one document on its own inside a
            // CONFIG root.
            File.WriteAllText("Config.xml", "<CONFIG>" + elements + "</CONFIG>");
            return Config.ReadConfig();
        }

        private static void AssertFallbacks(CONFIG config)
        {
            Assert.AreEqual(LANG.ENG, config.lang);
            Assert.AreEqual(0, config.mode);
            Assert.AreEqual("-13395457", config.backgroundColor);
            Assert.AreEqual("-16777216", config.textColor);
            Assert.IsFalse(config.viewLog || config.compress || config.pkg || config.remaster);
            Assert.IsTrue(config.binFromIso && config.saveFix);
            Assert.AreEqual(0, config.tabPage);
            Assert.AreEqual(exeFolder, config.lastFolder);
            Assert.AreEqual(exeFolder, config.lastOutputDir);
            Assert.AreEqual("", config.lastMINIS2TXT);
        }

        [Test]
        public void WrittenConfigReadsBack()
        {
            Directory.CreateDirectory("out");
            File.WriteAllText("minis.txt", "");
            CONFIG written = new CONFIG();
            written.lang = LANG.FRA;
            written.mode = 1;
            written.backgroundColor = "-16711936";
            written.textColor = "-65536";
            written.viewLog = true;
            written.binFromIso = false;
            written.compress = true;
            // The three paths point at a folder and file that exist, since paths that don't exist
            // are replaced by fallbacks on reading.
            written.lastFolder = folder;
            written.lastOutputDir = Path.GetFullPath("out");
            written.lastMINIS2TXT = Path.GetFullPath("minis.txt");
            written.remaster = true;
            written.pkg = false;
            written.saveFix = false;
            written.tabPage = 3;

            Config.WriteConfig(written);

            Assert.AreEqual(written, Config.ReadConfig());
        }

        [Test]
        public void InvalidValuesGetTheirFallbacks()
        {
            // A lowercase language name, mode 2, colours that are not integers, booleans written
            // as 1, 0, yes or no, tab page 5 and paths that don't exist must all read as
            // fallbacks.
            AssertFallbacks(Read("<LANG>fra</LANG><MODE>2</MODE><BACKGROUND_COLOR>blue</BACKGROUND_COLOR><TEXT_COLOR>12x</TEXT_COLOR>"
                + "<VIEW_LOG>true</VIEW_LOG><BIN_FROM_ISO>no</BIN_FROM_ISO><COMPRESS>true</COMPRESS><PKG>1</PKG><SAVE_FIX>0</SAVE_FIX><REMASTER>yes</REMASTER>"
                + "<TAB_PAGE>5</TAB_PAGE><LAST_FOLDER>/no/such/folder</LAST_FOLDER><LAST_OUTPUT_FOLDER>/no/such/folder</LAST_OUTPUT_FOLDER><LAST_MINIS2TXT>/no/such.txt</LAST_MINIS2TXT>"));
            Assert.AreEqual(LANG.ENG, Read("<LANG>XYZ</LANG>").lang);
            // -1 and a non-numeric value give 0 just as 5 does, so the kept tab range is bounded
            // on both sides.
            Assert.AreEqual(0, Read("<TAB_PAGE>-1</TAB_PAGE>").tabPage);
            Assert.AreEqual(0, Read("<TAB_PAGE>two</TAB_PAGE>").tabPage);
        }

        [Test]
        public void MissingValuesGetTheirDefaults()
        {
            // An empty CONFIG root must give exactly the same values as invalid elements.
            AssertFallbacks(Read(""));
        }
    }
}
