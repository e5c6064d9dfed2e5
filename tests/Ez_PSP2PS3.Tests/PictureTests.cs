/*
 * Drives the picture window end to end: FormAuto or FormManual is shown, its control opens a
 * FormImage found among Application.OpenForms, and DialogAnswers supplies the answers to the file
 * and folder dialogs that open. Saved pictures are checked for size: from 64 by 64, 100 by 50 and
 * other inputs, ICON0, PIC1 and PIC2 come out at the same sizes in both flows, while PIC0 differs
 * between them. Afterwards the automatic window must be visible and enabled again, its box ticked
 * only if saving happened, whereas the manual flow keeps FormImage open.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace Ez_PSP2PS3.Tests
{
    [TestFixture]
    public class PictureTests : WorkingFolderTest
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match; a missing name throws
            // IndexOutOfRangeException rather than giving null.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static FormImage OpenedImage()
        {
            // Gives the first open FormImage, or null when none is open.
            foreach (Form form in Application.OpenForms)
                if (form is FormImage)
                    return (FormImage)form;
            return null;
        }

        /// <summary>
        /// Ticks the four boxes, choosing ICON0, PIC0 and PIC1 in the file dialogs (PIC2 takes
        /// PIC0's), and checks that the previews show them.
        /// </summary>
        private static void Choose(FormImage image, string icon0, string pic0, string pic1)
        {
            // Setting each box raises its handler at once, so the dialogs open and are answered
            // inside this block.
            using (new DialogAnswers(icon0, pic0, pic1))
            {
                Find<CheckBox>(image, "checkBoxICON0").Checked = true;
                Find<CheckBox>(image, "checkBoxPIC0").Checked = true;
                Find<CheckBox>(image, "checkBoxPIC1").Checked = true;
                Find<CheckBox>(image, "checkBoxPIC2").Checked = true;
            }
            Assert.AreEqual(Image.FromFile(icon0).Size, Find<PictureBox>(image, "pictureBoxICON0").Image.Size);
            Assert.AreEqual(Image.FromFile(pic0).Size, Find<PictureBox>(image, "pictureBoxPIC0").Image.Size);
            // PIC1 is shown as the panel's background image rather than in a picture box.
            Assert.AreEqual(Image.FromFile(pic1).Size, Find<Panel>(image, "panelBackground").BackgroundImage.Size);
        }

        [Test]
        public void AutomaticWindowSavesToTmpPicturesAndKeepsItsBoxTicked()
        {
            // A default Config.xml is written first, since FormAuto reads the configuration in its
            // constructor.
            Config.WriteDefaultConfig();
            FormAuto auto = new FormAuto();
            auto.Show();
            auto.checkBoxAddIMG.Checked = true;
            FormImage image = OpenedImage();
            Assert.IsNotNull(image);
            Assert.IsFalse(auto.Visible);

            Choose(image, Picture("in/icon.png", 64, 64), Picture("in/pic0.png", 1200, 400), Picture("in/pic1.png", 100, 50));
            using (new DialogAnswers((string)null))
                Find<Button>(image, "buttonSaveIMG").PerformClick();

            // Inputs of 64 by 64, 1200 by 400 and 100 by 50 come out at 320 by 176, 1000 by 560
            // and 1920 by 1080, and PIC2 at 310 by 250, all under Tmp\Pictures in the working
            // folder.
            AssertPicture("Tmp\\Pictures\\ICON0.PNG", 320, 176);
            AssertPicture("Tmp\\Pictures\\PIC0.PNG", 1000, 560);
            AssertPicture("Tmp\\Pictures\\PIC1.PNG", 1920, 1080);
            AssertPicture("Tmp\\Pictures\\PIC2.PNG", 310, 250);
            Assert.IsTrue(image.IsDisposed);
            // Saving keeps the box ticked, where closing without saving, in the next test, unticks
            // it.
            Assert.IsTrue(auto.checkBoxAddIMG.Checked);
            Assert.IsTrue(auto.Visible && auto.Enabled);
        }

        [Test]
        public void AutomaticWindowClosedWithoutSavingUnticksItsBox()
        {
            Config.WriteDefaultConfig();
            FormAuto auto = new FormAuto();
            auto.Show();
            auto.checkBoxAddIMG.Checked = true;
            // Closing without saving must untick the box, which then opens nothing, and create no
            // Tmp\Pictures folder.
            OpenedImage().Close();

            Assert.IsFalse(auto.checkBoxAddIMG.Checked);
            Assert.IsTrue(auto.Visible && auto.Enabled);
            Assert.IsFalse(Directory.Exists("Tmp\\Pictures\\"));
        }

        [Test]
        public void ManualWindowSavesToChosenFolderAndStaysOpen()
        {
            Config.WriteDefaultConfig();
            FormManual manual = new FormManual();
            manual.Show();
            Find<Button>(manual, "buttonIMG").PerformClick();
            FormImage image = OpenedImage();
            Assert.IsFalse(manual.Visible);

            // The folder dialog starts at the pictures' folder, and is taken as it stands.
            Choose(image, Picture("in/icon.png", 64, 64), Picture("in/pic0.png", 800, 500), Picture("in/pic1.png", 100, 50));
            using (new DialogAnswers(null, null))
                Find<Button>(image, "buttonSaveIMG").PerformClick();

            // The pictures land in the in folder that held the inputs.
            string saved = Path.GetFullPath("in") + "\\";
            AssertPicture(saved + "ICON0.PNG", 320, 176);
            // Unlike the automatic flow, an 800 by 500 PIC0 is saved at its own size, while the
            // other three come out as before.
            AssertPicture(saved + "PIC0.PNG", 800, 500);
            AssertPicture(saved + "PIC1.PNG", 1920, 1080);
            AssertPicture(saved + "PIC2.PNG", 310, 250);
            // The manual flow's FormImage stays open and visible after saving.
            Assert.IsFalse(image.IsDisposed);
            Assert.IsTrue(image.Visible);
        }
    }
}
