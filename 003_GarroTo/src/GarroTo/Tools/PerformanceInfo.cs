/*
 * Reads the high-resolution performance counter through CoreDll on Windows CE or Kernel32 on the
 * desktop. It turns the readings into a running count and seconds. GetCount keeps the low 32 bits
 * of each valid reading and adds countBase, which grows in steps of 2^32 when a reading falls far
 * enough below the last one to count as a wrap. A wall-clock timestamp stored with each reading
 * decides how many steps to add. The counting state is static and shared, and GetCount_Native and
 * GetCount update it under syncObj.
 */
using System;
using System.Runtime.InteropServices;

namespace GarroTo.Tools{
	public class PerformanceInfo{
		#region CE stuff
		[DllImport("CoreDll.dll", EntryPoint="QueryPerformanceFrequency")]
		private extern static int QueryPerformanceFrequency_CE(ref long lpFrequency);
		
		[DllImport("CoreDll.dll", EntryPoint="QueryPerformanceCounter")]
		private extern static int QueryPerformanceCounter_CE(ref long lpPerformanceCount);
		#endregion
		#region Desktop stuff
		[DllImport("Kernel32.dll", EntryPoint="QueryPerformanceFrequency")]
		private extern static int QueryPerformanceFrequency_DT(ref long lpFrequency);
		
		[DllImport("Kernel32.dll", EntryPoint="QueryPerformanceCounter")]
		private extern static int QueryPerformanceCounter_DT(ref long lpPerformanceCount);
		#endregion

		//---- statics members ---
		private static object	syncObj = new Object();
		/// <summary>
		/// Zero means not yet queried or the query failed; GetFrequency queries again while it
		/// stays 0.
		/// </summary>
		private	static	long	freq				= 0;
		private	static	long	countLastGot		= 0;
		private	static	long	count				= 0;
		private static	long	countBase			= 0;
		private static	long	ticksAtCountLastGot = 0;

		public static long GetFrequency()
		{
			if(freq == 0)
				QueryPerfFreq(ref freq);

			return freq;
		}

		public static long GetCount_Native()
		{
			lock(syncObj)
			{
				long newCount	= 0;

				QueryPerfCount(ref newCount);

				return newCount;
			}
		}

		public static long GetCount()
		{
			lock(syncObj)
			{
				// The query overwrites this seed value.
				long	newCount		= countLastGot;
				long	newCountTicks	= DateTime.Now.Ticks;

				// On a failed call or a non-positive reading, the last combined count is returned
				// and no state changes.
				if(QueryPerfCount(ref newCount) == 0 || newCount <= 0)	//got invalid count
					return count;

				// Masks the reading to 32 bits so a counter wrap shows up as a drop below
				// countLastGot.
				newCount &= 0xFFFFFFFF;

				if(newCount < countLastGot)		//invalid count detected
				{
					long	freq = GetFrequency();

					// A drop of less than one second of counts, within 2 seconds (20,000,000 ticks
					// of 100 ns) of the last reading, is treated as jitter and ignored. A drop is
					// also ignored when freq is 0, because it cannot be measured.
					if(0 == freq ||
						(countLastGot - newCount < freq &&
							newCountTicks - ticksAtCountLastGot < 20000000))
					{
						//if freq is not defined yet we cannot qualify the value
						Trace.TRACE("Invalid count detected (a little less than previous value)", false);
						Trace.TRACE("newCount: " + newCount, false);
						Trace.TRACE("countLastGot: " + countLastGot, false);
						return count;	//continue using uncorrected count
					}

					Trace.TRACE("newCount: " + newCount, false);
					Trace.TRACE("countLastGot: " + countLastGot, false);
					Trace.TRACE("countBase before: " + countBase, false);

					// Adds 2^32 while the corrected advance in seconds is still below the elapsed
					// wall time plus 3 s. After one real wrap, the first test compares elapsed+3
					// with about elapsed, so it adds once. Then the advance jumps by 2^32/freq and
					// the loop stops.
					while(
						((double)(newCountTicks - ticksAtCountLastGot)) / 10000000 + 3  >		//potential time 
						(countBase + 0x100000000 + newCount - count) / (double)freq)
						countBase += 0x100000000;

					Trace.TRACE("countBase after: " + countBase, false);
				}

				// Commits the reading and its timestamp; count is the base plus the masked
				// reading.
				countLastGot		= newCount;
				ticksAtCountLastGot = DateTime.Now.Ticks;
				count				= countBase + countLastGot;

				return count;
			}
		}

		public static double GetSeconds()
		{
			if(freq == 0)
				GetFrequency();

			if(freq == 0)
				return 0;

			// Returns 0 seconds when no frequency is available.
			return ((double)GetCount())/freq;
		}

		private static int QueryPerfFreq(ref long freq)
		{
			if(ShellStuff.IsPlatformCE())
				return QueryPerformanceFrequency_CE(ref freq);

			return QueryPerformanceFrequency_DT(ref freq);
		}

		private static int QueryPerfCount(ref long count)
		{
			if(ShellStuff.IsPlatformCE())
				return QueryPerformanceCounter_CE(ref count);

			return QueryPerformanceCounter_DT(ref count);
		}
	}
}
