/*
 * Wraps Win32 calls with paired imports: CoreDll for Windows CE, Kernel32/User32 for the desktop.
 * Each call chooses between them by checking Environment.OSVersion.Platform. The platform subtype
 * comes from SystemParametersInfo with SPI_GETPLATFORMTYPE, and the PocketPC, SmartPhone, plain CE
 * and mobile checks all compare that string. StartProcess launches a program, fills a ProcessInfo
 * and logs the result and last error through Trace. OpenURL builds on it to open a URL.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GarroTo.Tools{
	public class ShellStuff{
		#region CE stuff
		[DllImport("CoreDll.dll", EntryPoint="GetLastError")]
		private extern static uint GetLastError_CE();
		[DllImport("CoreDll.dll", EntryPoint="GetCommandLine")]
		private extern static IntPtr GetCommandLine_CE();
		[DllImport("CoreDll.dll", EntryPoint="CreateProcess")]
		private extern static uint CreateProcess_CE(string strImageName, string strCmdLine,
			IntPtr pProcessAttributes, IntPtr pThreadAttributes, int bInheritsHandle,
			int dwCreationFlags, IntPtr pEnvironment, IntPtr pCurrentDir, byte[] bArray,
			ProcessInfo oProc);
		[DllImport("Coredll.dll", EntryPoint="SystemParametersInfoW")]
		private extern static int SystemParametersInfoW_CE(uint uiAction, uint uiParam,
			StringBuilder pvParam, uint fWinIni);
		[DllImport("Coredll.dll", EntryPoint="GetSystemMetrics")]
		private extern static int GetSystemMetrics_CE(int nIndex);
		#endregion
		#region Desktop stuff
		[DllImport("Kernel32.dll", EntryPoint="GetLastError")]
		private extern static uint GetLastError_DT();
		[DllImport("Kernel32.dll", EntryPoint="GetCommandLineW")]
		private extern static IntPtr GetCommandLine_DT();
		[DllImport("Kernel32.dll", EntryPoint="CreateProcess")]
		private extern static uint CreateProcess_DT(string strImageName, string strCmdLine,
			IntPtr pProcessAttributes, IntPtr pThreadAttributes, int bInheritsHandle,
			int dwCreationFlags, IntPtr pEnvironment, IntPtr pCurrentDir, byte[] bArray,
			ProcessInfo oProc);
		[DllImport("User32.dll", EntryPoint="SystemParametersInfoW")]
		private extern static int SystemParametersInfoW_DT(uint uiAction, uint uiParam,
			StringBuilder pvParam, uint fWinIni);
		[DllImport("User32.dll", EntryPoint="GetSystemMetrics")]
		private extern static int GetSystemMetrics_DT(int nIndex);
		#endregion

		public const int SM_CXSCREEN = 0;
		public const int SM_CYSCREEN = 1;
		
		/// <summary>
		/// Sequential layout lets the native call fill the fields in order: process handle, thread
		/// handle, process id, thread id.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ProcessInfo{
			public IntPtr	hProcess;
			public IntPtr	hThread;
			public int		ProcessId;
			public int		ThreadId;
		}

		//--- cached values ---
		const uint SPI_GETPLATFORMTYPE = 257;
		const uint SPI_GETOEMINFO = 258;
		/// <summary>
		/// Null until the first successful query, then cached for the process lifetime.
		/// </summary>
		static private string platformType; 

		public static string GetOEMInfo() 
		{
			// The buffer capacity is passed as its size, so the OEM text is limited to what 255
			// characters hold.
			StringBuilder	sb = new StringBuilder(255);
			int				res = 0;

			if(IsPlatformCE())
				res = SystemParametersInfoW_CE(SPI_GETOEMINFO, (uint)sb.Capacity, sb, 0);
			else
				res = SystemParametersInfoW_DT(SPI_GETOEMINFO, (uint)sb.Capacity, sb, 0);

			if(0 == res)
				return "Error getting OEM info...";
			
			return sb.ToString();
		}

		public static string GetPlatformType()
		{
			if(platformType != null)
				return platformType;

			StringBuilder	sb = new StringBuilder(50);
			int				res = 0;

			if(IsPlatformCE())
				res = SystemParametersInfoW_CE(SPI_GETPLATFORMTYPE, (uint)sb.Capacity, sb, 0);
			else
				res = SystemParametersInfoW_DT(SPI_GETPLATFORMTYPE, (uint)sb.Capacity, sb, 0);

			// A failure returns the error text without caching it. IsPlatformPocketPC and
			// IsPlatformSmartPhone then yield false, and the next call queries again.
			if(0 == res)
				return "Error getting Platform Type...";

			platformType = sb.ToString();

			return platformType;
		}

		public static bool IsPlatformDesktopPC()
		{
			return !IsPlatformCE();
		}

		public static bool IsPlatformCE()
		{
			return (System.Environment.OSVersion.Platform == System.PlatformID.WinCE);
		}

		/// <summary>
		/// Plain CE means running on CE but matching neither PocketPC nor SmartPhone.
		/// </summary>
		public static bool IsPlatformClearCE()
		{	return IsPlatformCE() && !IsPlatformPocketPC() && !IsPlatformSmartPhone();	}

		public static bool IsPlatformMobile(){	return IsPlatformPocketPC() || IsPlatformSmartPhone();	}

		public static bool IsPlatformPocketPC()
		{	return GetPlatformType() == "PocketPC"; }

		public static bool IsPlatformSmartPhone()
		{	return GetPlatformType() == "SmartPhone";	}

		public static int GetSystemMetrics(int nIndex)
		{
			if(IsPlatformCE())
				return GetSystemMetrics_CE(nIndex);

			return GetSystemMetrics_DT(nIndex);
		}

		public static string GetCommandLine()
		{
			IntPtr		ssPtr;

			if(IsPlatformCE())
			{
				ssPtr = GetCommandLine_CE();
				// Both imports return a pointer to UTF-16 text, so PtrToStringUni reads up to the
				// terminating null.
				return Marshal.PtrToStringUni(ssPtr);
			}
			else
			{
				ssPtr = GetCommandLine_DT();
				return Marshal.PtrToStringUni(ssPtr);
			}
		}
		public static uint StartProcess(string strExecutable, string strCmdLine,
			ref ProcessInfo prInfo)
		{
			uint res;
			uint lastErr;

			if(IsPlatformCE())
			{
				// Passes only the executable, the command line, a 128-byte buffer and prInfo;
				// flags, attributes, environment and directory are zero.
				res = CreateProcess_CE(strExecutable, strCmdLine,
					IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero,
					new byte[128], prInfo);
				// Read right after the call, before tracing, so nothing in between replaces the
				// error code.
				lastErr = GetLastError();
				Trace.TRACE("CreareProcess_CE() [strEcecutable:" + strExecutable + "] [strCmdLine:" + strCmdLine + "]");
			}
			else
			{
				res = CreateProcess_DT(strExecutable, strCmdLine,
					IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero,
					new byte[128], prInfo);
				lastErr = GetLastError();
				Trace.TRACE("CreareProcess_DT() [strEcecutable:" + strExecutable + "] [strCmdLine:" + strCmdLine + "]");
			}

			Trace.TRACE("CreateProcess() res=" + res);
			Trace.TRACE("CreateProcess() err=" + lastErr);

			// CreateProcess returns nonzero on success and 0 on failure, and this value is passed
			// through unchanged.
			return res;
		}
		public static uint StartProcess(string strExecutable, string strCmdLine)
		{
			ProcessInfo		prInfo;
			prInfo = new ProcessInfo();
			return StartProcess(strExecutable, strCmdLine, ref prInfo);
		}

		public static void OpenURL(string URLStr)
		{
			ProcessInfo		prInfo;
			prInfo = new ProcessInfo();
			
			if(IsPlatformCE())
			{
				// On CE, explorer is tried first; iexplore is launched only if that start returns
				// 0.
				if(0 != StartProcess("explorer", URLStr, ref prInfo))
					return;

				StartProcess("iexplore", URLStr, ref prInfo);
			}
			else
			{
				// On the desktop there is no image name and the whole command is "explorer" plus
				// the URL. Quotes are removed from the URL, which is then wrapped in quotes to
				// stay one argument. Null becomes an empty string.
				StartProcess(null, "explorer \"" + (URLStr ?? "").Replace("\"", "") + "\"", ref prInfo);
			}
		}

		public static uint GetLastError()
		{
			if(IsPlatformCE())
				return GetLastError_CE();
			else
				return GetLastError_DT();
		}
	}
}
