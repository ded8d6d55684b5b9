/*
 * Provides string helpers: number parsing that accepts a comma or a dot, raw byte text and hex
 * dumps, and character or substring replacement. It also escapes text for RTF and wraps it in a
 * document. Other helpers format distances, fuel amounts, durations and time ranges.
 */
using System;
using System.Globalization;

namespace GarroTo.Tools{
	public class StrUtils{
		static private NumberFormatInfo nfi;

		public static double String2Double(string str)
		{
			// The format info is built once, with a dot as decimal separator. Commas are turned
			// into dots first, so "3,5" and "3.5" both parse to 3.5.
			if(null == nfi)
			{
				nfi = new NumberFormatInfo();
				nfi.NumberDecimalSeparator = ".";
			}

			str = str.Replace(",", ".");

			return Convert.ToDouble(str, nfi);
		}

		public static string Bytes2Str(byte[] bytes, int offset, int length)
		{
			string		retStr = "";

			// Stops at the end of the array even if length overshoots. Each byte becomes the char
			// with the same code, so 0x41 gives 'A'.
			for(int i=offset; i<offset+length && i<bytes.Length; i++)
				retStr += (Char)bytes[i];

			return retStr;
		}

		public static string BytesDump(byte[] bytes)
		{
			if(null == bytes)
				return "";

			string		retStr = "";

			for(int i=0; i<bytes.Length; i++)
			{
				// Each byte becomes two uppercase hex digits and a space: {10,255} gives "0A FF ".
				retStr += bytes[i].ToString("X2") + " ";
			}
			
			return retStr;
		}

		public static string StrReplace(string srcStr, char[] replaceWhat, char replaceWith)
		{
			string retStr = srcStr;

			// Replacements run in array order, so later entries act on earlier results.
			foreach(char c in replaceWhat)
				retStr = retStr.Replace(c, replaceWith);

			return retStr;
		}

		public static string StrReplace(string srcStr, string[] replaceWhat, string replaceWith)
		{
			string retStr = srcStr;

			foreach(string s in replaceWhat)
				retStr = retStr.Replace(s, replaceWith);

			return retStr;
		}

		public static string String2RTF(string str)
		{
			string		ret = "";

			for(int i=0; i<str.Length; i++)
			{
				char ch;
				int chInt;

				ch = str[i];
				chInt = ch;

				if(ch == '\n')
					ret += "\\par ";
				else if(ch == '\\')
					ret += "\\\\";
				else if(chInt < 32)
					continue;
				else if(chInt == 32)
					ret += str[i];								// space
				else
					ret +=  "\\u" + chInt + "x";
			}

			return ret;
		}

		public static string EncloseForRTFFile(string strRTF)
		{
			// Wraps the body with one font, a 16-entry color table and \fs16, a size in
			// half-points that gives 8 pt.
			return @"{\rtf\deff{\fonttbl{\f0 Microsoft Sans Serif;}}" +
				@"{\colortbl;\red0\green0\blue0;\red0\green0\blue128;\red0\green128\blue128;" +
				@"\red0\green128\blue0;\red128\green0\blue128;\red128\green0\blue0;\red128\green128\blue0;" +
				@"\red192\green192\blue192;\red128\green128\blue128;\red0\green0\blue255;\red0\green255\blue255;" + 
				@"\red0\green255\blue0;\red255\green0\blue255;\red255\green0\blue0;\red255\green255\blue0;" + 
				@"\red255\green255\blue255;}" +
				@"\f0\fs16" + strRTF + "}";
		}

		public static string GetDistanceStr(double d)
		{
			// Precision drops as the value grows: 250.4 gives "250", 12.34 gives "12.3", 0.456
			// gives "0.46".
			if(d >= 100)
				return d.ToString("F0");
			
			if(d >= 1)
				return d.ToString("F1");

			return d.ToString("F2");
		}

		public static string GetFuelAmountStr(double d)
		{
			// The negated test also sends NaN to the two-decimal branch.
			if(!(d >= 1))
				return d.ToString("F2");

			return d.ToString("F1");
		}

		//-------- Dates & Time stuff --------
		public static string Seconds2HrMinStr(long seconds)
		{
			// Hours do not wrap at 24: 90061 s gives "25:01".
			long hrsLeft = seconds/3600;
			long minLeft = (seconds/60)%60;

			return hrsLeft.ToString("D2") + ":" + minLeft.ToString("D2");
		}

		public static string Seconds2MinSecStr(long seconds)
		{
			// Minutes wrap at 60 and hours are dropped: 3725 s gives "02:05".
			long minLeft = (seconds/60)%60;
			long secLeft = seconds%60;

			return minLeft.ToString("D2") + ":" + secLeft.ToString("D2");
		}

		public static string Seconds2TimeSpanStr(long seconds)
		{
			// A TimeSpan counts 10,000,000 ticks per second.
			TimeSpan span = new TimeSpan(seconds*10000000);

			return span.ToString();
		}

		public static string GetTimeFromToStr(DateTime dtFrom, double secondsWent)
		{
			DateTime dtTo = new DateTime(dtFrom.Ticks).AddSeconds(secondsWent);

			// The end time is the start plus secondsWent; both are shown as HH:mm:ss in a fixed
			// from-to phrase.
			return "c " + dtFrom.ToString("HH:mm:ss") + " по " + dtTo.ToString("HH:mm:ss");
		}

		public static string GetTimeFromToStr(DateTime dtFrom, string strTo)
		{
			return "c " + dtFrom.ToString("HH:mm:ss") + " по " + strTo;
		}
	};
}
