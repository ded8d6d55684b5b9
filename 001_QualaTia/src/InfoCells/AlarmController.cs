/*
 * Base for rules that decide whether an item's value is in alarm.
 */
namespace QualaTia.InfoCells
{
	public abstract class AlarmController
	{
		public string AlarmMsg;

		protected AlarmController()
		{
		}

		public abstract bool IsValInAlarmZone(InfoItem ii);

		public abstract void Reset();
	}
}
