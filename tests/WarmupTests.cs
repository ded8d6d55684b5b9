/*
 * Opens FormWarmup on the demo connection and waits for a successful temperature reading. It then
 * pauses the scan chain and feeds temperatures by hand. Checks cover the start and current labels,
 * the progress scale, the speed text, the status colour, the help URL, and the scan thread ending
 * when the form closes.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarroTo.Controls;
using Xunit;
using static QualaTia.Tests.DemoHost;

namespace QualaTia.Tests
{
	public class WarmupTests
	{
		/// <summary>
		/// The value is set under ScanDataLocker, the lock the scan uses; the short sleep separates
		/// successive readings in time.
		/// </summary>
		static void Feed(FormWarmup form, ScanProc.Warmup proc, int temp)
		{
			lock (proc.ScanDataLocker)
				proc.CurrentTempVal = temp;
			form.UpdateVisbleStuff();
			Thread.Sleep(20);
		}

		[Fact]
		public void ReadsTheDemoEngine_ShowsStartCurrentProgressSpeedColour_HelpAndClosingEndsTheScan()
		{
			DemoHost.Connect();
			using (FormWarmup form = new FormWarmup())
			{
				ScanProc.Warmup proc = (ScanProc.Warmup)Field(form, "procWarmup");
				// Waits up to 10 seconds, reading the flag under the same lock.
				Assert.True(DemoHost.WaitFor(() => { lock (proc.ScanDataLocker) return proc.LastTempCalcSuccessed; }, 10000));
				Assert.InRange(proc.CurrentTempVal, 0, 97);

				// The chain's own pause stops the DEMO readings here: the values below stay under 35 °C,
				// so the "engine warm" box never opens
				ScanChain chain = (ScanChain)Field(form, "chainWarmup");
				chain.PauseOn();
				ProgressBar bar = (ProgressBar)Field(form, "progressBar");
				Label speed = (Label)Field(form, "labelWarmupSpeed");
				Feed(form, proc, 10);
				Assert.Equal("Начальная температура: 10 °С", ((Label)Field(form, "labelStartupTemp")).Text);
				Feed(form, proc, 5);
				Assert.Equal(30, bar.Maximum);   // the scale starts from the lowest temperature seen
				string speedBefore = speed.Text;
				Feed(form, proc, 20);
				Assert.Equal("20 °С", ((Label)Field(form, "labelCurrentTemp")).Text);
				// 20 measured from the lowest seen value of 5 gives 15.
				Assert.Equal(15, bar.Value);
				Assert.StartsWith(TxtLib.word_WarmupSpeed + ": ", speed.Text);
				Assert.NotEqual(speedBefore, speed.Text);
				// Expected colour: white mixed toward light yellow at 20 on a 0 to 35 scale.
				Assert.Equal(GraphUtils.GetMixedColor(Color.White, Color.FromArgb(255, 255, 112), 0, 35, 20),
					((Panel)Field(form, "panelStatusBar")).BackColor);

				Assert.Equal("file://" + AppProperties.GetAppFolder() + "\\Help.htm?Warmup",
					DemoHost.CaptureOpenedUrl(() => ((MenuItem)Field(form, "menuItem_MenuInfo")).PerformClick()));

				// The thread is taken before closing so it can be checked afterwards.
				Thread scan = (Thread)Field(chain, "scanTread");
				form.Show();
				form.Close();   // closing the mode ends its scan thread
				Assert.False(scan.IsAlive);
			}
		}
	}
}
