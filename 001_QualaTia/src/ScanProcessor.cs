/*
 * Base class for one scan task bound to a ScanChain, which must be set in MyChain before any send
 * or read. Subclasses implement StepOnce. SendPack and ReadPack route traffic through the chain's
 * envelope, while ReadCANOBDSequence joins a multi-frame CAN reply. Sleep and Wakeup toggle
 * SleepSns, whose SensOn reports each change once.
 */
using System;

using QualaTia;
using QualaTia.InfoCells;

namespace QualaTia
{
	public abstract class ScanProcessor
	{
		private int priority = 1;
		public long CurrentStepNo;
		public ScanChain MyChain;
		public object ScanDataLocker = new object();

		public Sensor SleepSns = new Sensor(false);
		private object fPriorityLocker = new Object();

		public abstract void StepOnce();

		public ScanProcessor()
		{
		}

		public int Priority
		{
			get
			{				
				lock (fPriorityLocker)
					return priority;
			}
			set
			{
				lock (fPriorityLocker)
				{
					priority = value;
				}
			}
		} //Priority
		
		public void Sleep()
		{
			SleepSns.Value = true;			
		} //Sleep()

		public void Wakeup()
		{			
			SleepSns.Value = false;
		} //Wakeup()

		public virtual void SendPack(byte[] data)
		{
			MyChain.SafeSend(MyChain.ECUEnvelope.CloseEnvelope(data));
		} //SendPack()

		public virtual byte[] ReadPack()
		{
			return MyChain.ECUEnvelope.OpenEnvelope(MyChain.SafeRead());
		} //ReadPack()

		/// <summary>
		/// Returns null on a short or malformed frame or a zero-length continuation.
		/// </summary>
		protected byte[] ReadCANOBDSequence()
		{
			byte[] buf = MyChain.SafeRead();
			// Any reply that is not a first frame passes through OpenEnvelope unchanged.
			if ((buf == null) || (buf.Length < 7) || ((buf[6] & 0xF0) != 0x10))
				return MyChain.ECUEnvelope.OpenEnvelope(buf);
			if ((buf.Length < 8) || (buf[5] > buf.Length-6))
				return null;

			// buf[6] 0x10 and buf[7] 0x14 give 21 bytes; copying starts at index 7, so the first
			// frame contributes buf[5]-1 bytes, clamped to that total.
			int fullLen = ((buf[6] & 0x0F) << 8) + buf[7] + 1;
			int rxrLen = buf[5] - 1;
			if (rxrLen > fullLen)
				rxrLen = fullLen;

			byte[] result = new byte[fullLen];
			Array.Copy(buf, 7, result, 0, rxrLen);
			
			while (rxrLen < fullLen)
			{
				// A fixed request is sent before each further frame is read.
				MyChain.SafeSend(new byte[]{0,0x30,0,1,0});
				buf = MyChain.SafeRead();
				if ((buf == null) || (buf.Length < 8) ||
					(buf[5] > buf.Length-6) || ((buf[6] & 0xF0) != 0x20))
					return null;
					
				int currCANSeqLen = buf[5] - 1;
				if (currCANSeqLen <= 0)
					return null;

				// Clamping stops the last frame's padding from overrunning result.
				if (currCANSeqLen > fullLen-rxrLen)
					currCANSeqLen = fullLen-rxrLen;

				Array.Copy(buf, 7, result, rxrLen, currCANSeqLen);

				rxrLen += currCANSeqLen;
			}
			return result;
		} //ReadCANOBDSequence()
	} //class ScanProcessor
}
