/*
 * Turns the running totals in a FuelCons processor into displayable info items for time, speed,
 * distance, fuel, money and losses, and keeps the list of known trips in an XML file. Update is
 * meant to be called repeatedly. It reads the totals under the processor's lock and refreshes the
 * cheap items on every call. At most every five seconds it also runs LowSpeedUpdate, which
 * projects totals, time left, end time and fuel still needed from the fraction of the distance
 * covered. ResetCurrentTrip and Apply replace the current trip and its monitoring data, and
 * UpdateTripsCollection stores the current trip and saves the file.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;

using GarroTo.Tools;

using QualaTia.InfoCells;
using QualaTia.ScanProc;

namespace QualaTia.InfoProviders
{
	public class TheTrip : InfoProvider
	{
		#region Variables
		/// <summary>
		/// Used both as the file name key and as the XML root element name, so LoadTrips and
		/// SaveTrips must agree on it.
		/// </summary>
		const string sFilename_TripProps = "TripsProps";

		// External:
		FuelCons trip_scan;

		// Internal:
		TimeInfoItem iiStartTime;
		TimeInfoItem iiEndTime;
		TimeInfoItem iiCurrentTime;
		ShortTimeSpanInfoItem iiTimeTotal;
		ShortTimeSpanInfoItem iiTimeWent;
		ShortTimeSpanInfoItem iiTimeLeft;
		
		
        InfoItem iiMaxSpeed;
        InfoItem iiAvgSpeed;
        InfoItem iiDistanceTotal;
        InfoItem iiDistanceWent;
        InfoItem iiDistanceLeft;
        InfoItem iiFuelPrice;
        InfoItem iiFuelPerHour;
        InfoItem iiFuelPerDist;
        InfoItem iiAvgFuelPerHour;
        InfoItem iiAvgFuelPerDist;
        InfoItem iiFuelConsumed;
        InfoItem iiFuelRequiredTotal;
        InfoItem iiFuelRequiredLeft;
        InfoItem iiMoneyConsumed;
        InfoItem iiMoneyRequiredTotal;
		
        ShortTimeSpanInfoItem iiLostSeconds;
        InfoItem iiLostTimePercents;
        InfoItem iiLostFuel;
        InfoItem iiLostFuelPercents;
        InfoItem iiLostMoney;
        InfoItem iiLosingDistance;

		public string InfoProviderID
		{
			get { return "QualaTia.TheTrip"; }
		}
		public InfoCollection InfoProviderAllItems
		{
			get { return InfoItems; }
		}
		public InfoCollection InfoProviderLiveItems
		{
			get { return InfoItems; }
		}
		/// <summary>
		/// Set to true by CalcTripStats once the covered distance exceeds the trip distance. Only
		/// ResetCurrentTrip sets it back to false.
		/// </summary>
		public Sensor TripDistanceWent = new Sensor(false);

		protected  InfoCollection InfoItems = new InfoCollection();
		
		// Public data:
		internal TripsCollection AllTrips = new TripsCollection();
		/// <summary>
		/// An empty title with zero distance means no trip is set. LowSpeedUpdate then leaves the
		/// projections undefined, and UpdateTripsCollection does not add the trip to AllTrips.
		/// </summary>
		internal TripProps CurrentTrip = new TripProps("", 0, DateTime.Now);
		internal string CurrentTripComment = "";

		// Speed optimizer:
		double lastLowSpeedUpdateAt;
		#endregion

		public TheTrip(FuelCons FCProcessor)
		{
			trip_scan = FCProcessor;

			// Load:
			LoadTrips();

			// Create info:
			iiStartTime = new TimeInfoItem(this, "StartTime", TxtLib.groupInfoItem_Time, TxtLib.titleInfoItem_TheTrip_StartTime, "", null);
			iiEndTime = new TimeInfoItem(this, "EndTime", TxtLib.groupInfoItem_Time, TxtLib.titleInfoItem_TheTrip_EndTime, "", 
				new ManualAlarmController(true, TxtLib.tripEvent_Finished));
			iiCurrentTime = new TimeInfoItem(this, "CurrentTime", TxtLib.groupInfoItem_Time, TxtLib.titleInfoItem_TheTrip_CurrentTime, "", null);
			iiTimeTotal = new ShortTimeSpanInfoItem(this, "TimeTotal", TxtLib.groupInfoItem_Time, TxtLib.titleInfoItem_TheTrip_TimeTotal, "", null);
			iiTimeWent = new ShortTimeSpanInfoItem(this, "TimeWent", TxtLib.groupInfoItem_Time, TxtLib.titleInfoItem_TheTrip_TimeWent, "", null);
			iiTimeLeft = new ShortTimeSpanInfoItem(this, "TimeLeft", TxtLib.groupInfoItem_Time, TxtLib.titleInfoItem_TheTrip_TimeLeft, "",
				new ManualAlarmController(true));
			
			iiMaxSpeed = new InfoItem(this, "MaxSpeed", TxtLib.groupInfoItem_Speed, TxtLib.titleInfoItem_TheTrip_MaxSpeed, "", TxtLib.mUnit_KilometersPerHour, new MaxAlarmController(0, false));
			iiAvgSpeed = new InfoItem(this, "AvgSpeed", TxtLib.groupInfoItem_Speed, TxtLib.titleInfoItem_TheTrip_AvgSpeed, "", TxtLib.mUnit_KilometersPerHour, new MaxAlarmController(0, false));
			iiDistanceTotal = new InfoItem(this, "DistanceTotal", TxtLib.groupInfoItem_Distance, TxtLib.titleInfoItem_TheTrip_DistanceTotal, "", TxtLib.mUnit_Kilometers, null);
			iiDistanceWent = new InfoItem(this, "DistanceWent", TxtLib.groupInfoItem_Distance, TxtLib.titleInfoItem_TheTrip_DistanceWent, "", TxtLib.mUnit_Kilometers, new MaxAlarmController(0, false));
			iiDistanceLeft = new InfoItem(this, "DistanceLeft", TxtLib.groupInfoItem_Distance, TxtLib.titleInfoItem_TheTrip_DistanceLeft, "", TxtLib.mUnit_Kilometers, new MinAlarmController(0.5,true));
			iiFuelPrice = new InfoItem(this, "FuelPrice", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_FuelPrice, "", TxtLib.mUnit_Money, null);
			iiFuelPerHour = new InfoItem(this, "FuelPerHour", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_FuelPerHour, "", TxtLib.mUnit_LitresPerHour, new MaxAlarmController(0, false));
			iiFuelPerDist = new InfoItem(this, "FuelPerDist", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_FuelPerDist, "", TxtLib.mUnit_LitresPer100Kilometers, new MaxAlarmController(0, false));
			iiAvgFuelPerHour = new InfoItem(this, "AvgFuelPerHour", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_AvgFuelPerHour, "", TxtLib.mUnit_LitresPerHour, new MaxAlarmController(0, false));
			iiAvgFuelPerDist = new InfoItem(this, "AvgFuelPerDist", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_AvgFuelPerDist, "", TxtLib.mUnit_LitresPer100Kilometers, new MaxAlarmController(0, false));
			iiFuelConsumed = new InfoItem(this, "FuelConsumed", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_FuelConsumed, "", TxtLib.mUnit_Litres, new MaxAlarmController(0, false));
			iiFuelRequiredLeft = new InfoItem(this, "FuelRequiredLeft", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_FuelRequiredLeft, "", TxtLib.mUnit_Litres, null);
			iiFuelRequiredTotal = new InfoItem(this, "FuelRequiredTotal", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_FuelRequiredTotal, "", TxtLib.mUnit_Litres, new MaxAlarmController(0, false));
			iiMoneyConsumed = new InfoItem(this, "MoneyConsumed", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_MoneyConsumed, "", TxtLib.mUnit_Money, new MaxAlarmController(0, false));
			iiMoneyRequiredTotal = new InfoItem(this, "MoneyRequiredTotal", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_TheTrip_MoneyRequiredTotal, "", TxtLib.mUnit_Money, new MaxAlarmController(0, false));
			
			iiLostSeconds = new ShortTimeSpanInfoItem(this, "LostSeconds", TxtLib.groupInfoItem_Loses, TxtLib.titleInfoItem_TheTrip_LostSeconds, "", null);
			iiLostTimePercents = new InfoItem(this, "LostTimePercents", TxtLib.groupInfoItem_Loses, TxtLib.titleInfoItem_TheTrip_LostTimePercents, "", TxtLib.mUnit_TimePercents, new MaxAlarmController(0, false));
			iiLostFuel = new InfoItem(this, "LostFuel", TxtLib.groupInfoItem_Loses, TxtLib.titleInfoItem_TheTrip_LostFuel, "", TxtLib.mUnit_Litres, new MaxAlarmController(0, false));
			iiLostFuelPercents = new InfoItem(this, "LostFuelPercents", TxtLib.groupInfoItem_Loses, TxtLib.titleInfoItem_TheTrip_LostFuelPercents, "", TxtLib.mUnit_FuelPercents, new MaxAlarmController(0, false));
			iiLostMoney = new InfoItem(this, "LostMoney", TxtLib.groupInfoItem_Loses, TxtLib.titleInfoItem_TheTrip_LostMoney, "", TxtLib.mUnit_Money, new MaxAlarmController(0, false));
			iiLosingDistance = new InfoItem(this, "LosingDistance", TxtLib.groupInfoItem_Distance, TxtLib.titleInfoItem_TheTrip_LosingDistance, "", TxtLib.mUnit_Kilometers, null);
			
			// Add items to items collection:
			InfoItems.Add(iiCurrentTime);
			InfoItems.Add(iiTimeWent);
			InfoItems.Add(iiStartTime);
			InfoItems.Add(iiEndTime);
			InfoItems.Add(iiTimeTotal);
			InfoItems.Add(iiTimeLeft);
			InfoItems.Add(iiMaxSpeed);
			InfoItems.Add(iiAvgSpeed);
			InfoItems.Add(iiDistanceTotal);
			InfoItems.Add(iiDistanceWent);
			InfoItems.Add(iiDistanceLeft);
			InfoItems.Add(iiFuelPerHour);
			InfoItems.Add(iiFuelPerDist);
			InfoItems.Add(iiAvgFuelPerHour);
			InfoItems.Add(iiAvgFuelPerDist);
			InfoItems.Add(iiFuelConsumed);
			InfoItems.Add(iiMoneyConsumed);
			InfoItems.Add(iiFuelRequiredLeft);
			InfoItems.Add(iiFuelRequiredTotal);
			InfoItems.Add(iiMoneyRequiredTotal);
			InfoItems.Add(iiFuelPrice);
			InfoItems.Add(iiLostSeconds);
			InfoItems.Add(iiLostFuel);
			InfoItems.Add(iiLostMoney);
			InfoItems.Add(iiLosingDistance);
			InfoItems.Add(iiLostTimePercents);
			InfoItems.Add(iiLostFuelPercents);
		}
		void CalcTripStats()
		{
			// The Distance > 0 guard keeps a trip with no distance from ever counting as passed.
			// This method only ever sets the sensor, never clears it.
			if (CurrentTrip.Distance > 0 && trip_scan.miStartStopSum.totalDistance > CurrentTrip.Distance)
				TripDistanceWent.Value = true;
		}
		internal void Update()
		{
			Update(lastLowSpeedUpdateAt+5 < PerformanceInfo.GetSeconds());
		}
		internal void Update(bool updateAll)
		{
			// Holding ScanDataLocker makes all the sums read below come from one state of
			// trip_scan.
			lock (trip_scan.ScanDataLocker)
			{

				MonitoringInfo misum = trip_scan.miStartStopSum;

				CalcTripStats();

				// Set time info:
				iiCurrentTime.Set(DateTime.Now);
				// A start time of DateTime.MinValue means monitoring has not started, so the start
				// time is shown as undefined.
				if (misum.startDateTime == DateTime.MinValue)
					iiStartTime.Undef();
				else
					iiStartTime.Set(misum.startDateTime);
				// While stopped or paused, elapsed time is fixed at end minus start, for example a
				// start at 10:00 and an end at 10:40 give 40 minutes. While running, it is
				// measured up to now. If there is neither a start nor an end time, iiTimeWent
				// keeps its previous value.
				if (trip_scan.IsStopedOrPaused() || misum.startDateTime == DateTime.MinValue)
				{
					// If trip is surely stopped or paused:
					if (misum.endDateTime != DateTime.MinValue )
						iiTimeWent.SetTicks(misum.endDateTime.Ticks - misum.startDateTime.Ticks);
				}
				else
					// If trip is started:
					iiTimeWent.SetTicks(DateTime.Now.Ticks - misum.startDateTime.Ticks);

				iiMaxSpeed.Set(misum.maxSpeed, 0);
				iiAvgSpeed.Set(misum.GetAverageSpeed(), 0);
				iiDistanceTotal.Set(CurrentTrip.Distance,StrUtils.GetDistanceStr(CurrentTrip.Distance));
				iiDistanceWent.Set(misum.totalDistance, misum.GetDistanceStr());
				iiDistanceLeft.Set(Math.Max(CurrentTrip.Distance - misum.totalDistance, 0));
				iiFuelPrice.Set(AppProperties.FuelPrice, 2);
				iiFuelPerHour.Set(trip_scan.lastPickFC, 1);
				// Litres per hour times hours gives the litres used over the last interval.
				// Dividing by the kilometres and multiplying by 100 gives litres per 100 km. For
				// example, 6 L/h over 0.1 h and 10 km gives 0.6 / 10 × 100 = 6.
				if (trip_scan.lastPickDistance > 0)
				{
					iiFuelPerDist.MesureUnit = TxtLib.mUnit_LitresPer100Kilometers;
					iiFuelPerDist.Set(trip_scan.lastPickFC * trip_scan.lastPickHoursWent / trip_scan.lastPickDistance * 100, 1);
				}
				else
				{
					// With no distance covered in the last interval, the hourly figure is shown
					// instead, and its unit is marked with an asterisk.
					iiFuelPerDist.MesureUnit = TxtLib.mUnit_LitresPerHour + "*";
					iiFuelPerDist.Set(iiFuelPerHour, 1);
				}

				// If no data:
				if (misum.totalSeconds > 3)
					iiAvgFuelPerHour.Set(misum.totalFC / misum.totalSeconds * 3600, 2);
				else
					iiAvgFuelPerHour.Undef();
				// If no data:
				if (misum.totalDistance > 0.300)
					iiAvgFuelPerDist.Set(misum.totalFC / misum.totalDistance * 100, 2);
				else
					iiAvgFuelPerDist.Undef();
				// No condition here:
				iiFuelConsumed.Set(misum.totalFC,misum.GetFuelConsumedStr());
				
				// No condition here:
				iiMoneyConsumed.Set(misum.totalMoney, 2);

				iiLostSeconds.Set(misum.lostSeconds);
				// The same 3-second threshold protects the percentage from a near-zero divisor.
				if (misum.totalSeconds > 3)
					iiLostTimePercents.Set(misum.lostSeconds * 100.0 / misum.totalSeconds, 1);
				else
					iiLostTimePercents.Undef();
				iiLostFuel.Set(misum.lostFuel,StrUtils.GetFuelAmountStr(misum.lostFuel));
				// Without any fuel consumed there is no base for a percentage, so the value is
				// left undefined.
				if (misum.totalFC > 0.0)
					iiLostFuelPercents.Set(misum.lostFuel * 100.0 / misum.totalFC, 1);
				else
					iiLostFuelPercents.Undef();
				iiLostMoney.Set(misum.lostMoney, 2);
				iiLosingDistance.Set(misum.losingDistance);

				// Overall trip info:
				if (updateAll || lastLowSpeedUpdateAt+5 < PerformanceInfo.GetSeconds())
					LowSpeedUpdate();
					
			}
		}
		void LowSpeedUpdate()
		{
			MonitoringInfo misum = trip_scan.miStartStopSum;
			// A projection needs a known distance, and either 0.3 km already covered or a trip no
			// longer than 0.3 km with some distance covered. This keeps early, tiny progress from
			// scaling into wild totals, and no progress from a division by zero.
			if (CurrentTrip.Distance > 0 && (misum.totalDistance > 0.300 || (CurrentTrip.Distance <= 0.300 && misum.totalDistance > 0)))
			{
				lastLowSpeedUpdateAt = PerformanceInfo.GetSeconds();
				
				// Trip is NOT finished yet:
				if (misum.totalDistance <= CurrentTrip.Distance)
				{
					// Projections scale linearly with the fraction covered. For example, 25 km of
					// 100 km done in 30 min with 2 L used gives a rate of 0.25. That means 2 h
					// total and 1.5 h left, 8 L total and 6 L left, and money equal to what is
					// already spent plus 6 L times the fuel price.
					double rate = misum.totalDistance / CurrentTrip.Distance;
					iiTimeTotal.Set(iiTimeWent / rate);
					iiTimeLeft.Set(iiTimeTotal - iiTimeWent);
					// The end time is the last recorded end timestamp plus the projected seconds
					// left.
					iiEndTime.Set(new DateTime(misum.endDateTime.Ticks).AddSeconds(iiTimeLeft));
					((ManualAlarmController)iiEndTime.AC).InAlarmZone = false;
					iiFuelRequiredTotal.Set(iiFuelConsumed / rate,2);
					double fuelRequiredLeft = iiFuelRequiredTotal - iiFuelConsumed;
					iiFuelRequiredLeft.Set(fuelRequiredLeft, StrUtils.GetFuelAmountStr(fuelRequiredLeft));
					iiMoneyRequiredTotal.Set(iiMoneyConsumed + fuelRequiredLeft * AppProperties.FuelPrice, 2);
				}
				// Trip is finished:
				else
				{
					// Once past the trip distance, the totals freeze at the actual values and
					// nothing remains. Both time alarms are raised to signal that the trip is
					// finished.
					iiTimeTotal.Set((double)iiTimeWent);
					iiTimeLeft.Set(0L);
					((ManualAlarmController)iiTimeLeft.AC).InAlarmZone = true;
					iiEndTime.Set(misum.endDateTime);
					((ManualAlarmController)iiEndTime.AC).InAlarmZone = true;
					iiFuelRequiredTotal.Set((double)iiFuelConsumed);
					iiFuelRequiredLeft.Set(0L);
					iiMoneyRequiredTotal.Set(iiMoneyConsumed,2);
				}
			}
			// Trip is unknown:
			else
			{
				// Only the time projections are cleared here. The end time and the fuel and money
				// figures keep their last values.
				iiTimeTotal.Undef();
				iiTimeLeft.Undef();
			}


		}

		#region Load/Save
		/// <summary>
		/// Any missing or malformed file ends the load silently, and trips read before the failure
		/// are kept. When nothing was loaded, two default 10 km trips are added so the dialog
		/// always has choices. With XmlResolver set to null, no external resources referenced by
		/// the file are fetched.
		/// </summary>
		public void LoadTrips()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(AppProperties.GetPropsFilePath(sFilename_TripProps));

				// Current trip:
				XmlNode tripprops = doc[sFilename_TripProps];
				XmlNode curr_trip = tripprops["CurrentTrip"];
				// Reads the first child of CurrentTrip, because SaveTrips writes exactly one
				// TripProps element there.
				CurrentTrip = new TripProps(curr_trip.FirstChild);

				// All trips:
				XmlNode trips = tripprops["AllTrips"];
				foreach (XmlNode trip in trips.ChildNodes)
					AllTrips.Add(new TripProps(trip));
			}
			catch (Exception)
			{
			}
			if (AllTrips.Count == 0)
			{
				AllTrips.Add(new TripProps(TxtLib.titleTripProps_Home, 10, DateTime.Now));
				AllTrips.Add(new TripProps(TxtLib.titleTripProps_Office, 10, DateTime.Now));
			}


		}
		/// <summary>
		/// Writes the layout LoadTrips reads: a root element with CurrentTrip, holding one trip,
		/// and AllTrips. The current trip is always written, but trips without a title are skipped
		/// in AllTrips. A failure is traced and also shown to the driver.
		/// </summary>
		public void SaveTrips()
		{
			try
			{
				XmlTextWriter writerXML = new XmlTextWriter(AppProperties.GetPropsFilePath(sFilename_TripProps), Encoding.UTF8);
				writerXML.Formatting = Formatting.Indented;
				writerXML.WriteStartDocument();
				writerXML.WriteStartElement(sFilename_TripProps);
				
				writerXML.WriteStartElement("CurrentTrip");
				CurrentTrip.Save(writerXML);
				writerXML.WriteEndElement();

				writerXML.WriteStartElement("AllTrips");
				foreach (TripProps tp in AllTrips)
					if (tp.Title.Length > 0)
						tp.Save(writerXML);
				writerXML.WriteEndElement();

				writerXML.WriteEndElement();
				writerXML.WriteEndDocument();
				writerXML.Flush();
				writerXML.Close();
			}
			catch (Exception exc)
			{
				Trace.TRACE("Exception catched on saving TripProps collection: "+exc.Message);
				TxtLib.ShowError(TxtLib.msgFileReadWrtiteError);
			}
		}

		#endregion

		/// <summary>
		/// The reset comes first so that monitoring and the sensor are cleared before the stored
		/// monitoring data is loaded. CalcTripStats then sets the sensor again if the loaded trip
		/// is already past its distance.
		/// </summary>
		internal void Apply(TripInfo ti)
		{
			ResetCurrentTrip();
			CurrentTrip = ti.Props;
			CurrentTripComment = ti.UserComment;
			trip_scan.LoadMonitoringInfo(ti);
			CalcTripStats();
			TripDistanceWent.SensOn(true);
		}
		/// <summary>
		/// MustHave replaces any trip with the same title, so the edited distance overwrites the
		/// old one and the trip moves to the end of the list.
		/// </summary>
		internal void UpdateTripsCollection()
		{
			if (CurrentTrip.Title.Length > 0)
				AllTrips.MustHave(CurrentTrip);
			SaveTrips();
		}
		/// <summary>
		/// Monitoring is reset before Update(true) runs, so the info items are refreshed from
		/// zeroed totals and an empty trip.
		/// </summary>
		internal void ResetCurrentTrip()
		{
			trip_scan.ResetMonitoring();
			TripDistanceWent.Value = false;
			CurrentTrip = new TripProps("", 0, DateTime.Now);
			CurrentTripComment = "";
			Update(true);
		}
	}
}
