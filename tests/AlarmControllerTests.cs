/*
 * Checks the three alarm controllers through an InfoItem: setting a value on the item sets Alarmed
 * from the controller's bounds and switches. The tests show each bound firing only while its
 * switch is on, and Reset undoing later changes to both a bound and a switch.
 */
using QualaTia.InfoCells;
using Xunit;

namespace QualaTia.Tests
{
	public class AlarmControllerTests
	{
		static bool Alarmed(AlarmController ac, double value)
		{
			// A new item is made for each check, so an earlier value's alarm state cannot carry
			// over.
			InfoItem ii = new InfoItem(null, "Test", "", "", "", "", ac);
			ii.Set(value);
			return ii.Alarmed;
		}

		[Fact]
		public void MinOnly_AlarmsBelowTheBoundWhileOn()
		{
			MinAlarmController ac = new MinAlarmController(0.5, true);
			Assert.True(Alarmed(ac, 0.4));
			Assert.False(Alarmed(ac, 1000));
			ac.AlarmIfLower = false;
			Assert.False(Alarmed(ac, 0.4));
		}

		[Fact]
		public void MaxOnly_AlarmsAboveTheBoundWhileOn()
		{
			MaxAlarmController ac = new MaxAlarmController(0, true);
			Assert.True(Alarmed(ac, 1));
			Assert.False(Alarmed(ac, -1000));
			ac.AlarmIfHigher = false;
			Assert.False(Alarmed(ac, 1));
		}

		[Fact]
		public void MinMax_AlarmsOutsideTheRangeAndResetRestoresTheDefaults()
		{
			MinMaxAlarmController ac = new MinMaxAlarmController(35, true, 104, true);
			Assert.True(Alarmed(ac, 20));
			Assert.True(Alarmed(ac, 110));
			Assert.False(Alarmed(ac, 90));

			ac.ValidMax = 80;
			ac.AlarmIfLower = false;
			Assert.False(Alarmed(ac, 20));
			Assert.True(Alarmed(ac, 90));

			// Reset brings back the upper bound of 104 and the lower switch, so 90 is inside the
			// range again and 20, being below 35, alarms.
			ac.Reset();
			Assert.False(Alarmed(ac, 90));
			Assert.True(Alarmed(ac, 20));
		}
	}
}
