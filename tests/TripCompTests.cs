/*
 * Drives FormTripComp on the demo connection by calling its private handlers through the Call,
 * Field and SetField helpers, with Pump standing in for the form's timers. The first test runs,
 * pauses and resumes a trip, edits cells and an alarm limit, and sets trip properties and fuel
 * prices. It then closes the form and opens a new one to check that these settings and the
 * distance come back. The other tests cover the alarm starting the messager, calibration rescaling
 * stored measurements, and projections for a short trip. CleanTripFiles removes saved cell, trip
 * and trip-info files so each form starts without them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QualaTia.InfoCells;
using QualaTia.InfoProviders;
using QualaTia.ScanProc;
using Xunit;
using static QualaTia.Tests.DemoHost;

namespace QualaTia.Tests
{
	public class TripCompTests
	{
		/// <summary>
		/// Cells are returned in the order the form's collection holds them, which the reopen check
		/// compares against.
		/// </summary>
		static InfoCell[] Cells(FormTripComp f) { return ((IEnumerable)Field(f, "CELLS__InfoCells")).Cast<InfoCell>().ToArray(); }
		static InfoCell Cell(FormTripComp f, string id) { return Cells(f).First(c => c.Info.ID == id); }
		/// <summary>The menu item that puts the trip's item of this field into a cell</summary>
		static object MenuFor(FormTripComp f, string table, string tripField)
		{
			// Finds the InfoItem object held in the trip provider's field, then the table key
			// whose value is that same object; == here compares references. Null means no entry.
			object ii = Field(Field(f, "tripPrv"), tripField);
			foreach (DictionaryEntry e in (Hashtable)Field(f, table))
				if (e.Value == ii)
					return e.Key;
			return null;
		}

		/// <summary>Does what the mode's timers do until the condition holds</summary>
		static bool Pump(FormTripComp f, Func<bool> condition)
		{
			// Each poll refreshes the display and runs one measurement tick, for up to 60 seconds.
			return DemoHost.WaitFor(() => { f.UpdateVisbleStuff(); Call(f, "tmMesurCycle_Tick", null, EventArgs.Empty); return condition(); }, 60000);
		}

		static void Close(FormTripComp f)
		{
			// The closing handler runs before Dispose, as a real close would; the reopened form in
			// the first test relies on what it saves.
			Call(f, "FormTripComp_Closing", null, new CancelEventArgs());
			f.Dispose();
		}

		static void CleanTripFiles()
		{
			// TripInfo.* matches every saved trip file.
			foreach (string p in new string[] { "CellsProps.xml", "TripsProps.xml", "TripInfo.*" })
				foreach (string file in Directory.GetFiles(AppProperties.GetPropsFilesDir(), p))
					File.Delete(file);
		}

		[Fact]
		public void TripComputer_RunsOnDemo_AndKeepsCellsAlarmsAndTrip()
		{
			DemoHost.Connect();
			CleanTripFiles();
			// Alarms are off here; the alarm test switches to DiagOnly.
			AppProperties.TripCompAlarmOnParams = FormTripComp.AlarmOnParams.None;
			FormTripComp f = new FormTripComp();
			TripEvents events = (TripEvents)Field(f, "tripEvents");
			FuelCons fcon = (FuelCons)Field(f, "fcon");
			double distance;
			try
			{
				Call(f, "bttnRun_Click", null, EventArgs.Empty);
				// Waits until distance has grown, coolant shows a value and an error-detected
				// warning is logged.
				Assert.True(Pump(f, () => fcon.miStartStopSum.totalDistance > 0 && (string)Cell(f, "CoolantTemp").Info != "-"
					&& events.Any(e => e.type == EventType.Warning && e.text.Contains("«" + TxtLib.titleInfoItem_Errors_ErrorDetected + "»"))));
				Assert.Equal(TxtLib.word_yes, (string)Cell(f, "ECUOnline").Info);
				foreach (string id in new string[] { "TimeWent", "Speed", "DistanceWent", "FuelConsumed" })
					Assert.NotEqual("-", (string)Cell(f, id).Info);

				// The run button toggles: this click pauses and the next one resumes.
				Call(f, "bttnRun_Click", null, EventArgs.Empty);
				f.UpdateVisbleStuff();
				Assert.True(fcon.IsStopedOrPaused());
				Assert.Equal(TxtLib.tripEvent_Paused, events.Last().text);
				Call(f, "bttnRun_Click", null, EventArgs.Empty);
				Assert.False(fcon.IsStopedOrPaused());

				// add, replace, delete cells; an alarm limit set in its dialog reaches the events log
				Call(f, "miAdd_DropDownItemClick", MenuFor(f, "BIND__newInfoItemId2InfoItem", "iiMaxSpeed"), EventArgs.Empty);
				SetField(f, "cellOn_cmsCell", Cell(f, "AvgFuelPerDist"));
				Call(f, "miReplace_DropDownItemClick", MenuFor(f, "BIND__editInfoItemId2InfoItem", "iiMoneyRequiredTotal"), EventArgs.Empty);
				SetField(f, "cellOn_cmsCell", Cell(f, "LostMoney"));
				Call(f, "miDel_Click", null, EventArgs.Empty);
				// A 1.5 upper limit on MaxSpeed; the Pump below waits for an event naming that
				// item.
				using (FormCellMinMaxProps d = new FormCellMinMaxProps(Cell(f, "MaxSpeed")))
				{
					((CheckBox)Field(d, "checkBox_Max")).Checked = true;
					((TextBox)Field(d, "textBox_Max")).Text = "1,5";
					Call(d, "okButton_Click", null, EventArgs.Empty);
				}
				// Stores the cell layout now, so the reopened form reads the edits.
				Call(f, "CELLS_Save");
				Assert.True(Pump(f, () => events.Any(e => e.text.Contains("«" + TxtLib.titleInfoItem_TheTrip_MaxSpeed + "»"))));

				// trip title and distance, a comment, a fuel price entered and one chosen from the history
				using (FormTripProperties tp = new FormTripProperties((TheTrip)Field(f, "tripPrv")))
				{
					((ComboBox)Field(tp, "comboBox_Title")).Text = "Дача";
					((TextBox)Field(tp, "textBox_Distance")).Text = "50";
					Call(tp, "Event_FormClosing", null, new CancelEventArgs());
				}
				SetField(Field(f, "tripPrv"), "CurrentTripComment", "Комментарий");
				AppProperties.FuelPriceHistory.Clear();
				// Two prices entered with the dialog leave the history as 45.5 and 47.
				foreach (string price in new string[] { "45,5", "47" })
					using (FormNewFuelPrice p = new FormNewFuelPrice())
					{
						((TextBox)Field(p, "textBox_Price")).Text = price;
						Call(p, "okButton_Click", null, EventArgs.Empty);
					}
				// The popup handler builds the fuel-price submenu; its item at index 1 must set
				// the price to 45.5 without changing the history.
				Call(f, "menuItem_Menu_Popup", null, EventArgs.Empty);
				((MenuItem)Field(f, "miFuelPrice")).MenuItems[1].PerformClick();
				Assert.Equal(45.5, AppProperties.FuelPrice);
				Assert.Equal(new double[] { 45.5, 47 }, AppProperties.FuelPriceHistory.ToArray());

				Assert.EndsWith("Help.htm?TripComp", DemoHost.CaptureOpenedUrl(() => Call(f, "miInfo_Click", null, EventArgs.Empty)));
			}
			finally
			{
				Close(f);
			}
			// Taken after closing, to compare with the reloaded form to six decimals.
			distance = fcon.miStartStopSum.totalDistance;

			f = new FormTripComp();
			try
			{
				// The reopened form must list the cells in this order, including the replacement
				// and the added MaxSpeed.
				Assert.Equal(new string[] { "TimeWent", "Speed", "DistanceWent", "FuelConsumed", "FuelPerDist", "MoneyRequiredTotal", "CoolantTemp", "ErrorDetected", "ECUOnline", "MaxSpeed" },
					Cells(f).Select(c => c.Info.ID).ToArray());
				MaxAlarmController ac = (MaxAlarmController)Cell(f, "MaxSpeed").Info.AC;
				Assert.True(ac.AlarmIfHigher);
				Assert.Equal(1.5, ac.ValidMax);
				TheTrip trip = (TheTrip)Field(f, "tripPrv");
				TripProps props = (TripProps)Field(trip, "CurrentTrip");
				Assert.Equal("Дача", props.Title);
				Assert.Equal(50, props.Distance);
				Assert.Equal("Комментарий", Field(trip, "CurrentTripComment"));
				Assert.Equal(distance, ((FuelCons)Field(f, "fcon")).miStartStopSum.totalDistance, 6);
			}
			finally
			{
				Close(f);
			}
		}

		[Fact]
		public void TripComputerAlarm_StartsMessagerWithTheWarning()
		{
			DemoHost.Connect();
			CleanTripFiles();
			// DiagOnly lets the detected-error parameter raise the alarm that starts the messager.
			AppProperties.TripCompAlarmOnParams = FormTripComp.AlarmOnParams.DiagOnly;
			FormTripComp f = new FormTripComp();
			try
			{
				string cmd = DemoHost.RecordMessagerCommandLine(recorded =>
				{
					Call(f, "bttnRun_Click", null, EventArgs.Empty);
					// The recording flag itself serves as the Pump condition.
					Assert.True(Pump(f, recorded));
				});
				Match m = Regex.Match(cmd, DemoHost.MessagerPattern);
				Assert.True(m.Success);
				Assert.Equal(TxtLib.capWarning, m.Groups[2].Value.Trim());
				// The message starts with the value-of-parameter word, the item title in «», a
				// newline and the yes word.
				Assert.StartsWith(TxtLib.word_ValueOfParam + " «" + TxtLib.titleInfoItem_Errors_ErrorDetected + "»:\n" + TxtLib.word_yes, m.Groups[3].Value);
				Assert.Equal("Warning", m.Groups[4].Value);
			}
			finally
			{
				Close(f);
			}
		}

		[Fact]
		public void Calibrations_RescaleEveryMeasurementOnce()
		{
			FuelCons fcon = new QualaTia.ScanProc.DEMO.FuelCons();
			fcon.miCurrent.totalDistance = 10;
			fcon.miCurrent.maxSpeed = 60;
			fcon.miCurrent.totalFC = 1;
			double speedCal = AppProperties.SpeedCalibrationValue, fcCal = AppProperties.FuelConsCalibrationVal;
			try
			{
				// The apply methods receive the old value while AppProperties already holds the
				// new one, so speed scales ×2 and fuel ×3.
				AppProperties.SpeedCalibrationValue = speedCal * 2;
				fcon.ApplyNewSpeedCalibrationValue(speedCal);
				AppProperties.FuelConsCalibrationVal = fcCal * 3;
				fcon.ApplyNewFCCalibrationValue(fcCal);
			}
			finally
			{
				// Restored in finally so other tests see the original calibrations.
				AppProperties.SpeedCalibrationValue = speedCal;
				AppProperties.FuelConsCalibrationVal = fcCal;
			}
			// Sums are taken over miHistory, so the rescaled values are expected there: 10 → 20 km
			// and 1 → 3 for fuel.
			Assert.Equal(20, fcon.miHistory.Sum(mi => mi.totalDistance), 6);
			Assert.Equal(120, fcon.miCurrent.maxSpeed, 6);
			Assert.Equal(3, fcon.miHistory.Sum(mi => mi.totalFC), 6);
		}

		[Fact]
		public void TripProjections_UndefinedForAShortTripWithNoDistanceCovered()
		{
			FuelCons fcon = new QualaTia.ScanProc.DEMO.FuelCons();
			TheTrip trip = new TheTrip(fcon);
			// Planned distance 0.2 with nothing covered and 10 minutes elapsed.
			SetField(trip, "CurrentTrip", new TripProps("", 0.2, DateTime.Now));
			fcon.miStartStopSum.startDateTime = new DateTime(2024, 5, 1, 10, 0, 0);
			fcon.miStartStopSum.endDateTime = fcon.miStartStopSum.startDateTime.AddMinutes(10);
			// The private Update(bool) is picked by its parameter list and called with true.
			typeof(TheTrip).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null).Invoke(trip, new object[] { true });
			Assert.Equal("10:00", (string)(InfoItem)Field(trip, "iiTimeWent"));
			// With no distance covered the total time stays undefined, while elapsed time shows
			// 10:00.
			Assert.True(((InfoItem)Field(trip, "iiTimeTotal")).Undefined);
		}
	}
}
