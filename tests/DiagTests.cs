/*
 * Drives FormDiag against the DEMO adapter that DemoHost connects, calling UpdateVisbleStuff in a
 * polling loop in place of TaskMan's timer. One test moves a parameter into the checked group by
 * key and finds the choice kept by the next FormDiag, then reads the demo's error codes. The other
 * asks for details on a row left from before an error reset and expects the list to empty. Each
 * test closes through the form's Closing handler and requires the scan thread to have ended.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QualaTia.ScanProc;
using Xunit;
using static QualaTia.Tests.DemoHost;

namespace QualaTia.Tests
{
	public class DiagTests
	{
		// TaskMan's timer calls UpdateVisbleStuff while the mode is open
		static bool Tick(FormDiag diag, Func<bool> done)
		{
			// Each poll runs one tick and then the check. WaitFor gives up after 15 s, and the
			// caller asserts its result.
			return DemoHost.WaitFor(() => { diag.UpdateVisbleStuff(); return done(); }, 15000);
		}

		static void Close(FormDiag diag)
		{
			Call(diag, "FormDiag_Closing", diag, new CancelEventArgs());
			// The scan thread is read from diagScan's private scanTread field.
			Assert.False(((Thread)Field(Field(diag, "diagScan"), "scanTread")).IsAlive);
		}

		[Fact]
		public void Diag_KeyChoosesAParam_NextOpeningKeepsTheChoice_ErrorsListShowsDemoCodes()
		{
			DemoHost.Connect();
			// start from the default choice: no forms' data kept by an earlier run
			typeof(UniForm).GetField("rootXmlDocument", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			// Both the static cached document and the file are cleared, since either one could
			// still supply a kept choice.
			System.IO.File.Delete(AppProperties.GetPropsFilePath("FormsData"));
			ListView list;
			using (FormDiag diag = new FormDiag())
			{
				list = diag.listView_Params;
				// Waiting for 18 rows and a value in the third row means the scan has delivered
				// data.
				Assert.True(Tick(diag, () => list.Items.Count == 18 && list.Items[2].SubItems[1].Text != ""));
				// The default choice checks 5 parameters.
				Assert.Equal(5, list.CheckedIndices.Count);

				// '.' on the last parameter checks it and moves it under the checked ones
				Assert.NotEqual(IntPtr.Zero, list.Handle); // a list with no window keeps no selection
				list.Items[17].Selected = true;
				// OnKeyPress is protected on Control, so it is invoked by reflection as if '.'
				// were typed. The last row, once checked, moves to index 5, right after the 5 rows
				// already checked.
				typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyPressEventArgs('.') });
				Assert.StartsWith("Бортовое напряжение", list.Items[5].Text);
				Assert.True(list.Items[5].Checked);
				Close(diag);
			}

			using (FormDiag diag = new FormDiag())
			{
				list = diag.listView_Params;
				// The second form waits for the moved parameter's value in row 5, where the kept
				// choice puts it, with 6 rows checked.
				Assert.True(Tick(diag, () => list.Items.Count == 18 && list.Items[5].SubItems[1].Text == "14.1"));
				Assert.Equal(6, list.CheckedIndices.Count);

				((MenuItem)Field(diag, "menuItem_Errors")).PerformClick();
				ListView errors = diag.listView_Errors;
				Assert.True(Tick(diag, () => errors.Items.Count == 2));
				Assert.Equal("P0480", errors.Items[0].SubItems[1].Text);
				Assert.StartsWith("Цепь управления реле вентилятора 1", errors.Items[0].SubItems[3].Text);
				Assert.Equal("P0327", errors.Items[1].SubItems[1].Text);
				Assert.StartsWith("Низкий уровень выходного сигнала с датчика детонации", errors.Items[1].SubItems[3].Text);
				Close(diag);
			}
		}

		[Fact]
		public void ErrorDetails_RightAfterAReset_TheStaleRowOpensNothing()
		{
			DemoHost.Connect();
			// The finally block sets this type's static ErrorsCount field to 1 whatever the
			// outcome of the test.
			Type engine = typeof(QualaTia.ScanProc.DEMO.Errors).Assembly.GetType("QualaTia.ScanProc.DEMO.VirtEngine");
			FormDiag diag = new FormDiag();
			try
			{
				Errors proc = (Errors)Field(diag, "scanProcErrors");
				((MenuItem)Field(diag, "menuItem_Errors")).PerformClick();
				ListView errors = diag.listView_Errors;
				Assert.True(Tick(diag, () => errors.Items.Count == 2));

				proc.ResetErrors();
				// The wait runs under ScanDataLocker until the clear has finished and the count is
				// 0, so the two rows shown are now stale.
				Assert.True(DemoHost.WaitFor(() => { lock (proc.ScanDataLocker) return proc.errorsClearFinished && proc.errorsCount == 0; }, 10000));
				Assert.NotEqual(IntPtr.Zero, errors.Handle);
				// Selecting a row needs the window handle checked on the line above. Row 1 no
				// longer exists in the processor's data.
				errors.Items[1].Selected = true;
				Call(diag, "menuItem_ErrorDetails_Click", diag, EventArgs.Empty);

				// Further ticks must empty the list.
				Assert.True(Tick(diag, () => errors.Items.Count == 0));
				Close(diag);
			}
			finally
			{
				// The form is disposed here even when an assert throws before Close runs.
				diag.Dispose();
				engine.GetField("ErrorsCount").SetValue(null, 1);
			}
		}
	}
}
