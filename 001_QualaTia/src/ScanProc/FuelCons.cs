/*
 * Integrates fuel use, distance and cost from periodic engine-computer readings and runs the
 * start, pause, resume and stop states of that monitoring. The control methods only set Sensor
 * flags and pending session requests under ScanDataLocker. StepOnce, run on each scan step,
 * consumes those requests, makes up to five attempts to open the session, then calls the
 * subclass's ReadData and Get readers. Each accepted reading is averaged with the previous one and
 * added to miCurrent, which is kept as the last entry of miHistory. After each reading step
 * miStartStopSum is rebuilt from the whole history and the info items are refreshed.
 */
using System;
using System.Collections.ObjectModel;
using GarroTo.Tools;
using QualaTia.InfoCells;

namespace QualaTia.ScanProc
{
    /// <summary>
    /// Subclasses supply ReadData and the three Get readers. Their fuel and speed values are
    /// multiplied here by the calibration factors from AppProperties; engine speed is used as read.
    /// </summary>
    public abstract class FuelCons : ScanProcessor, InfoProvider
    {
        /// <summary>
        /// These flags are tested as plain booleans in conditions. isStarting stays true while
        /// opening attempts remain, and isRunning is set once a start succeeds. isPaused and
        /// isAborted are set on top of isRunning rather than replacing it.
        /// </summary>
        public Sensor startSuccessed = new Sensor(false);
        public Sensor isStarting = new Sensor(false);
        public Sensor isRunning = new Sensor(false);
        public Sensor isPaused = new Sensor(false);
        public Sensor isAborted = new Sensor(false);

        /// <summary>
        /// miCurrent is also stored as the last element of miHistory, so miStartStopSum, the total
        /// over miHistory, includes the measurement in progress.
        /// </summary>
        public MonitoringInfo miStartStopSum = new MonitoringInfo();
        public MonitoringInfo miCurrent = new MonitoringInfo();
        public Collection<MonitoringInfo> miHistory = new Collection<MonitoringInfo>();

        /// <summary>
        /// Longest gap in seconds between readings that is still integrated; a longer gap is booked
        /// as bad-connection time instead. Example: last reading at 100 s and this one at 120 s
        /// gives 20 &gt; 15, so those 20 s go to totalTimeBadConnection and no fuel or distance is
        /// added.
        /// </summary>
        public const double pickMaxDelay = 15.0;
        /// <summary>
        /// Remaining session-opening attempts. StartMonitoring sets it to 5, and StepOnce spends
        /// one per step until the start succeeds or the count reaches 0.
        /// </summary>
        private int tryInitCountDown = 0;
        /// <summary>
        /// Counts consecutive failed ReadData calls and is reset to 0 by any success. ECUOnline
        /// turns false from the third failure in a row.
        /// </summary>
        private int countNotRead = 0;
        /// <summary>
        /// Result of the latest ReadData; while false, UpdateInfoItems leaves speed and engine
        /// values as last shown.
        /// </summary>
        private bool dataReadNow = true;
        /// <summary>
        /// Pending requests to close / open the scan session on the next step
        /// </summary>
        private bool closeSessionRequested, openSessionRequested;

        /// <summary>
        /// Values of the last accepted reading, already calibrated. lastPickSeconds is the
        /// PerformanceInfo time that starts the next interval, and the other interval values
        /// describe the interval that ended there.
        /// </summary>
        public double lastPickFC;
        public double lastPickFuelConsumed;
        private double lastPickEngineSpeed;
        public double lastPickSpeed;
        public double lastPickSeconds;
        public double lastPickHoursWent;
        public double lastPickDistance;
        public double lastPickMoney;

        /// <summary>
        /// Идентификатор поставщика информации. Перегружен из InfoProvider
        /// </summary>
        public string InfoProviderID { get { return "QualaTia.FuelCons"; } }

        /// <summary>
        /// One collection serves as both the full and the live item list of this provider.
        /// </summary>
        protected InfoCollection InfoItems = new InfoCollection();
        /// <summary>
        /// Информация этого поставщика
        /// </summary>
        public InfoCollection InfoProviderAllItems { get { return this.InfoItems; } }
        /// <summary>
        /// Информация этого поставщика
        /// </summary>
        public InfoCollection InfoProviderLiveItems { get { return this.InfoItems; } }

        /// <summary>
        /// Статус ECU (online/offline)
        /// </summary>
        BoolInfoItem iiECUOnline;
        /// <summary>
        /// Текущие обороты двигателя (об/мин)
        /// </summary>
        protected InfoItem iiEngineSpeed;
        /// <summary>
        /// Работает ли двигатель
        /// </summary>
        BoolInfoItem iiEngineIsRunning;
        /// <summary>
        /// Текущая скорость
        /// </summary>
        protected InfoItem iiSpeed;

        /// <summary>
        /// Конструктор. Создает список параметров и п.
        /// </summary>
        public FuelCons()
            : base()
        {
            this.InfoItems.Add(this.iiEngineSpeed = new InfoItem(this, "EngineSpeed", TxtLib.groupInfoItem_Other, TxtLib.titleInfoItem_FC_EngineSpeed, "", TxtLib.mUnit_RPM, new MinMaxAlarmController(100, true, 6000, false)));
            this.InfoItems.Add(this.iiEngineIsRunning = new BoolInfoItem(this, "EngineIsRunning", TxtLib.groupInfoItem_Other, TxtLib.titleInfoItem_FC_EngineIsRunning, "", InfoItem.strBool_YesNo, new BoolAlarmController(false)));
            this.InfoItems.Add(this.iiECUOnline = new BoolInfoItem(this, "ECUOnline", TxtLib.groupInfoItem_Other, TxtLib.titleInfoItem_FC_ECUOnline, "", InfoItem.strBool_YesNo, new BoolAlarmController(false)));
            this.InfoItems.Add(this.iiSpeed = new InfoItem(this, "Speed", TxtLib.groupInfoItem_Speed, TxtLib.titleInfoItem_FC_Speed, "", TxtLib.mUnit_KilometersPerHour, new MinMaxAlarmController(0, false, 150, false)));

            // Builds the empty history with miCurrent as its only entry, the same reset
            // ResetMonitoring performs later.
            lock (this.ScanDataLocker)
            {
                CreateAccordantStructs();
            }
        }

        /// <summary>
        /// Checked right after the session opens. An override returning false makes that attempt
        /// count as failed, and on the last attempt an error is shown and monitoring stops.
        /// </summary>
        public virtual bool IsMonitoringPossible()
        {
            return true;
        }

        /// <summary>
        /// True when either engine-speed item is marked Explorable; it is not called within this
        /// class.
        /// </summary>
        protected bool EngineSpeedRequired()
        {
            return (this.iiEngineSpeed.Explorable || this.iiEngineIsRunning.Explorable);
        }

        /// <summary>
        /// Returns whether a reading was obtained. Only on true does StepOnce call GetCurrentFC,
        /// GetCurrentSpeed and GetEngineSpeed, under ScanDataLocker.
        /// </summary>
        public abstract bool ReadData();

        public override void StepOnce()
        {
            bool closePending, openPending;
            lock (this.ScanDataLocker)
            {// taken and cleared at once: a request made meanwhile waits for the next step
                closePending = this.closeSessionRequested;
                openPending = this.openSessionRequested;
                this.closeSessionRequested = false;
                this.openSessionRequested = false;
            }
            // Close runs before open, so a pause followed by a resume before this step leaves the
            // session open.
            if (closePending)
            {
                this.MyChain.CloseScanSession();
            }
            if (openPending)
            {
                this.MyChain.OpenScanSession();
            }

            // Session requests were already handled above, so a close requested by StopMonitoring
            // or PauseMonitoring still runs on a step that returns here.
            if (!this.isStarting && (!this.isRunning || this.isPaused))
            {//if stoped/paused
                return;
            }

            // Start phase, with one opening attempt per step. From a count of 5 the attempts leave
            // 4, 3, 2, 1 and 0. A failure that leaves more than 0 retries on the next step; only
            // the one that leaves 0 reports and stops.
            if (!this.startSuccessed)
            {//if not started yet 
                if (this.tryInitCountDown > 0)
                {
                    this.tryInitCountDown--;
                    if (!this.MyChain.OpenScanSession())
                    {//if init error
                        if (this.tryInitCountDown == 0)
                        {//if last attempt, show it
                            this.isStarting.Value = false;
                            TxtLib.ShowWarning("Не удалось инициализировать соединение. Убедитесь что зажигание включено и адаптер подключен.");
                            this.StopMonitoring();
                            return;
                        }
                    }
                    else
                    {//if run'n ok
                        if (this.IsMonitoringPossible())
                        {//if all OK
                            this.startSuccessed.Value = true;
                            this.isRunning.Value = true;
                            this.isStarting.Value = false;
                            return;
                        }
                        else
                        {//if init ok, but data can't be read
                            if (this.tryInitCountDown == 0)
                            {//if last attempt, show it
                                this.isStarting.Value = false;
                                TxtLib.ShowError(TxtLib.msgCanNotMonitorFuelConsumption);
                                this.StopMonitoring();
                            }
                        }
                    }
                }
                return;
            }

            //начиная отсюда надо читать данные с бортовика

            double secondsPicked = PerformanceInfo.GetSeconds();

            // The non-short-circuit | evaluates both tests. The step is skipped when the timer
            // reports 0 or has not moved past the last accepted time, which keeps every interval
            // below positive.
            if (secondsPicked == 0 | secondsPicked <= this.lastPickSeconds)
            {//unacceptable period value
                Trace.TRACE("thisPickSeconds unacceptable (" + secondsPicked.ToString() + "), skiping the step");
                return;
            }
            Trace.TRACE("thisPickSeconds acceped (" + secondsPicked.ToString() + ")");

            DateTime nowTime = DateTime.Now;

            // Called outside ScanDataLocker, so the control methods are not blocked for the length
            // of the read.
            bool dataRead = ReadData();
            if (!this.isStarting && (!this.isRunning || this.isPaused))
            {//if we were stop/pause'd during the long action above
                return;
            }

            double thisPickFC, thisPickSpeed, noDataSeconds;

            lock (ScanDataLocker)
            {
                this.dataReadNow = dataRead;

                if (this.dataReadNow)
                {
                    this.countNotRead = 0;
                }
                else
                {
                    this.countNotRead++;
                }

                if (this.dataReadNow)
                {//считать мгновенные данные
                    // Calibration is applied at read time; ApplyNewFCCalibrationValue and
                    // ApplyNewSpeedCalibrationValue rescale values stored earlier.
                    thisPickFC = this.GetCurrentFC() * AppProperties.FuelConsCalibrationVal;
                    thisPickSpeed = this.GetCurrentSpeed() * AppProperties.SpeedCalibrationValue;
                    // The first successful reading of a measurement only sets its start time.
                    // Nothing is integrated, and the reading becomes the base for the next
                    // interval.
                    if (this.miCurrent.startDateTime == DateTime.MinValue)
                    {//if measurement start time isn't set now
                        this.miCurrent.startDateTime = new DateTime(nowTime.Ticks);
                        Trace.TRACE("miCurrent.startDateTime=" + this.miCurrent.startDateTime.ToString());
                    }
                    else
                    {//накопить статистику
                        // Trapezoid rule over the interval. Example: readings 2 s apart with
                        // speeds 60 and 66 give 2/3600 h times 63, so 0.035 is added to distance.
                        // Fuel uses the two FC values the same way, treating FC as a rate per
                        // hour.
                        noDataSeconds = secondsPicked - this.lastPickSeconds;
                        if (noDataSeconds > FuelCons.pickMaxDelay)
                        {
                            this.CutOffBadConnectionTime(secondsPicked);
                        }
                        else
                        {

                            this.lastPickHoursWent = noDataSeconds / 3600;
                            this.lastPickDistance = (thisPickSpeed + this.lastPickSpeed) / 2 * this.lastPickHoursWent;
                            this.lastPickFuelConsumed = (thisPickFC + this.lastPickFC) / 2 * this.lastPickHoursWent;
                            this.lastPickMoney = this.lastPickFuelConsumed * AppProperties.FuelPrice;

                            this.miCurrent.totalFC += this.lastPickFuelConsumed;
                            this.miCurrent.totalDistance += this.lastPickDistance;
                            this.miCurrent.totalMoney += this.lastPickMoney;
                            // Intervals whose two speeds add up to 10 or less, an average of at
                            // most 5, are also added to the lost totals. For example, 4 and 5 sum
                            // to 9 and count.
                            if (thisPickSpeed + this.lastPickSpeed <= 10)
                            {
                                this.miCurrent.lostSeconds += noDataSeconds;
                                this.miCurrent.lostFuel += this.lastPickFuelConsumed;
                                this.miCurrent.losingDistance += this.lastPickDistance;
                                this.miCurrent.lostMoney += this.lastPickMoney;
                            }
                        }
                    }
                    // Runs for every successful reading, including the first one and one that
                    // follows a cut-off gap.
                    if (this.miCurrent.maxSpeed < thisPickSpeed)
                    {
                        this.miCurrent.maxSpeed = thisPickSpeed;
                    }

                    // After a cut-off gap, CutOffBadConnectionTime has already set lastPickSeconds
                    // to this same time.
                    this.lastPickSeconds = secondsPicked;
                    this.lastPickFC = thisPickFC;
                    this.lastPickSpeed = thisPickSpeed;

                    this.lastPickEngineSpeed = this.GetEngineSpeed();
                }
                else if (this.miCurrent.startDateTime > DateTime.MinValue)
                {
                    noDataSeconds = secondsPicked - this.lastPickSeconds;
                    if (noDataSeconds > FuelCons.pickMaxDelay)
                    {
                        this.CutOffBadConnectionTime(secondsPicked);
                    }
                }



                if (this.miCurrent.startDateTime > DateTime.MinValue)
                {// if measurement started 
                    // DateTime ticks are 100 ns, so dividing by 1E7 gives seconds; for example,
                    // 30,000,000 ticks is 3 s. This uses wall-clock time, unlike the interval
                    // timer above, and runs even when the read failed.
                    this.miCurrent.totalSeconds = (nowTime.Ticks - this.miCurrent.startDateTime.Ticks) / 1E7;
                    this.miCurrent.endDateTime = new DateTime(nowTime.Ticks);
                }
                // Rebuilt on every step that gets this far, whether or not the read succeeded.
                this.RecalculateHistorySum();

                this.UpdateInfoItems();
            }
        }

        /// <summary>
        /// Apply the sensors' values
        /// </summary>
        void UpdateInfoItems()
        {
            // ECUOnline is false after three failed reads in a row or while ScanChain reports a
            // connection restore.
            this.iiECUOnline.Set(this.countNotRead < 3 && !ScanChain.connectionRestoring);
            if (this.dataReadNow)
            {
                this.iiSpeed.Set(this.lastPickSpeed, 0);
                this.iiEngineSpeed.Set(this.lastPickEngineSpeed, 0);
                // The engine counts as running whenever its speed is above 0.
                this.iiEngineIsRunning.Set(this.lastPickEngineSpeed > 0);
            }
        }

        /// <summary>
        /// During a start it only clears isStarting, so later steps return early. While running it
        /// pauses, which requests a session close, and marks the run aborted until StartMonitoring
        /// or ResumeMonitoring clears the flag.
        /// </summary>
        public void RestoreConnectionAborted()
        {
            if (this.isStarting)
            {// if connection is starting
                this.isStarting.Value = false;
            }
            else if (this.isRunning)
            {
                this.PauseMonitoring();
                this.isAborted.Value = true;
            }
        }

        public abstract double GetEngineSpeed();
        public abstract double GetCurrentSpeed();
        public abstract double GetCurrentFC();

        /// <summary>
        /// Resets all state, replaces the history with the loaded entries and appends a fresh
        /// miCurrent after them. New readings then continue the loaded trip, and the sum covers
        /// both.
        /// </summary>
        public void LoadMonitoringInfo(TripInfo ti)
        {
            Collection<MonitoringInfo> mic;
            lock (this.ScanDataLocker)
            {
                mic = ti.Info;
                this.CreateAccordantStructs();
                this.miHistory.Clear();
                foreach (MonitoringInfo mi in mic)
                {
                    this.miHistory.Add(mi);
                }
                this.miHistory.Add(this.miCurrent);
                this.RecalculateHistorySum();
            }
        }

        /// <summary>
        /// Create a set of variables acording to the length and structure of parameters list, nulls references of variables that get data
        /// </summary>
        private void CreateAccordantStructs()
        {
            // Setting lastPickSeconds to 0 lets the first reading afterwards pass the timer check
            // in StepOnce. The previous miCurrent and all history entries are dropped.
            this.miHistory.Clear();
            this.miStartStopSum = new MonitoringInfo();
            this.miCurrent = new MonitoringInfo();
            this.miHistory.Add(this.miCurrent);
            this.dataReadNow = true;
            this.lastPickFC = 0;
            this.lastPickSpeed = 0;
            this.lastPickHoursWent = 0;
            this.lastPickDistance = 0;
            this.lastPickFuelConsumed = 0;
            this.lastPickSeconds = 0;
        }

        /// <summary>
        /// Drops the last history entry only when it is the current measurement and never got a
        /// reading, so repeated starts or resumes without data leave no empty entries. This relies
        /// on miCurrent being the last entry.
        /// </summary>
        private void CreateNewMeasurement()
        {
            if (this.miCurrent != null && this.miCurrent.startDateTime == DateTime.MinValue && this.miHistory.Count > 0)
            {// if trash has to be removed
                this.miHistory.RemoveAt(this.miHistory.Count - 1);
            }
            this.miCurrent = new MonitoringInfo();
            this.miHistory.Add(this.miCurrent);
        }

        /// <summary>
        /// Adds the gap to totalTimeBadConnection and moves lastPickSeconds to its end, so the gap
        /// is never integrated. Example: last pick at 40 s and an end of 70 s add 30 s.
        /// </summary>
        private void CutOffBadConnectionTime(double secondsBadConnectionEnd)
        {
            Trace.TRACE("CutOffBadConnectionTime(): secondsBadConnectionEnd=" + secondsBadConnectionEnd.ToString());
            Trace.TRACE("CutOffBadConnectionTime(): lastPickSeconds=" + this.lastPickSeconds.ToString());
            this.miCurrent.totalTimeBadConnection += secondsBadConnectionEnd - this.lastPickSeconds;
            this.lastPickSeconds = secondsBadConnectionEnd;
        }

        /// <summary>
        /// Cleared and re-accumulated from every history entry each time rather than updated
        /// incrementally.
        /// </summary>
        private void RecalculateHistorySum()
        {
            this.miStartStopSum.Clear();
            for (int i = 0; i < this.miHistory.Count; i++)
            {
                this.miStartStopSum.AdsorbFrom(this.miHistory[i]);
            }
        }

        /// <summary>
        /// Does not open the session itself; the next StepOnce makes the attempts. A new history
        /// entry starts here, so each start begins a separate measurement.
        /// </summary>
        public void StartMonitoring()
        {
            lock (this.ScanDataLocker)
            {
                this.startSuccessed.Value = false;
                this.tryInitCountDown = 5;
                this.CreateNewMeasurement();
                this.MyChain.AllowConnectionRestore(true);
                this.isAborted.Value = false;
                this.isStarting.Value = true;
            }
        }

        /// <summary>
        /// The session is closed by the next StepOnce, which handles the request before its early
        /// return.
        /// </summary>
        public void StopMonitoring()
        {
            lock (this.ScanDataLocker)
            {
                this.isRunning.Value = false;
                this.isPaused.Value = false;
                this.isStarting.Value = false;
                this.closeSessionRequested = true;
            }
        }

        /// <summary>
        /// Stops first, then discards all history and sums, keeping only a fresh, empty miCurrent.
        /// </summary>
        public void ResetMonitoring()
        {
            this.StopMonitoring();
            lock (this.ScanDataLocker)
            {
                CreateAccordantStructs();
            }
        }

        /// <summary>
        /// isRunning stays true, so ResumeMonitoring can continue without a new start; StepOnce
        /// returns early while paused.
        /// </summary>
        public void PauseMonitoring()
        {
            lock (this.ScanDataLocker)
            {
                this.isPaused.Value = true;
                this.closeSessionRequested = true;
            }
        }

        /// <summary>
        /// Starts a new history entry, so paused time is not part of any measurement's
        /// totalSeconds. startSuccessed stays true, so the next step reopens the session and goes
        /// straight to reading.
        /// </summary>
        public void ResumeMonitoring()
        {
            lock (this.ScanDataLocker)
            {
                this.CreateNewMeasurement();
                this.MyChain.AllowConnectionRestore(true);
                this.openSessionRequested = true;
                this.isAborted.Value = false;
                this.isPaused.Value = false;
            }
        }



        /// <summary>
        /// Потоко-безопасная функция проверки не мониторится ли сейчас расход топлива
        /// </summary>
        public bool IsStopedOrPaused()
        {
            // The same condition StepOnce uses for its early return.
            lock (this.ScanDataLocker)
            {
                return ((!this.isRunning && !this.isStarting) || this.isPaused);
            }
        }


        /// <summary>
        /// Expects AppProperties.FuelConsCalibrationVal to hold the new factor already and receives
        /// the old one. Example: old 1.0, new 1.1 and lastPickFC 8 give 8 / 1.0 * 1.1 = 8.8.
        /// </summary>
        public void ApplyNewFCCalibrationValue(double oldCalibrationVal)
        {
            lock (this.ScanDataLocker)
            {
                Trace.TRACE("Applying new FC calibration value");
                for (int i = 0; i < this.miHistory.Count; i++)
                {
                    this.miHistory[i].ApplyNewFCCalibration(oldCalibrationVal);
                }
                this.miStartStopSum.ApplyNewFCCalibration(oldCalibrationVal);
                this.lastPickFC = this.lastPickFC / oldCalibrationVal * AppProperties.FuelConsCalibrationVal;
            }
        }

        /// <summary>
        /// Works like the fuel version, for speed. AppProperties.SpeedCalibrationValue must already
        /// hold the new factor; each history entry, the sum and lastPickSpeed are rescaled from the
        /// old one.
        /// </summary>
        public void ApplyNewSpeedCalibrationValue(double oldCalibrationVal)
        {
            lock (this.ScanDataLocker)
            {
                Trace.TRACE("Applying new Speed calibration value");
                for (int i = 0; i < this.miHistory.Count; i++)
                {
                    this.miHistory[i].ApplyNewSpeedCalibration(oldCalibrationVal);
                }
                this.miStartStopSum.ApplyNewSpeedCalibration(oldCalibrationVal);
                this.lastPickSpeed = this.lastPickSpeed / oldCalibrationVal * AppProperties.SpeedCalibrationValue;
            }
        }
    }
}
