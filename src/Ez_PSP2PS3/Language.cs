/*
 * Supplies the interface text in one language at a time. SetLang records the chosen LANG and fills
 * the public string fields from a per-language table: DEU, ITA and POR load the English table,
 * while ESP and FRA have their own. The message methods build sentences around a file, folder or
 * package name by switching on the recorded language on every call, so they follow the latest
 * SetLang immediately. The fields change only when SetLang runs again.
 */
using System.Linq;
using TOOLS;

namespace Ez_PSP2PS3
{
    /// <summary>
    /// An instance carries no language until SetLang runs. The class declares no constructor, so
    /// m_Lang starts at LANG's default value and each string field starts as null.
    /// </summary>
    class LANGUAGE
    {
        /// <summary>
        /// Read by each message method to choose its text, and written only by SetLang.
        /// </summary>
        LANG m_Lang;

        /// <summary>
        /// Texts for labels and prompts, filled by SetLang through one of the table methods. A
        /// table method only overwrites the fields it assigns, so a field left out of one table
        /// would keep the previous language's text after a switch.
        /// </summary>
        public string alreadyExist;
        public string and;
        public string background;
        public string binFromPBP;
        public string by;
        public string cancel;
        public string chooseOutputDir;
        public string choosePSPGame;
        public string cleaning;
        public string colors;
        public string compress;
        public string compressEBOOTPBP;
        public string convert;
        public string convert2ISO;
        public string copy;
        public string create;
        public string dir;
        public string doYouWantCancel;
        public string doYouWantOverwrite;
        public string error;
        public string extract;
        public string extraction;
        public string file;
        public string fileCreateSuccess;
        public string from;
        public string game;
        public string gameID;
        public string gameName;
        public string hideLog;
        public string hour;
        public string impossibleSignEBOOT;
        public string language;
        public string make;
        public string manual;
        public string minute;
        public string move;
        public string needSignISO;
        public string open;
        public string options;
        public string picture;
        public string pictureDone;
        public string PspGame;
        public string rename;
        /// <summary>
        /// sauvegarder and save are separate fields: the English table gives both the word "save",
        /// while the Spanish and French tables give each field a different word.
        /// </summary>
        public string sauvegarder;
        public string save;
        public string saveFix;
        public string saveTo;
        public string start;
        public string seconde;
        public string sign;
        public string text;
        public string timeElapse;
        public string to;
        public string viewLog;
        public string whereIsFile;
        public string whereAreFiles;
        public string youHaveCancel;
        public string youNeedDonorBiggerOrEquals;


        /// <summary>
        /// Returns a two-line message: "\n" separates the completion word from the line naming the
        /// package. With ENG and "GAME.pkg", the result is "Done!" followed by "Package created as
        /// 'GAME.pkg'". pkgName is inserted as given, and a null concatenates as nothing, leaving
        /// ''. A language outside the six cases reaches the default branch and returns the empty
        /// string, as in each builder below.
        /// </summary>
        public string PkgSucess(string pkgName)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Done!\nPackage created as '" + pkgName+"'";
                    break;
                case LANG.ENG:
                    str = "Done!\nPackage created as '" + pkgName + "'";
                    break;
                case LANG.ESP:
                    str = "Terminado!\nEl nombre del package (paquete) es '" + pkgName + "'";
                    break;
                case LANG.FRA:
                    str = "Terminé!\nLe nom du package est '" + pkgName + "'";
                    break;
                case LANG.ITA:
                    str = "Done!\nPackage created as '" + pkgName + "'";
                    break;
                case LANG.POR:
                    str = "Done!\nPackage created as '" + pkgName + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Same shape as PkgSucess but for a folder. The Spanish text puts a colon before the
        /// opening quote, so ESP with "OUT" gives "Terminado!" followed by "El nombre de la carpeta
        /// es :'OUT'".
        /// </summary>
        public string DirSucces(string dirName)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Done!\nDirectory created as '" + dirName + "'";
                    break;
                case LANG.ENG:
                    str = "Done!\nDirectory created as '" + dirName + "'";
                    break;
                case LANG.ESP:
                    str = "Terminado!\nEl nombre de la carpeta es :'" + dirName + "'";
                    break;
                case LANG.FRA:
                    str = "Terminé!\nLe nom du dossier est '" + dirName + "'";
                    break;
                case LANG.ITA:
                    str = "Done!\nDirectory created as '" + dirName + "'";
                    break;
                case LANG.POR:
                    str = "Done!\nDirectory created as '" + dirName + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Builds a single-line log entry with the name in quotes. FRA with "EBOOT.PBP" gives
        /// "Copie 'EBOOT.PBP'", and the DEU, ITA and POR branches return the English "Copy
        /// 'EBOOT.PBP'".
        /// </summary>
        public string Copy(string fileName)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Copy '" + fileName + "'";
                    break;
                case LANG.ENG:
                    str = "Copy '" + fileName + "'";
                    break;
                case LANG.ESP:
                    str = "Copia '" + fileName + "'";
                    break;
                case LANG.FRA:
                    str = "Copie '" + fileName + "'";
                    break;
                case LANG.ITA:
                    str = "Copy '" + fileName + "'";
                    break;
                case LANG.POR:
                    str = "Copy '" + fileName + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// The English text uses the verb "Make" for this entry. ENG with "ISO.BIN" gives "Make
        /// 'ISO.BIN'", ESP gives "Creación 'ISO.BIN'" and FRA gives "Creation 'ISO.BIN'".
        /// </summary>
        public string Create(string fileName)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Make '" + fileName + "'";
                    break;
                case LANG.ENG:
                    str = "Make '" + fileName + "'";
                    break;
                case LANG.ESP:
                    str = "Creación '" + fileName + "'";
                    break;
                case LANG.FRA:
                    str = "Creation '" + fileName + "'";
                    break;
                case LANG.ITA:
                    str = "Make '" + fileName + "'";
                    break;
                case LANG.POR:
                    str = "Make '" + fileName + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Takes no argument because both file names are written into the text. Only the verb and
        /// the connecting word change per language, such as "and", "y" or "et".
        /// </summary>
        public string MakeBins()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Make ISO.BIN and MINIS.BIN";
                    break;
                case LANG.ENG:
                    str = "Make ISO.BIN and MINIS.BIN";
                    break;
                case LANG.ESP:
                    str = "Creación del ISO.BIN y MINIS.BIN";
                    break;
                case LANG.FRA:
                    str = "Creation de ISO.BIN et MINIS.BIN";
                    break;
                case LANG.ITA:
                    str = "Make ISO.BIN and MINIS.BIN";
                    break;
                case LANG.POR:
                    str = "Make ISO.BIN and MINIS.BIN";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// isoName goes in quotes after the word for "from". FRA with "game.iso" gives "Creation de
        /// EBOOT.PBP à partir de 'game.iso'", and ESP gives "Creación del EBOOT.PBP a partir de
        /// 'game.iso'".
        /// </summary>
        public string MakeEBOOT_PBP(string isoName)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Make EBOOT.PBP from '" + isoName + "'";
                    break;
                case LANG.ENG:
                    str = "Make EBOOT.PBP from '" + isoName + "'";
                    break;
                case LANG.ESP:
                    str = "Creación del EBOOT.PBP a partir de '" + isoName + "'";
                    break;
                case LANG.FRA:
                    str = "Creation de EBOOT.PBP à partir de '" + isoName + "'";
                    break;
                case LANG.ITA:
                    str = "Make EBOOT.PBP from '" + isoName + "'";
                    break;
                case LANG.POR:
                    str = "Make EBOOT.PBP from '" + isoName + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Fixed text naming both .EDAT files, built like MakeBins. A caller that needs the exact
        /// file names must not parse them from this text, because the wording around them differs
        /// per language.
        /// </summary>
        public string MakeEDAT()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Make ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                case LANG.ENG:
                    str = "Make ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                case LANG.ESP:
                    str = "Creatiòn del ISO.BIN.EDAT y MINIS.BIN.EDAT";
                    break;
                case LANG.FRA:
                    str = "Creation de ISO.BIN.EDAT et MINIS.BIN.EDAT";
                    break;
                case LANG.ITA:
                    str = "Make ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                case LANG.POR:
                    str = "Make ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Fixed single-line text with no parameter. The Spanish and French branches add their own
        /// article or verb in front of PARAM.SFO.
        /// </summary>
        public string MakeParamSfo()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Make PARAM.SFO";
                    break;
                case LANG.ENG:
                    str = "Make PARAM.SFO";
                    break;
                case LANG.ESP:
                    str = "Creatiòn PARAM.SFO";
                    break;
                case LANG.FRA:
                    str = "Creation du PARAM.SFO";
                    break;
                case LANG.ITA:
                    str = "Make PARAM.SFO";
                    break;
                case LANG.POR:
                    str = "Make PARAM.SFO";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Fixed single-line text. FRA gives "Creation du PKG", while DEU, ITA and POR return the
        /// English "Make PKG".
        /// </summary>
        public string MakePKG()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Make PKG";
                    break;
                case LANG.ENG:
                    str = "Make PKG";
                    break;
                case LANG.ESP:
                    str = "Creatiòn PKG";
                    break;
                case LANG.FRA:
                    str = "Creation du PKG";
                    break;
                case LANG.ITA:
                    str = "Make PKG";
                    break;
                case LANG.POR:
                    str = "Make PKG";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// The name is quoted after the verb. ESP with "data.psar" gives "Extracción de
        /// 'data.psar'", and FRA gives "Extraction de 'data.psar'".
        /// </summary>
        public string Extract(string fileName)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Extract '" + fileName + "'";
                    break;
                case LANG.ENG:
                    str = "Extract '" + fileName + "'";
                    break;
                case LANG.ESP:
                    str = "Extracción de '" + fileName + "'";
                    break;
                case LANG.FRA:
                    str = "Extraction de '" + fileName + "'";
                    break;
                case LANG.ITA:
                    str = "Extract '" + fileName + "'";
                    break;
                case LANG.POR:
                    str = "Extract '" + fileName + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Same pattern as Extract. FRA with "temp.iso" gives "Supprime 'temp.iso'", and ESP gives
        /// "Suprimir 'temp.iso'".
        /// </summary>
        public string Delete(string fileName)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Delete '" + fileName + "'";
                    break;
                case LANG.ENG:
                    str = "Delete '" + fileName + "'";
                    break;
                case LANG.ESP:
                    str = "Suprimir '" + fileName + "'";
                    break;
                case LANG.FRA:
                    str = "Supprime '" + fileName + "'";
                    break;
                case LANG.ITA:
                    str = "Delete '" + fileName + "'";
                    break;
                case LANG.POR:
                    str = "Delete '" + fileName + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Both paths are quoted, source first. FRA with "a.iso" and "out" gives "Deplace 'a.iso'
        /// vers 'out'", and ENG gives "Move 'a.iso' to 'out'". Swapping the arguments swaps them in
        /// the text, since nothing here checks them.
        /// </summary>
        public string Move(string source , string dest)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Move '" + source + "' to '" + dest + "'";
                    break;
                case LANG.ENG:
                    str = "Move '" + source + "' to '" + dest + "'";
                    break;
                case LANG.ESP:
                    str = "Mover '" + source + "' hacia '" + dest + "'";
                    break;
                case LANG.FRA:
                    str = "Deplace '" + source + "' vers '" + dest + "'";
                    break;
                case LANG.ITA:
                    str = "Move '" + source + "' to '" + dest + "'";
                    break;
                case LANG.POR:
                    str = "Move '" + source + "' to '" + dest + "'";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Error messages put the word for "error" on the first line and the detail on the second,
        /// split by "\n". The French branch starts with "Erreur", and the others start with
        /// "Error".
        /// </summary>
        public string ErrorCreateEBOOT()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Error\nCan't Create EBOOT.PBP";
                    break;
                case LANG.ENG:
                    str = "Error\nCan't Create EBOOT.PBP";
                    break;
                case LANG.ESP:
                    str = "Error\nNo puede crear EBOOT.PBP";
                    break;
                case LANG.FRA:
                    str = "Erreur\nNe peut pas créer EBOOT.PBP";
                    break;
                case LANG.ITA:
                    str = "Error\nCan't Create EBOOT.PBP";
                    break;
                case LANG.POR:
                    str = "Error\nCan't Create EBOOT.PBP";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Two-line error for the pair of .BIN files, built the same way as ErrorCreateEBOOT.
        /// </summary>
        public string ErrorCreateBins()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Error\ncan't create ISO.BIN and MINIS.BIN";
                    break;
                case LANG.ENG:
                    str = "Error\ncan't create ISO.BIN and MINIS.BIN";
                    break;
                case LANG.ESP:
                    str = "Error\nNo puede crear ISO.BIN y MINIS.BIN";
                    break;
                case LANG.FRA:
                    str = "Erreur\nne peut pas créer ISO.BIN et MINIS.BIN";
                    break;
                case LANG.ITA:
                    str = "Error\ncan't create ISO.BIN and MINIS.BIN";
                    break;
                case LANG.POR:
                    str = "Error\ncan't create ISO.BIN and MINIS.BIN";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Two-line error naming both .EDAT files, built the same way as the other error texts.
        /// </summary>
        public string ErrorCreateEDAT()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Error\nCan't create ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                case LANG.ENG:
                    str = "Error\nCan't create ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                case LANG.ESP:
                    str = "Error\nNo puede crear ISO.BIN.EDAT y MINIS.BIN.EDAT";
                    break;
                case LANG.FRA:
                    str = "Erreur\nNe peut pas créer ISO.BIN.EDAT et MINIS.BIN.EDAT";
                    break;
                case LANG.ITA:
                    str = "Error\nCan't create ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                case LANG.POR:
                    str = "Error\nCan't create ISO.BIN.EDAT and MINIS.BIN.EDAT";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Two-line error for PARAM.SFO. It takes no argument, so the message does not say which
        /// folder was involved.
        /// </summary>
        public string ErrorCreateParamSfo()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Error\nCan't create PARAM.SFO";
                    break;
                case LANG.ENG:
                    str = "Error\nCan't create PARAM.SFO";
                    break;
                case LANG.ESP:
                    str = "Error\nNo puede crear PARAM.SFO";
                    break;
                case LANG.FRA:
                    str = "Erreur\nNe peut pas créer PARAM.SFO";
                    break;
                case LANG.ITA:
                    str = "Error\nCan't create PARAM.SFO";
                    break;
                case LANG.POR:
                    str = "Error\nCan't create PARAM.SFO";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Two-line error for the package; only the second line varies between the Spanish and
        /// French branches.
        /// </summary>
        public string ErrorCreatePKG()
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Error\nCan't create PKG";
                    break;
                case LANG.ENG:
                    str = "Error\nCan't create PKG";
                    break;
                case LANG.ESP:
                    str = "Error\nNo puede crear PKG";
                    break;
                case LANG.FRA:
                    str = "Erreur\nNe peut pas créer le PKG";
                    break;
                case LANG.ITA:
                    str = "Error\nCan't create PKG";
                    break;
                case LANG.POR:
                    str = "Error\nCan't create PKG";
                    break;
                default:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Unlike the other builders, ext is appended after a single space with no quotes. ENG with
        /// "ISO" gives "Error" followed by "Extract ISO", and an empty ext leaves a trailing space.
        /// The French branch keeps the English word "Extract" on its second line.
        /// </summary>
        public string ErrorExtract(string ext)
        {
            string str = "";
            switch (m_Lang)
            {
                case LANG.DEU:
                    str = "Error\nExtract "+ext;
                    break;
                case LANG.ENG:
                    str = "Error\nExtract "+ext;
                    break;
                case LANG.ESP:
                    str = "Error\nExtracción "+ext;
                    break;
                case LANG.FRA:
                    str = "Erreur\nExtract "+ext;
                    break;
                case LANG.ITA:
                    str = "Error\nExtract "+ext;
                    break;
                case LANG.POR:
                    str = "Error\nExtract "+ext;
                    break;
                default:
                    break;
            }

            return str;
        }

        /// <summary>
        /// Stores the language first, so the message methods switch over at once, and then loads a
        /// table: ENG, DEU, ITA and POR all run SetENG, ESP runs SetESP and FRA runs SetFRA. A
        /// value matching none of these cases still sets m_Lang but leaves the fields unchanged,
        /// and the message methods then return empty strings.
        /// </summary>
        public void SetLang(LANG Lang)
        {
            m_Lang = Lang;

            switch (Lang)
            {
                case LANG.DEU:
                    SetENG();
                    break;
                case LANG.ENG:
                    SetENG();
                    break;
                case LANG.ESP:
                    SetESP();
                    break;
                case LANG.FRA:
                    SetFRA();
                    break;
                case LANG.ITA:
                    SetENG();
                    break;
                case LANG.POR:
                    SetENG();
                    break;
                default:
                    break;
            }
        }
        void SetDEU()
        {

        }
        /// <summary>
        /// Assigns the English text to the fields. Calling it after SetESP or SetFRA overwrites
        /// their values one field at a time.
        /// </summary>
        void SetENG()
        {
            alreadyExist = "already exist";
            and = "and";
            background = "background";
            binFromPBP = "ISO.BIN and MINIS.BIN From EBOOT.PBP";
            by = "by";
            cancel = "cancel";
            cleaning = "cleaning";
            colors = "Colors";
            compress = "compress";
            compressEBOOTPBP = "Compress EBOOT.PBP";
            convert="convert";
            convert2ISO = "Convertion in ISO";
            copy = "copy";
            create = "Create";
            chooseOutputDir = "Choose the file of destination ";
            choosePSPGame = "Choose PSP Game in format";
            dir = "directory";
            doYouWantCancel = "Do you want cancel ?";
            doYouWantOverwrite = "Do you want to overwrite it ?";
            error = "error";
            extract = "extract";
            // Copies whatever extract holds at this moment, so this line has to stay after the
            // assignment of extract. Placed above it, extraction would get null on the first call,
            // or the previous language's word when switching languages.
            extraction=extract;
            file = "file";
            fileCreateSuccess = "Your file is created";
            from = "from";
            impossibleSignEBOOT = "Can't sign EBOOT";
            make = "make";
            manual = "manual";
            minute = "minute";
            move = "move";
            needSignISO = "The iso needs to be signed";
            open = "open";
            options = "Options";
            game = "game";
            gameID = "game ID";
            gameName = "game name";
            hideLog = "Hide log";
            hour = "hour";
            language = "language";
            picture = "picture";
            pictureDone = "The pictures are created";
            PspGame = "PSP game";
            rename = "rename";
            sauvegarder = "save";
            save = "save";
            saveFix = "Save fix";
            saveTo = "Save to";
            start = "start";
            seconde = "seconde";
            sign = "sign";
            text = "Text";
            timeElapse = "time elapse";
            to = "to";
            viewLog = "See the log";
            whereAreFiles = "Where are files";
            whereIsFile = "Where is file";
            youHaveCancel = "You have cancel.";
            youNeedDonorBiggerOrEquals = "you need DONOR bigger or equals";
        }
        /// <summary>
        /// Spanish table. Here extract keeps the English word while extraction gets its own
        /// translation, whereas in the English table the two fields hold the same text.
        /// </summary>
        void SetESP()
        {
            and = "y";
            alreadyExist = "ya existe";
            background = "Fondo";
            binFromPBP = "ISO.BIN y MINIS:BIN a partir del EBOOT.PBP";
            by = "por";
            cancel = "cancelar";
            cleaning = "Limpieza";
            chooseOutputDir = "Elija el expediente de destinación";
            choosePSPGame = "Elija su juego PSP en formato";
            colors = "Colores";
            compress = "compromir";
            compressEBOOTPBP = "comprimir EBOOT.PBP";
            convert="convertirse";
            convert2ISO = "Conversión en ISO";
            copy = "copia";
            create = "creación";
            dir = "repertorio";
            doYouWantCancel = "¿quiere cancelar?";
            doYouWantOverwrite = "¿quiere sobreescribir?";
            error = "error";
            extract = "extract";
            extraction = "extracción";
            file = "fichero";
            fileCreateSuccess = "su fichero se creo";
            from = "a partir del";
            game = "juego";
            gameID = "Id del juego";
            gameName = "nombre del juego";
            hideLog = "Esconder el log";
            hour = "hora";
            impossibleSignEBOOT = "imposible firmar l'EBOOT.BIN";
            language = "idioma";
            make = "hacer";
            manual = "manual";
            minute = "minuto";
            move = "mover";
            needSignISO = "El ISO debe ser firmado";
            open = "abrir";
            options = "Opciones";
            picture = "cuadro";
            pictureDone = "Los cuadros son creados";
            PspGame = "Juego PSP";
            rename = "renombrar";
            sauvegarder = "salvaguardar";
            save = "guardar";
            saveFix = "Guardar fix";
            saveTo = "Grabar bajo";
            start = "empezar";
            seconde = "segundo";
            sign = "firma";
            text = "Texto";
            to = "hacia";
            timeElapse = "tiempo acabado";
            viewLog = "Ver el log";
            whereAreFiles = "Donde están los ficheros";
            whereIsFile = "Donde está el fichero";
            youHaveCancel = "usted canceló";
            youNeedDonorBiggerOrEquals = "usted necesita al DONOR más grande o iguala";
        }
        /// <summary>
        /// French table. Both extract and extraction are assigned literal strings here, so their
        /// relative order does not matter as it does in SetENG.
        /// </summary>
        void SetFRA()
        {
            and = "et";
            alreadyExist = "existe déjà";
            background = "Fond";
            binFromPBP = "ISO.BIN et MINIS.BIN à partir de l'EBOOT.PBP";
            by = "par";
            cancel = "annuler";
            chooseOutputDir = "Choisissez le dossier de destination";
            choosePSPGame = "Choisissez votre jeu PSP au format";
            cleaning = "nettoyage";
            colors = "Couleurs";
            compress = "compresser";
            compressEBOOTPBP = "Compresser EBOOT.PBP";
            convert="convertir";
            convert2ISO = "Conversion en ISO";
            copy = "copie";
            create = "creation";
            dir = "répertoire";
            doYouWantCancel = "Voulez vous annuler ?";
            doYouWantOverwrite = "Voulez vous l'écraser ?";
            error = "erreur";
            extract = "extraire";
            extraction = "extraction";
            file = "fichier";
            fileCreateSuccess = "Votre fichier a été créé";
            from = "à partir de";
            game = "jeu";
            gameID = "ID du jeu";
            gameName = "nom du jeu";
            hideLog = "Cacher le log";
            hour = "heure";
            impossibleSignEBOOT = "Impossible de signer l'EBOOT.BIN";
            language = "langue";
            make = "creer";
            manual = "manuel";
            minute = "minute";
            move = "déplacement";
            needSignISO = "L'ISO a besoin d'être signé";
            open = "ouvrir";
            options = "Options";
            picture = "image";
            pictureDone = "Les images sont créées";
            PspGame = "Jeu PSP";
            rename = "renomme";
            sauvegarder = "sauvegarder";
            save = "sauvegarde";
            saveFix = "Fix sauvegarde";
            saveTo = "Enregistrer sous";
            start = "demarrer";
            seconde = "seconde";
            sign = "signer";
            text = "Texte";
            to = "vers";
            timeElapse = "temps écoulés";
            viewLog = "Voir le log";
            whereAreFiles = "Où sont les fichiers";
            whereIsFile = "Où est le fichier";
            youHaveCancel = "Vous avez annulé.";
            youNeedDonorBiggerOrEquals = "vous avez besoin d'un DONOR plus grand ou égale à";
        }
        void SetITA()
        {

        }
        void SetPOR()
        {
            
        }
    }
}
