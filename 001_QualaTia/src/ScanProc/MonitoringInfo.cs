/*
 * Holds the totals of one trip, or of several merged trips, read from the engine control unit.
 * Fields are public and filled by other code. Load and Save round-trip them through one
 * MonitoringInfo XML element. AdsorbFrom folds another trip into this one. The two calibration
 * methods rescale the stored totals in place. GetRTFReport turns the current values into formatted
 * report text, using the string helpers at the end.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using GarroTo.Tools;

namespace QualaTia.ScanProc
{
	public class MonitoringInfo
	{
		public DateTime startDateTime; // start trip time
		public DateTime endDateTime; // stop trip time
		public double totalSeconds; // total trip time in seconds
		public double totalFC; // total fuel consumed in liters (litres)
		public double totalDistance; // total distance in Kilometres
		public double totalMoney; // total money spent
		public double totalTimeBadConnection; // total time interval without valid ECU connection (in seconds)
		public double maxSpeed; // max speed Km/h

		// lost values
		public double losingDistance; // distance lost in bad connection modes 
		public double lostSeconds; // total lost time
		public double lostFuel;
		public double lostMoney;

		public MonitoringInfo()
		{
			Clear();
		}

		public void Clear()
		{
			// DateTime.MinValue marks the start as unset; AdsorbFrom relies on this to take the
			// start of the first trip merged in.
			this.startDateTime = DateTime.MinValue; // start trip time
			this.endDateTime = DateTime.MinValue; // stop trip time
			this.maxSpeed = 0;
			this.totalSeconds = 0;
			this.totalFC =0;
			this.totalDistance = 0;
			this.totalMoney = 0;
			this.totalTimeBadConnection = 0;
			this.lostSeconds = 0;
			this.lostFuel = 0; 
			this.losingDistance = 0;
			this.lostMoney = 0;
		}

        public void Load(XmlNode node)
		{
			// Times are stored as tick counts, so they come back exactly. Every attribute must be
			// present, because a missing one leaves the indexer result null and reading its Value
			// throws.
			this.startDateTime = new DateTime(Convert.ToInt64((node.Attributes["startDateTime"]).Value));
			this.endDateTime = new DateTime(Convert.ToInt64((node.Attributes["endDateTime"]).Value));
			this.totalSeconds = StrUtils.String2Double((node.Attributes["totalSeconds"]).Value);
			this.totalFC = StrUtils.String2Double((node.Attributes["totalFC"]).Value);
			this.totalDistance = StrUtils.String2Double((node.Attributes["totalDistance"]).Value);
			this.totalMoney = StrUtils.String2Double((node.Attributes["totalMoney"]).Value);
			this.totalTimeBadConnection = StrUtils.String2Double((node.Attributes["totalTimeBadConnection"]).Value);
			this.maxSpeed = StrUtils.String2Double((node.Attributes["maxSpeed"]).Value);
			this.losingDistance = StrUtils.String2Double((node.Attributes["losingDistance"]).Value);
			this.lostSeconds = StrUtils.String2Double((node.Attributes["lostSeconds"]).Value);
			this.lostFuel = StrUtils.String2Double((node.Attributes["lostFuel"]).Value);
			this.lostMoney = StrUtils.String2Double((node.Attributes["lostMoney"]).Value);
		}

		public void Save(XmlWriter writerXML)
		{
			writerXML.WriteStartElement("MonitoringInfo");
			// The attribute names written here must stay identical to those read in Load.
			writerXML.WriteAttributeString("startDateTime", this.startDateTime.Ticks.ToString());
			writerXML.WriteAttributeString("endDateTime", this.endDateTime.Ticks.ToString());
			writerXML.WriteAttributeString("totalSeconds", this.totalSeconds.ToString());
			writerXML.WriteAttributeString("totalFC", this.totalFC.ToString());
			writerXML.WriteAttributeString("totalDistance", this.totalDistance.ToString());
			writerXML.WriteAttributeString("totalMoney", this.totalMoney.ToString());
			writerXML.WriteAttributeString("totalTimeBadConnection", this.totalTimeBadConnection.ToString());
			writerXML.WriteAttributeString("maxSpeed", this.maxSpeed.ToString());
			writerXML.WriteAttributeString("losingDistance", this.losingDistance.ToString());
			writerXML.WriteAttributeString("lostSeconds", this.lostSeconds.ToString());
			writerXML.WriteAttributeString("lostFuel", this.lostFuel.ToString());
			writerXML.WriteAttributeString("lostMoney", this.lostMoney.ToString());
			writerXML.WriteEndElement();
		}

		// re-calculate total money ans FC (if FC calibration is changed)
		public void ApplyNewFCCalibration(double oldCaligrationValue)
		{
			// The ratio of the new calibration to the old one scales fuel and money linearly. For
			// example, an old value of 1.0 and a new one of 1.1 turn 10 L into 11 L. The old value
			// must be nonzero.
			double k = AppProperties.FuelConsCalibrationVal/oldCaligrationValue;
			this.totalFC *= k;
			this.totalMoney *= k;
			this.lostFuel *= k;
			this.lostMoney *= k;
		}
		
		// re-calculate total distance and max speed (if speed calibration is changed)
		public void ApplyNewSpeedCalibration(double oldCaligrationValue)
		{
			// Time is not rescaled, so the average speed derived from distance follows the new
			// calibration automatically.
			double k = AppProperties.SpeedCalibrationValue/oldCaligrationValue;
			this.totalDistance *= k;
			this.losingDistance *= k;
			this.maxSpeed *= k;
		}

		public void AdsorbFrom(MonitoringInfo mi)
		{
			// The start is copied only into an empty object, so merged trips should be absorbed
			// starting with the earliest.
			if(this.startDateTime == DateTime.MinValue)
			{
				this.startDateTime = new DateTime(mi.startDateTime.Ticks);
			}
			
			// The end time and the maximum speed keep the larger value. Every other total is
			// simply summed.
			if(this.endDateTime.Ticks < mi.endDateTime.Ticks)
			{
				this.endDateTime = new DateTime(mi.endDateTime.Ticks);
			}
			if(this.maxSpeed < mi.maxSpeed)
			{
				this.maxSpeed = mi.maxSpeed;
			}
			this.totalSeconds += mi.totalSeconds;
			this.totalFC += mi.totalFC;
			this.totalDistance += mi.totalDistance;
			this.totalMoney += mi.totalMoney;
			this.totalTimeBadConnection  += mi.totalTimeBadConnection;
			this.lostSeconds += mi.lostSeconds;
			this.lostFuel += mi.lostFuel; 
			this.losingDistance += mi.losingDistance;
			this.lostMoney += mi.lostMoney;
		}

		public string GetRTFReport(string title)
		{
			// RTF control words turn underline, bold and colour index 10 on around the title, then
			// switch them off again. Text pieces are escaped through String2RTF, while the control
			// words are added raw.
			string report = "\\ul\\b\\cf10" + StrUtils.String2RTF(title) + "\\cf0\\b0\\ul0\\par ";
			report += StrUtils.String2RTF(TxtLib.word_From__time + " " + 
				this.startDateTime.ToString("dd MMMM, HH:mm:ss") + "\n" +
				TxtLib.word_ToIncluding + " " + 
				this.endDateTime.ToString("dd MMMM, HH:mm:ss") + "\n" +
				TxtLib.reportItem_TripTimeTotal + ": " + 
				StrUtils.Seconds2TimeSpanStr((long)this.totalSeconds) + "\n" +
				TxtLib.reportItem_DistanceWent + ": " + 
				this.GetDistanceStr() + " " + TxtLib.mUnit_Kilometers) + 
				"\\par \\par ";

			report += "\\b" + StrUtils.String2RTF(TxtLib.reportGroup_FuelConsumption + "\n") + "\\b0" +
				StrUtils.String2RTF(TxtLib.word_AverageFuelCons + ": " + 
				this.GetAverageFuelConsStr() + " " + TxtLib.mUnit_LitresPer100Kilometers + "\n" +
				TxtLib.word_Total + ": " + this.GetFuelConsumedStr() + " " + TxtLib.mUnit_Litres + "\n" + 
				TxtLib.reportItem_FuelPrice + ": " + AppProperties.FuelPrice.ToString("F2") + 
				" " + TxtLib.mUnit_Money + "\n" + 
				TxtLib.reportItem_TotalMoney + ": " + this.totalMoney.ToString("F2") + " " + TxtLib.mUnit_Money)
				+ "\\par \\par ";
			
			report += "\\b" + StrUtils.String2RTF(TxtLib.reportGroup_Speed + "\n") + "\\b0" +
				StrUtils.String2RTF(TxtLib.word_AverageSpeed + ": " + 
				this.GetAverageSpeedStr() + " " + TxtLib.mUnit_KilometersPerHour + "\n" +
				TxtLib.word_Maximal__she + ": " + this.maxSpeed.ToString("F0") + " " + TxtLib.mUnit_KilometersPerHour) + 
				"\\par \\par ";

			report += "\\b" + StrUtils.String2RTF(TxtLib.reportGroup_Loses + "\n") + "\\b0" +
				StrUtils.String2RTF(TxtLib.reportItem_LostTime + ": " + 
				StrUtils.Seconds2TimeSpanStr((long)Math.Round(this.lostSeconds)) + "\n" +
				TxtLib.reportItem_LostFuel + ": " + 
				StrUtils.GetFuelAmountStr(this.lostFuel) + " " + TxtLib.mUnit_Litres + "\n" +
				TxtLib.reportItem_LostMoney + ": " + this.lostMoney.ToString("F2") + " " + TxtLib.mUnit_Money) + 
				"\\par \\par ";

			report += StrUtils.String2RTF(TxtLib.reportItem_NoECUConnectionTime + ": " + StrUtils.Seconds2TimeSpanStr((long)this.totalTimeBadConnection)) +
				"\\par ";

			return report;
		}


		
		public string GetDistanceStr()
		{
			return StrUtils.GetDistanceStr(this.totalDistance);
		}
		
		public string GetFuelConsumedStr()
		{
			return StrUtils.GetFuelAmountStr(this.totalFC);
		}

		public string GetAverageFuelConsStr()
		{
			// A distance of zero gives "-" instead of dividing by zero.
			if(this.totalDistance == 0) return "-";
			// Litres per 100 km; for example, 6 L over 80 km gives 6/80*100 = 7.5.
			return (this.totalFC/this.totalDistance*100.0).ToString("F1");
		}

		public double GetAverageSpeed()
		{
			// Time without a valid ECU connection is excluded from the divisor. For example, 3600
			// s total with 600 s bad and 50 km travelled gives 50/3000*3600 = 60 km/h.
			double dt = this.totalSeconds - this.totalTimeBadConnection;
			if(dt>0) 
				return this.totalDistance/dt*3600.0;
			// NaN signals that no connected time is available; GetAverageSpeedStr turns it into
			// "-".
			return double.NaN;
		}

		public string GetAverageSpeedStr()
		{
			double sp = this.GetAverageSpeed();
			if(!double.IsNaN(sp))
				return sp.ToString("F0");
			else return "-";
		}
	}
}
