/*
 * Declares a language enum and a settings struct: colours, language, last-used folders, tab and
 * mode values (mode 0 opens the automatic form at startup) and option flags.
 */
namespace Ez_PSP2PS3
{
    public enum LANG : int { DEU, ENG, ESP, FRA, ITA, POR }

    public struct CONFIG
    {
        public string backgroundColor;
        public LANG lang;
        public string textColor;
        public bool viewLog;
        public bool binFromIso;
        public bool compress;
        public string lastFolder;
        public string lastOutputDir;
        public int mode;

        public int tabPage;

        public bool pkg;
        public bool saveFix;
        public bool remaster;
        public string lastMINIS2TXT;
    }
}
