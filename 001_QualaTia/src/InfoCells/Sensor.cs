using System;
using GarroTo.Tools;

namespace QualaTia.InfoCells
{
	public class Sensor
	{
		private bool acceptFlag;
		private bool sensValue;
		private object lockObject = new Object();

		public bool SensOn(bool sensVal)
		{
			bool result;
			lock (lockObject)
			{
				if (acceptFlag && (sensValue == sensVal))
				{
					acceptFlag = false;
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		} //SensOn()

		public bool Value
		{
			get
			{
				bool result;
				lock (lockObject)
					result = sensValue;
				return result;
			}
			set
			{
				lock (lockObject)
				{
					if (sensValue != value)
					{
						sensValue = value;
						acceptFlag = true;
					}
				}
			}
		} //set: Value

		public bool CanSens
		{
			get
			{
				bool result;
				lock (lockObject)
					result = acceptFlag;
				return result;
			}
		} //get: CanSens

		public Sensor(bool val)
		{
			sensValue = val;
		} //konstruktor

		public static implicit operator Boolean(Sensor s)
		{
			return s.Value;
		}

	} //class Sensor


} //namespace QualaTia.InfoCells
