/*
 * A Windows Forms dialog where the user picks up to four pictures (ICON0, PIC0, PIC1 and PIC2),
 * previews them over a background, and saves them as PNG files resized to fixed dimensions. It is
 * opened from either FormAuto or FormManual, and which one it was opened from decides where the
 * pictures are saved and what happens on close. Each checkbox handler opens a file picker and
 * stores the chosen path; an empty path means that picture is not chosen. Saving resizes every
 * non-empty path through RedimIMG, and closing re-enables and shows the calling form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using TOOLS;


namespace Ez_PSP2PS3
{
    public class FormImage : Form
    {
        /// <summary>
        /// Combined with pathApp to build the Tmp prefix that OpenIMG and the manual save both
        /// refuse.
        /// </summary>
        private const string pathTmp = "Tmp\\";
        private CONFIG config;
        private LANGUAGE lang;
        private FormAuto formAuto;
        private FormManual formManual;
        /// <summary>
        /// 0 when opened from FormAuto, 1 when opened from FormManual; FormClosing and
        /// buttonSaveIMG_Click branch on it.
        /// </summary>
        private int formOut;
        /// <summary>
        /// Set only after a successful save to Tmp\Pictures; if it is still false at close,
        /// FormAuto's add-image checkbox is cleared.
        /// </summary>
        private bool addIMG;
        private IContainer components;
        private Button buttonSaveIMG;
        private CheckBox checkBoxPIC2;
        private CheckBox checkBoxPIC0;
        private CheckBox checkBoxPIC1;
        private CheckBox checkBoxICON0;
        private Panel panelBackground;
        private PictureBox pictureBoxICON0;
        private PictureBox pictureBoxPIC0;
        private PictureBox pictureBoxBackground;
        private Button buttonCancel;
        private ToolTip toolTip1;
        /// <summary>
        /// An empty string means no picture; RedimIMG skips empty paths.
        /// </summary>
        private string pathICON0 = "";
        private string pathPIC0 = "";
        private string pathPIC1 = "";
        private string pathPIC2 = "";
        /// <summary>
        /// Starts at the startup folder and follows each accepted file pick, so the next file or
        /// folder dialog opens where the last file came from.
        /// </summary>
        private string lastFolder = Application.StartupPath;
        private string pathApp = Application.StartupPath + "\\";

        public FormImage(FormAuto newFormAuto)
        {
            formAuto = newFormAuto;
            formOut = 0;
            Init(formAuto.myConfig);
        }

        public FormImage(FormManual newFormManuel)
        {
            formManual = newFormManuel;
            formOut = 1;
            Init(formManual.myConfig);
        }

        /// <summary>
        /// In auto mode, closing without saving unchecks FormAuto's checkbox.
        /// </summary>
        private void FormImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (formOut == 0)
            {
                if (!addIMG)
                    formAuto.checkBoxAddIMG.Checked = false;
                formAuto.Enabled = true;
                formAuto.Show();
            }
            else
            {
                formManual.Enabled = true;
                formManual.Show();
            }
        }

        private void Init()
        {
            LoadDefaultBackground();
            pictureBoxICON0.Image = pictureBoxICON0.InitialImage;
            pictureBoxPIC0.Image = pictureBoxPIC0.InitialImage;
            checkBoxICON0.Checked = false;
            checkBoxPIC0.Checked = false;
            checkBoxPIC1.Checked = false;
            checkBoxPIC2.Checked = false;
        }

        private void Init(CONFIG newConfig)
        {
            // Must run first, because every line after it uses controls that it creates.
            InitializeComponent();
            config = newConfig;

            this.BackColor = Tools.ColorStr2Color(config.backgroundColor);
            Color textColor = Tools.ColorStr2Color(config.textColor);
            checkBoxICON0.ForeColor = textColor;
            checkBoxPIC0.ForeColor = textColor;
            checkBoxPIC1.ForeColor = textColor;
            checkBoxPIC2.ForeColor = textColor;

            lang = new LANGUAGE();
            lang.SetLang(config.lang);
            buttonCancel.Text = Tools.ToFirstUpper(lang.cancel);
            buttonSaveIMG.Text = Tools.ToFirstUpper(lang.sauvegarder);

            // The title uses the first three dot-separated parts, so ProductVersion needs at least
            // three parts or indexing throws.
            string[] version = Application.ProductVersion.Split('.');
            this.Text = Tools.ToFirstUpper(lang.picture) + "s - EZ PSP2PS3 v" + version[0] + "." + version[1] + "." + version[2] + " " + lang.by + " SampleDev, modified by OtherDev";
            Init();
        }

        private void ControlCheckBox()
        {
            // PIC2 is left out because it can only be checked while PIC0 holds a picture, so PIC0
            // already covers it.
            bool anyChecked = checkBoxICON0.Checked || checkBoxPIC0.Checked || checkBoxPIC1.Checked;
            buttonCancel.Enabled = anyChecked;
            buttonSaveIMG.Enabled = anyChecked;
        }

        private void LoadDefaultBackground()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Image previous = panelBackground.BackgroundImage;
            // The old image is disposed only after the new one is assigned, so the panel never
            // paints a disposed image; this also frees a PIC1 preview when reverting.
            panelBackground.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(assembly.GetName().Name + ".xmb fond.jpg"));
            if (previous != null)
                previous.Dispose();
            panelBackground.Refresh();
        }

        private string OpenIMG(string Title)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = Title;
            dialog.Filter = "Image|*.bmp;*.Gif;*.jpg;*.jpeg;*.png;*.tiff|BMP|*.bmp|GIF|*.gif|JPEG|*.jpg;*.jpeg|PNG|*.png|TIFF|*.tiff";
            dialog.FileName = "";
            dialog.InitialDirectory = lastFolder;

            // A file picked from the application's working Tmp folder or below it is treated like a
            // cancel, so the pictures are never taken from the folder that saving overwrites. The
            // comparison is a plain string match, so a path that differs only in case or form is
            // not caught.
            if (dialog.ShowDialog() == DialogResult.OK && !(Path.GetDirectoryName(dialog.FileName) + "\\").StartsWith(pathApp + pathTmp))
            {
                lastFolder = Path.GetDirectoryName(dialog.FileName);
                return dialog.FileName;
            }
            return "";
        }

        /// <summary>
        /// outPathIMG must end with a separator, because file names are appended directly; PIC2 is
        /// made from PIC0's source file.
        /// </summary>
        private void RedimIMG(string outPathIMG)
        {
            if (pathICON0 != "")
                RedimIMG(pathICON0, outPathIMG + "ICON0.PNG", 320, 176);
            if (pathPIC0 != "")
                RedimIMG(pathPIC0, outPathIMG + "PIC0.PNG", 0, 0);
            if (pathPIC1 != "")
                RedimIMG(pathPIC1, outPathIMG + "PIC1.PNG", 1920, 1080);
            if (pathPIC2 != "")
                RedimIMG(pathPIC2, outPathIMG + "PIC2.PNG", 310, 250);
        }

        private void RedimIMG(string pathIMG, string outPathIMG, int width = 0, int height = 0)
        {
            Image source = Image.FromFile(pathIMG);

            // Image.FromFile keeps the source file open while the returned image lives, so it is
            // disposed before the result is saved, which may be over the source.
            if (width == 0 && height == 0)
            {
                // With no size given, the picture keeps its own size unless either side is too
                // big, and then it becomes exactly 1000x560: 800x500 stays 800x500, but 900x600
                // (height over 560) becomes 1000x560.
                if (source.Width > 1000 || source.Height > 560)
                {
                    width = 1000;
                    height = 560;
                }
                else
                {
                    width = source.Width;
                    height = source.Height;
                }
            }

            // The source is stretched to fill the target, so its aspect ratio is not kept; 640x480
            // into ICON0 becomes 320x176.
            Bitmap result = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.DrawImage(source, 0, 0, width, height);
            }
            source.Dispose();
            result.Save(outPathIMG, ImageFormat.Png);
            result.Dispose();
        }

        /// <summary>
        /// A PIC1 preview replaces the panel background. Its bytes are loaded into memory so the
        /// file stays unlocked.
        /// </summary>
        private void checkBoxPIC1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPIC1.Checked)
            {
                pathPIC1 = OpenIMG("PIC1");
                if (pathPIC1 != "")
                    panelBackground.BackgroundImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(pathPIC1)));
                else
                {
                    LoadDefaultBackground();
                    // Unchecking here raises this handler again through the else branch, which
                    // clears the path and reloads the default background once more.
                    checkBoxPIC1.Checked = false;
                }
            }
            else
            {
                pathPIC1 = "";
                LoadDefaultBackground();
            }
            ControlCheckBox();
        }

        private void checkBoxICON0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxICON0.Checked)
            {
                pathICON0 = OpenIMG(" ICON0");
                if (pathICON0 != "")
                    pictureBoxICON0.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(pathICON0)));
                else
                {
                    pictureBoxICON0.Image = pictureBoxICON0.InitialImage;
                    checkBoxICON0.Checked = false;
                }
            }
            else
            {
                pathICON0 = "";
                pictureBoxICON0.Image = pictureBoxICON0.InitialImage;
            }
            ControlCheckBox();
        }

        private void checkBoxPIC0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPIC0.Checked)
            {
                pathPIC0 = OpenIMG("PIC0");
                if (pathPIC0 != "")
                {
                    pictureBoxPIC0.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(pathPIC0)));
                    // PIC2 becomes available only once PIC0 has a picture.
                    checkBoxPIC2.Enabled = true;
                }
                else
                {
                    pictureBoxPIC0.Image = pictureBoxPIC0.InitialImage;
                    checkBoxPIC0.Checked = false;
                    // Unchecking PIC2 raises its handler, which clears pathPIC2 before it is
                    // disabled.
                    checkBoxPIC2.Checked = false;
                    checkBoxPIC2.Enabled = false;
                }
            }
            else
            {
                pathPIC0 = "";
                checkBoxPIC2.Checked = false;
                checkBoxPIC2.Enabled = false;
                pictureBoxPIC0.Image = pictureBoxPIC0.InitialImage;
            }
            ControlCheckBox();
        }

        private void checkBoxPIC2_CheckedChanged(object sender, EventArgs e)
        {
            // PIC2 takes no file of its own; it copies PIC0's path when checked.
            pathPIC2 = checkBoxPIC2.Checked ? pathPIC0 : "";
            ControlCheckBox();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Unchecking the boxes raises their handlers, which clear the paths and reset the
            // previews; boxes that are already unchecked raise nothing.
            Init();
        }

        private void buttonSaveIMG_Click(object sender, EventArgs e)
        {
            // In manual mode the user picks a target folder and the form stays open; a folder
            // whose path contains the app's Tmp prefix is refused with the Hand sound.
            if (formOut == 1)
            {
                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                folderDialog.SelectedPath = lastFolder;
                folderDialog.ShowNewFolderButton = true;
                DialogResult result = folderDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    if (!(folderDialog.SelectedPath + "\\").Contains(pathApp + pathTmp))
                    {
                        RedimIMG(folderDialog.SelectedPath + "\\");
                        MessageBox.Show(Tools.ToFirstUpper(lang.pictureDone));
                    }
                    else
                        SystemSounds.Hand.Play();
                }
                return;
            }

            // In auto mode the relative Tmp\Pictures path resolves against the process's current
            // directory, not pathApp; it is removed first so files from an earlier save do not
            // remain.
            if (Directory.Exists("Tmp\\Pictures\\"))
                MyDirectory.Delete("Tmp\\Pictures\\", true);
            MyDirectory.CreateDirectory("Tmp\\Pictures\\");
            RedimIMG("Tmp\\Pictures\\");
            MessageBox.Show(Tools.ToFirstUpper(lang.pictureDone));
            // Set before Close so that FormClosing leaves FormAuto's checkbox checked.
            addIMG = true;
            Close();
        }

        /// <summary>
        /// Disposes the designer container that owns the tooltip, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both buttons and PIC2 start disabled, and each checkbox and button is
        /// wired to its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImage));
            this.buttonSaveIMG = new Button();
            this.checkBoxPIC2 = new CheckBox();
            this.checkBoxPIC0 = new CheckBox();
            this.checkBoxPIC1 = new CheckBox();
            this.checkBoxICON0 = new CheckBox();
            this.panelBackground = new Panel();
            this.pictureBoxICON0 = new PictureBox();
            this.pictureBoxPIC0 = new PictureBox();
            this.pictureBoxBackground = new PictureBox();
            this.buttonCancel = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.panelBackground.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxICON0).BeginInit();
            ((ISupportInitialize)this.pictureBoxPIC0).BeginInit();
            ((ISupportInitialize)this.pictureBoxBackground).BeginInit();
            this.SuspendLayout();
            // buttonSaveIMG
            this.buttonSaveIMG.Enabled = false;
            this.buttonSaveIMG.ForeColor = Color.Black;
            this.buttonSaveIMG.Location = new Point(492, 527);
            this.buttonSaveIMG.Name = "buttonSaveIMG";
            this.buttonSaveIMG.Size = new Size(137, 23);
            this.buttonSaveIMG.TabIndex = 85;
            this.buttonSaveIMG.Text = "Sauvegarder";
            this.buttonSaveIMG.UseVisualStyleBackColor = true;
            this.buttonSaveIMG.Click += new EventHandler(this.buttonSaveIMG_Click);
            // checkBoxPIC2
            this.checkBoxPIC2.AutoSize = true;
            this.checkBoxPIC2.Enabled = false;
            this.checkBoxPIC2.Location = new Point(584, 494);
            this.checkBoxPIC2.Name = "checkBoxPIC2";
            this.checkBoxPIC2.Size = new Size(149, 17);
            this.checkBoxPIC2.TabIndex = 84;
            this.checkBoxPIC2.Text = "PIC2.PNG [4:3] (310x250)";
            this.checkBoxPIC2.UseVisualStyleBackColor = true;
            this.checkBoxPIC2.CheckedChanged += new EventHandler(this.checkBoxPIC2_CheckedChanged);
            // checkBoxPIC0
            this.checkBoxPIC0.AutoSize = true;
            this.checkBoxPIC0.Location = new Point(196, 494);
            this.checkBoxPIC0.Name = "checkBoxPIC0";
            this.checkBoxPIC0.Size = new Size(233, 17);
            this.checkBoxPIC0.TabIndex = 83;
            this.checkBoxPIC0.Text = "PIC0.PNG [16:9] (Min :1x1 Max : 1000x560)";
            this.checkBoxPIC0.UseVisualStyleBackColor = true;
            this.checkBoxPIC0.CheckedChanged += new EventHandler(this.checkBoxPIC0_CheckedChanged);
            // checkBoxPIC1
            this.checkBoxPIC1.AutoSize = true;
            this.checkBoxPIC1.Location = new Point(441, 494);
            this.checkBoxPIC1.Name = "checkBoxPIC1";
            this.checkBoxPIC1.Size = new Size(137, 17);
            this.checkBoxPIC1.TabIndex = 82;
            this.checkBoxPIC1.Text = "PIC1.PNG (1920x1080)";
            this.checkBoxPIC1.UseVisualStyleBackColor = true;
            this.checkBoxPIC1.CheckedChanged += new EventHandler(this.checkBoxPIC1_CheckedChanged);
            // checkBoxICON0
            this.checkBoxICON0.AutoSize = true;
            this.checkBoxICON0.Location = new Point(56, 494);
            this.checkBoxICON0.Name = "checkBoxICON0";
            this.checkBoxICON0.Size = new Size(134, 17);
            this.checkBoxICON0.TabIndex = 81;
            this.checkBoxICON0.Text = "ICON0.PNG (320x176)";
            this.checkBoxICON0.UseVisualStyleBackColor = true;
            this.checkBoxICON0.CheckedChanged += new EventHandler(this.checkBoxICON0_CheckedChanged);
            // panelBackground
            this.panelBackground.BackgroundImage = (Image)resources.GetObject("panelBackground.BackgroundImage");
            this.panelBackground.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelBackground.BorderStyle = BorderStyle.Fixed3D;
            this.panelBackground.Controls.Add(this.pictureBoxICON0);
            this.panelBackground.Controls.Add(this.pictureBoxPIC0);
            this.panelBackground.Controls.Add(this.pictureBoxBackground);
            this.panelBackground.Location = new Point(12, 12);
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.Size = new Size(760, 475);
            this.panelBackground.TabIndex = 89;
            // pictureBoxICON0
            this.pictureBoxICON0.BackColor = Color.Transparent;
            this.pictureBoxICON0.BackgroundImage = (Image)resources.GetObject("pictureBoxICON0.BackgroundImage");
            this.pictureBoxICON0.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxICON0.InitialImage = (Image)resources.GetObject("pictureBoxICON0.InitialImage");
            this.pictureBoxICON0.Location = new Point(159, 174);
            this.pictureBoxICON0.Name = "pictureBoxICON0";
            this.pictureBoxICON0.Size = new Size(139, 69);
            this.pictureBoxICON0.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxICON0.TabIndex = 93;
            this.pictureBoxICON0.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxICON0, "ICON0.PNG");
            // pictureBoxPIC0
            this.pictureBoxPIC0.BackColor = Color.Transparent;
            this.pictureBoxPIC0.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxPIC0.InitialImage = (Image)resources.GetObject("pictureBoxPIC0.InitialImage");
            this.pictureBoxPIC0.Location = new Point(315, 174);
            this.pictureBoxPIC0.Name = "pictureBoxPIC0";
            this.pictureBoxPIC0.Size = new Size(400, 224);
            this.pictureBoxPIC0.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxPIC0.TabIndex = 92;
            this.pictureBoxPIC0.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxPIC0, "PIC0.PNG(16:9)\r\nPIC2.PNG(4:3)");
            // pictureBoxBackground
            this.pictureBoxBackground.BackColor = Color.Transparent;
            this.pictureBoxBackground.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxBackground.Image = (Image)resources.GetObject("pictureBoxBackground.Image");
            this.pictureBoxBackground.Location = new Point(-2, -2);
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.Size = new Size(760, 475);
            this.pictureBoxBackground.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxBackground.TabIndex = 90;
            this.pictureBoxBackground.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxBackground, "PIC1.PNG");
            // buttonCancel
            this.buttonCancel.Enabled = false;
            this.buttonCancel.ForeColor = Color.Black;
            this.buttonCancel.Location = new Point(635, 527);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(137, 23);
            this.buttonCancel.TabIndex = 91;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // FormImage
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Highlight;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelBackground);
            this.Controls.Add(this.buttonSaveIMG);
            this.Controls.Add(this.checkBoxPIC2);
            this.Controls.Add(this.checkBoxPIC0);
            this.Controls.Add(this.checkBoxPIC1);
            this.Controls.Add(this.checkBoxICON0);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "FormImage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Image";
            this.FormClosing += new FormClosingEventHandler(this.FormImage_FormClosing);
            this.panelBackground.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBoxICON0).EndInit();
            ((ISupportInitialize)this.pictureBoxPIC0).EndInit();
            ((ISupportInitialize)this.pictureBoxBackground).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    } // Fin FormImage
}
