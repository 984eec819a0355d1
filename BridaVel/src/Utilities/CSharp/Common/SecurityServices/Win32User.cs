/*
 * Checks Windows credentials through LogonUser and keeps the returned token in mPhHandle until the
 * next logon or logoff closes it. A failed logon stores the Win32 error code for getErrorCode.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.Utilities.CSharp.Common.SecurityServices
{
	/// <summary>
	/// Class that wraps an authenticated Win32User.
	/// </summary>
	public class Win32User
	{
		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error read the failure code after this call.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern int LogonUser(String name, String domain,
		   String password, int type, int provider, ref IntPtr ptrHandle);
		[DllImport("kernel32.dll")]
		public static extern bool CloseHandle(int handle);
		[DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
		private static extern bool CloseTokenHandle(IntPtr handle);

		/// <summary>
		/// Logon types passed to LogonUser; the parameterless logon uses Interactive.
		/// </summary>
		public const int Interactive = 2;
		public const int Batch = 4;
		public const int Network = 3;
		public const int Service = 5;
		private int mHandle;
		private IntPtr mPhHandle;
		private int mErr;
		private string mDom;
		private string mNam;
		private string mPwd;

		public Win32User(string domain, string name, string password)
		{
			mDom = domain;
			mNam = name;
			mPwd = password;
			mHandle = 0;
			mPhHandle = IntPtr.Zero;
		}
		/// <summary>
		/// The domain is passed to LogonUser as null.
		/// </summary>
		public Win32User(string name, string password) : this(null,name,password) { }

		public bool logon(int typ)
		{
			// Any token from an earlier logon is closed first, so repeated calls don't leak
			// handles.
			if (mHandle != 0) CloseHandle(mHandle);
			mHandle = 0;
			if (mPhHandle != IntPtr.Zero) CloseTokenHandle(mPhHandle);
			mPhHandle = IntPtr.Zero;
			// Provider 0 selects the default logon provider; a nonzero return means success.
			bool ret = (LogonUser(mNam, mDom, mPwd,
				typ, 0, ref mPhHandle) != 0);
			if (ret)
			{
				mErr = 0;
				return ret;
			}
			// Kept until the next logon; a successful logon resets it to 0.
			mErr = Marshal.GetLastWin32Error();
			return ret;
		}
		public bool logon()
		{
			return logon(Interactive);
		}

		public void logoff()
		{
			if (mHandle != 0) CloseHandle(mHandle);
			mHandle = 0;
			if (mPhHandle != IntPtr.Zero) CloseTokenHandle(mPhHandle);
			mPhHandle = IntPtr.Zero;
		}

		public int getErrorCode()
		{
			return mErr;
		}

		public string UserName { get { return mNam; } }
		public string Password { get { return mPwd; } }
		/// <summary>
		/// Valid only until the next logon or logoff closes it.
		/// </summary>
		public IntPtr PtrHandle { get { return mPhHandle; } }
	}
}
