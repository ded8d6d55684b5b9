/*
 * Lazily creates a single shared Random on first use and forwards each Next overload to it, with
 * no locking.
 */
using System;

namespace GarroTo.Tools{
	public static class RndGen{
		private static Random rnd;

		public static int Next(int min, int max)
		{
			assertRnd();
			return rnd.Next(min, max);
		}

		public static int Next(int max)
		{
			assertRnd();
			return rnd.Next(max);
		}

		public static int Next()
		{
			assertRnd();
			return rnd.Next();
		}

		private static void assertRnd()
		{
			if(null == rnd)
				rnd = new Random();
		}
	}
}
