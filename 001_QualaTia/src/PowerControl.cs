/*
 * Watches device power transitions on Windows CE and calls two caller-supplied handlers, one on
 * sleep and one on wake-up. StartMonitoring creates a readable message queue, registers it for
 * power notifications and starts a background thread. ThreadLoop polls that queue, reads each
 * POWER_BROADCAST, dispatches on its Flags and traces the details. StopMonitoring ends the thread
 * before releasing both handles. The handles, the thread flag and the handlers are static, so only
 * one monitor runs per process, and on other platforms both entry points return immediately.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using GarroTo.Tools;

namespace QualaTia
{
	/// <summary>
	/// Handlers run on the monitoring thread, not on the thread that called StartMonitoring, so any
	/// UI access from them needs Control.Invoke.
	/// </summary>
	public delegate void PowerEvent();

	class PowerControl
	{
		#region Static members
		[StructLayout(LayoutKind.Sequential)]
		private struct MSGQUEUEOPTIONS
		{
			internal uint dwSize;
			internal uint dwFlags;
			internal uint dwMaxMessages;
			internal uint cbMaxMessage;
			internal int bReadAccess;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct POWER_BROADCAST
		{
			internal uint Message;
			internal uint Flags;
			internal uint Length;
			/// <summary>
			/// PowerState is marshaled inline as 0x100 chars, so Marshal.SizeOf(ReadBuffer) covers
			/// the whole fixed buffer passed to ReadMsgQueue.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x100)]
			internal char[] PowerState;
		}

		/// <summary>
		/// CreateMsgQueue
		/// </summary>
		[DllImport("CoreDll.dll")]
		static extern IntPtr CreateMsgQueue(string queueName, ref MSGQUEUEOPTIONS options);

		/// <summary>
		/// CloseMsgQueue
		/// </summary>
		[DllImport("CoreDll.dll")]
		static extern int CloseMsgQueue(IntPtr hMsgQ);

		/// <summary>
		/// RequestPowerNotifications
		/// </summary>
		[DllImport("CoreDll.dll")]
		static extern IntPtr RequestPowerNotifications(IntPtr hMsgQ, uint Flags);

		/// <summary>
		/// StopPowerNotifications
		/// </summary>
		[DllImport("CoreDll.dll")]
		static extern int StopPowerNotifications(IntPtr hPwrNtf);

		/// <summary>
		/// WaitForSingleObject 
		/// </summary>
		[DllImport("CoreDll.dll", EntryPoint = "WaitForSingleObject")]
		static extern uint WaitForSingleObject(IntPtr handle, uint timeout);

		/// <summary>
		/// ReadMsgQueue
		/// </summary>
		[DllImport("CoreDll.dll")]
		static extern int ReadMsgQueue(
			IntPtr hMsgQ, ref POWER_BROADCAST lpBuffer,
			uint cbBufferLen, out uint lpNumberOfBytesRead,
			uint dwTimeout, out uint dwFlags);
		#endregion

		/// <summary>
		/// Переменные
		/// </summary>
		private static IntPtr hMsgQueue = IntPtr.Zero;
		private static IntPtr hPower = IntPtr.Zero;
		private static Thread monitorThread;
		private static bool monitorThreadFlag = true;

		private static PowerEvent onSleepEvent = null;
		private static PowerEvent onWakeupEvent = null;

		/// <summary>
		/// StartMonitoring
		/// </summary>
		public static void StartMonitoring(PowerEvent onSleep, PowerEvent onWakeup)
		{
			if (!ShellStuff.IsPlatformCE())
				return;

			// if we are already monitoring
			if (hMsgQueue != IntPtr.Zero)
				return;

			onSleepEvent = onSleep;
			onWakeupEvent = onWakeup;

			MSGQUEUEOPTIONS mqOptions = new MSGQUEUEOPTIONS();
			// dwSize carries the struct's own marshaled size, as the native call expects.
			mqOptions.dwSize = (uint)Marshal.SizeOf(mqOptions);
			mqOptions.dwFlags = 0x00000001;
			mqOptions.dwMaxMessages = 32;
			mqOptions.cbMaxMessage = 4096;
			mqOptions.bReadAccess = 1; // TRUE

			hMsgQueue = CreateMsgQueue("PowerMsgQueue", ref mqOptions);
			if (hMsgQueue == IntPtr.Zero)
			{
				Trace.TRACE("PowerButton.StartMonitoring() failed(1): " + ShellStuff.GetLastError());
				return;
			}
			// On failure the queue is closed and its handle reset, so a later StartMonitoring can
			// start again from scratch.
			hPower = RequestPowerNotifications(hMsgQueue, 3);
			if (hPower == IntPtr.Zero)
			{
				Trace.TRACE("PowerButton.StartMonitoring() failed(2): " + ShellStuff.GetLastError());
				CloseMsgQueue(hMsgQueue);
				hMsgQueue = IntPtr.Zero;
				return;
			}

			monitorThread = new Thread(ThreadLoop);
			// The flag is set back to true before Start because StopMonitoring leaves it false.
			monitorThreadFlag = true; monitorThread.Start();
		}

		/// <summary>
		/// StopMonitoring
		/// </summary>
		public static void StopMonitoring()
		{
			if (!ShellStuff.IsPlatformCE())
				return;

			if (hMsgQueue == IntPtr.Zero)
				return;

			// The flag is cleared and the thread joined before the handles are closed, so the
			// thread never waits on or reads a closed queue; Join can block for one loop pass,
			// about 10 ms plus up to two 100 ms timeouts.
			monitorThreadFlag = false;
			monitorThread.Join();
			StopPowerNotifications(hPower);
			CloseMsgQueue(hMsgQueue);
			hMsgQueue = IntPtr.Zero;
		}

		/// <summary>
		/// Цикл нити
		/// </summary>
		static void ThreadLoop()
		{
			POWER_BROADCAST ReadBuffer = new POWER_BROADCAST();
			uint BytesRead = 0, lpdwFlags = 0;

			while (monitorThreadFlag)
			{
				Thread.Sleep(10);
				// The 10 ms sleep plus the 100 ms wait bound how long the loop takes to notice the
				// flag turning false. A result of 0 means the queue is signaled; 0xffffffff is
				// WAIT_FAILED, which is only traced before the loop continues.
				uint dwWait = WaitForSingleObject(hMsgQueue, 100);
				if (dwWait == 0xffffffff)
				{
					Trace.TRACE("WaitForSingleObject() failed in Power stuff thread: " + ShellStuff.GetLastError());
				}
				if (dwWait == 0)
				{
					int readResult = ReadMsgQueue(hMsgQueue, ref ReadBuffer, (uint)Marshal.SizeOf(ReadBuffer), out BytesRead, 100, out lpdwFlags);
					if (readResult == 0)
					{
						Trace.TRACE("Power stuff read failed");
					}
					else
					{
						Trace.TRACE("Power message arrived at " + DateTime.Now.ToString("G") + " (" + BytesRead.ToString() + " bytes read)");

						// Sleep bits are tested first, so a message carrying bits from both masks
						// calls only onSleepEvent.
						if ((ReadBuffer.Flags & 0x00600000) != 0)
						{
							if (onSleepEvent != null)
								onSleepEvent();
						}
						else if ((ReadBuffer.Flags & 0x00010000) != 0)
						{
							if (onWakeupEvent != null)
								onWakeupEvent();
						}

						string PwrStateString = "";
						// Copies PowerState up to Length characters or the first NUL, whichever
						// comes first; the result is used only for tracing.
						for (int i = 0; i < ReadBuffer.Length; i++)
						{
							if (ReadBuffer.PowerState[i] == '\0')
								break;
							PwrStateString += ReadBuffer.PowerState[i];
						}
						Trace.TRACE("Power message processing finished at " + DateTime.Now.ToString("G"));
						Trace.TRACE("pbd.Message: " + ReadBuffer.Message.ToString("X8"));
						Trace.TRACE("pbd.Flags: " + ReadBuffer.Flags.ToString("X8"));
						Trace.TRACE("pbd.PowerState: " + PwrStateString);
					}
				}
			}
		}
	}
}
