/*
 * Runs a background thread that, every 50 ms, picks one of several scan processors by weighted
 * priority and steps it while holding a step lock, which pause and WaitStepDone use to synchronise
 * with callers. Static state shared by all chains records the identified adapter, whether a scan
 * session is open and a count of consecutive read failures. Failure events from the gateway raise
 * that count, and on the third failure in a row the chain enters restore mode. In that mode the
 * worker stops stepping processors and instead advances a numbered step machine (close session,
 * check adapter, reopen port, reopen session) on every second pass, and public identify and
 * session calls do nothing.
 */
using System;
using System.Threading;
using QualaTia.ScanProc;
using System.Windows.Forms;

namespace QualaTia
{
	public class ScanChain
	{
		/// <summary>
		/// Adapter identity is static, so it is shared by every chain; -1 means not read yet.
		/// </summary>
		static public bool adapterIdentAccepted = false;
		static public byte[] adapterAddress = new byte[6];
		static public int adapterDeviceType = -1;
		static public int adapterProtocolType = -1;
		static public int adapterSoftware = -1;
		public static string adapterTypeStr
		{
			get
			{
				if (adapterDeviceType == -1)
					return TxtLib.word_undefined__he;
				// D2 pads each number to at least two digits, e.g. device 1 and protocol 3 give
				// "01.03".
				return adapterDeviceType.ToString("D2") + "." + adapterProtocolType.ToString("D2");
			}
		}
		public static string adapterSoftwareStr
		{
			get
			{
				if (adapterSoftware == -1)
					return TxtLib.word_undefined__she;
				return adapterSoftware.ToString("D2");
			}
		}

		object locker = new object();
		object stepLocker = new object();
		bool running = true;
		public QualaTia.ScanProc.Enveloper ECUEnvelope;
		/// <summary>
		/// Static, so open and close calls from different chains are serialised against each other.
		/// </summary>
		static object sessionLocker = new object();
		protected static bool isScanSessionOpen = false;
		protected static bool lastReadSuccessed = true;

		public InfoCells.Sensor SnsRestoreConnectionAborted = new QualaTia.InfoCells.Sensor(false);
		public InfoCells.Sensor SnsRestoreConnectionSuccessed = new QualaTia.InfoCells.Sensor(false);

		/// <summary>
		/// Gives each processor a back-reference to this chain and one patience counter, and takes
		/// over the gateway's read callbacks. The chain starts paused unless StepImmediately is
		/// true.
		/// </summary>
		public ScanChain(ScanProcessor[] Processors, bool StepImmediately)
		{
			SPs = Processors;
			foreach (ScanProcessor sp in SPs)
				sp.MyChain = this;
			PatienceCounters = new long[SPs.Length];
			ECUEnvelope = FormTheMain.taskMan.GetNewEnveloper();
			scanTread = new Thread(threadWorker);
			// Plain assignment, so the most recently built chain replaces any earlier chain's
			// handlers.
			ECUDataGateway.Event_ReadSuccessed = new ECUEvent(OnReadSuccessed);
			ECUDataGateway.Event_ReadFailed = new ECUEvent(OnReadFailed);
			pauseOn = !StepImmediately;
			AllowConnectionRestore(true);
			// The thread is started last, so SPs, PatienceCounters and pauseOn are already set
			// when threadWorker first reads them.
			scanTread.Start();
		}

		virtual protected bool WantLostConnectionDialog()
		{
			return true;
		}

		virtual protected void RestoreConnectionStarted()
		{ }
		virtual protected void RestoreConnectionSuccessed()
		{ }
		virtual protected void RestoreConnectionAborted()
		{ }
				
		virtual protected void EnterProcessingLoop()
		{ }
		virtual protected void ExitProcessingLoop()
		{ }
						
		/// <summary>
		/// The worker sees running only after it finishes its current step, so that step completes.
		/// Join is skipped when called from the worker itself, which would otherwise wait on its
		/// own thread.
		/// </summary>
		public void Stop(bool waitFinish)
		{
			if (!running)
				return;
			lock (locker)
			{
				ECUDataGateway.Event_ReadSuccessed = null;
				ECUDataGateway.Event_ReadFailed = null;
				running = false;
			}
			if (waitFinish && scanTread != Thread.CurrentThread)
				scanTread.Join();
		}
		public void Stop()
		{
			Stop(false);
		}
		
		protected ScanProcessor[] SPs;
		protected long[] PatienceCounters;
		
		Thread scanTread;
		bool pauseOn;
		
		/// <summary>
		/// Taking and releasing stepLocker blocks until the worker's current step ends; if no step
		/// is running it returns at once.
		/// </summary>
		public void WaitStepDone()
		{
			lock (stepLocker)
			{
			}
		}

		
		public bool IsPaused()
		{
			lock (locker)
			{
				return pauseOn;
			}
		}
		public void PauseOn()
		{
			lock (locker)
			{
				// Taking stepLocker means pauseOn is set only between steps, so once PauseOn
				// returns no processor step is running and none will start.
				lock (stepLocker)
				{
					pauseOn = true;
				}
			}
		}
		public void PauseOff()
		{
			lock (locker)
			{
				pauseOn = false;
			}
		}

		static int readFailsCount = 0;
		public static bool connectionRestoring = false;
		static int restCStep = 0;
		private static int connRestSleeper = 0;
		static bool restoreConnForbidden = false;
		/// <summary>
		/// Restore step numbers; 1 and 2 have no branch and act as two idle passes after BEGIN.
		/// </summary>
		static int RESTCONNSTEP_NOOP = -1;
		static int RESTCONNSTEP_BEGIN = 0;
		static int RESTCONNSTEP_CLOSESCANSESSION = 3;
		static int RESTCONNSTEP_CHECKBTECUCONNECTED = 4;
		static int RESTCONNSTEP_CLOSEPORT = 5;
		static int RESTCONNSTEP_OPENPORTDELAY = 6;
		static int RESTCONNSTEP_OPENPORT = 7;
		static int RESTCONNSTEP_OPENSCANSESSION = 8;
		static int RESTCONNSTEP_END = 9;
		private void threadWorker()
		{
			EnterProcessingLoop();
			while (true)
			{
				lock (stepLocker)
				{
					if (!pauseOn)
					{
						// While restoring, the pass makes one restore attempt instead of stepping
						// a processor.
						if (connectionRestoring)
							TryRestoreConnection();
						else
						{
							// Weighted round robin: each pass adds every awake processor's
							// priority to its counter, runs the one with the highest counter, then
							// takes the summed priorities off it. With priorities 3 and 1 the
							// counters go 3,1 (run 0) to 2,2 (tie, run 0) to 1,3 (run 1) to 4,0
							// (run 0), so over four passes they run three times and once.
							long PCSum = 0;
							int j;
							for (j = 0; j < PatienceCounters.Length; j++)
							{
								// Sleeping processors neither gain patience nor add to the sum, so
								// their counters stay frozen while asleep.
								if (!SPs[j].SleepSns.Value)
								{
									PCSum += SPs[j].Priority;
									PatienceCounters[j] += SPs[j].Priority;
								}
							}

							// Index 0 wins unless another awake processor with positive priority
							// has a strictly higher counter. The check before stepping then skips
							// the step if the chosen one is asleep or has zero priority.
							int curNo = 0;
							for (j = 0; j < PatienceCounters.Length; j++)
								if (PatienceCounters[j] > PatienceCounters[curNo] && SPs[j].Priority > 0 && !SPs[j].SleepSns.Value)
									curNo = j;
							// Subtracting the full sum that was added keeps the total of all
							// counters constant from pass to pass.
							PatienceCounters[curNo] -= PCSum;

							ScanProcessor p = SPs[curNo];
							if (p.Priority > 0 && !p.SleepSns.Value)
							{
								p.CurrentStepNo += 1;
								p.StepOnce();
							}
						}
					}
				}
				// Checked after the step lock is released, so Stop never interrupts a step.
				if (!running)
					break;

				Thread.Sleep(50);
			}
			ExitProcessingLoop();
		}

		public bool ConnectionWithAdapterIsAlive()
		{
			// Stale bytes are drained first so an old reply is not taken as the answer. The
			// adapter counts as alive if it replies at all to the same one-byte request
			// Ident_ReadFirstVersion sends.
			ECUDataGateway.ReadDelayedBytes();
			ECUDataGateway.Send(new byte[1] { 3 });
			return ECUDataGateway.Read() != null;
		}

		public void SafeSend(byte[] data)
		{
			if (ConnectionIsReady())
				ECUDataGateway.Send(data);
		}

		public byte[] SafeRead()
		{
			if (ConnectionIsReady())
				return ECUDataGateway.Read();
			GarroTo.Tools.Trace.TRACE("SafeRead() - connection not ready");
			// A read with no ready connection counts as a failure, so repeated calls can push the
			// chain into restore mode.
			OnReadFailed();
			return null;
		}

		public void IdentifyAdapter()
		{
			if (!connectionRestoring)
				DoIdent();
		}

		public bool OpenScanSession()
		{
			lock (sessionLocker)
			{
				bool r = false;
				if (!connectionRestoring)
					r = DoOpenSession();
				return r;
			}
		}

		public void CloseScanSession()
		{
			lock (sessionLocker)
			{
				if (!connectionRestoring)
					DoCloseScanSession();
			}
		}
		
		private bool DoOpenSession()
		{
			GarroTo.Tools.Trace.TRACE("DoOpenSession() started");
			if (!DoIdent())
			{
				GarroTo.Tools.Trace.TRACE("DoOpenSession(): Adapter not identified");
				return false;
			}
			// Identification must succeed before the envelope's session exchange runs.
			// isScanSessionOpen becomes true only when both succeed.
			Thread.Sleep(200);
			if (!ECUEnvelope.PerformOpenSession())
				return false;
			GarroTo.Tools.Trace.TRACE("DoOpenSession() successed");
			isScanSessionOpen = true;
			return true;
		}

		private void DoCloseScanSession()
		{
			ECUEnvelope.PerformCloseSession();
			isScanSessionOpen = false;
			GarroTo.Tools.Trace.TRACE("DoCloseScanSession() finished");
		}

		static bool Ident_VersionAdaptersMatched(int hVersion, int pVersion, int fVersion)
		{
			// Hardware and protocol must match an entry exactly, and the firmware must be at least
			// that entry's minimum. One matching entry is enough, and an empty list rejects every
			// adapter.
			foreach (VersionInfo.CompatibleAdapterInfo info in VersionInfo.adaptersCompatible)
				if (hVersion == info.hardwareType && pVersion == info.protocolType && fVersion >= info.firmwareMinVers)
					return true;
			return false;
		}

		static bool Ident_ReadFirstVersion()
		{
			byte[] data;

			byte[] GetVersion = new byte[1] { 3 };
			ECUDataGateway.Send(GetVersion);
			data = ECUDataGateway.Read();
			// The reply must be exactly 16 bytes. Fields are little-endian 16-bit values, e.g.
			// bytes 2 and 1 give 2 + 1*256 = 258.
			if (data == null || data.Length != 16)
				return false;
			// These fields are written before the address checks, so a rejected adapter still
			// leaves its values here while adapterIdentAccepted stays false.
			adapterDeviceType = data[0] + data[1] * 256;
			adapterProtocolType = data[2] + data[3] * 256;
			adapterSoftware = data[4] + data[5] * 256;
			Array.Copy(data, 6, adapterAddress, 0, 6);
			// Bytes are never negative, so a zero sum means every address byte is zero.
			if (adapterAddress[0] + adapterAddress[1] + adapterAddress[2] + adapterAddress[3] + adapterAddress[4] + adapterAddress[5] == 0)
			{
				TxtLib.ShowWarning("Не определен серийный номер адаптера BT-ECU. Убедитесь, что при подключении к адаптеру правильно выбрано устройство. Если выбрано верно, отключите временно питание.");
				return false;
			}
			// Only the configured serial is upper-cased before it is compared with the serial
			// derived from the address.
			if (AppProperties.AdapterSerialNo.ToUpper().CompareTo(AppProperties.BTAddress2SN(adapterAddress)) != 0)
			{
				TxtLib.ShowWarning("Неверно выбрано устройство BT-ECU для подключения по Bluetooth.");
				return false;
			}
			return true;
		}

		static bool Ident_ReadSecondVersion()
		{
			// The output keyword is reset before this exchange and replaced only when the reply
			// passes its checks.
			ECUDataGateway.SetOutputKeyword(new byte[4] { 0x00, 0x00, 0x00, 0x00 });
			Random rnd = new Random();
			// The ranges are 30..69, 75..98, and 1..5 or 8..28. The third position therefore
			// avoids bytes 0 and 7 and lies below the first, which lies below the second.
			int i_0 = rnd.Next(30, 70);
			int i_1 = rnd.Next(75, 99);
			int i_2 = (rnd.Next(2) == 1) ? rnd.Next(1, 6) : rnd.Next(8, 29);
			byte[] adap = AppProperties.GetAdapterIdFromSN();
			if (adap == null)
				return false;
			byte[] buff = new byte[100];
			rnd.NextBytes(buff);
			// Byte 7 points to i_1, byte i_1 holds i_2, byte i_2 holds i_0, and the adapter ID is
			// copied in at i_0. Every other byte stays random, and Array.Copy throws if the ID
			// runs past byte 99.
			buff[0] = 3;
			buff[7] = (byte)i_1;
			buff[i_1] = (byte)i_2;
			buff[i_2] = (byte)i_0;
			Array.Copy(adap, 0, buff, i_0, adap.Length);
			byte[] buff_out = new byte[buff.Length];
			Array.Copy(buff, buff_out, buff.Length);
			// Every byte except byte 0 is XORed with the two fixed constants and has its high and
			// low nibbles swapped.
			for(int i=1; i<buff_out.Length; i++)
			{
				uint _b;
				_b = buff_out[i];
				_b ^= 0x20;
				_b ^= 0x58;
				uint b2 = _b >> 4;
				uint b3 = _b << 4;
				byte b4 = (byte)(b2 | b3);
				buff_out[i] = b4;
			}
			ECUDataGateway.Send(buff_out);
			byte[] buff_in = ECUDataGateway.Read();
			// The reply must be exactly 29 bytes, and each byte is decoded with its own pair of
			// constants plus the same nibble swap.
			if (buff_in == null || buff_in.Length != 29)
				return false;
			for(int i=0; i<buff_in.Length; i++)
			{
				uint _b;
				_b = buff_in[i];
				_b ^= 0xA5;
				_b ^= 0x31;
				uint b2 = _b >> 4;
				uint b3 = _b << 4;
				byte b4 = (byte)(b2 | b3);
				buff_in[i] = b4;
			}
			if ((buff_in[26] & 4) == 0)
			{
				TxtLib.ShowWarning("Неверно выбрано устройство BT-ECU для подключения по Bluetooth.");
				return false;
			}
			// Fields come from scattered positions, low byte first. The four key bytes become the
			// output keyword for later sends.
			adapterDeviceType = buff_in[10] + buff_in[25] * 256;
			adapterProtocolType = buff_in[13] + buff_in[7] * 256;
			adapterSoftware = buff_in[5] + buff_in[9] * 256;
			byte[] key = new byte[4];
			key[0] = buff_in[17];
			key[1] = buff_in[2];
			key[2] = buff_in[14];
			key[3] = buff_in[24];
			ECUDataGateway.SetOutputKeyword(key);
			return true;
		}

		static bool Ident_ReadVersion()
		{
			// The demo edition skips the adapter exchange and accepts fixed identity values.
			if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO)
			{
				adapterDeviceType = 1;
				adapterProtocolType = 1;
				adapterSoftware = 1;
				adapterIdentAccepted = true;
				return true;
			}

			// Acceptance and the keyword are cleared first, so any failure below leaves the
			// adapter unaccepted and no key left over from an earlier run.
			adapterIdentAccepted = false;
			ECUDataGateway.SetOutputKeyword(null);
			bool vReaded = false;
			switch (AppProperties.GetSNType())
			{
				case AppProperties.AdapterSerialNumberType.SNType_TheFirst:
					vReaded = Ident_ReadFirstVersion();
					break;
				case AppProperties.AdapterSerialNumberType.SNType_SimpleTyped:
					vReaded = Ident_ReadSecondVersion();
					break;
				case AppProperties.AdapterSerialNumberType.SNType_Unknown:
				default:
					TxtLib.ShowError("Неизветный тип адаптера.");
					return false;
			}
			if (!vReaded)
				return false;
			if (!Ident_VersionAdaptersMatched(adapterDeviceType, adapterProtocolType, adapterSoftware))
			{
				TxtLib.ShowWarning("Несовместимый тип или версия адаптера BT-ECU.");
				return false;
			}
			adapterIdentAccepted = true;
			return true;
		}

		private bool DoIdent()
		{
			return Ident_ReadVersion();
		}
		
		private void StartRestoreConnection()
		{
			// Both sensors are cleared so observers see only the outcome of this attempt.
			SnsRestoreConnectionAborted.Value = false;
			SnsRestoreConnectionSuccessed.Value = false;
			RestoreConnectionStarted();
		}
		private void RestorationConnSuccessed()
		{
			SnsRestoreConnectionSuccessed.Value = true;
			RestoreConnectionSuccessed();
		}
		private void AbortRestoreConnection()
		{
			SnsRestoreConnectionAborted.Value = true;
			RestoreConnectionAborted();
		}
		
		private bool ConnectionIsReady()
		{
			return ECUDataGateway.thePort != null && isScanSessionOpen && !connectionRestoring;
		}
		
		private void OnReadSuccessed()
		{
			lastReadSuccessed = true;
			readFailsCount = 0;
		}

		private void OnReadFailed()
		{
			GarroTo.Tools.Trace.TRACE("OnReadFailed() [" + readFailsCount.ToString() + "]");
			lastReadSuccessed = false;
			readFailsCount++;
			// Success resets the count, so only three failures in a row start restore mode. While
			// restoring, further failures only raise the count.
			if (readFailsCount > 2 && !connectionRestoring)
			{
				connectionRestoring = true;
				connectFails = 0;
				// NOOP holds the worker's restore passes idle while the dialog is open. BEGIN is
				// set only after the dialog is answered.
				restCStep = RESTCONNSTEP_NOOP;
				// Without the dialog, restoring starts without the started hook and without
				// clearing the sensors.
				if (WantLostConnectionDialog())
				{
					// If the adapter answers, the ECU link is blamed, otherwise the adapter link.
					string capt = (ConnectionWithAdapterIsAlive()) ?
						TxtLib.msgBadConnectionWithECU :
						TxtLib.msgBadConnectionWithAdapter;
					DialogResult res = MessageBox.Show(capt, TxtLib.capRestoringConnection, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					if (res == DialogResult.Yes)
					{
						AllowConnectionRestore(true);
						StartRestoreConnection();
					}
					else
					{
						// With restoring forbidden and connectionRestoring left true, processors
						// stay unstepped until AllowConnectionRestore(true) is called, as the
						// constructor does.
						AllowConnectionRestore(false);
						AbortRestoreConnection();
					}
				}
				restCStep = RESTCONNSTEP_BEGIN;
			}
		}
				
		public void AllowConnectionRestore(bool allow)
		{
			restoreConnForbidden = !allow;
		}
				
		private void TryRestoreConnection()
		{
			// The counter rises on every restoring pass, even when restoring is forbidden. Steps
			// run only on even counts, so one runs about every second 50 ms pass.
			connRestSleeper += 1;
			if (!restoreConnForbidden && connRestSleeper % 2 == 0)
				DoRestoreConnectionStep();
		}

		static int connectFails = 0;
		/// <summary>
		/// Each call runs one step and then advances restCStep by one, going 0, 1, 2 (idle), 3, 4,
		/// 5, 6, 7, 8, 9. Branches that return skip the increment so that their chosen step is the
		/// next one run.
		/// </summary>
		private void DoRestoreConnectionStep()
		{
			if (restCStep == RESTCONNSTEP_NOOP)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_NOOP");
				// NOOP never advances, so it waits until OnReadFailed sets BEGIN.
				return;
			}
			else if (restCStep == RESTCONNSTEP_CLOSESCANSESSION)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_CLOSESCANSESSION");
				DoCloseScanSession();
			}
			else if (restCStep == RESTCONNSTEP_CHECKBTECUCONNECTED)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_CHECKBTECUCONNECTED");
				if (ConnectionWithAdapterIsAlive())
				{
					// If the adapter still answers, the port is not reopened and the session is
					// reopened directly.
					restCStep = RESTCONNSTEP_OPENSCANSESSION;
					return;
				}
			}
			else if (restCStep == RESTCONNSTEP_CLOSEPORT)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_CLOSEPORT");
				ECUDataGateway.ClosePort();
			}
			else if (restCStep == RESTCONNSTEP_OPENPORTDELAY)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_OPENPORTDELAY");
				Thread.Sleep(500);
			}
			else if (restCStep == RESTCONNSTEP_OPENPORT)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_OPENPORT");
				if (!ECUDataGateway.OpenPort())
				{
					DialogResult res = MessageBox.Show("Не удалось подключиться к адаптеру. Убедитесь что адаптер подключен, находится на доступном расстоянии и не занят другим устройством (программой).", TxtLib.capRestoringConnection, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					if (res == DialogResult.Retry)
					{
						restCStep = RESTCONNSTEP_BEGIN;
						return;
					}
					else
					{
						AllowConnectionRestore(false);
						AbortRestoreConnection();
						return;
					}
				}
			}
			else if (restCStep == RESTCONNSTEP_OPENSCANSESSION)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_OPENSCANSESSION");
				if (!DoOpenSession())
				{
					// connectFails is reset when restore mode starts, so three retries are allowed
					// and the fourth failed open aborts.
					if (connectFails < 3)
					{
						connectFails++;
						restCStep = RESTCONNSTEP_BEGIN;		// retry
						return;
					}
					AllowConnectionRestore(false);
					AbortRestoreConnection();
					return;
				}
			}
			else if (restCStep == RESTCONNSTEP_END)
			{
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_END");
				RestorationConnSuccessed();
				// The count is cleared before restore mode ends, so new failures start again from
				// zero.
				readFailsCount = 0;
				connectionRestoring = false;
			}
			else
				GarroTo.Tools.Trace.TRACE("RESTCONNSTEP_BEGIN (or undefined)");

			restCStep += 1;
		}
	}
}
