/*
 * Tests the TOOLS helpers: size and time formatting, colour text parsing, emptying the Tmp\ folder
 * and extracting an embedded resource. Each test runs in a fresh working folder from
 * WorkingFolderTest, so Tmp\ and fond.jpg land there. Size text is checked under chosen cultures,
 * since the decimal separator follows the thread culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using NUnit.Framework;
using TOOLS;

namespace Ez_PSP2PS3.Tests
{
    [TestFixture]
    public class ToolsTests : WorkingFolderTest
    {
        /// <summary>
        /// Switches the thread culture only for the call and restores it in finally, even if
        /// ConvertSize throws, so later tests keep their culture.
        /// </summary>
        private static string SizeIn(string culture, long size)
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                return Tools.ConvertSize(size);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Test]
        public void ConvertSizeTakesTheLargestUnitWithTwoDecimals()
        {
            Assert.AreEqual("500 o", SizeIn("fr-FR", 500));
            // 1500 / 1024 = 1.4648, shown with two decimals and the French comma.
            Assert.AreEqual("1,46 Ko", SizeIn("fr-FR", 1500));
            Assert.AreEqual("1.46 Ko", SizeIn("en-US", 1500));
            // 1536 / 1024 = 1.5 exactly, so no trailing zero is written.
            Assert.AreEqual("1.5 Ko", SizeIn("en-US", 1536));
            Assert.AreEqual("5 Mo", SizeIn("en-US", 5L << 20));
            // 4095 MiB / 1024 = 3.999 Go; the expected 3,99 means the value is cut to two
            // decimals, not rounded up to 4.
            Assert.AreEqual("3,99 Go", SizeIn("fr-FR", (4L << 30) - (1L << 20)));
        }

        [Test]
        public void ConvertTimeShowsHoursAndMinutesOnlyWhenNeeded()
        {
            MYTIME seconds = Tools.ConvertTime(new TimeSpan(0, 0, 45));
            // Under a minute, the hour and minute parts stay null.
            Assert.AreEqual(new string[] { null, null, "45" }, new string[] { seconds.h, seconds.m, seconds.s });
            MYTIME minutes = Tools.ConvertTime(new TimeSpan(0, 5, 3));
            // Minutes and seconds are padded to two digits.
            Assert.AreEqual(new string[] { null, "05", "03" }, new string[] { minutes.h, minutes.m, minutes.s });
            MYTIME hours = Tools.ConvertTime(new TimeSpan(12, 0, 7));
            Assert.AreEqual(new string[] { "12", "00", "07" }, new string[] { hours.h, hours.m, hours.s });
        }

        [Test]
        public void ColoursAreSignedArgbText()
        {
            Assert.IsTrue(Tools.ColorExist("-13395457"));
            Assert.IsFalse(Tools.ColorExist("blue"));
            Assert.IsFalse(Tools.ColorExist(""));
            // Lies beyond the Int32 range, so it is rejected.
            Assert.IsFalse(Tools.ColorExist("99999999999"));
            Assert.AreEqual(-13395457, Tools.ColorStr2Color("-13395457").ToArgb());
            Assert.AreEqual("Image", Tools.ToFirstUpper("image"));
        }

        [Test]
        public void CleanPathTmpMakesOrEmptiesTmp()
        {
            Tools.CleanPathTmp();
            Assert.IsTrue(Directory.Exists("Tmp\\"));
            // On this host "Tmp\" is a folder of that name, and "Tmp\/sub" a folder inside it.
            Directory.CreateDirectory("Tmp\\/sub");
            File.WriteAllText("Tmp\\/a.txt", "a");

            Tools.CleanPathTmp();

            // Both the subfolder and the file must go.
            Assert.IsEmpty(Directory.GetFileSystemEntries("Tmp\\"));
        }

        [Test]
        public void ExtractFromAssemblyWritesTheEmbeddedBackground()
        {
            // fond.jpg already exists, so this covers extraction over an existing file.
            File.WriteAllText("fond.jpg", new string('x', 100000));

            Tools.ExtractFromAssembly("xmb fond.jpg", "fond.jpg");

            // The manifest name is the name passed, prefixed with "Ez_PSP2PS3.".
            Assert.AreEqual(typeof(FormAuto).Assembly.GetManifestResourceStream("Ez_PSP2PS3.xmb fond.jpg").Length, new FileInfo("fond.jpg").Length);
        }
    }
}
