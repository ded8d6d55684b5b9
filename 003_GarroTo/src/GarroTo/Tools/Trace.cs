/*
 * Supplies the static TRACE entry points used by these helpers, a log path under the Personal
 * folder and a writer field. Both TRACE overloads return at once without writing.
 */
using System;
using System.IO;

namespace GarroTo.Tools{
	public class Trace{
		public static string tracePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\QualaTia\debug.txt";
		public static StreamWriter	traceFS = null;
		
		public static void TRACE(string str, bool fixTime){}
		public static void TRACE(string str){}
		static private Object syncObj = new Object();
	}
}
