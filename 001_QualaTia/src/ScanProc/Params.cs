/*
 * Keeps a table of diagnostic parameters read from a vehicle's computer and passes each reading
 * into min/max tracking and info items. Each step StepOnce takes one of three paths: a pending ECU
 * reset, a retry of InitParamsList until parameters are registered through AddParam, or a read of
 * the checked parameter ids. The read path calls ReadData, then copies each value from GetParamVal
 * into its ParamInfo. Check and Uncheck move entries so checked ones sit at the front of
 * paramInfo, which GetAsRTFReport relies on. List changes and the copy step run under
 * ScanDataLocker, while ReadData for the checked list runs outside it.
 */
using System;
using System.Windows.Forms;
using GarroTo.Tools;
using QualaTia.InfoCells;

namespace QualaTia.ScanProc
{
    /// <summary>
    /// Subclasses implement InitParamsList, ReadData, GetParamVal and ResetECUSupported.
    /// InitParamsList is expected to register parameters with AddParam, since only a nonzero
    /// paramsCount ends the init retries.
    /// </summary>
    public abstract class Params : ScanProcessor, InfoProvider
    {
        /// <summary>
        /// Initialize params list
        /// </summary>
        protected abstract bool InitParamsList();
        /// <summary>
        /// Get params' values corresponding to the param ids
        /// </summary>
        protected abstract void ReadData(int[] IDs);
        /// <summary>
        /// Read only the first param when no param is checked
        /// </summary>
        protected virtual void ReadNothing() { ReadData(new int[] { this.paramInfo[0].id }); }
        /// <summary>
        /// Get param's value by its id
        /// </summary>
        protected abstract ParamVal GetParamVal(int paramId);
        /// <summary>
        /// Returns true, if given mode reset supported
        /// </summary>
        public abstract bool ResetECUSupported();

        /// <summary>
        /// Number of registered entries in paramInfo. The array holds 256, and an AddParam beyond
        /// that fails with an index error.
        /// </summary>
        public int paramsCount = 0;
        /// <summary>
        /// Check and Uncheck keep the checked entries at indices 0 to checkedParamsCount - 1.
        /// </summary>
        public int checkedParamsCount = 0;
        public ParamInfo[] paramInfo = new ParamInfo[256];
        /// <summary>
        /// Set at the end of each UpdateInfoItemsData pass. ParamsListInitialized turns true once
        /// InitParamsList has produced entries. ReadNothingAllowed decides whether a step with
        /// nothing checked still reads one parameter.
        /// </summary>
        public Sensor firstUpdateSuccessed = new Sensor(false);
        public Sensor ParamsListInitialized = new Sensor(false);
        public Sensor ReadNothingAllowed = new Sensor(true);
        /// <summary>
        /// In single-parameter mode only paramInfo[singleParamIndex] is read, whether it is checked
        /// or not.
        /// </summary>
        protected bool singleParamMode = false;
        protected int singleParamIndex = 0;
        /// <summary>
        /// Set by ResetECU and cleared by StepOnce after one reset attempt.
        /// </summary>
        bool resetECUModeActivated = false;
        public bool resetECUFinished = false;
        /// <summary>
        /// Written before resetECUFinished is set, so it is meaningful once resetECUFinished is
        /// true.
        /// </summary>
        public ResetECUResult resetECUReslt;

        public enum ResetECUResult
        {
            Successed,
            /// <summary>
            /// Reported when ReadyToResetECU returns false, which the base version always does.
            /// </summary>
            NotReady,
            Failed
        }


        /// <summary>
        /// Pairs a numeric value with its display text. A null text marks the value as unavailable,
        /// and NaN marks a value that is text only.
        /// </summary>
        public class ParamVal
        {
            public ParamVal(double fp, string str) { this.fpVal = fp; this.strVal = str; }
            /// <summary>
            /// The text is fixed-point with prec decimals in the current culture; for example,
            /// 12.3456 with prec 2 gives 12.35 with that culture's separator.
            /// </summary>
            public ParamVal(double fp, int prec) : this(fp, fp.ToString("F" + prec.ToString())) { }
            public ParamVal(int intVal) : this((double)intVal, intVal.ToString()) { }
            public ParamVal(string strVal) : this(Double.NaN, strVal) { }
            /// <summary>
            /// true becomes 1 and false 0, so UpdateValue can turn it back into a bool for a
            /// BoolInfoItem.
            /// </summary>
            public ParamVal(bool boolVal, string strVal) : this(boolVal ? 1 : 0, strVal) { }
            public double fpVal;
            public string strVal;
        }

        /// <summary>
        /// Базовый класс для прарметров, собранных с ДБ2
        /// </summary>
        public class ParamInfo
        {
            public void AssignInfoItem(InfoItem _ii) { this.ii = _ii; }
            public ParamInfo(InfoItem _ii, int _id, int _listIndex, string _descr, string _mark, string _comment, bool _checked, bool _enableMax, bool _enableMin)
            {
                this.ii = _ii;
                this.id = _id;
                this.listIndex = _listIndex;
                this.descr = _descr;
                this.mark = _mark;
                this.comment = _comment;
                this.isChecked = _checked;
                this.enableMax = _enableMax;
                this.enableMin = _enableMin;
                // Empty text in valMin and valMax means no extreme is recorded yet, so UpdateValue
                // replaces them with the first available value.
                this.valCurrent = new ParamVal(0, "");
                this.valMin = new ParamVal(0, "");
                this.valMax = new ParamVal(0, "");
            }
            public ParamInfo(int _id, int _listIndex, string _descr, string _mark, string _comment, bool _checked, bool _enableMax, bool _enableMin)
                : this(null, _id, _listIndex, _descr, _mark, _comment, _checked, _enableMax, _enableMin)
            {
            }
            /// <summary>
            /// ii may be null; such a parameter keeps its values but drives no info item.
            /// </summary>
            public InfoItem ii;
            public int id;
            /// <summary>
            /// Position at registration; it is not updated when Check or Uncheck move the entry.
            /// </summary>
            public int listIndex;
            public string descr;
            public string mark;
            public string comment;
            public bool isChecked;
            public bool enableMax;
            public bool enableMin;
            public ParamVal valCurrent;
            public ParamVal valMin;
            public ParamVal valMax;

            public void UpdateValue(ParamVal newVal)
            {
                {

                    this.valCurrent = newVal;
                    // A null text means unavailable: the number is kept with empty text, and min,
                    // max and the info item stay as they were.
                    if (newVal.strVal == null)
                    {
                        this.valCurrent = new ParamVal(newVal.fpVal, "");
                        return;
                    }

                    if (this.enableMax)
                    {
                        // Example with enableMax: a first value of 3 replaces the empty max, 5
                        // then replaces it, and 4 leaves it at 5.
                        if (this.valCurrent.fpVal > this.valMax.fpVal || this.valMax.strVal == "")
                            this.valMax = this.valCurrent;
                    }
                    if (this.enableMin)
                    {
                        if (this.valCurrent.fpVal < this.valMin.fpVal || this.valMin.strVal == "")
                            this.valMin = this.valCurrent;
                    }

                    if (ii != null)
                    {
                        Type iiType = ii.GetType();
                        // An exact type test, so only a BoolInfoItem itself, not a derived type,
                        // gets the bool Set, with nonzero meaning true.
                        if (iiType == typeof(BoolInfoItem))
                        {
                            ii.Set(!(this.valCurrent.fpVal == 0));
                        }
                        else
                        {
                            // NaN comes from the text-only constructor, and such values are passed
                            // as text alone.
                            if (!Double.IsNaN(this.valCurrent.fpVal))
                            {
                                ii.Set(this.valCurrent.fpVal, this.valCurrent.strVal);
                            }
                            else
                            {
                                ii.Set(this.valCurrent.strVal);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Список ссылок на InfoItem для всех параметров, включая отключенные
        /// </summary>
        protected InfoCollection AllInfoItems = new InfoCollection();
        /// <summary>
        /// Список ссылок на InfoItem для активных (checked) параметров
        /// </summary>
        private InfoCollection AliveInfoItems = new InfoCollection();
        /// <summary>
        /// Название поставщика информации. Перегружен из InfoProvider
        /// </summary>
        public string InfoProviderID { get { return "QualaTia.Params"; } }
        /// <summary>
        /// Список всех InfoItem
        /// </summary>
        public InfoCollection InfoProviderAllItems { get { return this.AllInfoItems; } }
        /// <summary>
        /// Список InfoItem для показа на экране
        /// </summary>
        public InfoCollection InfoProviderLiveItems { get { return this.AliveInfoItems; } }

        /// <summary>
        /// Напряжение в бортовой сети
        /// </summary>
        protected InfoItem iiVoltage;
        /// <summary>
        /// Температура антифриза
        /// </summary>
        protected InfoItem iiCoolantTemp;
        /// <summary>
        /// Замкнут ли контур обратной связи по лямбда-зонду
        /// </summary>
        protected BoolInfoItem iiO2LoopClosed;
        /// <summary>
        /// Атмосферное давление
        /// </summary>
        protected InfoItem iiBarometricPres;
        /// <summary>
        /// Уровень топлива в баке
        /// </summary>
        protected InfoItem iiFuelLevel;

        /// <summary>
        /// Конструктор. Создает список параметров и п.
        /// </summary>
        public Params()
            : base()
        {
            // Only these five items go to AllInfoItems. Items given to AddParam are added to
            // AliveInfoItems instead, so these appear there only if a subclass registers them too.
            this.AllInfoItems.Add(this.iiVoltage = new InfoItem(this, "Voltage", TxtLib.groupInfoItem_Diag, TxtLib.titleInfoItem_Params_Voltage, "", TxtLib.mUnit_Volts, new MinMaxAlarmController(12.6, false, 15, false)));
            this.AllInfoItems.Add(this.iiCoolantTemp = new InfoItem(this, "CoolantTemp", TxtLib.groupInfoItem_Diag, TxtLib.titleInfoItem_Params_CoolantTemp, "", TxtLib.mUnit_CentigradeDegree, new MinMaxAlarmController(35, false, 104, false)));
            this.AllInfoItems.Add(this.iiO2LoopClosed = new BoolInfoItem(this, "O2LoopClosed", TxtLib.groupInfoItem_Diag, TxtLib.titleInfoItem_Params_O2LoopClosed, "", InfoItem.strBool_YesNo, new BoolAlarmController(false)));
            this.AllInfoItems.Add(this.iiBarometricPres = new InfoItem(this, "BarometricPres", TxtLib.groupInfoItem_Other, TxtLib.titleInfoItem_Params_BarometricPres, "", TxtLib.mUnit_Bar, new MinMaxAlarmController(0.0, false, 1.02, false)));
            this.AllInfoItems.Add(this.iiFuelLevel = new InfoItem(this, "FuelLevel", TxtLib.groupInfoItem_Fuel, TxtLib.titleInfoItem_Params_FuelLevel, "", TxtLib.mUnit_Percent, new MinMaxAlarmController(5, false, 100, false)));
        }

        /// <summary>
        /// Шаг в цикле опроса
        /// </summary>
        public override void StepOnce()
        {
            // A pending reset replaces the normal read for that step. The flag is cleared only
            // after the attempt, so ResetECU calls made meanwhile are ignored.
            if (this.resetECUModeActivated)
            {// if reset ECU mode activated
                if (this.ReadyToResetECU())
                {
                    if (this.ExecuteResetECU())
                    {
                        this.resetECUReslt = ResetECUResult.Successed;
                    }
                    else
                    {
                        this.resetECUReslt = ResetECUResult.Failed;
                    }
                }
                else
                {
                    this.resetECUReslt = ResetECUResult.NotReady;
                }
                lock (this.ScanDataLocker)
                {
                    this.resetECUFinished = true;
                }
                this.resetECUModeActivated = false;
                return;
            }

            // The return value of InitParamsList is not used; success is judged only by
            // paramsCount becoming nonzero.
            if (this.paramsCount == 0)
            {
                this.InitParamsList();
                if (this.paramsCount == 0)
                {
                    // The error repeats only on steps whose CurrentStepNo is a multiple of 12, not
                    // on every failed step.
                    if (this.CurrentStepNo % 12 == 0)
                        TxtLib.ShowError("Не удалось инициализировать соединение. Убедитесь что зажигание включено и адаптер подключен.");
                }
                else
                {
                    this.ParamsListInitialized.Value = true;
                }
            }
            else if (this.paramsCount > 0)
            {
                this.ReadParamsFromECU();
                this.UpdateInfoItemsData();
            }
        }

        /// <summary>
        /// Read params from vehicle's computer
        /// </summary>
        private void ReadParamsFromECU()
        {
            // Reads only the selected id, without the lock and regardless of the checked list.
            if (this.singleParamMode)
            {
                this.ReadData(new int[] { this.paramInfo[this.singleParamIndex].id });
                return;
            }

            int[] param_ids;
            lock (ScanDataLocker) // чтобы буфер с данными не наложился при обращении к GetParamVal
            {
                // With nothing checked, at most the first entry is read, and only when
                // ReadNothingAllowed is true.
                if (this.checkedParamsCount == 0)
                {
                    if (this.ReadNothingAllowed)
                        this.ReadNothing();
                    return;
                }
                param_ids = new int[this.checkedParamsCount];
                int j = 0;
                // Collects checked ids in array order and stops once checkedParamsCount ids are
                // found. Example: checked entries at 0 and 1 with a count of 2 give two ids and
                // stop before any unfilled slot.
                foreach (ParamInfo p in this.paramInfo)
                {
                    if (p.isChecked)
                    {
                        param_ids[j] = p.id;
                        j++;
                        if (j >= param_ids.Length)//если набили массив полностью
                            break;
                    }
                }
            }
            // ReadData runs after the lock is released, so Check and Uncheck may change the list
            // during the read.
            this.ReadData(param_ids);
        }
        private void UpdateInfoItemsData()
        {
            lock (ScanDataLocker) // at once with GetParamVal
            {
                ParamVal rval;
                int i;
                ParamInfo param;
                for (i = 0; i < paramsCount; i++)
                {
                    rval = null;
                    param = this.paramInfo[i];

                    // The single-mode parameter is read even if unchecked. Every other unchecked
                    // parameter gets a null-text value, which UpdateValue treats as unavailable.
                    if (param.isChecked || (this.singleParamMode && i == this.singleParamIndex))
                        rval = this.GetParamVal(param.id);
                    else
                        rval = new ParamVal(0, null); // mark param as unavailable
                    // A null from GetParamVal leaves the parameter untouched.
                    if (rval != null)
                    {
                        param.UpdateValue(rval);
                    }
                }
                // Set after every pass, not only the first.
                this.firstUpdateSuccessed.Value = true;
            }
        }

        /// <summary>
        /// Min and max restart from the current value, so they cover only readings taken in this
        /// mode. index is the current position in paramInfo, not listIndex.
        /// </summary>
        public virtual void EnterSingleParamMode(int index)
        {
            this.singleParamIndex = index;
            this.singleParamMode = true;
            ParamInfo pi = this.paramInfo[index];
            pi.valMin = pi.valCurrent;
            pi.valMax = pi.valCurrent;
        }
        /// <summary>
        /// Min and max gathered in the mode are kept.
        /// </summary>
        public virtual void ExitSingleParamMode()
        {
            this.singleParamMode = false;
        }


        /// <summary>
        /// Registers the entry at position paramsCount, with that number as its listIndex. Checked
        /// entries are expected to be added before unchecked ones, since Check, Uncheck and
        /// GetAsRTFReport treat indices below checkedParamsCount as the checked ones.
        /// </summary>
        protected void AddParam(InfoItem ii, int paramId, string descr, string mark, string comment, bool isChecked, bool enableMaxVal, bool enableMinVal)
        {
            this.paramInfo[this.paramsCount] = new ParamInfo(ii, paramId, this.paramsCount, descr, mark, comment, isChecked, enableMaxVal, enableMinVal);
            this.paramsCount++;
            if (isChecked)
                this.checkedParamsCount++;
            if (ii != null)
                this.AliveInfoItems.Add(ii);
        }
        protected void AddParam(int paramId, string descr, string mark, string comment, bool isChecked, bool enableMaxVal, bool enableMinVal)
        {
            this.AddParam(null, paramId, descr, mark, comment, isChecked, enableMaxVal, enableMinVal);
        }

        /// <summary>
        /// Compares references as objects, so any == overload on InfoItem is bypassed. Searches
        /// from the end and returns -1 when absent, in which case Check and Uncheck do nothing; a
        /// null ii matches the last entry registered without one.
        /// </summary>
        protected int GetParamIndexOfInfoItem(InfoItem ii)
        {
            for (int i = this.paramsCount - 1; i >= 0; i--)
            {
                if ((object)this.paramInfo[i].ii == (object)ii)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// An index below checkedParamsCount is taken as already checked, and nothing happens once
        /// all are checked. Example: with 2 checked and index 5, the count becomes 3, entries 2 to
        /// 4 shift up to 3 to 5, and the new one lands at 2.
        /// </summary>
        public virtual void Check(int index)
        {
            lock (this.ScanDataLocker)
            {
                if (this.checkedParamsCount < this.paramsCount)
                {
                    if (index < this.checkedParamsCount)
                        return;
                    this.paramInfo[index].isChecked = true;
                    this.checkedParamsCount++;
                    if (index >= this.checkedParamsCount)
                    {
                        ParamInfo placeholder = this.paramInfo[index];
                        for (int i = index; i >= this.checkedParamsCount; i--)
                            this.paramInfo[i] = this.paramInfo[i - 1];
                        this.paramInfo[this.checkedParamsCount - 1] = placeholder;
                    }
                }
            }
        }
        public virtual void Check(InfoItem ii)
        {
            int ind = this.GetParamIndexOfInfoItem(ii);
            if (ind >= 0)
                this.Check(ind);
        }

        /// <summary>
        /// Example: with 4 checked and index 1, the count becomes 3, entries 2 and 3 shift down to
        /// 1 and 2, and the unchecked one moves to 3, just past the checked block.
        /// </summary>
        public virtual void Uncheck(int index)
        {
            lock (this.ScanDataLocker)
            {
                if (this.checkedParamsCount == 0)
                    return;
                if (index >= this.checkedParamsCount)
                    return;
                this.paramInfo[index].isChecked = false;
                this.checkedParamsCount--;
                if (index < this.checkedParamsCount)
                {
                    ParamInfo placeholder = this.paramInfo[index];
                    for (int i = index; i < this.checkedParamsCount; i++)
                        this.paramInfo[i] = this.paramInfo[i + 1];
                    this.paramInfo[this.checkedParamsCount] = placeholder;
                }
            }
        }
        public virtual void Uncheck(InfoItem ii)
        {
            int ind = this.GetParamIndexOfInfoItem(ii);
            if (ind >= 0)
                this.Uncheck(ind);
        }
        /// <summary>
        /// Does nothing in the base class.
        /// </summary>
        public virtual void CheckAll() { }
        /// <summary>
        /// Always unchecks the last checked entry, so Uncheck never has to shift anything.
        /// </summary>
        public virtual void UncheckAll()
        {
            while (this.checkedParamsCount > 0)
            {
                this.Uncheck(this.checkedParamsCount - 1);
            }
        }

        /// <summary>
        /// Activates the reset ECU mode; the reset is performed on the next step and resetECUFinished is set afterwards
        /// </summary>
        public void ResetECU()
        {
            // A request already pending is left as it is. The reset runs at the start of the next
            // StepOnce, and resetECUFinished turns true afterwards with resetECUReslt already set.
            if (this.resetECUModeActivated)
                return;
            lock (this.ScanDataLocker)
            {
                this.resetECUFinished = false;
                this.resetECUModeActivated = true;
            }
        }
        /// <summary>
        /// The base versions return false, so without overrides every reset ends as NotReady.
        /// </summary>
        protected virtual bool ReadyToResetECU() { return false; }
        protected virtual bool ExecuteResetECU() { return false; }

        /// <summary>
        /// Builds an RTF fragment with no {\rtf1 header. It holds an underlined bold title with the
        /// current date as "dd MMM yyyy, HH:mm", then one line per entry below checkedParamsCount
        /// with name, current text and unit. A small signature follows in color-table entry 8 at
        /// 6.5 pt, since \fs counts half-points. Only the text parts go through String2RTF; control
        /// words are inserted as written.
        /// </summary>
        public string GetAsRTFReport()
        {
            lock (this.ScanDataLocker)
            {
                DateTime now = DateTime.Now;
                string report = @"\ul\b" + GarroTo.Tools.StrUtils.String2RTF(TxtLib.word_ParamsReport) + @"\b0\ul0" + GarroTo.Tools.StrUtils.String2RTF("\n" + now.ToString("dd MMM yyyy, HH:mm")) + @"\par " + GarroTo.Tools.StrUtils.String2RTF("\n");
                ParamInfo p;
                for (int i = 0; i < this.checkedParamsCount; i++)
                {
                    p = this.paramInfo[i];
                    report += @"\b " + GarroTo.Tools.StrUtils.String2RTF(p.descr + @": ") + @"\b0 " + GarroTo.Tools.StrUtils.String2RTF(p.valCurrent.strVal + " " + p.mark) + @"\par ";
                }
                report += @"\cf8\fs13 " + GarroTo.Tools.StrUtils.String2RTF("\n____________\n" + TxtLib.signParamsReport);
                return report;
            }
        }
    }
}
