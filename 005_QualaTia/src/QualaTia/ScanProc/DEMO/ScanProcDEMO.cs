/*
 * Synthesizes engine readings for the scan procedures from static state shared in VirtEngine: RPM
 * follows a clamped random walk, load is rerolled at random, temperatures and run time grow with
 * seconds since EngineStartTime, and O2 readings follow a two-second sine. Each getter takes
 * updateVal, where true recomputes and stores the value and false returns the stored one, and
 * several getters ignore it. FuelCons, Params and Warmup each run a ReadData step that sleeps to
 * pace reads and may refresh values, then read back through getters; Params refreshes only the one
 * parameter its ReadData picked. Errors reports two fixed codes until ExecuteResetErrors zeroes
 * ErrorsCount.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Reflection;
using QualaTia;
using GarroTo;
using GarroTo.Tools;


namespace QualaTia.ScanProc.DEMO
{
  internal static class VirtEngine
  {
    /// <summary>
    /// Captured when the class's static fields are initialized; coolant temperature, intake air
    /// temperature and run time are all measured in seconds from this value, and no code here
    /// resets it.
    /// </summary>
    public static double EngineStartTime = PerformanceInfo.GetSeconds ();
    /// <summary>
    /// Shared error count that drives the MIL on/off text, the saved-errors parameter and whether
    /// Errors.ReadErrors reports anything; ExecuteResetErrors sets it to 0 and no code here raises
    /// it again.
    /// </summary>
    public static int ErrorsCount = 1;


    /// <summary>
    /// Last RPM, kept between calls; speed, MAF, ignition angle and throttle-related values are all
    /// derived from it or from load without changing it.
    /// </summary>
    static double _rpm = 2400;
    public static int Get_RPM (bool updateVal)
    {
      // RPM steps only when RndGen.Next(20) is below 5; the step comes from RndGen.Next(-200, 200)
      // and the result is clamped to 2000..4000, so 3950 plus a step of 150 gives 4100, stored as
      // 4000. Steps are integers, so the value stays whole before the Int32 conversion.
      if (updateVal  &&  GarroTo.Tools.RndGen.Next (20) < 5) {
        _rpm += GarroTo.Tools.RndGen.Next (-200, 200);
        if (_rpm < 2000) _rpm = 2000;
        if (_rpm > 4000) _rpm = 4000;
      }
      return Convert.ToInt32 (_rpm);
    }

    /// <summary>
    /// Holds 23 until the first updating call; after that it is never below 30.
    /// </summary>
    static double _loadValue = 23;
    public static double Get_LoadValue (bool updateVal)
    {
      // Rerolls as 30 + n^4 / 45^3 for n = RndGen.Next(45); the fourth power keeps most results
      // near 30: n = 30 gives 30 + 810000 / 91125 ≈ 38.9, while n = 44 gives about 71.1.
      if (updateVal)
        _loadValue = 30 + Math.Pow (RndGen.Next (45), 4) / 45 / 45 / 45;
      return _loadValue;
    }

    public static int Get_CoolantTemp (bool updateVal)
    {
      // Ignores updateVal and computes t^0.31 / 8 * 97 from t seconds since EngineStartTime,
      // capped at 97, so it rises fast and then flattens; t = 100 gives about 50.6, rounded to 51,
      // and the cap is reached near t ≈ 819 s, where t^0.31 reaches 8.
      return Convert.ToInt32 (Math.Min (Math.Pow (PerformanceInfo.GetSeconds () - EngineStartTime, 0.31) / 8 * 97, 97));
    }

    public static int Get_AirTemp (bool updateVal)
    {
      // Integer arithmetic: 38 * coolant is divided by 97 with truncation, so coolant 51 gives
      // 1938 / 97 = 19 and coolant 97 gives 38.
      return Convert.ToInt32 (38 * Get_CoolantTemp (updateVal) / 97);
    }

    public static int Get_Speed (bool updateVal)
    {
      // Ignores updateVal and reads the stored RPM without stepping it; 2400 / 33 ≈ 72.7 converts
      // to 73.
      return Convert.ToInt32 (_rpm / 33);
    }

    public static double Get_MAF (bool updateVal)
    {
      // Equals rpm * load / 875; updateVal is passed on to Get_LoadValue, so an updating call
      // rerolls the load first. With 2400 rpm and load 30 this gives about 82.3.
      return _rpm * Get_LoadValue (updateVal) / 1750 / 10 * 20;
    }

    /// <summary>
    /// Last O2 readings; they keep these initial values until the matching getter is first called
    /// with updateVal true.
    /// </summary>
    static int _O2B1S1 = 320, _O2B1S2 = 117;
    public static int Get_O2B1S1 (bool updateVal)
    {
      // IEEERemainder(t, 2) lies in [-1, 1], so the sine completes one cycle every 2 seconds and
      // the stored reading swings between 150 and 750.
      if (updateVal)
        _O2B1S1 = Convert.ToInt32 (Math.Sin (Math.IEEERemainder (PerformanceInfo.GetSeconds (), 2) * Math.PI) * 300 + 450);
      return _O2B1S1;
    }
    public static int Get_O2B1S2 (bool updateVal)
    {
      // Same two-second sine with amplitude 50, so stored values stay between 450 and 550.
      if (updateVal)
        _O2B1S2 = Convert.ToInt32 (Math.Sin (Math.IEEERemainder (PerformanceInfo.GetSeconds (), 2) * Math.PI) * 50 + 500);
      return _O2B1S2;
    }
  }

  public class FuelCons : QualaTia.ScanProc.FuelCons
  {

    public override bool IsMonitoringPossible ()
    {
      Thread.Sleep (750);
      return true;
    }

    public override bool ReadData ()
    {
      // Refreshes the shared state before the getters below read it: RPM may take a random step
      // and the MAF call rerolls the load, while Get_Speed ignores its flag. The 1 s sleep paces
      // each read.
      VirtEngine.Get_RPM (true);
      VirtEngine.Get_Speed (true);
      VirtEngine.Get_MAF (true);
      Thread.Sleep (1000);
      return true;
    }

    public override double GetEngineSpeed ()
    {
      return VirtEngine.Get_RPM (false);
    }

    public override double GetCurrentSpeed ()
    {
      return VirtEngine.Get_Speed (false);
    }

    public override double GetCurrentFC ()
    {
      // Consumption is the stored MAF divided by 11.9, e.g. 82.3 / 11.9 ≈ 6.9; the non-updating
      // call leaves the load as ReadData left it.
      return VirtEngine.Get_MAF (false) / 11.9;
    }
  }

  public class Params : QualaTia.ScanProc.Params
  {
    #region Params IDs

    /// <summary>
    /// These IDs are the keys GetParamVal switches on; each ID registered in InitParamsList has a
    /// matching case there, and an ID without one gets null.
    /// </summary>
    const int PARAMID_MIL = 1;
    public const int PARAMID_FSSTATUS = 3;
    public const int PARAMID_LOADVALUE = 4;
    public const int PARAMID_COOLANTTEMP = 5;
    const int PARAMID_FUELPRESS = 10;
    public const int PARAMID_ENGINERPM = 12;
    public const int PARAMID_VEHICLESPEED = 13;
    const int PARAMID_ITA_FIRSTCYL = 14;
    const int PARAMID_INTAKEAIRTEMP = 15;
    public const int PARAMID_MAF = 16;
    const int PARAMID_THROTTLEPOS = 17;
    const int PARAMID_STFT1B1 = 20;
    const int PARAMID_STFT1B2 = 21;
    const int PARAMID_RUNTM = 0x1f;
    const int PARAMID_MILONDIST = 0x21;
    const int PARAMID_FUELINTANK = 0x2f;
    const int PARAMID_VOLTAGE = 0x42;

    const int PARAMID_FSSTATUS1 = 129;
    const int PARAMID_ERRCOUNT_SAVED_WAIT4OCCUR = 131;

    #endregion Params IDs

    /// <summary>
    /// Index into paramInfo and ID of the parameter chosen by the last ReadData; the index starts
    /// at -1 so the first round-robin search begins at index 0, and GetParamVal compares the ID to
    /// decide which getter may update.
    /// </summary>
    int _prevParamIndex = -1;
    int _prevParamId = -1;


    public Params ()
    {
      _InitStringsFromResource ();
    }

    #region Initialization

    /// <summary>
    /// Replaces string defaults with localized text: every static non-public field of Params,
    /// including the protected paramTitle_ fields, is looked up by its field name in the ParamsRes
    /// resources under this namespace, and only fields with an entry are overwritten. The fields
    /// are static, so each new Params repeats this for all instances.
    /// </summary>
    void _InitStringsFromResource ()
    {
      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager (typeof (Params).Namespace + ".ParamsRes", Assembly.GetExecutingAssembly ());
      FieldInfo[] flds = typeof (Params).GetFields (BindingFlags.Static | BindingFlags.NonPublic);
      foreach (FieldInfo fld in flds) {
        string val = rm.GetString (fld.Name);
        if (val != null)
          fld.SetValue (null, val);
      }
    }

    #region Parameters list initialization "constants"

    protected static string paramTitle_MIL = "Индикатор \"QualaTia\"";
    protected static string paramTitle_SAVEDERRORSCOUNT = "Сохраненных ошибок";
    protected static string paramTitle_ENGINERPM = "Обороты";
    protected static string paramTitle_VEHICLESPEED = "Скорость";
    protected static string paramTitle_COOLANTTEMP = "t° охлаждающей жидкости";
    protected static string paramTitle_INTAKEAIRTEMP = "t° воздуха впуска";
    protected static string paramTitle_MAF = "Расход воздуха";
    protected static string paramTitle_ITA_FIRSTCYL = "Угол опережения зажигания";
    protected static string paramTitle_LOADVALUE = "Величина нагрузки";
    protected static string paramTitle_FSSTATUS1 = "Топливная система 1";
    protected static string paramTitle_FUELPRESS = "Давление топлива";
    protected static string paramTitle_THROTTLEPOS = "Положение дроссельной заслонки";
    protected static string paramTitle_O2_Bank1_Sens1 = "O2 до кат., банк 1";
    protected static string paramTitle_O2_Bank1_Sens2 = "O2 за кат., банк 1";
    protected static string paramTitle_RUNTM = "Время работы двигателя";
    protected static string paramTitle_MILONDIST = "Пробег со включенным \"QualaTia\"";
    protected static string paramTitle_FUELINTANK = "Уровень топлива в бензобаке";
    protected static string paramTitle_VOLTAGE = "Бортовое напряжение (на входе ECU)";

    #endregion Parameters list initialization "constants"

    /// <summary>
    /// Registers each parameter with its title, unit and comment text; four entries use the
    /// AddParam overload that takes an ii value as an extra first argument.
    /// </summary>
    protected override bool InitParamsList ()
    {
      AddParam (PARAMID_MIL, paramTitle_MIL, "", TxtLib.paramComment_OBDII_MIL, true, false, false);


      AddParam (PARAMID_ERRCOUNT_SAVED_WAIT4OCCUR, paramTitle_SAVEDERRORSCOUNT, "", TxtLib.paramComment_OBDII_SAVEDERRORSCOUNT, true, false, false);

      AddParam (PARAMID_ENGINERPM, paramTitle_ENGINERPM, TxtLib.mUnit_RPM, TxtLib.paramComment_OBDII_ENGINERPM, true, true, true);
      AddParam (PARAMID_VEHICLESPEED, paramTitle_VEHICLESPEED, TxtLib.mUnit_KilometersPerHour, TxtLib.paramComment_OBDII_VEHICLESPEED, true, true, true);
      AddParam (iiCoolantTemp, PARAMID_COOLANTTEMP, paramTitle_COOLANTTEMP, TxtLib.mUnit_CentigradeDegree, "", true, true, true);
      AddParam (PARAMID_INTAKEAIRTEMP, paramTitle_INTAKEAIRTEMP, TxtLib.mUnit_CentigradeDegree, TxtLib.paramComment_OBDII_INTAKEAIRTEMP, false, true, true);

      AddParam (PARAMID_MAF, paramTitle_MAF, TxtLib.mUnit_KilogramsPerHour, "", false, true, true);

      AddParam (PARAMID_ITA_FIRSTCYL, paramTitle_ITA_FIRSTCYL, TxtLib.mUnit_Degree, TxtLib.paramComment_OBDII_ITA_FIRSTCYL, false, true, true);
      AddParam (PARAMID_LOADVALUE, paramTitle_LOADVALUE, TxtLib.mUnit_Percent, TxtLib.paramComment_OBDII_LOADVALUE, false, true, true);
      AddParam (iiO2LoopClosed, PARAMID_FSSTATUS1, paramTitle_FSSTATUS1, "", TxtLib.paramComment_OBDII_FSSTATUS, false, false, false);
      AddParam (PARAMID_FUELPRESS, paramTitle_FUELPRESS, TxtLib.mUnit_Bar, TxtLib.paramComment_OBDII_FUELPRESS, false, true, true);
      AddParam (PARAMID_THROTTLEPOS, paramTitle_THROTTLEPOS, TxtLib.mUnit_Percent, TxtLib.paramComment_OBDII_THROTTLEPOS, false, true, true);
      // The O2 sensor titles are registered under the STFT1B1 and STFT1B2 IDs, and GetParamVal
      // answers those IDs with the O2 readings in millivolts.
      AddParam (PARAMID_STFT1B1, paramTitle_O2_Bank1_Sens1, TxtLib.mUnit_miliVolts, TxtLib.paramComment_OBDII_O2_Sens1, false, true, true);
      AddParam (PARAMID_STFT1B2, paramTitle_O2_Bank1_Sens2, TxtLib.mUnit_miliVolts, TxtLib.paramComment_OBDII_O2_Sens2, false, true, true);

      AddParam (PARAMID_RUNTM, paramTitle_RUNTM, TxtLib.mUnit_TimeHMS, TxtLib.paramComment_OBDII_RUNTM, false, false, false);
      AddParam (PARAMID_MILONDIST, paramTitle_MILONDIST, TxtLib.mUnit_Kilometers, TxtLib.paramComment_OBDII_MILONDIST, false, false, false);
      AddParam (iiFuelLevel, PARAMID_FUELINTANK, paramTitle_FUELINTANK, TxtLib.mUnit_Percent, TxtLib.paramComment_OBDII_FUELINTANK, false, true, true);
      AddParam (iiVoltage, PARAMID_VOLTAGE, paramTitle_VOLTAGE, TxtLib.mUnit_Volts, TxtLib.paramComment_OBDII_VOLTAGE, false, true, true);

      return true;
    }

    #endregion Initialization

    protected override void ReadData (int[] IDs)
    {
      // Round-robin: starting after the last chosen index and wrapping at paramsCount, the loop
      // stops at the first entry with isChecked set. It takes at most paramsCount + 1 steps, so
      // with nothing checked it ends one past the previous index. With 5 params, previous index 2
      // and only 0 and 4 checked, it tries 3 and then picks 4; the next call wraps to 0.
      int nextParam = _prevParamIndex;

      if (!singleParamMode) {
        for (int i = 0; i <= paramsCount; i++) {
          nextParam++;
          if (nextParam >= paramsCount)
            nextParam = 0;
          if (paramInfo[nextParam].isChecked)
            break;
        }
      } else {
        // Single-parameter mode always reads the selected index and waits an extra 150 ms, 300 ms
        // in all.
        nextParam = singleParamIndex;
        Thread.Sleep (150);
      }

      // Storing both the index and the ID lets the next call continue the rotation and lets
      // GetParamVal update only this parameter.
      _prevParamIndex = nextParam;
      _prevParamId = paramInfo[_prevParamIndex].id;

      Thread.Sleep (150);
    }

    protected override QualaTia.ScanProc.Params.ParamVal GetParamVal (int paramId)
    {
      // Only the parameter picked by the latest ReadData gets true, so each cycle refreshes at
      // most one stored value; the cases that pass false only follow whatever refresh has already
      // happened.
      bool singleRead = _prevParamId == paramId;
      switch (paramId) {
      case PARAMID_MIL: return new ParamVal (VirtEngine.ErrorsCount > 0 ? TxtLib.word_On_he : TxtLib.word_Off_he);
      case PARAMID_LOADVALUE: return new ParamVal (VirtEngine.Get_LoadValue (singleRead), 1);
      case PARAMID_COOLANTTEMP: return new ParamVal (VirtEngine.Get_CoolantTemp (singleRead));
      case PARAMID_INTAKEAIRTEMP: return new ParamVal (VirtEngine.Get_AirTemp (singleRead));
      case PARAMID_ENGINERPM: return new ParamVal (VirtEngine.Get_RPM (singleRead));
      case PARAMID_VEHICLESPEED: return new ParamVal (VirtEngine.Get_Speed (singleRead));
      case PARAMID_FUELPRESS: return new ParamVal (3.5, 2);
      // Throttle is derived from the stored load as (load - 5) / 80 * 100, so load 30 gives 31.25.
      case PARAMID_THROTTLEPOS: return new ParamVal ((VirtEngine.Get_LoadValue (false) - 5d) / 80d * 100d, 1);
      case PARAMID_MAF: return new ParamVal (VirtEngine.Get_MAF (singleRead), 2);
      // Ignition angle is the stored RPM / 170, so 2400 gives about 14.1.
      case PARAMID_ITA_FIRSTCYL: return new ParamVal (VirtEngine.Get_RPM (false) / 170d, 1);
      case PARAMID_STFT1B1: return new ParamVal (VirtEngine.Get_O2B1S1 (singleRead));
      case PARAMID_STFT1B2: return new ParamVal (VirtEngine.Get_O2B1S2 (singleRead));
      case PARAMID_RUNTM:
        // Run time is whole seconds since EngineStartTime, passed along with its text from
        // StrUtils.Seconds2TimeSpanStr.
        Int64 rt = Convert.ToInt64 (PerformanceInfo.GetSeconds () - VirtEngine.EngineStartTime);
        return new ParamVal (rt, StrUtils.Seconds2TimeSpanStr (rt));
      case PARAMID_MILONDIST: return new ParamVal (0);
      case PARAMID_FSSTATUS1: return new ParamVal (true, TxtLib.word_LoopClosed);

      case PARAMID_ERRCOUNT_SAVED_WAIT4OCCUR: return new ParamVal (VirtEngine.ErrorsCount);

      case PARAMID_FUELINTANK: return new ParamVal (71);
      case PARAMID_VOLTAGE: return new ParamVal (14.1, 1);
      }

      // Any ID without a case above gets null.
      return null;
    }

    /// <summary>
    /// ECU reset is reported as supported, while ReadyToResetECU below returns false.
    /// </summary>
    public override bool ResetECUSupported ()
    {
      return true;
    }

    protected override bool ReadyToResetECU ()
    {
      return false;
    }

  }

  public class Warmup : QualaTia.ScanProc.Warmup
  {
    protected override bool ReadData ()
    {
      // Get_CoolantTemp ignores its flag and the result is discarded, so this step only waits 500
      // ms; GetCurrentTempVal computes the temperature from elapsed time when called.
      VirtEngine.Get_CoolantTemp (true);
      Thread.Sleep (500);
      return true;
    }

    protected override int GetCurrentTempVal ()
    {
      return VirtEngine.Get_CoolantTemp (false);
    }
  }

  public class Errors : QualaTia.ScanProc.Errors
  {
    public Errors ()
    {}

    protected override void InitErrorsTable (ref Hashtable errTable)
    {
      // Fills the code table from the base class's OBD error list.
      base.AddOBDErrors2ErrorsTable (ref errTable);
    }

    protected override int ReadErrors (ref ErrorInfo[] ei)
    {
      Thread.Sleep (250);
      // Если всё стёрто - нету и опознанных ошибок
      if (VirtEngine.ErrorsCount == 0)
        return 0;

      // Requires ei to hold at least two entries; writes one saved and one current code and
      // returns their count.
      ei[0] = new ErrorInfo ("P0480", TxtLib.errstatusstrSaved);
      ei[1] = new ErrorInfo ("P0327", TxtLib.errstatusstrCurrent);
      return 2;
    }

    protected override bool ReadyToResetErrors ()
    {
      return true;
    }

    protected override bool ExecuteResetErrors ()
    {
      Thread.Sleep (250);
      // Zeroing the shared count makes ReadErrors return 0, the MIL parameter read as off and the
      // saved-errors parameter read 0.
      VirtEngine.ErrorsCount = 0;
      return true;
    }
  }
}
