using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace Ez_PSP2PS3.Tests
{
    /// <summary>
    /// Runs each test in a new empty working folder, the folder the program writes Config.xml and
    /// Tmp\ to, and closes the windows a test leaves open, the last opened first.
    /// </summary>
    public abstract class WorkingFolderTest
    {
        protected string folder;
        private string previous;

        [SetUp]
        public void EnterFolder()
        {
            previous = Environment.CurrentDirectory;
            folder = Path.Combine(Path.GetTempPath(), "ez_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        [TearDown]
        public void LeaveFolder()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                Application.OpenForms[i].Close();
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        protected string Picture(string path, int width, int height)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (Bitmap picture = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(picture))
                    graphics.Clear(Color.Orange);
                picture.Save(path, ImageFormat.Png);
            }
            return Path.GetFullPath(path);
        }

        protected static void AssertPicture(string path, int width, int height)
        {
            using (Image picture = Image.FromFile(path))
                Assert.AreEqual(new Size(width, height), picture.Size, path);
        }
    }

    /// <summary>
    /// Answers the modal dialogs that the program opens (file, folder, message box), in order,
    /// from a WinForms timer that ticks inside the dialog's own message loop: a path is typed as
    /// the file name, null takes the dialog as it stands. A dialog with no answer left is closed
    /// and fails the test, so no test waits on a dialog.
    /// </summary>
    public sealed class DialogAnswers : IDisposable
    {
        private readonly Queue<string> answers;
        private readonly Timer timer = new Timer();
        private int unexpected;
        private Form seen;

        public DialogAnswers(params string[] newAnswers)
        {
            answers = new Queue<string>(newAnswers);
            timer.Interval = 250;
            timer.Tick += new EventHandler(this.timer_Tick);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Form dialog = null;
            foreach (Form form in Application.OpenForms)
                if (form.Modal && form.Visible)
                    dialog = form;
            if (dialog == null)
                return;
            // Mono's file dialog makes thumbnails of the pictures on a thread of its own, and
            // deadlocks when it is closed before they are done: a dialog is answered on the tick
            // after the one that first saw it.
            if (dialog != seen)
            {
                seen = dialog;
                return;
            }
            if (answers.Count == 0)
            {
                unexpected++;
                dialog.Close();
                return;
            }
            string answer = answers.Dequeue();
            foreach (Control control in dialog.Controls)
                if (answer != null && control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                    control.Text = answer;
            foreach (Control control in dialog.Controls)
                if (control is Button && (control.Text == "Open" || control.Text == "OK"))
                    ((Button)control).PerformClick();
        }

        public void Dispose()
        {
            timer.Dispose();
            Assert.AreEqual(0, unexpected, "dialogs with no answer");
            Assert.AreEqual(0, answers.Count, "answers no dialog asked for");
        }
    }
}
