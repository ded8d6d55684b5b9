/*
 * A thread-safe boolean that arms a flag only when Value actually changes; SensOn consumes that
 * flag once, when asked about the value it changed to.
 */
using System;
using GarroTo.Tools;

namespace QualaTia.InfoCells
{
	public class Sensor
	{
		private bool acceptFlag;
		private bool sensValue;
		private object lockObject = new Object();

		/// <summary>
		/// Repeated calls return true once per change; asking about the other value leaves the flag
		/// armed.
		/// </summary>
		public bool SensOn(bool sensVal)
		{
			lock (lockObject)
			{
				if (acceptFlag && (sensValue == sensVal))
				{
					acceptFlag = false;
					return true;
				}
				else
				{
					return false;
				}
			}
		} //SensOn()

		public bool Value
		{
			get
			{
				lock (lockObject)
					return sensValue;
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
				lock (lockObject)
					return acceptFlag;
			}
		} //get: CanSens

		/// <summary>
		/// Starts unarmed, so the initial value is never reported by SensOn.
		/// </summary>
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
