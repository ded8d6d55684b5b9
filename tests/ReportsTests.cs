/*
 * Builds trips from a demo fuel-consumption object, saves them through TripsMan, and checks the
 * reports list and a single-trip report. Each test first deletes every saved trip so the list
 * holds only what it writes. The second test writes an unreadable trip file and checks that its
 * row is still listed. It also checks that a window state saved while minimized reopens as Normal.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarroTo.Controls;
using GarroTo.Tools;
using QualaTia.InfoProviders;
using QualaTia.ScanProc;
using Xunit;
using static QualaTia.Tests.DemoHost;

namespace QualaTia.Tests
{
	public class ReportsTests
	{
		/// <summary>
		/// One measured part: for example, 30 minutes gives an end 30 minutes after start and
		/// totalSeconds 1800.
		/// </summary>
		static MonitoringInfo Part(DateTime start, int minutes, double km)
		{
			MonitoringInfo mi = new MonitoringInfo();
			mi.startDateTime = start;
			mi.endDateTime = start.AddMinutes(minutes);
			mi.totalSeconds = minutes * 60;
			mi.totalDistance = km;
			return mi;
		}

		static string Km(double km)
		{
			// Formats a distance the way the forms do, with the kilometre unit appended.
			return StrUtils.GetDistanceStr(km) + " " + TxtLib.mUnit_Kilometers;
		}

		[Fact]
		public void SavedTrips_ListedNewestFirst_ReportShowsPartsWithTheirEvents_TripsDeleted()
		{
			foreach (TripsListItem t in TripsMan.GetTripsList())
				TripsMan.DelTrip(t.name);

			// the trip computer's objects, joined as FormTripComp joins them
			FuelCons fc = new QualaTia.ScanProc.DEMO.FuelCons();
			TheTrip trip = new TheTrip(fc);
			TripEvents events = new TripEvents();
			DateTime d = new DateTime(2024, 5, 1, 10, 0, 0);
			fc.miHistory.Clear();
			fc.miHistory.Add(Part(d, 30, 20));
			fc.miHistory.Add(Part(d.AddHours(2), 40, 28));
			events.Add(d.AddMinutes(5), EventType.Warning, "Первая часть");
			events.Add(d.AddHours(2).AddMinutes(5), EventType.Error, "Вторая часть");

			TripInfo older = new TripInfo(trip, events, fc);
			// The older trip keeps only the first part (20 km) and its start moves three days back
			// so it sorts last.
			older.Info.RemoveAt(1);
			older.Info[0].startDateTime = d.AddDays(-3);
			Assert.True(TripsMan.SaveFinishedTrip(older));
			TripInfo newer = new TripInfo(trip, events, fc);
			// The newer trip keeps both parts, 20 + 28 = 48 km.
			newer.Props = new TripProps("Дача", 50, d);
			newer.UserComment = "Пробки\nна въезде";
			Assert.True(TripsMan.SaveFinishedTrip(newer));
			// The current trip is saved as well and is listed first under its own caption.
			Assert.True(TripsMan.SaveCurrentTrip(trip, events, fc));

			TripsList trips = TripsMan.GetTripsList();
			using (FormReportsList list = new FormReportsList())
			{
				ListView lv = (ListView)Field(list, "lvTrips");
				// Expected rows: the current trip, then the newer trip by its start, then the
				// older one three days earlier.
				Assert.Equal(new[] { TxtLib.word_CurrentOrLastTrip, d.ToString(), d.AddDays(-3).ToString() },
					new[] { lv.Items[0].Text, lv.Items[1].Text, lv.Items[2].Text });
				// The comment's newline is shown as a space in the list.
				Assert.Equal(new[] { Km(48), "Дача", "Пробки на въезде" },
					new[] { lv.Items[1].SubItems[1].Text, lv.Items[1].SubItems[2].Text, lv.Items[1].SubItems[3].Text });
			}

			// Index 1 is the newer, 48 km trip.
			using (FormReport report = new FormReport(TripsMan.LoadTrip(trips[1].name)))
			{
				Label distance = (Label)Field(report, "labelTotalDistance");
				ReportFrame log = (ReportFrame)Field(report, "LogFrame");
				Assert.EndsWith(Km(48), distance.Text);
				Assert.Equal("Пробки\nна въезде", ((ReportItem)Field(report, "reportItem_Comment")).Text);
				Assert.Equal(new[] { Icons.IconType.Warning, Icons.IconType.Error }, new[] { log.Records[0].icon, log.Records[1].icon });

				// the parts are offered newest first
				MenuItem parts = (MenuItem)Field(report, "menuItem_TrimReports");
				Assert.Equal(2, parts.MenuItems.Count);
				// The parts are offered newest first, so index 1 is the earlier 20 km part, and
				// only its warning event remains in the log.
				parts.MenuItems[1].PerformClick();
				Assert.EndsWith(Km(20), distance.Text);
				Assert.Equal("Первая часть", Assert.Single(log.Records).text);
			}

			Assert.True(TripsMan.DelTrip(trips[1].name));
			// Deleting the newer trip leaves the current and older entries.
			Assert.Equal(2, TripsMan.GetTripsList().Count);
			foreach (TripsListItem t in TripsMan.GetTripsList())
				Assert.True(TripsMan.DelTrip(t.name));
			Assert.Empty(TripsMan.GetTripsList());
		}

		[Fact]
		public void ReportsList_KeepsAnUnreadableTripsRow_AndReopensNormalAfterClosedMinimized()
		{
			foreach (TripsListItem t in TripsMan.GetTripsList())
				TripsMan.DelTrip(t.name);
			// A trip file named like a real one whose content is an unclosed XML element.
			File.WriteAllText(AppProperties.GetPropsFilePath("TripInfo.636000000000000000"), "<TripInfo>");
			try
			{
				using (FormReportsList list = new FormReportsList())
				{
					Assert.Single(((ListView)Field(list, "lvTrips")).Items);
					list.WindowState = FormWindowState.Minimized;
					// SaveFormProps is invoked by reflection while the window is minimized; the
					// next form's LoadFormProps must restore Normal.
					typeof(UniForm).GetMethod("SaveFormProps", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, null);
				}
				using (FormReportsList list = new FormReportsList())
				{
					typeof(UniForm).GetMethod("LoadFormProps", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, null);
					Assert.Equal(FormWindowState.Normal, list.WindowState);
				}
			}
			finally
			{
				// Deleted by name in finally so the broken file is removed even when an assertion
				// fails.
				TripsMan.DelTrip("636000000000000000");
			}
		}
	}
}
