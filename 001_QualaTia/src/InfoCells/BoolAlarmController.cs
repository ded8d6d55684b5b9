/*
 * Flags a boolean InfoItem as alarming when it equals a settable value; Reset restores that value
 * and the enabled flag from constructor defaults.
 */
namespace QualaTia.InfoCells
{
    public class BoolAlarmController : AlarmController
    {
        private bool DefaultAlarmOnVal, DefaultAlarmEnabled;
        public bool AlarmOnVal, AlarmEnabled;

        public BoolAlarmController(bool Val, bool Enabled)
        {
            DefaultAlarmOnVal = Val;
            DefaultAlarmEnabled = Enabled;
            Reset();
        }
        public BoolAlarmController(bool Val) : this(Val, true) { }


        public override void Reset()
        {
            AlarmOnVal = DefaultAlarmOnVal;
            AlarmEnabled = DefaultAlarmEnabled;
        }


        public override bool IsValInAlarmZone(InfoItem ii)
        {
            // Short-circuiting reaches the cast only for enabled alarms and defined items.
            return AlarmEnabled && !ii.Undefined && (bool)ii == AlarmOnVal;
        }
    }
}
