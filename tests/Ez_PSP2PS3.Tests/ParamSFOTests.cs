/*
 * Round-trips ParamSFO through SfoConverter.exe, found beside the test assembly, writing binary
 * PARAM.SFO files and reading them back. WriteThenRead checks the binary header directly and
 * compares chosen properties by reflection. A PS3 and a PSP file are tested, the PSP one also
 * written back byte for byte, and a converter that fails or is missing must surface as
 * IOException.
 */
using System;
using System.IO;
using System.Reflection;
using NUnit.Framework;
using PS3Tools;

namespace Ez_PSP2PS3.Tests
{
    [TestFixture]
    public class ParamSFOTests : WorkingFolderTest
    {
        private static readonly string converter = Path.Combine(Path.GetDirectoryName(typeof(ParamSFOTests).Assembly.Location), "SfoConverter.exe");

        /// <summary>
        /// Writes the fields through the converter, reads the file back with a new ParamSFO, and
        /// checks the header of the binary file, the fields that the type's parse reads and that
        /// no SFX is left.
        /// </summary>
        private static ParamSFO WriteThenRead(ParamSFO written, int count, params string[] fields)
        {
            written.Write("PARAM.SFO");
            byte[] sfo = File.ReadAllBytes("PARAM.SFO");
            // The first four bytes must be the magic.
            Assert.AreEqual(new byte[] { 0, (byte)'P', (byte)'S', (byte)'F' }, new ArraySegment<byte>(sfo, 0, 4));
            // Bytes 16 to 19 hold the entry count and 8 to 11 the key-table offset, which follows
            // a 20-byte header and one 16-byte index entry per field: 11 entries give 20 + 176 =
            // 196.
            Assert.AreEqual(count, BitConverter.ToInt32(sfo, 16));
            Assert.AreEqual(20 + 16 * count, BitConverter.ToInt32(sfo, 8));

            // A new object is read into, so nothing of the written one can reach what is compared.
            ParamSFO read = new ParamSFO(converter);
            read.Read("PARAM.SFO");
            Assert.AreEqual(written.type, read.type);
            foreach (string name in fields)
            {
                PropertyInfo field = typeof(ParamSFO).GetProperty(name);
                Assert.AreEqual(field.GetValue(written, null), field.GetValue(read, null), name);
            }
            // No PARAM.SFX text file may remain in the folder after the round trip.
            Assert.IsFalse(File.Exists("PARAM.SFX"));
            return read;
        }

        [Test]
        public void PS3ParamSfoReadsBack()
        {
            ParamSFO sfo = new ParamSFO(converter);
            sfo.type = ParamSFO.TYPE.PS3;
            sfo.APP_VER = "01.00";
            sfo.ATTRIBUTE = "32";
            sfo.BOOTABLE = "1";
            sfo.CATEGORY = "HG";
            sfo.PARENTAL_LEVEL = "3";
            sfo.PS_SYS_VER = "03.4000";
            sfo.RESOLUTION = "63";
            sfo.SOUND_FORMAT = "1";
            sfo.TITLE = "Jeu d'essai";
            sfo.TITLE_ID = "NPEZ00001";
            sfo.VERSION = "01.00";

            // Eleven entries, one for each property set above, all expected back unchanged.
            WriteThenRead(sfo, 11, "APP_VER", "ATTRIBUTE", "BOOTABLE", "CATEGORY", "PARENTAL_LEVEL", "PS_SYS_VER", "RESOLUTION", "SOUND_FORMAT", "TITLE", "TITLE_ID", "VERSION");
        }

        [Test]
        public void PSPParamSfoReadsBackWithoutPS3Fields()
        {
            ParamSFO sfo = new ParamSFO(converter);
            sfo.type = ParamSFO.TYPE.PSP;
            sfo.APP_VER = "01.00";
            sfo.BOOTABLE = "1";
            sfo.CATEGORY = "UG";
            sfo.DISC_ID = "ULES00001";
            sfo.DISC_NUMBER = "1";
            sfo.DISC_TOTAL = "1";
            sfo.DISC_VERSION = "1.02";
            sfo.PARENTAL_LEVEL = "5";
            sfo.PS_SYS_VER = "6.60";
            sfo.REGION = "32768";
            sfo.RESOLUTION = "1";
            sfo.TITLE = "Jeu PSP";

            // Twelve entries reach the file, APP_VER among them, but for the PSP type reading
            // leaves APP_VER empty, so it is not in the compared list.
            ParamSFO read = WriteThenRead(sfo, 12, "BOOTABLE", "CATEGORY", "DISC_ID", "DISC_NUMBER", "DISC_TOTAL", "DISC_VERSION", "PARENTAL_LEVEL", "PS_SYS_VER", "REGION", "RESOLUTION", "TITLE");
            Assert.AreEqual("", read.TITLE_ID + read.VERSION + read.APP_VER + read.ATTRIBUTE);

            // What is read is written back whole, APP_VER included.
            read.Write("BACK.SFO");
            Assert.AreEqual(File.ReadAllBytes("PARAM.SFO"), File.ReadAllBytes("BACK.SFO"));
        }

        /// <summary>
        /// A converter that fails on its input, or that cannot start, makes Read and Write throw.
        /// </summary>
        [Test, Timeout(30000)]
        public void ConverterFailureIsReported()
        {
            File.WriteAllText("PARAM.SFO", "not a PARAM.SFO");
            // The converter exits with 1 on text that is neither a binary PARAM.SFO nor SFX XML,
            // and ParamSFO must turn that into an IOException; the 30-second timeout keeps a hung
            // converter from stalling the run.
            Assert.Throws<IOException>(delegate { new ParamSFO(converter).Read("PARAM.SFO"); });

            ParamSFO missing = new ParamSFO(Path.GetFullPath("missing.exe"));
            // A converter path that does not exist must also give IOException, for reading and
            // writing alike.
            Assert.Throws<IOException>(delegate { missing.Read("PARAM.SFO"); });
            Assert.Throws<IOException>(delegate { missing.Write("OUT.SFO"); });
        }
    }
}
