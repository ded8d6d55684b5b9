/*
 * Checks that String2Double reads both decimal separators and throws on text, and how
 * Seconds2TimeSpanStr formats seconds.
 */
using System;
using GarroTo.Tools;
using Xunit;

namespace QualaTia.Tests
{
	public class StrUtilsTests
	{
		[Theory]
		[InlineData("12.5", 12.5)]
		[InlineData("12,5", 12.5)]
		public void String2Double_ReadsEitherDecimalSeparator(string text, double expected)
		{
			Assert.Equal(expected, StrUtils.String2Double(text), 10);
		}

		[Fact]
		public void String2Double_RefusesText()
		{
			Assert.Throws<FormatException>(() => StrUtils.String2Double("abc"));
		}

		[Fact]
		public void Seconds2TimeSpanStr_ShowsDaysHoursMinutesSeconds()
		{
			Assert.Equal("00:01:05", StrUtils.Seconds2TimeSpanStr(65));
			// 93784 = 86400 + 2·3600 + 3·60 + 4, giving 1 day, 02:03:04.
			Assert.Equal("1.02:03:04", StrUtils.Seconds2TimeSpanStr(93784));
		}
	}
}
