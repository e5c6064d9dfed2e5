/*
 * Directory operations that return only once the file system shows the result: each spins on
 * Exists or on a recomputed size, then sleeps 100 ms. Copy recurses through CopyTree and waits on
 * MyDirectoryInfo totals. Move renames when the destination appears to be on the source drive;
 * otherwise it rebuilds the tree, copies the files and removes the source through Delete.
 */
using System;
using System.IO;
using System.Threading;

namespace TOOLS
{
	class MyDirectory
	{
		public static void Copy(string sourceFileName, string destFileName)
		{
			// Progress is measured with MyDirectoryInfo, so both paths are directories: the tree is
			// copied, then the copy's size is waited on.
			long DirSize = new MyDirectoryInfo(sourceFileName).Length;
			long length = 0;
			CopyTree(new DirectoryInfo(sourceFileName), destFileName);
			// Re-sums the destination tree on each pass and stops once it holds at least the
			// source's byte count.
			while (length < DirSize)
			{
				length = new MyDirectoryInfo(destFileName).Length;
			}

			Thread.Sleep(100);
		}

		private static void CopyTree(DirectoryInfo source, string destFileName)
		{
			Directory.CreateDirectory(destFileName);
			foreach (FileInfo FI in source.GetFiles())
				FI.CopyTo(Path.Combine(destFileName, FI.Name), true);
			foreach (DirectoryInfo DIR in source.GetDirectories())
				CopyTree(DIR, Path.Combine(destFileName, DIR.Name));
		}

		public static void CreateDirectory(string sourceFileName)
		{
			Directory.CreateDirectory(sourceFileName);
			while (!Directory.Exists(sourceFileName)) ;

			Thread.Sleep(100);
		}

		public static void Delete(string sourceFileName, bool recursive = true)
		{
			Directory.Delete(sourceFileName, recursive);
			while (Directory.Exists(sourceFileName)) ;
			Thread.Sleep(100);
		}

		public static void Move(string sourceFileName, string destFileName)
		{
			DirectoryInfo di = new DirectoryInfo(sourceFileName);

			// Same drive is judged by text: the source root, e.g. "C:\", appearing anywhere in the
			// destination path selects a plain rename.
			if (destFileName.Contains(di.Root.Name)) //Même partition pas besoin de copier
			{
				Directory.Move(sourceFileName, destFileName);
				while (Directory.Exists(sourceFileName));
			}
			else
			{
				DirectoryInfo diTmp = new DirectoryInfo(destFileName);

				if (Directory.Exists(destFileName))
					Delete(destFileName);
				diTmp.Create();

				foreach (DirectoryInfo DIR in di.GetDirectories("*", SearchOption.AllDirectories))
				{
					// Destination paths come from swapping the source prefix for the destination,
					// e.g. "C:\src\sub" becomes "D:\dst\sub"; folders are made first so every file
					// copy has a parent.
					Directory.CreateDirectory(DIR.FullName.Replace(sourceFileName, destFileName));
					while (!Directory.Exists(DIR.FullName.Replace(sourceFileName, destFileName))) ;
				}

				foreach (FileInfo FI in di.GetFiles("*", SearchOption.AllDirectories))
				{
					File.Copy(FI.FullName, FI.FullName.Replace(sourceFileName, destFileName), true);
					while (!File.Exists(FI.FullName.Replace(sourceFileName, destFileName))) ;
				}
				Delete(sourceFileName, true);
			}

			Thread.Sleep(100);
		}
	}
}
