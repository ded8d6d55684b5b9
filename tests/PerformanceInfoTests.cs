/*
 * Checks that GetSeconds is positive and grows by 0.04 to 5 seconds over a 50 ms sleep.
 */
using System.Threading;
using GarroTo.Tools;
using Xunit;

namespace QualaTia.Tests
{
	public class PerformanceInfoTests
	{
		[Fact]
		public void GetSeconds_IsPositiveAndGrows()
		{
			double first = PerformanceInfo.GetSeconds();
			Thread.Sleep(50);
			double second = PerformanceInfo.GetSeconds();
			Assert.True(first > 0);
			Assert.InRange(second - first, 0.04, 5);
		}
	}
}
