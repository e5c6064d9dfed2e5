/*
 * Builds the start-up window for the automatic mode: it reads the saved configuration, takes its
 * colours and checkbox label from it, and on ticking disables and hides itself while a FormImage,
 * given this window, is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TOOLS;


namespace Ez_PSP2PS3
{
    /// <summary>
    /// Automatic window, opened at start-up when MODE is 0. Ticking checkBoxAddIMG hands the
    /// window over to FormImage, which gives it back when it closes.
    /// </summary>
    public class FormAuto : Form
    {
        public CONFIG myConfig;
        private LANGUAGE lang;
        private IContainer components;
        public CheckBox checkBoxAddIMG;

        public FormAuto()
        {
            InitializeComponent();
            // Read after InitializeComponent, so the colours and texts set below replace the
            // designer's defaults.
            myConfig = Config.ReadConfig();

            this.BackColor = Tools.ColorStr2Color(myConfig.backgroundColor);
            checkBoxAddIMG.ForeColor = Tools.ColorStr2Color(myConfig.textColor);

            lang = new LANGUAGE();
            lang.SetLang(myConfig.lang);
            // The label is the language's word for picture, capitalised, with an 's' added,
            // replacing the fixed "Images".
            checkBoxAddIMG.Text = Tools.ToFirstUpper(lang.picture) + "s";
            this.Text = "EZ PSP2PS3";
        }

        private void checkBoxAddIMG_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking, by the user or by FormImage closing without saving, opens nothing.
            if (!checkBoxAddIMG.Checked)
                return;
            // Disabled as well as hidden, so the window takes no input until it is handed back.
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
            this.checkBoxAddIMG = new CheckBox();
            this.SuspendLayout();
            // checkBoxAddIMG
            this.checkBoxAddIMG.AutoSize = true;
            this.checkBoxAddIMG.Location = new Point(12, 12);
            this.checkBoxAddIMG.Name = "checkBoxAddIMG";
            this.checkBoxAddIMG.Size = new Size(70, 17);
            this.checkBoxAddIMG.TabIndex = 0;
            this.checkBoxAddIMG.Text = "Images";
            this.checkBoxAddIMG.UseVisualStyleBackColor = true;
            this.checkBoxAddIMG.CheckedChanged += new EventHandler(this.checkBoxAddIMG_CheckedChanged);
            // FormAuto
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Highlight;
            this.ClientSize = new Size(284, 61);
            this.Controls.Add(this.checkBoxAddIMG);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FormAuto";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Auto";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    } // Fin FormAuto
}
