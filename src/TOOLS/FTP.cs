/*
 * Wraps an FTP address and credentials given at construction, which a reachability check and a
 * name listing both use to send a ListDirectory request. The class also offers host queries
 * unrelated to that address: Win32 enumeration of visible network computers, and DNS lookups of
 * the local machine's name and addresses. GetComputers pairs NetServerEnum with NetApiBufferFree
 * around one native buffer.
 */
namespace TOOLS
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Net;
	using System.Runtime.InteropServices;
	using System.Security;

	internal class FTP
	{
		/// <summary>
		/// Arguments for NetServerEnum in GetComputers; the two server-type values are bit flags
		/// OR-ed together so both kinds come back.
		/// </summary>
		private const int LVL_100 = 100;
		private const int MAX_PREFERRED_LENGTH = -1;
		private const int SV_TYPE_WORKSTATION = 1;
		private const int SV_TYPE_SERVER = 2;

		/// <summary>
		/// Set once by the constructor and read by GetListDirectory and the parameterless
		/// CheckFTPConnection.
		/// </summary>
		private Uri m_Uri;
		private string m_UserId;
		private string m_Password;

		public FTP(Uri newUri, string newUserId, string newPassword)
		{
			this.m_Uri = newUri;
			this.m_UserId = newUserId;
			this.m_Password = newPassword;
		}

		public bool CheckFTPConnection()
		{
			return this.CheckFTPConnection(this.m_Uri, this.m_UserId, this.m_Password);
		}

		public List<string> GetListDirectory(string pathFolder = "")
		{
			// pathFolder is appended as plain text to the base URI's string, e.g. a base ending in
			// "/" plus "pub/" lists that folder.
			FtpWebRequest myFtpWebRequest = (FtpWebRequest)WebRequest.Create(this.m_Uri);
			if (pathFolder != "")
			{
				myFtpWebRequest = (FtpWebRequest)WebRequest.Create(this.m_Uri.ToString() + pathFolder);
			}
			myFtpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
			myFtpWebRequest.Credentials = new NetworkCredential(this.m_UserId, this.m_Password);
			// Failures from GetResponse are not caught here and reach the caller; each line read
			// is one entry name.
			FtpWebResponse myFtpWebResponse = (FtpWebResponse)myFtpWebRequest.GetResponse();
			StreamReader myStreamReader = new StreamReader(myFtpWebResponse.GetResponseStream());
			List<string> output = new List<string>();
			string str;
			while ((str = myStreamReader.ReadLine()) != null)
			{
				output.Add(str);
			}
			Console.WriteLine("Directory List Complete, status {0}", myFtpWebResponse.StatusDescription);
			myStreamReader.Close();
			myFtpWebResponse.Close();

			return output;
		}

		public bool CheckFTPConnection(Uri uri, string ftpUserID, string ftpPassword)
		{
			FtpWebRequest myFtpWebRequest = (FtpWebRequest)WebRequest.Create(uri);
			// Credentials are trimmed and set only when both are non-empty; otherwise none are
			// attached.
			if (ftpPassword != "" && ftpUserID != "")
			{
				myFtpWebRequest.Credentials = new NetworkCredential(ftpUserID.Trim(), ftpPassword.Trim());
			}
			myFtpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory;
			myFtpWebRequest.UsePassive = true;
			myFtpWebRequest.UseBinary = true;
			myFtpWebRequest.KeepAlive = true;

			try
			{
				FtpWebResponse myFtpWebResponse = (FtpWebResponse)myFtpWebRequest.GetResponse();
				myFtpWebResponse.Close();
				return true;
			}
			catch (WebException wex)
			{
				// A protocol error means the server answered with an FTP error status, so the host
				// still counts as reachable; other failures return false.
				if (wex.Status == WebExceptionStatus.ProtocolError)
				{
					return true;
				}
				Console.WriteLine("ERROR FTP FENDATEC " + wex.ToString());
				return false;
			}
		}

		public string[] GetComputers()
		{
			ArrayList AL = new ArrayList();
			IntPtr PTR = IntPtr.Zero;
			IntPtr ptrTmp = IntPtr.Zero;
			int ServerInfo100 = Marshal.SizeOf(typeof(_SERVER_INFO_100));

			try
			{
				int intEntriesRead;
				int intTotalEntries;
				int intResumeHandle;
				// Level 100 with the maximum preferred length asks for every entry in one buffer,
				// for workstations and servers alike.
				int intRetVal = NetServerEnum(null, LVL_100, ref PTR, MAX_PREFERRED_LENGTH, out intEntriesRead, out intTotalEntries, SV_TYPE_WORKSTATION | SV_TYPE_SERVER, null, out intResumeHandle);
				if (intRetVal != 0)
				{
					throw new Win32Exception(intRetVal);
				}
				for (int i = 0; i < intTotalEntries; i++)
				{
					// Entries sit back to back, so entry i starts at i times the marshaled struct
					// size; PtrToStructure copies each name into a managed string before the
					// buffer is freed.
					ptrTmp = new IntPtr(PTR.ToInt64() + i * ServerInfo100);
					_SERVER_INFO_100 server_info_100 = (_SERVER_INFO_100)Marshal.PtrToStructure(ptrTmp, typeof(_SERVER_INFO_100));
					AL.Add(server_info_100.sv100_name);
				}
			}
			finally
			{
				// Runs on success and on the Win32Exception path, so the native buffer is released
				// either way.
				NetApiBufferFree(PTR);
			}
			return (string[])AL.ToArray(typeof(string));
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct _SERVER_INFO_100
		{
			internal int sv100_platform_id;
			[MarshalAs(UnmanagedType.LPWStr)]
			internal string sv100_name;
		}

		/// <summary>
		/// Returns 0 on success or a Win32 error code, which GetComputers raises as Win32Exception;
		/// pBuf receives a buffer to release with NetApiBufferFree.
		/// </summary>
		[DllImport("Netapi32", CharSet = CharSet.Auto, SetLastError = true),
		 SuppressUnmanagedCodeSecurity]
		public static extern int NetServerEnum(
			string ServerName, // must be null
			int dwLevel,
			ref IntPtr pBuf,
			int dwPrefMaxLen,
			out int dwEntriesRead,
			out int dwTotalEntries,
			int dwServerType,
			string domain, // null for login domain
			out int dwResumeHandle
			);

		[DllImport("Netapi32", SetLastError = true),
		 SuppressUnmanagedCodeSecurity]
		public static extern int NetApiBufferFree(
			IntPtr pBuf);

		public string GetHostName()
		{
			return Dns.GetHostName();
		}

		public IPAddress[] GetHostAddresses()
		{
			return Dns.GetHostAddresses(Dns.GetHostName());
		}

		public List<string> GetHostAddressesStr()
		{
			List<string> myIPList = new List<string>();
			foreach (IPAddress ip in GetLocalIPList())
			{
				// Each entry reads as the address family name, " = ", then the address text.
				myIPList.Add(ip.AddressFamily + " = " + ip.ToString());
			}

			return myIPList;
		}

		public IPAddress[] GetLocalIPList()
		{
			return Dns.GetHostEntry(Dns.GetHostName()).AddressList;
		}
	}
}
