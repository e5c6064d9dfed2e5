/*
 * File operations that block until the file system shows the change, then sleep 100 ms. Move
 * renames when the destination looks to be on the source drive. Otherwise it uses Copy, which
 * waits until the destination reaches the source's length, and then deletes the source.
 */
namespace TOOLS
{
	using System;
	using System.IO;
	using System.Threading;

	public class MyFile
	{
		public static void Copy(string sourceFileName, string destFileName, bool overwrite = true)
		{
			long fileSize = new FileInfo(sourceFileName).Length;
			long length = 0;
			if (File.Exists(destFileName))
				Delete(destFileName);
			File.Copy(sourceFileName, destFileName, true);

			while (length < fileSize)
			{
				length = new FileInfo(destFileName).Length;
			}

			Thread.Sleep(100);
		}

		public static void Create(string filename)
		{
			File.Create(filename).Close();
			while (!File.Exists(filename)) ;
			Thread.Sleep(100);
		}

		public static void Delete(string sourceFileName)
		{
			File.Delete(sourceFileName);
			while (File.Exists(sourceFileName)) ;
			Thread.Sleep(100);

		}

		public static void Move(string sourceFileName, string destFileName)
		{
			FileInfo di = new FileInfo(sourceFileName);

			if (destFileName.Contains(di.Directory.Root.Name)) //Même partition pas besoin de copier
			{
				// The existing target is removed first because File.Move with two arguments throws
				// when the destination exists.
				if (File.Exists(destFileName))
					Delete(destFileName);
				File.Move(sourceFileName, destFileName);
				while ((File.Exists(sourceFileName)) && (!File.Exists(destFileName))) ;
			}
			else
			{
				Copy(sourceFileName, destFileName, true);
				di.Delete();
				while (File.Exists(sourceFileName)) ;
			}
			Thread.Sleep(100);
		}
	}
}
