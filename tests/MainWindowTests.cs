/*
 * Drives the main window through a real message loop. Each test saves demo settings, then
 * RunMainWindow starts the window with Application.Run and polls a step callback on a 100 ms timer
 * until the step reports it is done. Steps wait until the adapter is connected and only the main
 * form is open. They then check the status text, the mode buttons, disconnecting, exiting or
 * autostart, and end the loop through the exit menu item. The settings, help, vendor and About
 * tests build their forms directly and check stored values or the URL a menu click opens.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using GarroTo.Controls;
using Xunit;
using static QualaTia.Tests.DemoHost;

namespace QualaTia.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Raises the named menu item's Click so its handler runs as it would from the menu; Field
		/// must return a MenuItem or the cast throws.
		/// </summary>
		static void Click(object form, string menuItem)
		{
			((MenuItem)Field(form, menuItem)).PerformClick();
		}

		/// <summary>
		/// Save runs after the three assignments so the stored settings hold all of them before a
		/// window is created.
		/// </summary>
		static void SaveDemoSettings(int autoStartTask)
		{
			AppProperties.AdapterSerialNo = "DEMO-DEMO-DEMO-DEMO";
			AppProperties.COMPortNo = 3;
			AppProperties.AutoStartTask = autoStartTask;
			AppProperties.Save();
		}

		/// <summary>
		/// Runs the main window as Program.Main does and calls the step on every tick of a timer
		/// until it returns true; a step that ends the run must exit the program.
		/// </summary>
		static void RunMainWindow(Func<FormTheMain, bool> step)
		{
			FormTheMain main = new FormTheMain();
			Timer poll = new Timer();
			poll.Interval = 100;
			int ticks = 0;
			Exception failure = null;
			// A step that throws inside the tick would otherwise surface inside Application.Run
			// rather than in the test. The exception is therefore stored, the loop ended, and the
			// exception rethrown once Run returns.
			poll.Tick += delegate
			{
				try
				{
					// 300 ticks of 100 ms give the window about 30 seconds to reach the state the
					// step waits for.
					if (++ticks > 300)
						throw new TimeoutException("the main window did not get there");
					// Stopping the timer keeps a finished step from running again while the exit
					// click winds the loop down.
					if (step(main))
						poll.Stop();
				}
				catch (Exception x)
				{
					poll.Stop();
					failure = x;
					Application.Exit();
				}
			};
			poll.Start();
			// The timer was started first, but its ticks only fire once this call pumps messages;
			// the call returns when the loop ends.
			Application.Run(main);
			if (failure != null)
				throw failure;
		}

		static bool Connected(FormTheMain main)
		{
			// Any second open form gives a count of 2, which keeps the step waiting.
			return main.AdapterConnected && Application.OpenForms.Count == 1;
		}

		[Fact]
		public void Start_ConnectsByItselfAndEnablesTheModes()
		{
			SaveDemoSettings(AppProperties.AUTOSTART_NOTHING);
			RunMainWindow(main =>
			{
				if (!Connected(main))
					return false;
				// The status timer's handler is called once directly so the label is refreshed
				// without waiting for that timer.
				Call(main, "OnTimerStatus", null, EventArgs.Empty);
				Assert.Equal(TxtLib.statusConnected, ((ThumbColored)Field(main, "control_StatusStr")).Text);
				foreach (string button in new[] { "iconTripComp", "iconWarmup", "iconDiag" })
					Assert.True(((Control)Field(main, button)).Enabled, button);
				Click(main, "menuItmExit");
				return true;
			});
		}

		[Fact]
		public void Disconnect_ClosesThePortAndDisablesTheModes()
		{
			SaveDemoSettings(AppProperties.AUTOSTART_NOTHING);
			RunMainWindow(main =>
			{
				if (!Connected(main))
					return false;
				Click(main, "menuItem_Disconnect");
				Call(main, "OnTimerStatus", null, EventArgs.Empty);
				// After disconnecting, the gateway's static port is expected to be cleared and the
				// mode icons disabled.
				Assert.Null(ECUDataGateway.thePort);
				Assert.False(main.AdapterConnected);
				Assert.Equal(TxtLib.statusDisconnected, ((ThumbColored)Field(main, "control_StatusStr")).Text);
				Assert.False(((Control)Field(main, "iconDiag")).Enabled);
				Click(main, "menuItmExit");
				return true;
			});
		}

		[Fact]
		public void Exit_EndsTheMainWindow()
		{
			SaveDemoSettings(AppProperties.AUTOSTART_NOTHING);
			FormTheMain closed = null;
			RunMainWindow(main =>
			{
				if (!Connected(main))
					return false;
				closed = main;
				Click(main, "menuItmExit");
				return true;
			});
			// The form captured in the step is checked after the loop ends; either disposed or
			// hidden passes.
			Assert.True(closed.IsDisposed || !closed.Visible);
		}

		[Fact]
		public void Autostart_StartsTheChosenTaskAfterTheFirstConnect()
		{
			SaveDemoSettings(AppProperties.AUTOSTART_DIAGNOSTIC);
			bool started = false;
			RunMainWindow(main =>
			{
				// The diagnostic form is closed on the tick where it is found, and false keeps
				// polling. Exit is clicked only after a later tick sees it gone and the connection
				// ready.
				foreach (Form f in Application.OpenForms)
					if (f is FormDiag)
					{
						started = true;
						f.Close();
						return false;
					}
				if (!started || !Connected(main))
					return false;
				Click(main, "menuItmExit");
				return true;
			});
			Assert.True(started);
		}

		[Fact]
		public void Properties_OkSavesTheSettingsThatTheNextStartReads()
		{
			DemoHost.Connect();
			// The port opened by Connect is closed again before the properties form is built.
			ECUDataGateway.ClosePort();
			SaveDemoSettings(AppProperties.AUTOSTART_NOTHING);
			using (FormProperties props = new FormProperties(null))
			{
				((ComboBox)Field(props, "comboBox_PortIndex")).SelectedIndex = 7;
				((ComboBox)Field(props, "combo_Autorun")).SelectedIndex = AppProperties.AUTOSTART_TRIPCOMP;
				((TextBox)Field(props, "textBox_SpeedCalibrationValue")).Text = "1,25";
				// The form's OnClose handler is called directly with a fresh CancelEventArgs, in
				// place of a real close, to store the chosen values.
				Call(props, "OnClose", props, new CancelEventArgs());
			}
			// The in-memory values are overwritten so the assertions can only pass if Load reads
			// them back from the saved settings.
			AppProperties.COMPortNo = -1;
			AppProperties.AutoStartTask = AppProperties.AUTOSTART_NOTHING;
			AppProperties.SpeedCalibrationValue = 1;

			Assert.True(AppProperties.Load());
			Assert.Equal("DEMO-DEMO-DEMO-DEMO", AppProperties.AdapterSerialNo);
			Assert.Equal(7, AppProperties.COMPortNo);
			Assert.Equal(AppProperties.AUTOSTART_TRIPCOMP, AppProperties.AutoStartTask);
			Assert.Equal(1.25, AppProperties.SpeedCalibrationValue);
		}

		[Fact]
		public void Properties_DemoEditionAcceptsOnlyTheDemoSerialNumber()
		{
			DemoHost.Connect();
			// Only the exact demo serial passes; a different first group or a colon-separated form
			// is refused.
			Assert.True(AppProperties.IsSerialNumberValid("DEMO-DEMO-DEMO-DEMO"));
			Assert.False(AppProperties.IsSerialNumberValid("ABCD-DEMO-DEMO-DEMO"));
			Assert.False(AppProperties.IsSerialNumberValid("00:11:22:33:44:55:6"));
		}

		[Fact]
		public void HelpAndVendorSite_OpenTheirPages()
		{
			DemoHost.Connect();
			using (FormTheMain main = new FormTheMain())
			{
				string help = DemoHost.CaptureOpenedUrl(() => Click(main, "menuItem_Help"));
				string dir = AppProperties.GetAppFolder();
				Assert.Equal("file://" + dir + "\\Help.htm?Main_Contents", help);
				Assert.Contains("id=\"Main_Contents\"", File.ReadAllText(Path.Combine(dir, "Help.htm")));
				Assert.Equal("http://www.vendor-site.example/", DemoHost.CaptureOpenedUrl(() => Click(main, "menu_ItmQualaTiaRu")));
				// taskMan is static, so its starter timer is switched off before the window is
				// disposed.
				FormTheMain.taskMan.timerStarter.Enabled = false;
			}
		}

		[Fact]
		public void About_ShowsVersionEditionAdapterAndOpensItsLinks()
		{
			DemoHost.Connect();
			using (FormAbout about = new FormAbout())
			{
				string program = ((Label)Field(about, "labelProgramInfo")).Text;
				Assert.Contains(VersionInfo.strVersion, program);
				Assert.Contains("Демо-версия", program);
				// The adapter label puts type and firmware on separate lines.
				Assert.Equal("Тип: 01.01\nПрошивка: 01", ((Label)Field(about, "labelAdapterInfo")).Text);
				Assert.Contains("тип 01.01, прошивка 01", ((Label)Field(about, "labelCompatibleAdapters")).Text);

				Assert.Equal("http://www.engine-tool.example/", DemoHost.CaptureOpenedUrl(() => Click(about, "menuItemProgramSite")));
				Assert.Equal("http://www.vendor-lab.example/products/autoserv/", DemoHost.CaptureOpenedUrl(() => Click(about, "menuItemDeveloperSite")));
			}
		}
	}
}
