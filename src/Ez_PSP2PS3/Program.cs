using System;

using System.IO;
using System.Windows.Forms;

namespace Ez_PSP2PS3
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be set before the first form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);



            //Lecture de la config.xml
            if (!File.Exists("Config.xml"))
            { 
                //Écriture d'une config.xml par defaut
                Config.WriteDefaultConfig();
            }

            // Mode 0 opens the automatic window and any other value opens the manual one; the
            // config file is read again here, after the default may have been written.
            if (Config.ReadConfig().mode == 0)
            {
                //Mode Auto
                Application.Run(new FormAuto());
            }
            else
            {
                //Mode Manuel
                Application.Run(new FormManual());
            }
        }
    }
}
