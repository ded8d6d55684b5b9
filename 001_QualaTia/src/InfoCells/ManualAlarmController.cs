using QualaTia;

namespace QualaTia.InfoCells
{
	// Контроллер тревоги. Включается/выключается вручную
    // Используется в случаях, когда критерием служит тот факт, что данные пришли или не пришли
	public class ManualAlarmController: AlarmController
	{
		// Значение "включён" - которое будет установлено после сброса
		private bool alarmEnabled;

		// Включён ли режим слежения в данный момент
		public bool AlarmEnabled;

		// Текущее состояние, должно ли быть включено ...
		public bool InAlarmZone;

		// Основные параметры - 1) режим включён или нет, 2) сообщение, когда включён
		public ManualAlarmController(bool enabled, string am)
		{
			alarmEnabled = enabled;
			AlarmMsg = am;
			Reset();
		}

		public ManualAlarmController( bool enabled ) : this( enabled, null )
		{
		}

		#region AlarmController abstract override
        // Сброс - выполняется при смене связанного пункта меню
		public override void Reset()
		{
			AlarmEnabled = alarmEnabled;
		}

		public override bool IsValInAlarmZone(InfoItem ii)
		{
			return AlarmEnabled && InAlarmZone;
		}
		#endregion 
	}
}
