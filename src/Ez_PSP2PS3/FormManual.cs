/*
 * Builds the start-up window for the manual mode: it reads the saved configuration for its
 * background and language, labels its one button and its title in that language, and on each click
 * disables and hides itself while a new FormImage, given this window, is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TOOLS;


namespace Ez_PSP2PS3
{
    /// <summary>
    /// Manual window, opened at start-up when MODE is not 0. Its button hands the window over to
    /// FormImage, which gives it back when it closes.
    /// </summary>
    public class FormManual : Form
    {
        public CONFIG myConfig;
        private LANGUAGE lang;
        private IContainer components;
        private Button buttonIMG;

        public FormManual()
        {
            InitializeComponent();
            myConfig = Config.ReadConfig();

            // Only the background comes from the configuration; the button keeps the designer's
            // black text.
            this.BackColor = Tools.ColorStr2Color(myConfig.backgroundColor);

            lang = new LANGUAGE();
            lang.SetLang(myConfig.lang);
            buttonIMG.Text = Tools.ToFirstUpper(lang.picture) + "s";
            // The title joins the fixed program name with the language's word for manual,
            // capitalised.
            this.Text = "EZ PSP2PS3 - " + Tools.ToFirstUpper(lang.manual);
        }

        private void buttonIMG_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.Hide();
            new FormImage(this).Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.buttonIMG = new Button();
            this.SuspendLayout();
            // buttonIMG
            this.buttonIMG.ForeColor = Color.Black;
            this.buttonIMG.Location = new Point(12, 12);
            this.buttonIMG.Name = "buttonIMG";
            this.buttonIMG.Size = new Size(137, 23);
            this.buttonIMG.TabIndex = 0;
            this.buttonIMG.Text = "Images";
            this.buttonIMG.UseVisualStyleBackColor = true;
            this.buttonIMG.Click += new EventHandler(this.buttonIMG_Click);
            // FormManual
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Highlight;
            this.ClientSize = new Size(284, 61);
            this.Controls.Add(this.buttonIMG);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FormManual";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Manual";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    } // Fin FormManual
}
