/*
 * Loads a scan processor plugin DLL by reflection and runs one task form at a time on two WinForms
 * timers. Run records the task ID and enables a 200 ms starter timer. On its second tick the
 * starter creates the matching form and passes it to UniForm.ShowDialogOnce, with a 150 ms task
 * timer enabled meanwhile to refresh it. Afterwards the task ID is reset so another Run is
 * accepted, and the main form is told when the task is scheduled, started and finished. The
 * plugin's assembly, namespace and manager type are static and shared by all instances.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using QualaTia.ScanProc;

namespace QualaTia
{
	public class TaskMan
	{
        public const int TASKID_NONE = 0;
		public const int TASKID_CONNECT = 1;
        public const int TASKID_DIAG = 2;
        public const int TASKID_WARMUP = 3;
		public const int TASKID_TRIPCOMP = 4;

		static string sppDLLpath = null;
		static string sppNsName = null;
		static System.Reflection.Assembly sppLibAssembly = null;
		static Type sppLibManType = null;

		int taskID;
		ScanExecutorForm theTask;
		public Timer timerStarter;
		int timerStarterTicks;
		public Timer timerTask;
		public int taskTicksCount = 0;
		bool handlerSemaphore = false;
		int semaphoreCounter = 0;
		FormTheMain f;

        public TaskMan(FormTheMain f)
        {
            this.f = f;
			
			timerStarter = new Timer();
			timerStarter.Interval = 200;
			timerStarter.Tick += new EventHandler(this.timerStarter_Handler);
			
			timerTask = new Timer();
			timerTask.Interval = 150;
			timerTask.Tick += new EventHandler(this.timerTask_Handler);

			// If the plugin cannot be loaded, a warning is shown and Application.Exit is called,
			// but the constructor still returns normally.
			if (!ConnectToScanProccessorsLib())
			{
				TxtLib.ShowWarning(TxtLib.msgApplicationComponentNotFound);
				Application.Exit();
			}
        }

		internal bool ScanProcessorsLibLoaded()
		{
			return (sppLibManType != null);
		}

		internal ScanProcessor GetNewScanProcessor(string ScanProcClassName)
		{
			// Needs the library loaded and a public parameterless constructor; if the type or
			// constructor is missing, t or ci is null and the call throws.
			Type t = sppLibAssembly.GetType(sppNsName + "." + ScanProcClassName);
            ConstructorInfo ci = t.GetConstructor(new Type[] {});
            return (ScanProcessor)ci.Invoke(null);
		}

		internal Enveloper GetNewEnveloper()
		{
			Type t = sppLibAssembly.GetType(sppNsName + ".Enveloper");
            ConstructorInfo ci = t.GetConstructor(new Type[] {});
            return (Enveloper)ci.Invoke(null);
		}

		private bool ConnectToScanProccessorsLib()
		{
			// Cleared first so nothing from an earlier attempt survives a failed search.
			dropScanProccessorsLibLoadingInfo();

			// The first "spp.*" file with a .dll extension, in any letter case, is used; e.g.
			// "spp.Xyz.dll" gives "spp.Xyz", whose text after the first three characters yields
			// "QualaTia.ScanProc.Xyz".
			string[] fn = Directory.GetFiles(VersionInfo.GetAppDir(), "spp.*");
			foreach (string f in fn)
			{
				if (string.Compare(Path.GetExtension(f), ".dll", true) == 0)
				{
					sppDLLpath = f;
					sppNsName = "QualaTia.ScanProc" + Path.GetFileNameWithoutExtension(f).Substring(3);
					break;
				}
			}

			if (sppNsName == null)
				return(false);

			try
			{
				sppLibAssembly = System.Reflection.Assembly.LoadFrom(sppDLLpath);
				sppLibManType = sppLibAssembly.GetType(sppNsName + ".LibMan");
				// Calls the static parameterless LibMan.TuneUp; a failure while loading, finding
				// the type or invoking is caught and the state is cleared.
				sppLibManType.GetMethod("TuneUp").Invoke(null, null);
			}
			catch (Exception)
			{
				dropScanProccessorsLibLoadingInfo();
				return (false);
			}
			
			return (true);
		}

		private void dropScanProccessorsLibLoadingInfo()
		{
			sppNsName = null;
			sppLibManType = null;
			sppLibAssembly = null;
		}

		public void Run(int taskId)
		{
			// Ignored while another task is pending or running, or if no library is loaded.
			if (!ScanProcessorsLibLoaded() || taskID != TASKID_NONE)
				return;

			taskID = taskId;
			// With a count of 2, the first tick only decrements, so the form is created on the
			// second tick, about 400 ms after Run.
			timerStarterTicks = 2;
			timerStarter.Enabled = true;
			f.TaskScheduled();
		}

        private void timerStarter_Handler(object sender, EventArgs e)
        {
			timerStarterTicks--;
			if (timerStarterTicks > 0)
				return;

			// Stopped so it cannot fire again while the task form is up.
			timerStarter.Enabled = false;

			// An unknown ID leaves theTask null: no form is shown, but TaskStarted and
			// TaskFinished are still called.
			switch (taskID)
            {
                case TASKID_CONNECT:
					theTask = new FormConnect();
                    break;

                case TASKID_DIAG:
					theTask = new FormDiag();
					break;

                case TASKID_WARMUP:
					theTask = new FormWarmup();
                    break;

                case TASKID_TRIPCOMP:
					theTask = new FormTripComp();
                    break;
            }

			f.TaskStarted();

			if (theTask != null)
			{
            	timerTask.Enabled = true;
				UniForm.ShowDialogOnce((UniForm)theTask);
            	f.Focus();
			}

			// Only the connect task reports the adapter identification result, read from
			// ScanChain.
			if (taskID == TASKID_CONNECT)
			{
				if (ScanChain.adapterIdentAccepted)
					f.AdapterIdentSuccessed();
				else
					f.AdapterIdentFailed();
			}

            // Resetting the ID is what lets the next Run through.
            taskID = TASKID_NONE;
            timerTask.Enabled = false;
			theTask = null;

			f.TaskFinished();
        }

        private void timerTask_Handler(object sender, EventArgs e)
        {
            // Skips a tick while a refresh is in progress or semaphoreCounter is positive.
            if (handlerSemaphore || semaphoreCounter > 0)
                return;

            taskTicksCount++;
            // The first four ticks are skipped; this class never resets the count, so the delay
            // comes only once per count.
            if (taskTicksCount < 5)
                return;

            handlerSemaphore = true;
            if (theTask != null)
			{
               	theTask.UpdateVisbleStuff();
			}
            handlerSemaphore = false;
        }
    }
}
