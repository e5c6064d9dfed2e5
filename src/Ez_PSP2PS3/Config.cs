/*
 * Loads and saves the application's settings in Config.xml, a relative path resolved against the
 * process's current working directory. ReadConfig turns each known element into a CONFIG field,
 * taking the first element with that tag and replacing absent or unrecognized text with a fixed
 * fallback. WriteConfig rebuilds the whole file from a CONFIG, and WriteDefaultConfig fills a
 * CONFIG with starting values and passes it to WriteConfig. The element names and the
 * "True"/"False" spelling written out are the ones ReadConfig looks for, so a saved file reads
 * back the same, apart from values that fail ReadConfig's checks, such as a folder deleted since
 * the last save.
 */
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using TOOLS;

namespace Ez_PSP2PS3
{
    public static class Config
    {
        /// <summary>
        /// XmlDocument.Load throws if Config.xml is missing or is not well-formed XML, and nothing
        /// in this method catches that, so the caller must make sure the file exists first, for
        /// instance through WriteDefaultConfig, or must handle the exception itself.
        /// </summary>
        public static CONFIG ReadConfig()
        {
            // When the MODE or TAB_PAGE element is absent, mode or tabPage is never assigned below
            // and keeps whatever value this new CONFIG started with.
            CONFIG conf=new CONFIG();

            XmlDocument xml = new XmlDocument();
            xml.Load("Config.xml");

            //Language
            XmlNodeList langNode = xml.GetElementsByTagName("LANG");
            if (langNode.Count != 0)
            {
                // Only these six exact, case-sensitive codes are accepted; any other text, such as
                // "eng" or "GER", falls back to English, as a missing LANG element does.
                if(langNode[0].InnerText== "DEU" ||
                    langNode[0].InnerText == "ENG" ||
                    langNode[0].InnerText == "ESP" ||
                    langNode[0].InnerText == "FRA" ||
                    langNode[0].InnerText == "ITA" ||
                    langNode[0].InnerText == "POR")
                {
                    switch (langNode[0].InnerText)
                    {
                        case "DEU":
                            conf.lang = LANG.DEU;
                            break;
                        case "ENG":
                            conf.lang = LANG.ENG;
                            break;
                        case "ESP":
                            conf.lang = LANG.ESP;
                            break;
                        case "FRA":
                            conf.lang = LANG.FRA;
                            break;
                        case "ITA":
                            conf.lang = LANG.ITA;
                            break;
                        case "POR":
                            conf.lang = LANG.POR;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    conf.lang = LANG.ENG;
                }
            }
            else
            {
                conf.lang = LANG.ENG;
            }

            //Mode
            XmlNodeList modeNode = xml.GetElementsByTagName("MODE");
            if (modeNode.Count != 0)
            {
                // Only the literal text "0" or "1" reaches int.Parse; "2", " 1" or "one" all give
                // 0, so int.Parse never receives text it can't read.
                conf.mode = (modeNode[0].InnerText == "0" || modeNode[0].InnerText == "1") ? int.Parse(modeNode[0].InnerText) : 0;
            }
            else
            {
                conf.compress = false;
            }

            //compress
            XmlNodeList compressNode = xml.GetElementsByTagName("COMPRESS");
            // "True" and "False" are exactly what bool.ToString produces in WriteConfig; any other
            // spelling, even "true", skips bool.Parse and takes the fallback, which is false here
            // and for PKG.
            conf.compress = compressNode.Count == 0 ? false : (compressNode[0].InnerText == "True" || compressNode[0].InnerText == "False") ? bool.Parse(compressNode[0].InnerText) : false;

            //pkg
            XmlNodeList pkgNode = xml.GetElementsByTagName("PKG");
            conf.pkg = pkgNode.Count == 0 ? false : (pkgNode[0].InnerText == "True" || pkgNode[0].InnerText == "False") ? bool.Parse(pkgNode[0].InnerText) : false;

            //bin from iso
            XmlNodeList binFromIsoNode = xml.GetElementsByTagName("BIN_FROM_ISO");
            // Unlike COMPRESS and PKG, a missing or unreadable BIN_FROM_ISO falls back to true,
            // and SAVE_FIX below does the same.
            conf.binFromIso = binFromIsoNode.Count == 0 ? true : ((binFromIsoNode[0].InnerText == "True" || binFromIsoNode[0].InnerText == "False") ? bool.Parse(binFromIsoNode[0].InnerText) : true);

            //background color
            XmlNodeList backgroundNode = xml.GetElementsByTagName("BACKGROUND_COLOR");
            // Text that Tools.ColorExist rejects is replaced by a fixed fallback string, so
            // backgroundColor ends up holding either that string or text that ColorExist accepted.
            conf.backgroundColor = backgroundNode.Count==0 ? "-13395457" : ( !Tools.ColorExist(backgroundNode[0].InnerText) ? "-13395457" : backgroundNode[0].InnerText);

            //save fix
            XmlNodeList saveFixNode = xml.GetElementsByTagName("SAVE_FIX");
            conf.saveFix = saveFixNode.Count == 0 ? true : ((saveFixNode[0].InnerText == "True" || saveFixNode[0].InnerText == "False") ? bool.Parse(saveFixNode[0].InnerText) : true);

            //text color
            XmlNodeList textColorNode = xml.GetElementsByTagName("TEXT_COLOR");
            // Same check as for the background, with its own fallback string.
            conf.textColor = textColorNode.Count == 0 ? "-16777216" : (!Tools.ColorExist(textColorNode[0].InnerText) ? "-16777216" : textColorNode[0].InnerText);

            //last folder
            XmlNodeList lastFolderDIRNode = xml.GetElementsByTagName("LAST_FOLDER");
            // The saved folder is kept only if it exists at load time; otherwise it becomes the
            // executable's folder plus a trailing backslash, so a program run from C:\Tools gets
            // "C:\Tools\".
            conf.lastFolder = lastFolderDIRNode.Count == 0 ? Path.GetDirectoryName(Application.ExecutablePath) + "\\" : (!Directory.Exists(lastFolderDIRNode[0].InnerText)) ? Path.GetDirectoryName(Application.ExecutablePath) + "\\" : lastFolderDIRNode[0].InnerText;

            //last output dir
            XmlNodeList lastOutputDIRNode = xml.GetElementsByTagName("LAST_OUTPUT_FOLDER");
            // Same rule as LAST_FOLDER: an output folder that was deleted or renamed resets to the
            // executable's folder.
            conf.lastOutputDir = lastOutputDIRNode.Count == 0 ? Path.GetDirectoryName(Application.ExecutablePath) + "\\" : (!Directory.Exists(lastOutputDIRNode[0].InnerText)) ? Path.GetDirectoryName(Application.ExecutablePath) + "\\" : lastOutputDIRNode[0].InnerText;

            //last minis2txt folder
            XmlNodeList lastMINIS2TXTNode = xml.GetElementsByTagName("LAST_MINIS2TXT");
            // This value must name an existing file, not a folder; when it doesn't, the empty
            // string is stored rather than a fallback path.
            conf.lastMINIS2TXT = lastMINIS2TXTNode.Count == 0 ? "" :(!File.Exists(lastMINIS2TXTNode[0].InnerText)) ? "" : lastMINIS2TXTNode[0].InnerText;

            //remaster
            XmlNodeList remasterNode = xml.GetElementsByTagName("REMASTER");
            // REMASTER and VIEW_LOG below both fall back to false.
            conf.remaster = remasterNode.Count == 0 ? false : ((remasterNode[0].InnerText == "True" || remasterNode[0].InnerText == "False") ? bool.Parse(remasterNode[0].InnerText) : false);

            //tab page
            XmlNodeList TAB_PAGENode = xml.GetElementsByTagName("TAB_PAGE");
            // Values from 0 through 4 are kept, and anything else, including non-numbers, becomes
            // 0.
            if (TAB_PAGENode.Count != 0)
            {
                int val = 0;
                conf.tabPage = !int.TryParse(TAB_PAGENode[0].InnerText, out val) ? 0 : ((val < 0 || val > 4) ? 0 : val);
            }
            else
            {
                conf.viewLog = false;
            }
            
            //viewLog
            XmlNodeList viewLogNode = xml.GetElementsByTagName("VIEW_LOG");
            conf.viewLog = viewLogNode.Count == 0 ? false : ((viewLogNode[0].InnerText == "True" || viewLogNode[0].InnerText == "False") ? bool.Parse(viewLogNode[0].InnerText) : false);

            return conf;
        }
        /// <summary>
        /// Builds a fresh document with one CONFIG root and one child per setting and saves it over
        /// Config.xml, so any element not written here disappears from the file. Values go out as
        /// they are, without the checks ReadConfig applies; those checks only run on the next load.
        /// </summary>
        public static void WriteConfig(CONFIG newConfig)
        {
            XDocument xdoc = new XDocument(
               new XDeclaration("1.0", "utf-8", "yes"));

            XElement root = new XElement("CONFIG");
            // Enum ToString yields the member name, so LANG.FRA is written as "FRA", one of the
            // codes ReadConfig accepts.
            root.Add(new XElement("LANG", newConfig.lang.ToString())); 
            root.Add(new XElement("MODE",newConfig.mode.ToString()));
            root.Add(new XElement("BACKGROUND_COLOR", newConfig.backgroundColor));
            root.Add(new XElement("TEXT_COLOR", newConfig.textColor));
            root.Add(new XElement("VIEW_LOG", newConfig.viewLog.ToString()));
            root.Add(new XElement("BIN_FROM_ISO", newConfig.binFromIso.ToString()));
            root.Add(new XElement("COMPRESS", newConfig.compress.ToString()));
            root.Add(new XElement("LAST_FOLDER", newConfig.lastFolder));
            root.Add(new XElement("LAST_OUTPUT_FOLDER", newConfig.lastOutputDir));
            root.Add(new XElement("LAST_MINIS2TXT", newConfig.lastMINIS2TXT));
            root.Add(new XElement("REMASTER", newConfig.remaster.ToString()));
            root.Add(new XElement("PKG", newConfig.pkg.ToString()));
            root.Add(new XElement("SAVE_FIX", newConfig.saveFix.ToString()));
            root.Add(new XElement("SIGN", newConfig.saveFix.ToString()));
            root.Add(new XElement("TAB_PAGE", newConfig.tabPage.ToString()));
		    xdoc.Add(new XElement(root));
            // Save replaces any existing file at the same relative path that ReadConfig loads, in
            // the current working directory.
            xdoc.Save("Config.xml");
        }
        /// <summary>
        /// Writes a fixed set of starting settings, replacing any existing Config.xml. Most values
        /// match ReadConfig's fallbacks, but pkg starts as true here, while ReadConfig falls back
        /// to false when PKG is missing or unreadable.
        /// </summary>
        public static void WriteDefaultConfig()
        {
            CONFIG conf=new CONFIG();
            
            //language
            conf.lang = LANG.ENG;

            //mode
            conf.mode = 0;

            //background
            conf.backgroundColor = "-13395457";
            conf.textColor = "-1";

            //view log
            conf.viewLog = false;

            //bin from iso
            conf.binFromIso = true;

            //Compress
            conf.compress = false;

            //last folder
            conf.lastFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\";

            //last output dir
            conf.lastOutputDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\";

            //minis2txt dir
            conf.lastMINIS2TXT = "";

            //remaster
            conf.remaster = false;

            //pkg
            conf.pkg = true;

            //save fix
            conf.saveFix = true;

            //tabpage
            conf.tabPage = 0;

            Config.WriteConfig(conf);
        }
    }
}
