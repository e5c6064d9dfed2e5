/*
 * Reads and writes SFO metadata by converting it to and from an XML text form, the SFX file, with
 * an external converter program whose path is given to the constructor. Read runs the converter
 * from SFO to SFX. It picks PS3 or PSP by searching the SFO as text, copies the matching key set
 * into private string fields, and then deletes the SFX. Write builds the XML for the current type,
 * strips its byte order mark and runs the converter the other way. Both directions share the paths
 * that Set derives, and the getters hide keys that belong to the other type.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using TOOLS;

namespace PS3Tools
{
    /// <summary>
    /// Holds one SFO's values as strings, and m_TYPE decides which key set Read parses, CreateSFX
    /// emits and the getters expose.
    /// </summary>
    class ParamSFO
    {
        string m_APP_VER;
        string m_ATTRIBUTE;
        string m_BOOTABLE;
        string m_CATEGORY;
        string m_DISC_VERSION;
        string m_DISC_TOTAL;
        string m_DISC_NUMBER;
        string m_DISC_ID;
        string m_PARENTAL_LEVEL;
        string m_PS_SYS_VER;
        string m_REGION;
        string m_RESOLUTION;
        string m_SOUND_FORMAT;
        string m_TITLE;
        string m_TITLE_ID;
        /// <summary>
        /// Defaults to PSP, the enum's first value, on a new instance. Until Read or the type
        /// setter runs, CreateSFX writes the PSP key set and PS3-only getters return an empty
        /// string.
        /// </summary>
        TYPE m_TYPE;
        string m_VERSION;
        /// <summary>
        /// Set fills this and m_pathSFX together, and the SFX path is the SFO path with its last
        /// three characters replaced.
        /// </summary>
        string m_pathSFO;
        string m_pathSFX;
        /// <summary>
        /// Program run for both conversions; it receives the input path in quotes followed by an
        /// --out= option naming the output.
        /// </summary>
        string m_pathExe;

        public enum TYPE
        {
            PSP,
            PS3
        };
        /// <summary>
        /// Only stores the converter path; no file is read or written until Read or Write is
        /// called.
        /// </summary>
        public ParamSFO(string pathExe)
        {
            m_pathExe = pathExe;
        }
        private void m_Process_Exited(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Write calls this after Set, so m_pathSFX must already name the target text file, and
        /// m_TYPE picks which key set is written.
        /// </summary>
        public void CreateSFX()
        {
            if (m_TYPE == TYPE.PS3)
            {
                CreateSFXPS3();
            }
            else
            {
                CreateSFXPSP();
            }
            
            // XDocument.Save writes UTF-8 with a byte order mark, and copying from index 3 drops
            // those three bytes so the file starts at the XML declaration; File.Create truncates
            // the file before the copy.
            byte[] buffer = File.ReadAllBytes(m_pathSFX);
            BinaryWriter writer = new BinaryWriter(File.Create(m_pathSFX));
            for (int i = 3; i < buffer.Length; i++)
            {
                writer.Write(buffer[i]);
            }
            writer.Close();

        }
        /// <summary>
        /// Emits the PS3 key set as param elements under paramsfo. Each element carries its key, a
        /// format of utf8 or int32 and a max_len, and its text is the field value. A field that is
        /// still null yields an empty element, because XContainer ignores null content.
        /// </summary>
        private void CreateSFXPS3()
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            XElement paramsfo = new XElement("paramsfo", new XAttribute("add_hidden", "false"));
            paramsfo.Add(new XElement("param", new XAttribute("key", "APP_VER"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "8"), m_APP_VER));
            paramsfo.Add(new XElement("param", new XAttribute("key", "ATTRIBUTE"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_ATTRIBUTE));
            paramsfo.Add(new XElement("param", new XAttribute("key", "BOOTABLE"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_BOOTABLE));
            paramsfo.Add(new XElement("param", new XAttribute("key", "CATEGORY"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "4"), m_CATEGORY));
            paramsfo.Add(new XElement("param", new XAttribute("key", "PARENTAL_LEVEL"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_PARENTAL_LEVEL));
            paramsfo.Add(new XElement("param", new XAttribute("key", "PS3_SYSTEM_VER"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "8"), m_PS_SYS_VER));
            paramsfo.Add(new XElement("param", new XAttribute("key", "RESOLUTION"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_RESOLUTION));
            paramsfo.Add(new XElement("param", new XAttribute("key", "SOUND_FORMAT"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_SOUND_FORMAT));
            paramsfo.Add(new XElement("param", new XAttribute("key", "TITLE"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "128"), m_TITLE));
            paramsfo.Add(new XElement("param", new XAttribute("key", "TITLE_ID"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "16"), m_TITLE_ID));
            paramsfo.Add(new XElement("param", new XAttribute("key", "VERSION"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "8"), m_VERSION));
            
            doc.Add(paramsfo);
            doc.Add('\n');
            doc.Add('\n');

            doc.Save(m_pathSFX);
        }
        /// <summary>
        /// PSP counterpart of CreateSFXPS3. It drops ATTRIBUTE, SOUND_FORMAT, TITLE_ID and VERSION,
        /// adds DISC_ID, DISC_NUMBER, DISC_TOTAL, DISC_VERSION and REGION, and names the system
        /// version key PSP_SYSTEM_VER.
        /// </summary>
        private void CreateSFXPSP()
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            XElement paramsfo = new XElement("paramsfo", new XAttribute("add_hidden", "false"));
            paramsfo.Add(new XElement("param", new XAttribute("key", "APP_VER"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "8"), m_APP_VER));
            paramsfo.Add(new XElement("param", new XAttribute("key", "BOOTABLE"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_BOOTABLE));
            paramsfo.Add(new XElement("param", new XAttribute("key", "CATEGORY"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "4"), m_CATEGORY));
            paramsfo.Add(new XElement("param", new XAttribute("key", "DISC_ID"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "16"), m_DISC_ID));
            paramsfo.Add(new XElement("param", new XAttribute("key", "DISC_NUMBER"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_DISC_NUMBER));
            paramsfo.Add(new XElement("param", new XAttribute("key", "DISC_TOTAL"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_DISC_TOTAL));
            paramsfo.Add(new XElement("param", new XAttribute("key", "DISC_VERSION"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "8"), m_DISC_VERSION));
            paramsfo.Add(new XElement("param", new XAttribute("key", "PARENTAL_LEVEL"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_PARENTAL_LEVEL));
            paramsfo.Add(new XElement("param", new XAttribute("key", "PSP_SYSTEM_VER"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "8"), m_PS_SYS_VER));
            paramsfo.Add(new XElement("param", new XAttribute("key", "RESOLUTION"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_RESOLUTION));
            paramsfo.Add(new XElement("param", new XAttribute("key", "REGION"), new XAttribute("fmt", "int32"), new XAttribute("max_len", "4"), m_REGION));
            // The TITLE max_len here differs from the one written for PS3.
            paramsfo.Add(new XElement("param", new XAttribute("key", "TITLE"), new XAttribute("fmt", "utf8"), new XAttribute("max_len", "143"), m_TITLE));
            
            doc.Add(paramsfo);
            doc.Add('\n');
            doc.Add('\n');

            doc.Save(m_pathSFX);
        }
        /// <summary>
        /// Lit les informations d'un fichier ParamSFO
        /// </summary>
        /// <param name="pathSFO"></param>
        public void Read(string pathSFO)
        {
            // Set must run first, because SFO2SFX and both parsers use the paths it derives.
            Set(pathSFO);

            // A failed conversion writes no SFX, so it is reported here instead of waited on.
            if (!this.SFO2SFX())
                throw new IOException("Conversion of " + pathSFO + " failed");

            // Contenu du SFO pour détecter le type
            string contentSFO = File.ReadAllText(pathSFO);

            // The whole SFO is read as text, and any occurrence of "PS3", including inside the
            // PS3_SYSTEM_VER key name, selects PS3; everything else is treated as PSP.
            if (contentSFO.Contains("PS3"))
            {
                m_TYPE = TYPE.PS3;
            }
            else
            {
                m_TYPE = TYPE.PSP;
            }
            // The parsers assign only the keys they find, so values left by an earlier Read or
            // setter on the same instance survive when a key is absent from this file.
            if (m_TYPE == TYPE.PS3)
            {
                ParseSFXPS3();
            }
            else
            {
                ParseSFXPSP();
            }
            // Reached only after a successful parse; if parsing throws, the exception propagates
            // and the SFX file stays on disk.
            MyFile.Delete(m_pathSFX);
        }
        /// <summary>
        /// Parse les informations du fichier PS3
        /// </summary>
        private void ParseSFXPS3()
        {
            // Spins with no pause or timeout until the converter's output exists; Read gets here
            // only after SFO2SFX reported success.
            if (!File.Exists(m_pathSFX))
            {
                do
                {

                } while (!File.Exists(m_pathSFX));
            }

            XmlDocument FichierXml = new XmlDocument();
            FichierXml.Load(m_pathSFX);
            XmlNodeList nlNodeList = FichierXml.GetElementsByTagName("param");

            for (int i = 0; i < nlNodeList.Count; i++)
            {

                // Keys outside the PS3 set fall through and are ignored. A param without a key
                // attribute makes GetNamedItem return null, so reading Value throws
                // NullReferenceException.
                switch (nlNodeList[i].Attributes.GetNamedItem("key").Value)
                {
                    case "APP_VER":
                        m_APP_VER = nlNodeList[i].InnerText;
                        break;
                    case "ATTRIBUTE":
                        m_ATTRIBUTE = nlNodeList[i].InnerText;
                        break;
                    case "BOOTABLE":
                        m_BOOTABLE = nlNodeList[i].InnerText;
                        break;
                    case "CATEGORY":
                        m_CATEGORY = nlNodeList[i].InnerText;
                        break;
                    case "PARENTAL_LEVEL":
                        m_PARENTAL_LEVEL = nlNodeList[i].InnerText;
                        break;
                    // The PS3 key fills the shared m_PS_SYS_VER field, which the PSP parser fills
                    // from PSP_SYSTEM_VER instead.
                    case "PS3_SYSTEM_VER":
                        m_PS_SYS_VER = nlNodeList[i].InnerText;
                        break;
                    case "RESOLUTION":
                        m_RESOLUTION = nlNodeList[i].InnerText;
                        break;
                    case "SOUND_FORMAT":
                        m_SOUND_FORMAT = nlNodeList[i].InnerText;
                        break;
                    case "TITLE":
                        m_TITLE = nlNodeList[i].InnerText;
                        break;
                    case "TITLE_ID":
                        m_TITLE_ID = nlNodeList[i].InnerText;
                        break;
                    case "VERSION":
                        m_VERSION = nlNodeList[i].InnerText;
                        break;
                }
            }
        }
        /// <summary>
        /// Parse les informations du fichier PSP
        /// </summary>
        private void ParseSFXPSP()
        {
            // Same wait for the SFX file as in ParseSFXPS3.
            if (!File.Exists(m_pathSFX))
            {
                do
                {

                } while (!File.Exists(m_pathSFX));
            }

            XmlDocument FichierXml = new XmlDocument();
            FichierXml.Load(m_pathSFX);
            XmlNodeList nlNodeList = FichierXml.GetElementsByTagName("param");

            for (int i = 0; i < nlNodeList.Count; i++)
            {

                // Only the PSP key set is matched, so ATTRIBUTE, SOUND_FORMAT, TITLE_ID and
                // VERSION are skipped even when present.
                switch (nlNodeList[i].Attributes.GetNamedItem("key").Value)
                {
                    case "APP_VER":
                        m_APP_VER = nlNodeList[i].InnerText;
                        break;
                    case "BOOTABLE":
                        m_BOOTABLE = nlNodeList[i].InnerText;
                        break;
                    case "CATEGORY":
                        m_CATEGORY = nlNodeList[i].InnerText;
                        break;
                    case "DISC_ID":
                        m_DISC_ID = nlNodeList[i].InnerText;
                        break;
                    case "DISC_NUMBER":
                        m_DISC_NUMBER = nlNodeList[i].InnerText;
                        break;
                    case "DISC_TOTAL":
                        m_DISC_TOTAL = nlNodeList[i].InnerText;
                        break;
                    case "DISC_VERSION":
                        m_DISC_VERSION = nlNodeList[i].InnerText;
                        break;
                    case "PARENTAL_LEVEL":
                        m_PARENTAL_LEVEL = nlNodeList[i].InnerText;
                        break;
                    case "PSP_SYSTEM_VER":
                        m_PS_SYS_VER = nlNodeList[i].InnerText;
                        break;
                    case "RESOLUTION":
                        m_RESOLUTION = nlNodeList[i].InnerText;
                        break;
                    case "REGION":
                        m_REGION = nlNodeList[i].InnerText;
                        break;
                    case "TITLE":
                        m_TITLE = nlNodeList[i].InnerText;
                        break;
                }
            }
        }
        /// <summary>
        /// Cuts the last three characters, whatever they are, and appends "SFX". For example,
        /// "C:\g\PARAM.SFO" gives "C:\g\PARAM.SFX" and "out.bin" gives "out.SFX". A path shorter
        /// than three characters makes Substring throw.
        /// </summary>
        private void Set(string pathSFO)
        {
            m_pathSFO = pathSFO;
            m_pathSFX = pathSFO.Substring(0, m_pathSFO.Length - 3) + "SFX";
        }
        /// <summary>
        /// Convertion des informations (SFX) en ParamSFO
        /// </summary>
        private bool SFX2SFO()
        {
            // A launch that throws fails like a non-zero exit code.
            int exitCode = 0;

            try
            {
                Process process = new Process();
                process.StartInfo.FileName = m_pathExe;
                // Builds  "<sfx>" --out="<sfo>", so the SFX is the input and the SFO the output;
                // the quotes keep paths with spaces as single arguments.
                process.StartInfo.Arguments = " \"" + m_pathSFX + "\" --out=\"" + m_pathSFO + "\"";
                process.StartInfo.CreateNoWindow = true;
                process.Exited += new EventHandler(m_Process_Exited);
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // With UseShellExecute true, standard output cannot be redirected, so the exit
                // code is the only result checked.
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.RedirectStandardOutput = false;


                process.Start();

                // Blocks the calling thread until the converter ends, and only then is the exit
                // code read.
                process.WaitForExit();
                exitCode = process.ExitCode;
                process.Dispose();

            }
            catch (Exception)
            {
                return false;
            }
            Thread.Sleep(100);
            if(exitCode != 0)
                return false;

            // After a zero exit code, spins until the SFO file exists, then pauses 100 ms before
            // reading it.
            do
            {

            } while (!File.Exists(m_pathSFO));
            Thread.Sleep(100);
            // Reads the whole SFO and writes it back starting at index 0, so unlike CreateSFX no
            // bytes are dropped.
            byte[] buffer = File.ReadAllBytes(m_pathSFO);
            BinaryWriter writer = new BinaryWriter(File.Create(m_pathSFO));
            for (int i = 0; i < buffer.Length; i++)
            {
                writer.Write(buffer[i]);
            }
            writer.Close();
            return true;
        }
        /// <summary>
        /// Convertion ParamSFO en texte (SFX)
        /// </summary>
        private bool SFO2SFX()
        {
            // Compared only when the launch did not throw; an exception returns false directly.
            int exitCode = 0;
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = m_pathExe;
                // Same command shape as SFX2SFO with the paths swapped: the SFO is the input and
                // --out names the SFX.
                process.StartInfo.Arguments = " \"" + m_pathSFO + "\" --out=\"" + m_pathSFX + "\"";
                process.StartInfo.CreateNoWindow = true;
                process.Exited += new EventHandler(m_Process_Exited);
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.RedirectStandardOutput = false;

                process.Start();
                process.WaitForExit();
                exitCode = process.ExitCode;
                process.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            Thread.Sleep(100);
            if (exitCode != 0)
                return false;
            // Unlike SFX2SFO, success here does not wait for the output file; the parsers do that
            // waiting.
            return true;
        }
        /// <summary>
        /// Crée un ParamSFO.bin
        /// </summary>
        /// <param name="outPathSFO"></param>
        public void Write(string outPathSFO)
        {
            // Runs Set, then CreateSFX, then SFX2SFO, so the XML is written to the derived SFX
            // path and converted into outPathSFO. The type must already be set, because CreateSFX
            // picks the key set from it. The SFX file is not deleted here.
            Set(outPathSFO);
            CreateSFX();
            if (!SFX2SFO())
                throw new IOException("Conversion of " + m_pathSFX + " failed");
        }
        #region Get|Set
        /// <summary>
        /// The getter returns the value only for PS3 and gives an empty string for PSP, even though
        /// ParseSFXPSP also assigns m_APP_VER. The setter always stores the value.
        /// </summary>
        public string APP_VER
        {
            get {
                if (m_TYPE == TYPE.PS3)
                    return m_APP_VER;
                return "";
            }
            set { m_APP_VER = value; }
        }
        public string ATTRIBUTE
        {
            get {
                if (m_TYPE == TYPE.PS3)
                    return m_ATTRIBUTE;
                return "";
            }
            set { m_ATTRIBUTE = value; }
        }
        /// <summary>
        /// Present in both key sets, so it is returned whatever the type.
        /// </summary>
        public string BOOTABLE
        {
            get { return m_BOOTABLE; }
            set { m_BOOTABLE = value; }
        }
        public string CATEGORY
        {
            get { return m_CATEGORY; }
            set { m_CATEGORY = value; }
        }
        /// <summary>
        /// PSP-only key: returns an empty string when the type is PS3, while the setter stores the
        /// value regardless.
        /// </summary>
        public string DISC_ID
        {
            get {
                if (m_TYPE == TYPE.PSP)
                    return m_DISC_ID;
                return "";
            }
            set { m_DISC_ID = value; }
        }
        public string DISC_NUMBER
        {
            get {
                if (m_TYPE == TYPE.PSP)
                    return m_DISC_NUMBER;
                return "";
            }
            set { m_DISC_NUMBER = value; }
        }
        public string DISC_TOTAL
        {
            get {
                if (m_TYPE == TYPE.PSP)
                    return m_DISC_TOTAL;
                return "";
            }
            set { m_DISC_TOTAL = value; }
        }
        public string DISC_VERSION
        {
            get {
                if (m_TYPE == TYPE.PSP)
                    return m_DISC_VERSION;
                return "";
            }
            set { m_DISC_VERSION = value; }
        }
        public string PARENTAL_LEVEL
        {
            get { return m_PARENTAL_LEVEL; }
            set { m_PARENTAL_LEVEL = value; }
        }
        /// <summary>
        /// Holds PS3_SYSTEM_VER or PSP_SYSTEM_VER depending on which parser last ran.
        /// </summary>
        public string PS_SYS_VER
        {
            get { return m_PS_SYS_VER; }
            set { m_PS_SYS_VER = value; }
        }
        public string REGION
        {
            get {
                if (m_TYPE == TYPE.PSP)
                    return m_REGION;
                return "";
            }
            set { m_REGION = value; }
        }
        public string RESOLUTION
        {
            get { return m_RESOLUTION; }
            set { m_RESOLUTION = value; }
        }
        /// <summary>
        /// Returned for either type, but only ParseSFXPS3 assigns it, so after a PSP read it keeps
        /// its earlier value or null.
        /// </summary>
        public string SOUND_FORMAT
        {
            get { return m_SOUND_FORMAT; }
            set { m_SOUND_FORMAT = value; }
        }
        public string TITLE
        {
            get { return m_TITLE; }
            set { m_TITLE = value; }
        }
        public string TITLE_ID
        {
            get {
                if (m_TYPE == TYPE.PS3)
                    return m_TITLE_ID;
                return "";
            }
            set { m_TITLE_ID = value; }
        }
        /// <summary>
        /// Setting this before Write chooses the key set that CreateSFX emits, and every Read
        /// overwrites it from the detected SFO.
        /// </summary>
        public TYPE type
        {
            get { return m_TYPE; }
            set { m_TYPE = value; }
        }
        public string VERSION
        {
            get
            {
                if(m_TYPE == TYPE.PS3)
                    return m_VERSION;
                return "";
            }
            set { m_VERSION = value; }
        }
        #endregion
    }
}
