namespace QualaTia.InfoCells {
	/// <summary>
	/// Zajištuje, zda je naměřená hodnota mimo rozsah dovolených hodnot.
	/// </summary>
	public class MinMaxAlarmController : AlarmController {
		/// <summary>
		/// Výchozí hraniční hodnota pro úroveń alarmu - minimum.
		/// </summary>
		private double validMindefault;
		/// <summary>
		/// Výchozí hraniční hodnota pro úroveń alarmu - maximum
		/// </summary>
		private double validMaxdefault;
		/// <summary>
		/// Výchozí chování kontroléru pro tento InfoItem - alarm pro minimum.
		/// </summary>
		private bool alarmIfLowerdefault;
		/// <summary>
		/// Výchozí chování kontroléru pro tento InfoItem - alarm pro maximum.
		/// </summary>
		private bool alarmIfHigherdefault;
		/// <summary>
		/// Pro tento druh alarm kontroleru je nastavený jak typ controleru? 
		/// </summary>
		private MinMaxAlarmControllerSubtype alarmSubtype;

		/// <summary>
		/// Hraniční dolní hodnota definující, zda je naměřená hodnota v mezích platnosti nebo mimo něj.
		/// </summary>
		public double ValidMin;
		/// <summary>
		/// Hraniční horní hodnota definující, zda je naměřená hodnota v mezích platnosti nebo mimo něj.
		/// </summary>
		public double ValidMax;
		/// <summary>
		/// Zda hlásit alarm při podkročení dolní meze.
		/// </summary>
		public bool AlarmIfLower = true;
		/// <summary>
		/// Zda hlásit alarm při překročení horní meze.
		/// </summary>
		public bool AlarmIfHigher = true;

		public MinMaxAlarmController(double validMin, bool alarmIfLower, double validMax, bool alarmIfHigher, MinMaxAlarmControllerSubtype alarmType) {
			this.alarmSubtype = alarmType;

			this.validMindefault = validMin;
			this.validMaxdefault = validMax;
			this.alarmIfLowerdefault = alarmIfLower;
			this.alarmIfHigherdefault = alarmIfHigher;

			Reset();
		}

		public MinMaxAlarmController(double validMin, bool alarmIfLower, double validMax, bool alarmIfHigher)
			: this(validMin, alarmIfLower, validMax, alarmIfHigher, MinMaxAlarmControllerSubtype.MinMax) { }

		public MinMaxAlarmController(double validMin, double validMax, MinMaxAlarmControllerSubtype alarmType)
			: this(validMin, true, validMax, true, alarmType) { }

		public MinMaxAlarmController(double validMin, double validMax)
			: this(validMin, true, validMax, true, MinMaxAlarmControllerSubtype.MinMax) { }

		public override void Reset() {
			ValidMin = validMindefault;
			ValidMax = validMaxdefault;
			AlarmIfLower = alarmIfLowerdefault;
			AlarmIfHigher = alarmIfHigherdefault;
		}

		/// <summary>
		/// Vrací true pokud je hodnota mimo rozsah.
		/// </summary>
		/// <param name="ii">Naměřená hodnota.</param>
		/// <returns></returns>
		public override bool IsValInAlarmZone(InfoItem ii) {
			if (ii.Undefined)
				return false;

			// pokud je typ kontroléru definován pouze jednostranně
			if ((alarmSubtype == MinMaxAlarmControllerSubtype.MinOnly) || !AlarmIfHigher)
				return AlarmIfLower && ((double)ii < ValidMin);
			else if ((alarmSubtype == MinMaxAlarmControllerSubtype.MaxOnly) || !AlarmIfLower)
				return AlarmIfHigher && ((double)ii > ValidMax);

			return ValidMin < ValidMax
				? ((AlarmIfLower && ((double)ii < ValidMin)) || (AlarmIfHigher && ((double)ii > ValidMax)))
				: ((AlarmIfLower && ((double)ii < ValidMin)) && (AlarmIfHigher && ((double)ii > ValidMax)));
		}
	}

	public enum MinMaxAlarmControllerSubtype {
		MinMax,
		MinOnly,
		MaxOnly,
	}

	/// <summary>
	/// Alarm when the value is lower than the bound.
	/// </summary>
	public class MinAlarmController : MinMaxAlarmController {
		public MinAlarmController(double validMin, bool alarmIfLower)
			: base(validMin, alarmIfLower, 0, false, MinMaxAlarmControllerSubtype.MinOnly) { }
	}

	/// <summary>
	/// Alarm when the value is higher than the bound.
	/// </summary>
	public class MaxAlarmController : MinMaxAlarmController {
		public MaxAlarmController(double validMax, bool alarmIfHigher)
			: base(0, false, validMax, alarmIfHigher, MinMaxAlarmControllerSubtype.MaxOnly) { }
	}
}
