/*
 * Exercises MyFile, MyDirectory, MyDirectoryInfo and Tools.DirSize on small files in the working
 * folder, checking each result with System.IO. Copy and Move onto an existing file must replace
 * it, folder copies and moves must carry subfolders, and sizes of a tree built by Tree are summed
 * over every level.
 */
using System.IO;
using NUnit.Framework;
using TOOLS;

namespace Ez_PSP2PS3.Tests
{
    [TestFixture]
    public class FileTests : WorkingFolderTest
    {
        /// <summary>
        /// A folder holding a.txt (3 bytes) and sub/b.txt (5 bytes).
        /// </summary>
        private static string Tree(string path)
        {
            // Creating sub also creates path itself, so both file writes find their folders.
            Directory.CreateDirectory(Path.Combine(path, "sub"));
            File.WriteAllText(Path.Combine(path, "a.txt"), "aaa");
            File.WriteAllText(Path.Combine(path, "sub/b.txt"), "bbbbb");
            // The full path is what the folder helpers below receive as their source.
            return Path.GetFullPath(path);
        }

        [Test]
        public void FilesAreCopiedMovedAndDeleted()
        {
            File.WriteAllText("a.txt", "aaa");
            File.WriteAllText("b.txt", "old content");
            // b.txt already holds longer text; reading back exactly "aaa" shows it is replaced
            // whole, with no old bytes left at the end.
            MyFile.Copy("a.txt", "b.txt");
            Assert.AreEqual("aaa", File.ReadAllText("b.txt"));

            File.WriteAllText("c.txt", "old");
            MyFile.Move(Path.GetFullPath("b.txt"), Path.GetFullPath("c.txt"));
            Assert.IsFalse(File.Exists("b.txt"));
            Assert.AreEqual("aaa", File.ReadAllText("c.txt"));

            MyFile.Delete("c.txt");
            Assert.IsFalse(File.Exists("c.txt"));

            // Writing right after Create succeeds only if Create leaves d.txt unlocked.
            MyFile.Create("d.txt");
            File.WriteAllText("d.txt", "ddd");
            Assert.AreEqual("ddd", File.ReadAllText("d.txt"));
        }

        [Test]
        public void FoldersAreMadeCopiedMovedAndDeleted()
        {
            MyDirectory.CreateDirectory("made");
            Assert.IsTrue(Directory.Exists("made"));

            string source = Tree("source");
            MyDirectory.Copy(source, Path.GetFullPath("copy"));
            Assert.AreEqual("aaa", File.ReadAllText("copy/a.txt"));
            Assert.AreEqual("bbbbb", File.ReadAllText("copy/sub/b.txt"));
            // Copy leaves the source tree in place, unlike the Move that follows.
            Assert.IsTrue(File.Exists("source/sub/b.txt"));

            MyDirectory.Move(source, Path.GetFullPath("moved"));
            Assert.IsFalse(Directory.Exists("source"));
            Assert.AreEqual("bbbbb", File.ReadAllText("moved/sub/b.txt"));

            MyDirectory.Delete("moved");
            Assert.IsFalse(Directory.Exists("moved"));
        }

        [Test]
        public void DirectoryInfoMeasuresCleansAndMoves()
        {
            // 3 bytes in a.txt plus 5 in sub/b.txt give 8, so both Length and DirSize count files
            // in subfolders.
            Assert.AreEqual(8, new MyDirectoryInfo(Tree("tree")).Length);
            Assert.AreEqual(8, Tools.DirSize("tree"));

            // Clean must empty the folder of files and subfolders but keep the folder itself.
            new MyDirectoryInfo("tree").Clean();
            Assert.IsTrue(Directory.Exists("tree"));
            Assert.IsEmpty(Directory.GetFileSystemEntries("tree"));

            File.WriteAllText("tree/a.txt", "aaa");
            File.WriteAllText("tree/c.txt", "c");
            // MoveTo is tried on a flat folder of two files, since Clean removed sub.
            new MyDirectoryInfo(Path.GetFullPath("tree")).MoveTo(Path.GetFullPath("flat"));
            Assert.IsFalse(Directory.Exists("tree"));
            Assert.AreEqual("aaa", File.ReadAllText("flat/a.txt"));
            Assert.IsTrue(File.Exists("flat/c.txt"));
        }
    }
}
