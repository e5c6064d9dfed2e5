/*
 * Shared helpers for a Windows Forms program: colour pickers that exchange colours as decimal ARGB
 * strings, size and time formatting, 7z.exe extraction, copying an embedded resource to disk, and
 * a probe of an archive's system files. NeedSign relies on ExtractFile7z writing flat into pathTmp
 * and deletes each file it reads. CleanPathTmp empties or creates that same folder.
 */
namespace TOOLS
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Threading;
	using System.Windows.Forms;

	public struct MYTIME
	{
		public string h;
		public string m;
		public string s;
	};

	public static class Tools
	{
		/// <summary>
		/// Relative to the working directory.
		/// </summary>
		public const string pathTmp = "Tmp\\";

		public delegate void SetData(string data);

		public delegate void SetIntData(int data);

		private static string Arrondir(double m_Bytes, int nbr_apres_virgule)
		{
			string m_Resultat = m_Bytes.ToString();
			// Cuts the decimals at the current culture's decimal separator; with no separator the
			// full text comes back. Truncates, never rounds: 1.996 with 2 digits gives "1,99".
			string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			int comma = m_Resultat.IndexOf(separator);
			if (comma < 0)
				return m_Resultat;
			// Keeps the separator and up to nbr_apres_virgule digits after it; Math.Min stops
			// short text from overrunning, e.g. "2,5" asking for 2 digits stays "2,5".
			return m_Resultat.Substring(0, Math.Min(m_Resultat.Length, comma + separator.Length + nbr_apres_virgule));
		}

		public static void AskColor(ref Color myColor)
		{
			ColorDialog MyDialog = new ColorDialog();
			MyDialog.FullOpen = true;
			MyDialog.SolidColorOnly = false;
			MyDialog.ShowHelp = false;
			MyDialog.Color = myColor;

			if (MyDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			myColor = MyDialog.Color;
		}

		public static void AskColor(ref string myColor, bool transparent = false)
		{
			Color m_stringcolor = new Color();
			// The string holds a decimal ARGB integer; null starts the dialog from the default
			// Color, and non-integer text makes int.Parse throw.
			if (myColor != null)
				m_stringcolor = Color.FromArgb(int.Parse(myColor));
			AskColor(ref m_stringcolor);
			if (!transparent)
			{
				if (m_stringcolor != Color.Transparent)
					myColor = m_stringcolor.ToArgb().ToString();
			}
			else
			{
				myColor = m_stringcolor.ToArgb().ToString();
			}
		}

		public static void CleanPathTmp()
		{
			if (Directory.Exists(pathTmp))
			{
				MyDirectoryInfo myDirTmp = new MyDirectoryInfo(pathTmp);
				myDirTmp.Clean();
			}
			else
			{
				Directory.CreateDirectory(pathTmp);
			}
		}

		public static Color ColorStr2Color(string newColor)
		{
			return Color.FromArgb(int.Parse(newColor));
		}

		public static bool ColorExist(string ARGBStr)
		{
			int ARGB;
			try
			{
				ARGB = int.Parse(ARGBStr);
			}
			catch
			{
				return false;
			}
			return Color.FromArgb(ARGB) != Color.Transparent;
		}

		public static string ConvertSize(long size, int nbr_apres_virgule = 2)
		{
			string m_Resultat = "";
			double dSize = Convert.ToDouble(size);
			double To = Math.Pow(1024, 4);
			double Go = Math.Pow(1024, 3);
			double Mo = Math.Pow(1024, 2);
			double Ko = 1024;

			double[] Val = { To, Go, Mo, Ko };
			string[] Unit = { " To", " Go", " Mo", " Ko" };

			// Takes the largest unit the size reaches: 1572864 bytes fails To and Go, then gives
			// 1.5 with Mo; under 1024 bytes the raw count with " o" is returned, so 0 gives "0 o".
			for (int i = 0; i < 4; i++)
			{
				if (dSize >= Val[i])
				{
					m_Resultat = Arrondir((dSize / Val[i]), nbr_apres_virgule) + Unit[i];
					break;
				}
				if (dSize < Ko)
				{
					m_Resultat = dSize.ToString() + " o";
					break;
				}
			}
			return m_Resultat;
		}

		public static MYTIME ConvertTime(TimeSpan myTime)
		{
			MYTIME tmp = new MYTIME();
			// Only the Hours, Minutes and Seconds components are read, so whole days are dropped.
			int hours = myTime.Hours;
			int minutes = myTime.Minutes;
			int seconds = myTime.Seconds;
			// Hours appear only when non-zero, and minutes when non-zero or when hours exist, each
			// zero-padded: 1:05:09 gives "01", "05", "09", while 0:00:07 leaves h and m null.
			if (hours != 0)
				tmp.h = ((hours >= 10) ? hours.ToString() : ("0" + hours.ToString()));
			if (minutes != 0 || hours >= 1)
				tmp.m = ((minutes >= 10) ? minutes.ToString() : ("0" + minutes.ToString()));
			tmp.s = ((seconds >= 10) ? seconds.ToString() : ("0" + seconds.ToString()));
			return tmp;
		}

		public static long DirSize(string DirPathFilename)
		{
			return new MyDirectoryInfo(DirPathFilename).Length;
		}

		public static bool ExtractFile7z(string inFile, string outPath, bool withFolder, string pathExtract = "")
		{
			Console.WriteLine("ExtractFile7z Tools");
			// 7-Zip's e command extracts flat into outPath and x keeps folder structure; -y
			// answers yes to prompts such as overwrites.
			string cmd = (!withFolder) ? "e " : "x ";
			Process myProcess = new Process();
			try
			{
				myProcess.StartInfo.FileName = "tools\\7z.exe";
				myProcess.StartInfo.Arguments = " " + cmd + "-y -o\"" + outPath + "\" \"" + inFile + "\"";
				if (pathExtract != "")
				{
					myProcess.StartInfo.Arguments += " \"" + pathExtract + "\"";
				}
				myProcess.StartInfo.CreateNoWindow = true;
				myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				myProcess.StartInfo.UseShellExecute = false;
				myProcess.StartInfo.RedirectStandardOutput = false;
				myProcess.Start();
				myProcess.WaitForExit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return false;
			}
			// A non-zero exit code counts as failure; a start failure shows the exception in a
			// message box and returns false.
			if (myProcess.ExitCode != 0)
				return false;
			Thread.Sleep(100);
			return true;
		}

		public static void ExtractFromAssembly(string fileName, string outPathFilename)
		{
			if (File.Exists(outPathFilename))
				File.Delete(outPathFilename);
			Assembly oAssembly = Assembly.GetExecutingAssembly();
			// Resource names are the assembly name, a dot, then fileName; the whole stream goes
			// through one Read call and iLength bytes are written.
			Stream oStreamRead = oAssembly.GetManifestResourceStream(oAssembly.GetName().Name + "." + fileName);
			BinaryWriter oBinaryWrite = new BinaryWriter(File.Create(outPathFilename));
			byte[] btReadAllBytes = new byte[oStreamRead.Length];
			int iLength = oStreamRead.Read(btReadAllBytes, 0, btReadAllBytes.Length);
			oBinaryWrite.Write(btReadAllBytes, 0, iLength);
			oBinaryWrite.Close();
			while (!File.Exists(outPathFilename)) ;
		}

		public static long FileSize(string FilePathName)
		{
			return new FileInfo(FilePathName).Length;
		}

		public static int NeedSign(string isoPathFilename)
		{
			int withCFW = 0;
			int isSign = 0;
			ExtractFile7z(isoPathFilename, pathTmp, false, "PSP_GAME\\SYSDIR\\*.BIN");
			ExtractFile7z(isoPathFilename, pathTmp, false, "PSP_GAME\\SYSDIR\\EBOOT.OLD");
			// A non-empty OPNSSMP.BIN sets withCFW; each extracted file is deleted after reading
			// so pathTmp holds no leftovers for the next call.
			if (File.Exists(pathTmp + "OPNSSMP.BIN"))
			{
				if (new FileInfo(pathTmp + "OPNSSMP.BIN").Length != 0)
				{
					withCFW = 1;
				}
				MyFile.Delete(pathTmp + "OPNSSMP.BIN");
			}
			if (File.Exists(pathTmp + "EBOOT.BIN"))
			{
				StreamReader sr = new StreamReader(File.OpenRead(pathTmp + "EBOOT.BIN"));
				char[] buffer = new char[3];
				// Skips the first character so the next three are compared with "ELF", the letters
				// after the leading byte of an ELF header.
				sr.Read();
				sr.Read(buffer, 0, 3);
				sr.Close();
				string head = "";

				foreach (char c in buffer)
					head += c;
				if (head == "ELF")
					isSign = 1;
				MyFile.Delete(pathTmp + "EBOOT.BIN");
			}
			if (File.Exists(pathTmp + "BOOT.BIN"))
				MyFile.Delete(pathTmp + "BOOT.BIN");
			// Result: 0 for neither, 1 for the ELF header only, 2 for a non-empty OPNSSMP.BIN
			// only, 3 for both.
			if (isSign == 1 && withCFW == 1)
			{
				return 3;
			}

			if (isSign == 1)
			{
				return 1;
			}

			if (withCFW == 1)
			{
				return 2;
			}
			return 0;
		}

		public static string ToFirstUpper(string str)
		{

			// Needs a non-empty string, since str[0] throws on empty; only the first character
			// changes, e.g. "abc" gives "Abc".
			return str[0].ToString().ToUpper() + str.Substring(1);
		}

	}
}
