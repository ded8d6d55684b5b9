/*
 * Wraps one shared serial port used to exchange framed packets with an ECU adapter. ChangePort
 * opens or closes the port. Send wraps a payload in an optional keyword prefix, a length header
 * and an additive checksum, and Read gathers bytes until a complete frame with a matching checksum
 * arrives. All port traffic is serialized on commLockObject, and Send paces itself from the shared
 * lastSendTime and lastReadTime stamps. Park closes the port and stops traffic until Unpark; in
 * the DEMO edition Send does nothing and Read returns a fixed four-byte reply once a port object
 * exists.
 */
using System;
using System.IO.Ports;
using GarroTo.Tools;

namespace QualaTia
{
	public delegate void ECUEvent();

	public static class ECUDataGateway
	{
		#region Variables
		/// <summary>
		/// Command type codes; 10, 11 and 13 have no constant here.
		/// </summary>
		public const byte COMMANDTYPE_SENDANDREAD = 0;
		public const byte COMMANDTYPE_SEND = 1;
		public const byte COMMANDTYPE_READ = 2;
		public const byte COMMANDTYPE_IDENTIFY = 3;
		public const byte COMMANDTYPE_SETADDRESSANDPOWER = 4;
		public const byte COMMANDTYPE_INITOBD = 5;
		public const byte COMMANDTYPE_SETECUTYPE = 6;
		public const byte COMMANDTYPE_SENDANDREADBUF = 7;
		public const byte COMMANDTYPE_READBUF = 8;
		public const byte COMMANDTYPE_INITCANOBD = 9;
		public const byte COMMANDTYPE_INITOBD_ALT = 12;
		public const byte COMMANDTYPE_INITSLOW = 14;

		/// <summary>
		/// Raised on the calling thread: ConnectionChanged, ReadSuccessed and SendFailed while
		/// commLockObject is still held, ReadFailed after it is released.
		/// </summary>
		public static ECUEvent Event_ConnectionChanged;
		public static ECUEvent Event_ReadSuccessed;
		public static ECUEvent Event_ReadFailed;
		public static ECUEvent Event_SendFailed;

		/// <summary>
		/// Seconds, overwritten by UpdatePerformanceParams: defTimeout is how long Read() waits,
		/// readSendTimeout the gap Send keeps after the previous send, sendReadTimeout the gap
		/// after the previous read.
		/// </summary>
		public static double defTimeout = 2.5;
		private static double readSendTimeout = 0.25;
		private static double sendReadTimeout = 0.1;
		/// <summary>
		/// PerformanceInfo.GetSeconds() stamps shared by Send, Read and WaitSinceLastSend; zero
		/// until the first exchange.
		/// </summary>
		private static double lastSendTime = 0;
		private static double lastReadTime = 0;
		private static int normalTimeout = 500;
		private static int writeTimeout = 500;
		private static string portPrefix; 
		private static int portNumber;
		/// <summary>
		/// Prepended to every outgoing frame and included in its checksum; null means no prefix.
		/// </summary>
		private static byte[] outputKeyword = null;
		private static bool parked = false;
		private static Object parkLockObject = new Object();
		private static Object commLockObject = new Object();
		/// <summary>
		/// Stops Event_ReadFailed from being raised again while its own handlers are still running.
		/// </summary>
		private static bool hasFailedRead = false;

		public static SerialPort thePort;
		#endregion

		#region Communication Functions

		/// <summary>
		/// Levels 0 to 4 go from slowest to fastest pacing; any other level keeps the current
		/// values. The lock keeps a running Send from seeing a half-updated set.
		/// </summary>
		public static void UpdatePerformanceParams()
		{
			lock (commLockObject) 
			{
				Trace.TRACE("Applying PerformaceLevel: " + AppProperties.COMPerformanceLevel.ToString());
				switch (AppProperties.COMPerformanceLevel)
				{
					case 0:
						defTimeout = 3.0;
						readSendTimeout = 0.3;
						sendReadTimeout = 0.12;
						break;
					case 1:
						defTimeout = 2.5;
						readSendTimeout = 0.25;
						sendReadTimeout = 0.10;
						break;
					case 2:
						defTimeout = 2.5;
						readSendTimeout = 0.20;
						sendReadTimeout = 0.08;
						break;
					case 3:
						defTimeout = 2.2;
						readSendTimeout = 0.15;
						sendReadTimeout = 0.07;
						break;
					case 4:
						defTimeout = 2.0;
						readSendTimeout = 0.10;
						sendReadTimeout = 0.05;
						break;
				} //switch
			} //lock
		} //UpdatePerformanceParams()

		/// <summary>
		/// False when creating or opening failed, or when parked, because ChangePort then only
		/// closes.
		/// </summary>
		public static bool OpenPort()
		{
			ChangePort(AppProperties.COMPortNo, AppProperties.COMPortPrefix);
			return thePort != null;
		} //OpenPort

		public static void ClosePort()
		{
			ChangePort(-1, AppProperties.COMPortPrefix);
		} //ClosePort

		public static void TheEnd()
		{
			lock (commLockObject)
			{
				if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO) return;
				try
				{
					if (thePort != null) thePort.Close();
				}
				catch (Exception) {}
			} //lock
		} //TheEnd()

		/// <summary>
		/// Takes commLockObject first, so it waits for any Send, Read or ChangePort in progress.
		/// The closed port object stays in thePort, so after Unpark traffic needs a fresh OpenPort.
		/// </summary>
		public static void Park()
		{
			lock (commLockObject)
			{			
				lock(parkLockObject)
				{			
					if ((parked) || (thePort == null))
						return;
					try
					{
						// Set before Close so the flag holds even if Close throws.
						parked = true;
						thePort.Close();
					}
					catch (Exception e)
					{
						Trace.TRACE("Exception when parking: " + e.Message);
					}
				} //lock
			} //lock
		} //Park()

		public static void Unpark()
		{
			lock (parkLockObject)
			{
				parked = false;
			} //lock
		} //Unpark()

		public static bool IsParked()
		{
			lock (parkLockObject)
			{
				return parked;
			} //lock
		} //IsParked()

		public static void SetOutputKeyword(byte[] kword)
		{
			lock (commLockObject)
			{
				outputKeyword = kword;
			} //lock
		} //SetOutputKeyword()
		
		/// <summary>
		/// Runs without the lock; e.g. seconds 0.3 with 0.1 s elapsed sleeps 200 ms.
		/// </summary>
		public static void WaitSinceLastSend(double seconds)
		{			
			double sec = PerformanceInfo.GetSeconds()-lastSendTime;
			if (sec < seconds)				
				System.Threading.Thread.Sleep((int)((seconds-sec) * 1000));
		} //WaitSinceLastSend()

		public static void Send(byte[] data)
		{
			Send(data, true);
		} //Send()
		
		public static void Send(byte[] data, bool checkLastReadSendTimes)
		{
			lock (commLockObject)
			{
				if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO) return;
				double currSeconds = PerformanceInfo.GetSeconds();
				// The larger remaining gap wins: at level 1, a send 0.1 s ago and a read 0.05 s
				// ago give w1 0.15 and w2 0.05, so Send sleeps 150 ms.
				double w1 = readSendTimeout - (currSeconds-lastSendTime);
				double w2 = sendReadTimeout - (currSeconds-lastReadTime);

				if (checkLastReadSendTimes)
				{
					if (w2 > w1) w1 = w2;
					if (w1 > 0 && w1 <= readSendTimeout) System.Threading.Thread.Sleep((int)(w1*1000));
				}

				int keyWordLen = 0;
				if (outputKeyword != null)
					keyWordLen = outputKeyword.Length;
				// Layout is keyword, length, zero, data, checksum; data {1, 2} without keyword
				// gives {2, 0, 1, 2, 5}, the last byte being the byte-wrapped sum of all others.
				byte[] bytesToSend = new byte[data.Length + keyWordLen + 3];
				if (keyWordLen > 0)
					Array.Copy(outputKeyword, 0, bytesToSend, 0, keyWordLen);
				bytesToSend[keyWordLen] = (byte)data.Length;
				bytesToSend[keyWordLen+1] = 0;
				Array.Copy(data, 0, bytesToSend, keyWordLen+2, data.Length);
			
				byte checkSumm = 0;
				for (int i = 0; i<bytesToSend.Length-1; i++)
					checkSumm += bytesToSend[i];
				bytesToSend[bytesToSend.Length-1] = checkSumm;

				// The frame is built and paced even here; only the write is skipped, and
				// lastSendTime stays unchanged.
				if ((parked) || (thePort == null))
					return;

				try
				{
					// Drops stale input so the next Read starts at the reply's length byte.
					thePort.DiscardInBuffer();
					thePort.Write(bytesToSend, 0, bytesToSend.Length);
				}
				catch (Exception e)
				{
					Trace.TRACE("Send() failed [" + e.Message + "]");
					if (Event_SendFailed != null)
						Event_SendFailed();
				}

				// Updated even after a failed write, and uses the time taken before the pacing
				// sleep.
				lastSendTime = currSeconds;
				Trace.TRACE("Sent: " + bytesToSend.Length);
			} //lock
		} //Send()

		/// <summary>
		/// Returns the payload without the two header bytes and the checksum, or null on park,
		/// overflow, bad checksum, port error or timeout.
		/// </summary>
		public static byte[] Read(double timeout)
		{
			try
			{								
				lock (commLockObject)
				{
					if ((parked) || (thePort == null))
						return null;
					if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO)
					{
						System.Threading.Thread.Sleep(20);
						return new byte[]{0x44, 0x45, 0x4D, 0x4F};
					}
					// Replies may hold at most 1024 bytes in total.
					byte[] recBuffer = new byte[0x400];
					int recBufPos = 0;
					double currSeconds = PerformanceInfo.GetSeconds();
					do 
					{
						int byteCount;
						try 
						{
							byteCount = thePort.BytesToRead;
							if (byteCount == 0)
							{
								System.Threading.Thread.Sleep(50);
								// continue jumps to the timeout test, so an idle port is polled
								// every 50 ms.
								continue;
							}
						}
						catch (Exception e)
						{
							throw new Exception("BytesToRead failed [" + e.Message + "]");
						}
						
						byte[] buf = new byte[byteCount];
						try
						{
							thePort.Read(buf, 0, buf.Length);							
						}
						catch (Exception e)
						{
							throw new Exception("Read(...) failed [" + e.Message + "]");
						}
						
						if (buf.Length > recBuffer.Length - recBufPos)
						{
							// Returns without raising Event_ReadFailed, unlike a timeout or a port
							// error.
							return null;
						}

						Array.Copy(buf, 0, recBuffer, recBufPos, buf.Length);
						recBufPos += buf.Length;
				
						// Incoming frames carry no keyword: {2, 0, 0x0A, 0x0B, 0x17} completes at
						// five bytes, sums to 0x17 and yields {0x0A, 0x0B}.
						if (recBufPos == recBuffer[0] + 3)
						{
							byte checkSumm = 0;
							for (int i = 0; i<recBufPos-1; i++)
								checkSumm += recBuffer[i];
							if (checkSumm != recBuffer[recBufPos-1])
							{
								// A bad checksum also returns null without raising
								// Event_ReadFailed.
								return null;
							}
							lastReadTime = PerformanceInfo.GetSeconds();
							byte[] result = new byte[recBufPos-3];
							Array.Copy(recBuffer, 2, result, 0, result.Length);
							if (Event_ReadSuccessed != null)
								Event_ReadSuccessed();
							Trace.TRACE("Read: " + result.Length);						
							return result;
						}// if (recBufPos == recBuffer[0] + 3)

					}
					while ((currSeconds+timeout) > PerformanceInfo.GetSeconds());
					throw new Exception("ECU data read timeout");
				} //lock
			}
			catch (Exception e)
			{
				// Runs after the lock is released, so ReadFailed handlers may call back into this
				// class.
				Trace.TRACE(e.Message);
				OnReadFailed();
				return null;
			}
		} //Read
		
		public static byte[] Read()
		{
			return Read(defTimeout);
		} //Read

		/// <summary>
		/// Waits for late bytes and reads them with a short timeout, discarding the result; if
		/// nothing arrives the timeout still raises Event_ReadFailed.
		/// </summary>
		public static void ReadDelayedBytes()
		{
			Trace.TRACE("Cleaning the air (delayed bytes)");
			System.Threading.Thread.Sleep(300);
			Read(0.05);
		} //ReadDelayedBytes()			

		#endregion

		#region Service functions
		/// <summary>
		/// newNum -1 means close only. The old port is always closed first, and
		/// Event_ConnectionChanged fires on every call, whether or not opening worked.
		/// </summary>
		private static void ChangePort(int newNum, string newPrefix)
		{
			lock (commLockObject)
			{
				if (parked)
					newNum = -1;

				// Creates an unopened SerialPort so that a non-null thePort still signals a
				// connection.
				if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO)
				{
					thePort = null;
					if (newNum != -1)
					{
						thePort = new SerialPort();
						thePort.WriteTimeout = writeTimeout;
						thePort.ReadTimeout = normalTimeout;
					}
					if (Event_ConnectionChanged != null)
						Event_ConnectionChanged();
					return;
				}

				try 
				{
					if (thePort != null)
					{
						thePort.Close();
						Trace.TRACE(thePort.PortName + " port closed");
					}
				}
				catch (Exception e)
				{
					Trace.TRACE("Exception on Serial Port closing: " + e.Message);
				}
				finally
				{
					// Cleared even if Close throws, so a failed close never leaves the old port in
					// use.
					thePort = null;
				}
				
				portNumber = newNum;
				portPrefix = newPrefix;
				
				try
				{
					if (newNum != -1)
					{
						try
						{
							// Prefix and number are joined as they are, e.g. COM and 3 give COM3.
							thePort = new SerialPort(portPrefix + portNumber.ToString());
							thePort.ReadTimeout = normalTimeout;
							thePort.WriteTimeout = writeTimeout;
						}
						catch (Exception e)
						{
							Trace.TRACE("Exception on port creation: " + e.Message);
							thePort = null;
						}
						try
						{
							thePort.Open();
							Trace.TRACE(thePort.PortName + " port open");
						}
						catch (Exception e)
						{
							Trace.TRACE("GetLastWin32Error(): " + System.Runtime.InteropServices.Marshal.GetLastWin32Error()); 
							Trace.TRACE("Exception on port opening: " + e.GetType().FullName);
							Trace.TRACE(e.StackTrace);
							thePort = null;
						}
					}
				}
				catch (Exception e)
				{
					Trace.TRACE("Some strange exception when opening port: " + e.Message);
					thePort = null;
				}

				if (Event_ConnectionChanged != null)
					Event_ConnectionChanged();

				Trace.TRACE("ChangePort(" + newNum + ") finished");
			} //lock
		} //ChangePort()

		/// <summary>
		/// Clearing the flag after the handlers lets the next separate failure raise the event
		/// again.
		/// </summary>
		private static void OnReadFailed()
		{
			if (hasFailedRead)
				return;
			hasFailedRead = true;
			if (Event_ReadFailed != null)
				Event_ReadFailed();
			hasFailedRead = false;
		} //OnReadFailed()

		#endregion


	} //class ECUDataGateway
}
