/*
 * Runs the program's entry point through reflection and records which window it opens. A timer
 * closes the first open form it sees; an empty working folder must get a default Config.xml and
 * FormAuto, and mode 1 must open FormManual.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace Ez_PSP2PS3.Tests
{
    [TestFixture]
    public class StartTests : WorkingFolderTest
    {
        /// <summary>
        /// Runs Program.Main and closes the window it opens, telling which one it was.
        /// </summary>
        private static Type Start()
        {
            Type shown = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Ticks before Main has shown its window find no form and simply wait for the next
                // tick.
                if (Application.OpenForms.Count == 0)
                    return;
                timer.Stop();
                shown = Application.OpenForms[0].GetType();
                Application.OpenForms[0].Close();
            };
            timer.Start();
            // Main is non-public and static, so it is found through reflection and called with no
            // arguments.
            typeof(FormAuto).Assembly.GetType("Ez_PSP2PS3.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            timer.Dispose();
            return shown;
        }

        [Test]
        public void EmptyFolderGetsDefaultConfigAndAutomaticWindow()
        {
            Assert.AreEqual(typeof(FormAuto), Start());

            Assert.IsTrue(File.Exists("Config.xml"));
            CONFIG config = Config.ReadConfig();
            Assert.AreEqual(0, config.mode);
            Assert.AreEqual(LANG.ENG, config.lang);
            Assert.AreEqual("-13395457", config.backgroundColor);
            // The default file written at start gives text colour -1 and pkg true, unlike the
            // fallbacks ConfigTests expects for missing elements.
            Assert.AreEqual("-1", config.textColor);
            Assert.IsTrue(config.pkg);
        }

        [Test]
        public void Mode1OpensManualWindow()
        {
            Config.WriteDefaultConfig();
            CONFIG config = Config.ReadConfig();
            // Only mode is changed on an otherwise default file, so the window choice rests on
            // mode alone.
            config.mode = 1;
            Config.WriteConfig(config);

            Assert.AreEqual(typeof(FormManual), Start());
        }
    }
}
