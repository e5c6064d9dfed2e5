/*
 * Starts a real pyftpdlib server for each test in SetUp, on a free loopback port with one account,
 * stops it in TearDown, and drives the FTP class against it. The tests cover whether a connection
 * is seen, the names listed for the root and a subfolder, and the local host's name and addresses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NUnit.Framework;
using TOOLS;

namespace Ez_PSP2PS3.Tests
{
    /// <summary>
    /// Runs against Debian's pyftpdlib, started on 127.0.0.1 with a free port, serving the
    /// working folder to one user.
    /// </summary>
    [TestFixture]
    public class FtpTests : WorkingFolderTest
    {
        private Process server;
        private int port;

        /// <summary>
        /// Port 0 lets the system pick an unused port, which is read back and released for the
        /// caller to use.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }

        private FTP Ftp(int toPort, string password = "secret")
        {
            // The URI ends with a slash; listing paths such as sub/ are given relative to it.
            return new FTP(new Uri("ftp://127.0.0.1:" + toPort + "/"), "ez", password);
        }

        [SetUp]
        public void StartServer()
        {
            Directory.CreateDirectory("sub");
            File.WriteAllText("a.txt", "a");
            File.WriteAllText("sub/b.txt", "b");
            port = FreePort();
            // Standard error is redirected and drained by an empty handler, so the server's log
            // output never fills the pipe and stalls it.
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -d " + folder + " -u ez -P secret") { UseShellExecute = false, RedirectStandardError = true });
            server.ErrorDataReceived += delegate { };
            server.BeginErrorReadLine();
            // Polls up to 100 times at 100 ms, about ten seconds, until the port accepts a TCP
            // connection, and fails the test otherwise.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            Assert.Fail("pyftpdlib did not start");
        }

        [TearDown]
        public void StopServer()
        {
            server.Kill();
            // Waiting for exit makes sure the process is gone before the next test starts another
            // server.
            server.WaitForExit();
        }

        [Test]
        public void ConnectionIsSeenOnlyWhereAServerAnswers()
        {
            Assert.IsTrue(Ftp(port).CheckFTPConnection());
            // A wrong password still counts as connected, so CheckFTPConnection tests that a
            // server answers, not that login works.
            Assert.IsTrue(Ftp(port, "wrong").CheckFTPConnection());
            // A fresh free port has no listener, so the check must report false rather than throw.
            Assert.IsFalse(Ftp(FreePort()).CheckFTPConnection());
        }

        [Test]
        public void ListingGivesTheFolderNames()
        {
            List<string> root = Ftp(port).GetListDirectory();
            // Sorting makes the comparison independent of the order the server lists entries; the
            // sub listing has one entry and needs none.
            root.Sort();
            Assert.AreEqual(new string[] { "a.txt", "sub" }, root);
            Assert.AreEqual(new string[] { "b.txt" }, Ftp(port).GetListDirectory("sub/"));
        }

        [Test]
        public void LocalHostIsNamedWithItsAddresses()
        {
            // Host name and addresses describe the local machine; each address string is expected
            // to hold a " = " separator.
            Assert.AreEqual(Dns.GetHostName(), Ftp(port).GetHostName());
            List<string> addresses = Ftp(port).GetHostAddressesStr();
            Assert.IsNotEmpty(addresses);
            StringAssert.Contains(" = ", addresses[0]);
        }
    }
}
