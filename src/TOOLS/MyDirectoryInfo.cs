/*
 * Wraps one directory path and computes its total file size once, at construction, by recursing
 * through subfolders. It can empty or delete the directory, and MoveTo moves it file by file
 * through MyFile.Move before removing the source with MyDirectory.Delete. Length is a snapshot
 * that Clean, Delete and MoveTo do not update.
 */
namespace TOOLS
{
	using System;
	using System.IO;
	using System.Threading;

	internal class MyDirectoryInfo
	{
		private DirectoryInfo m_DirectoryInfo;
		/// <summary>
		/// Sum of every file's size in the whole tree, in bytes; an empty tree gives 0.
		/// </summary>
		public long Length;
		private string m_path;

		public MyDirectoryInfo(string path)
		{
			m_DirectoryInfo = new DirectoryInfo(path);
			this.Length = this.ComputeLength(this.m_DirectoryInfo);
			this.m_path = path;
		}

		public void Clean()
		{
			// Subfolders go first with a recursive delete, then the top-level files, leaving the
			// directory itself in place.
			foreach (DirectoryInfo subDirectory in this.m_DirectoryInfo.GetDirectories())
			{
				subDirectory.Delete(true);
			}

			foreach (var file in this.m_DirectoryInfo.GetFiles())
			{
				file.Delete();
			}
			Thread.Sleep(100);
		}

		public void Delete()
		{
			this.m_DirectoryInfo.Delete();
			while (Directory.Exists(this.m_path)) ;
			Thread.Sleep(100);

		}

		public void Delete(bool recursive)
		{
			this.m_DirectoryInfo.Delete(recursive);
			while (Directory.Exists(this.m_path)) ;
			Thread.Sleep(100);

		}

		private long ComputeLength(DirectoryInfo folder)
		{
			long size = 0;
			// Add file sizes.
			foreach (var file in folder.GetFiles())
			{
				size += file.Length;
			}
			// Add subdirectory sizes.
			foreach (var subfolder in folder.GetDirectories())
			{
				size += this.ComputeLength(subfolder);
			}
			return size;
		}

		public void MoveTo(string dest)
		{
			DirectoryInfo di = new DirectoryInfo(this.m_path);

			if (!Directory.Exists(dest))
				MyDirectory.CreateDirectory(dest);
			foreach (DirectoryInfo DIR in di.GetDirectories("*", SearchOption.AllDirectories))
			{
				// Every subfolder is created before any file moves, so MyFile.Move always finds
				// its target parent.
				MyDirectory.CreateDirectory(DIR.FullName.Replace(this.m_path, dest) + "\\");
			}
			Thread.Sleep(100);
			foreach (FileInfo FI in di.GetFiles("*.*", SearchOption.AllDirectories))
			{
				Console.WriteLine(FI.FullName.Replace(this.m_path, dest));
				MyFile.Move(FI.FullName, FI.FullName.Replace(this.m_path, dest));
			}
			MyDirectory.Delete(this.m_path, true);
			Thread.Sleep(100);
		}

		private bool fileIsOpen(string file)
		{
			try
			{
				FileStream stream = System.IO.File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
				if (stream == null)
				{
					return true;
				}
				stream.Close();
				return false;
			}
			catch (IOException)
			{
				return true;
			}
		}
	}
}
