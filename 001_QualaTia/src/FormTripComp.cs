/*
 * Drives a trip-computer screen that shows live values from three scan processors and two trip
 * providers as a grid of cells. The constructor gets the FuelCons, Params and Errors processors
 * from the task manager and puts the last two to sleep. It then builds the TripComp chain and the
 * trip providers, gathers every provider's items into one library, restores the cell layout and
 * alarm settings from an XML props file, restores the saved current trip and starts a 200 ms
 * timer. UpdateVisbleStuff reacts to the processors' Sensor flags: it wakes or sleeps Params and
 * Errors, refreshes every cell and appends new trip events to the log panel. The timer tick raises
 * cell alarms. Context-menu edits, the reset commands and closing the form each rewrite the props
 * file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GarroTo.Tools;
using GarroTo;
using QualaTia;
using QualaTia.InfoCells;
using QualaTia.ScanChains;
using QualaTia.InfoProviders;
using QualaTia.ScanProc;
using System.Xml;
using GarroTo.Controls;

// InfoProviders:
// TheTrip
// TripEvents
// FuelCons
// Params
// Errors


namespace QualaTia {
public class FormTripComp : UniForm, ScanExecutorForm {
  #region Props-related constants
  /// <summary>
  /// Serves both as the file name given to AppProperties.GetPropsFilePath and as the XML root
  /// element name, so CELLS_Save and CELLS_LoadOrCreate must agree on it.
  /// </summary>
  private const string PROPS_FILE_NAME = @"CellsProps";
  #endregion

  #region Connected privates components
  /// <summary>
  /// Each processor is a data source and also an InfoProvider, and its items are saved and loaded
  /// by provider ID.
  /// </summary>
  private ScanProc.FuelCons       fcon;
  private ScanProc.Params         prms;
  private ScanProc.Errors         errs;

  /// <summary>
  /// Built from the three processors in the constructor; it is stopped on closing and waited on
  /// before a trip reset.
  /// </summary>
  private ScanChains.TripComp     tc;

  /// <summary>
  /// The trip provider is constructed over fcon, so trip figures are derived from the
  /// fuel-consumption processor.
  /// </summary>
  private InfoProviders.TheTrip      tripPrv;
  private InfoProviders.TripEvents   tripEvents;
  /// <summary>
  /// The cell whose brick opened the context menu, set in cmsCell_Popup. It stays set after the
  /// menu closes and is null when the source brick belongs to no cell.
  /// </summary>
  private InfoCell                   cellOn_cmsCell;
  
  private System.Windows.Forms.MainMenu mmMenu;
  private System.Windows.Forms.MenuItem miMenuItem;
  private System.Windows.Forms.MenuItem miBack;
  private System.Windows.Forms.Panel panStartingUp;
  private System.Windows.Forms.Panel panel22;
  private System.Windows.Forms.Label label6;
  private System.Windows.Forms.MenuItem miMesure;
  /// <summary>
  /// Holds one brick per cell; the brick order here, not the list order, is what CELLS_Save writes.
  /// </summary>
  private BricksPan panInfo;
  private System.Windows.Forms.ContextMenu cmsCell;
  private System.Windows.Forms.MenuItem miAdd;
  private System.Windows.Forms.MenuItem miDisplayConfig;
  private System.Windows.Forms.MenuItem miReplace;
  private System.Windows.Forms.MenuItem miDel;
  private GarroTo.Controls.Button bttnRun;
  private System.Windows.Forms.MenuItem miFuelPrice;
  private System.Windows.Forms.MenuItem miNewFuelPrice;
  private System.Windows.Forms.MenuItem miReport;
  private System.Windows.Forms.MenuItem miNightDriving;
  private System.Windows.Forms.Panel panEventsLogContainer;
  private System.Windows.Forms.MenuItem miMessages;
  private System.Windows.Forms.MenuItem miShowAllMsgs;
  private System.Windows.Forms.MenuItem miShowSelectedMsgs;
  private System.Windows.Forms.MenuItem miShowNoMsgs;
  private System.Windows.Forms.MenuItem miEventsLog;
  /// <summary>
  /// Interval 200 ms is set in InitializeComponent; the timer is enabled only at the end of the
  /// constructor, after cells and trip are restored.
  /// </summary>
  private System.Windows.Forms.Timer tmMesurCycle;
  private System.Windows.Forms.Panel panButtonTopBoder;
  private BricksPan bricksPanButtons;
  private GarroTo.Controls.Button bttnReset;
  private System.Windows.Forms.Panel panEventsLog;
  /// <summary>
  /// Never shown as entries: its font and colours are copied onto every log item created in
  /// CELLS__UpdateLogPublishing.
  /// </summary>
  private ReportItem reportItemSample;
  /// <summary>
  /// Style template for the title line of each log entry, copied the same way.
  /// </summary>
  private ReportTitle reportTitleSample;
  private System.Windows.Forms.Panel panel1;
  /// <summary>
  /// Its MinParentSize and MaxParentSize bound the restored height of the events log panel.
  /// </summary>
  private GarroTo.Controls.Spliter splMsgsResize;
  private System.Windows.Forms.Panel panel2;
  private System.Windows.Forms.MenuItem menuItem2;
  private System.Windows.Forms.MenuItem menuItem3;
  private System.Windows.Forms.MenuItem menuItem5;
  private System.Windows.Forms.MenuItem miInfo;
  private System.Windows.Forms.MenuItem miSetupPath;
  private System.Windows.Forms.MenuItem miCalibrateFC;
  private System.Windows.Forms.MenuItem miCalibrateSpeed;
  private System.Windows.Forms.MenuItem miAlign;
  private System.Windows.Forms.MenuItem miAlignLeft;
  private System.Windows.Forms.MenuItem miAlignRight;
  private System.Windows.Forms.MenuItem miAlignCenter;
  private System.Windows.Forms.Panel panelContent;
  private System.Windows.Forms.MenuItem miResetParams;
  #endregion

  #region Bindings
  /// <summary>
  /// Every item of all five providers, live or not; used to undefine values on trip reset and to
  /// reset alarm controllers.
  /// </summary>
  private InfoCollection  BIND__InfoItemsLibray          = new InfoCollection();
  /// <summary>
  /// Only the providers' live items, rebuilt on each BIND__SwitchParamsInContextMenu call; it feeds
  /// the Add and Replace submenus.
  /// </summary>
  private InfoCollection  BIND__LiveInfoItems            = new InfoCollection();
  /// <summary>
  /// Keys are the MenuItem objects created for the Add submenu, values their InfoItem; the click
  /// handler looks the sender up here.
  /// </summary>
  private Hashtable   BIND__newInfoItemId2InfoItem   = new Hashtable();
  /// <summary>
  /// Same mapping for the Replace submenu, filled from the same live list.
  /// </summary>
  private Hashtable   BIND__editInfoItemId2InfoItem   = new Hashtable();
  // Cells
  private InfoCells.InfoCellsCollection		CELLS__InfoCells = new InfoCells.InfoCellsCollection();
  #endregion

  #region Logic-related privates
  /// <summary>
  /// Holds !fcon.IsStopedOrPaused() as of the last UpdateVisbleStuff call; the timer tick does
  /// nothing while it is false.
  /// </summary>
  private QualaTia.InfoCells.Sensor bIsRunning = new QualaTia.InfoCells.Sensor(false);


  #endregion
  
  #region Initializing
  /// <summary>
  /// The order of steps matters. The processors must exist before they are put to sleep and
  /// prioritised. The providers must exist before CELLS_LoadOrCreate resolves provider IDs against
  /// them. The trip is restored after the cells so ResetTrip can undefine library items, and the
  /// timer starts last.
  /// </summary>
  public FormTripComp() {
    InitializeComponent();
    // A-la Form Initialization
    {
      // Rescales the form relative to a 96 DPI design.
      CtrlsUtils.AdjustFormScale(this, 96f);
      // The Back item stays only on a CE platform that is not the ClearCE variant; elsewhere
      // Escape still closes the form through FormTripComp_KeyDown.
      if (!ShellStuff.IsPlatformCE() || ShellStuff.IsPlatformClearCE()) {
        miMenuItem.MenuItems.Remove(miBack);
      }
      if (ShellStuff.IsPlatformClearCE()) {
        WindowState = FormWindowState.Maximized;
      }
      // EXPERIMENTAL - for test on desktop
      if (!ShellStuff.IsPlatformCE() && !ShellStuff.IsPlatformClearCE() && ShellStuff.GetSystemMetrics(ShellStuff.SM_CYSCREEN) >= 600) {

        // Grows the button strip by a quarter with integer division, e.g. 40 becomes 50 and 41
        // becomes 51 (205 / 4).
        bricksPanButtons.Height = (bricksPanButtons.Height * 5) / 4;
      }
    }

    // show events panel?
    panEventsLogContainer.Visible = AppProperties.EventsLogVisible;
    // cells alignment
    panInfo.BricksValuesAlignment = AppProperties.TripCompCellsAlignment;
    // msgs panel size
    if (AppProperties.TripCompLogPanSize > 0) {
      // Clamps the saved height into the splitter's range, e.g. with a minimum of 70 a saved 30
      // becomes 70; a stored value of 0 or less keeps the designer height.
      panEventsLogContainer.Height = Math.Min(splMsgsResize.MaxParentSize, Math.Max(AppProperties.TripCompLogPanSize, splMsgsResize.MinParentSize));
    }

    // Applies the day or night palette before the first paint.
    AdjustColors();


    // The casts throw if the task manager returns a processor of another type for these names.
    fcon = (ScanProc.FuelCons) FormTheMain.taskMan.GetNewScanProcessor("FuelCons");
    prms = (ScanProc.Params)   FormTheMain.taskMan.GetNewScanProcessor("Params");
    errs = (ScanProc.Errors)   FormTheMain.taskMan.GetNewScanProcessor("Errors");

    // Params and Errors stay asleep until fcon reports a successful start in UpdateVisbleStuff, or
    // monitoring is resumed from pause.
    ToStop_parametersFetching();

    // set chain scanning parameters
    prms.ReadNothingAllowed.Value = false;

    // set scanning param
    errs.SetScanMode(ScanProc.Errors.ScanMode.DetectErrors);

    // prioritize scan processors
    fcon.Priority = 15;
    // Relative priorities: fcon has the highest number, prms the middle one and errs the lowest.
    prms.Priority = 7;
    errs.Priority = 1;

    // create tripComp chain
    tc = new TripComp(fcon, prms, errs);

    // create info providers
    tripPrv = new InfoProviders.TheTrip(fcon);
    // Trip events have no processor behind them; entries are added by this form and by the
    // restored trip.
    tripEvents = new InfoProviders.TripEvents();

    // collect info items
    foreach (InfoItem ii in tripPrv.InfoProviderAllItems) BIND__InfoItemsLibray.Add(ii);
    // All items go into the library, not only live ones, so resets reach items no cell currently
    // shows.
    foreach (InfoItem ii in tripEvents.InfoProviderAllItems) BIND__InfoItemsLibray.Add(ii);
    foreach (InfoItem ii in fcon.InfoProviderAllItems) BIND__InfoItemsLibray.Add(ii);
    foreach (InfoItem ii in prms.InfoProviderAllItems) BIND__InfoItemsLibray.Add(ii);
    foreach (InfoItem ii in errs.InfoProviderAllItems) BIND__InfoItemsLibray.Add(ii);

    // prepare params in context menu
    BIND__SwitchParamsInContextMenu();

    // load or create info cells (infocells, panInfo)
    CELLS_LoadOrCreate();

    // load up trip
    {
      // Reads the trip that SaveCurrentTrip stored on closing or reset. With null nothing is
      // applied or reset, but the timer still starts.
      TripInfo ti = TripsMan.LoadTrip("CurrentTrip");
      if (ti!=null) {
        ti.Apply(tripPrv, tripEvents, fcon);
        {
          // The restored trip is treated as finished when it covered zero distance or fcon's
          // start-stop summary has no start time.
          bool startNewTrip = tripPrv.CurrentTrip.Distance == 0 || fcon.miStartStopSum.startDateTime == DateTime.MinValue;
          if (startNewTrip) {
            // Only a trip longer than 0.1 distance units is archived before starting over; shorter
            // ones are dropped.
            if (fcon.miStartStopSum.totalDistance > 0.1)
              TripsMan.SaveFinishedTrip(ti);
            // Clears values and the log, then immediately saves the empty trip as current.
            ResetTrip();
          }
          else tripPrv.Update();
        }
      }
      tmMesurCycle.Enabled = true;
      UpdateVisbleStuff();
    }


  }
  /// <summary>
  /// Only forwards to the base class; the processors and chain are stopped in FormTripComp_Closing,
  /// not here.
  /// </summary>
  protected override void Dispose( bool disposing ) {
    base.Dispose( disposing );
  }
  #endregion

  
  #region Misc
  /// <summary>
  /// Refreshes UI state from the processors' Sensor flags. Each branch is keyed on a SensOn test
  /// rather than the plain value, so the Started or Paused event is logged when that test fires,
  /// not on every call while in that state.
  /// </summary>
  public void UpdateVisbleStuff() {
    // check session start-stop
    bIsRunning.Value = !fcon.IsStopedOrPaused();
    // начался старт стоп?
    if (bIsRunning.SensOn(true)) {
      // Full colour while running; half-coloured while stopped or paused, which is also the
      // designer's initial state.
      panInfo.HalfColored = false;
      bttnRun.ButtonTxt = TxtLib.word_Pause;
      // The event is only queued here; CELLS__UpdateLogPublishing at the end of this method
      // renders it.
      tripEvents.Add(TxtLib.tripEvent_Started);
    } else if (bIsRunning.SensOn(false)) {
      panInfo.HalfColored = true;
      bttnRun.ButtonTxt = TxtLib.word_Run;
      tripEvents.Add(TxtLib.tripEvent_Paused);
    }

        // if startSuccessed --> parameters fetching is allowed from this moment
        if (fcon.startSuccessed.SensOn(true)) {
        // Wakes Params and Errors now that fcon's start succeeded.
        ReadyToStartParametersFetching();
        // hide initializing panel
        panStartingUp.Hide();
      }
      // if startFailed --> hide startingUp panel
      if (fcon.isStarting.SensOn(false)) {
        // isStarting turning false also covers a failed start, so the starting-up panel never
        // stays on screen.
        panStartingUp.Hide();
      }

      // if now aborted --> nothing to start
      if (fcon.isAborted.SensOn(true)) {
        // After an abort, Params and Errors go back to sleep until the next successful start.
        ToStop_parametersFetching();
      }

      // Trip lenght test
      if (tripPrv.TripDistanceWent.SensOn(true)) {
        // Shows the distance-reached notice when the trip provider's TripDistanceWent sensor
        // fires.
        TxtLib.ShowInfo(TxtLib.msgTripDistanceWent, TxtLib.capTripDistanceWent);
      }

      // update panInfo-----chang-bricks-if-needed---------------------------------
      if (prms.ParamsListInitialized.SensOn(true)) {
        // Once Params knows its list, the menus are rebuilt so newly live params can be chosen,
        // and the checks are reapplied for params already in cells.
        BIND__SwitchParamsInContextMenu();
        BIND__CELLS_switchParamsInInfoCells();
      }
      // -------------------------------------------------------------------------
      // if runnning
      if ((Boolean)fcon.isRunning) {
        // Trip figures advance only while fcon is running; cells still refresh below while paused.
        tripPrv.Update();
      }


      // update cells
      foreach (InfoCell cell in CELLS__InfoCells) cell.UpdateBrick();

      // update log list
      CELLS__UpdateLogPublishing();
    }
  #endregion

  #region BIND_CELLS-related
  
  // -------------------------- Cell Alarms -----------------------------------
  void SaveAlarmController(AlarmController ac, XmlTextWriter wr) {

    // Writes one element named after the controller's exact runtime type, with attributes
    // depending on that type. Matching is by exact type, so a type outside these five yields an
    // empty element. Values are written with ToString and read back in LoadInfoItemsProps, so both
    // sides must change together.
    Type acType = ac.GetType();

    wr.WriteStartElement(acType.Name);
    if (acType == typeof(ManualAlarmController)) {
      ManualAlarmController tmpAc = (ManualAlarmController)ac;
      wr.WriteAttributeString("AlarmEnabled", tmpAc.AlarmEnabled.ToString());
    } 
    if (acType == typeof(BoolAlarmController)) {
      BoolAlarmController tmpAc = (BoolAlarmController)ac;
      wr.WriteAttributeString("AlarmEnabled", tmpAc.AlarmEnabled.ToString());
    } else if (acType == typeof(MinAlarmController)) {
      MinAlarmController tmpAc = (MinAlarmController)ac;
      wr.WriteAttributeString("AlarmIfLower", tmpAc.AlarmIfLower.ToString());
      wr.WriteAttributeString("ValidMin", tmpAc.ValidMin.ToString());
    } else if (acType == typeof(MaxAlarmController)) {
      MaxAlarmController tmpAc = (MaxAlarmController)ac;
      wr.WriteAttributeString("AlarmIfHigher", tmpAc.AlarmIfHigher.ToString());
      wr.WriteAttributeString("ValidMax", tmpAc.ValidMax.ToString());
    } else if (acType == typeof(MinMaxAlarmController)) {
      MinMaxAlarmController tmpAc = (MinMaxAlarmController)ac;
      wr.WriteAttributeString("AlarmIfHigher", tmpAc.AlarmIfHigher.ToString());
      wr.WriteAttributeString("AlarmIfLower", tmpAc.AlarmIfLower.ToString());
      wr.WriteAttributeString("ValidMax", tmpAc.ValidMax.ToString());
      wr.WriteAttributeString("ValidMin", tmpAc.ValidMin.ToString());
    }
    wr.WriteEndElement();
  }

  /// <summary>
  /// Writes an InfoItem element keyed by ID, with an alarm-controller child only when the item has
  /// a controller.
  /// </summary>
  void SaveInfoItem(InfoItem ii, XmlTextWriter wr) {
    wr.WriteStartElement("InfoItem");
    wr.WriteAttributeString("ID", ii.ID);
    // alarm controller
    if (ii.AC != null) SaveAlarmController(ii.AC, wr);

    wr.WriteEndElement();
  }
  /// <summary>
  /// Writes every item of the provider, not only live ones, so alarm settings of hidden items
  /// survive.
  /// </summary>
  void SaveInfoProvider(InfoProvider ip, XmlTextWriter wr) {
    wr.WriteStartElement("InfoProvider");
    wr.WriteAttributeString("ID", ip.InfoProviderID);
    foreach (InfoItem ii in ip.InfoProviderAllItems) SaveInfoItem(ii, wr);
    wr.WriteEndElement();
  }

  /// <summary>
  /// Produces CellsProps with an InfoCells list of ProviderID/ItemID pairs and a Providers list of
  /// InfoProvider, InfoItem and controller elements. Cells are written in panInfo's brick order,
  /// which may differ from CELLS__InfoCells after dragging or inserting.
  /// </summary>
  private void CELLS_Save() {
    try {
      string filePath = AppProperties.GetPropsFilePath(PROPS_FILE_NAME);
      XmlTextWriter wr = new XmlTextWriter(filePath, System.Text.Encoding.UTF8);
      wr.Formatting = Formatting.Indented;
      wr.WriteStartDocument();
      wr.WriteStartElement(PROPS_FILE_NAME);
      // infocells
      {
        wr.WriteStartElement("InfoCells");
        for (int i = 0; i < panInfo.BricksCount; i++) {
          // Bricks that belong to no cell are skipped.
          InfoCell ic = BIND__CELLS_findInfoCellByBrick((InfoBrick)panInfo.GetBrickAt(i));
          // write
          if (ic != null) {
            SaveInfoCell(ic, wr);
          }
        }
        wr.WriteEndElement();
      }
      wr.WriteStartElement("Providers");
      SaveInfoProvider(tripPrv, wr);
      SaveInfoProvider(tripEvents, wr);
      SaveInfoProvider(fcon, wr);
      SaveInfoProvider(errs, wr);
      SaveInfoProvider(prms, wr);
      wr.WriteEndElement();
      wr.WriteEndElement();
      wr.WriteEndDocument();
      wr.Flush();
      wr.Close();
    } catch (Exception x) {
      // Any failure is traced and reported to the user; it is not rethrown, so closing or editing
      // continues.
      Trace.TRACE("Exception catched on saving InfoItems props: " + x.Message);
      TxtLib.ShowError(TxtLib.msgFileReadWrtiteError);
    }
  }

  /// <summary>
  /// Only the provider and item IDs are stored; the alarm settings go separately under Providers.
  /// </summary>
  void SaveInfoCell(InfoCell ic, XmlTextWriter wr) {
    wr.WriteStartElement("InfoCell");
    wr.WriteAttributeString("ProviderID", ic.Info.Provider.InfoProviderID);
    wr.WriteAttributeString("ItemID", ic.Info.ID);
    wr.WriteEndElement();
  }

  /// <summary>
  /// A node whose provider ID matches none of the five providers is skipped. Any exception while
  /// building the cell is swallowed, dropping just that entry. A missing attribute fails before the
  /// try and aborts the rest of CELLS_LoadOrCreate's loading.
  /// </summary>
  void LoadInfoCell(XmlNode nd) {
    InfoProvider ip = BIND__FindInfoProviderByID(nd.Attributes["ProviderID"].Value);
    if (ip != null) {
      try {
        CELLS__InfoCells.Add(new InfoCells.InfoCell(ip, nd.Attributes["ItemID"].Value));
      } catch { /* nothing */ }
    }
  }

  /// <summary>
  /// An unknown item ID is traced and skipped, and items without a controller are ignored. A saved
  /// controller is applied only when both its element name and the item's current controller type
  /// match exactly, so a stored controller of another type is silently dropped.
  /// </summary>
  void LoadInfoItemsProps(XmlNode providerNode) {
    InfoProvider ip = BIND__FindInfoProviderByID(providerNode.Attributes["ID"].Value);
    if (ip != null) {
      // Read items
      foreach (XmlNode ituNode in providerNode.ChildNodes) {
        string id = ituNode.Attributes["ID"].Value;
        InfoItem ii = ip.InfoProviderAllItems.GetByID(id);

        if (ii == null) {
          Trace.TRACE("LoadInfoItemsProps(): Invalid InfoItem ID");
          continue;
        }
        
        if (ii.AC == null) continue;

        // read alarm controller properties
        foreach (XmlNode acNode in ituNode.ChildNodes) {
          // Booleans are parsed with Convert.ToBoolean, which accepts the True/False text that
          // ToString wrote.
          if (acNode.Name == typeof(ManualAlarmController).Name && typeof(ManualAlarmController) == ii.AC.GetType()) {
            ManualAlarmController alc = (ManualAlarmController)ii.AC;
            alc.AlarmEnabled = Convert.ToBoolean(acNode.Attributes["AlarmEnabled"].Value);
          } else if (acNode.Name == typeof(BoolAlarmController).Name && typeof(BoolAlarmController) == ii.AC.GetType()) {
            BoolAlarmController alc = (BoolAlarmController)ii.AC;
            alc.AlarmEnabled = Convert.ToBoolean(acNode.Attributes["AlarmEnabled"].Value);
          } else if (acNode.Name == typeof(MinAlarmController).Name && typeof(MinAlarmController) == ii.AC.GetType()) {
            MinAlarmController alc = (MinAlarmController)ii.AC;
            alc.AlarmIfLower = Convert.ToBoolean(acNode.Attributes["AlarmIfLower"].Value);
            // Doubles go through StrUtils.String2Double rather than double.Parse.
            alc.ValidMin = StrUtils.String2Double(acNode.Attributes["ValidMin"].Value);
          } else if (acNode.Name == typeof(MaxAlarmController).Name && typeof(MaxAlarmController) == ii.AC.GetType()) {
            MaxAlarmController alc = (MaxAlarmController)ii.AC;
            alc.AlarmIfHigher = Convert.ToBoolean(acNode.Attributes["AlarmIfHigher"].Value);
            alc.ValidMax = StrUtils.String2Double(acNode.Attributes["ValidMax"].Value);
          } else if (acNode.Name == typeof(MinMaxAlarmController).Name && typeof(MinMaxAlarmController) == ii.AC.GetType()) {
            MinMaxAlarmController alc = (MinMaxAlarmController)ii.AC;
            alc.AlarmIfLower = Convert.ToBoolean(acNode.Attributes["AlarmIfLower"].Value);
            alc.AlarmIfHigher = Convert.ToBoolean(acNode.Attributes["AlarmIfHigher"].Value);
            alc.ValidMin = StrUtils.String2Double(acNode.Attributes["ValidMin"].Value);
            alc.ValidMax = StrUtils.String2Double(acNode.Attributes["ValidMax"].Value);
          }
        }
      }
    }
  }
  /// <summary>
  /// Any exception, such as a missing file or missing root, InfoCells or Providers element, ends
  /// loading. Cells already added are kept. Only when no cell was loaded are the defaults used, so
  /// a file with cells but a broken Providers section keeps its layout without alarm settings.
  /// </summary>
  private void CELLS_LoadOrCreate() {
    CELLS__InfoCells.Clear();
    
    try {
      XmlDocument xd = new XmlDocument();
      xd.Load(AppProperties.GetPropsFilePath(PROPS_FILE_NAME));

      // The indexer yields null when the root element is absent; the next access then throws and
      // is caught below.
      XmlNode root = xd[PROPS_FILE_NAME];
      // recreate cells
      {
        XmlElement i_cells_node = root["InfoCells"];
        foreach (XmlNode nd in i_cells_node.ChildNodes) LoadInfoCell(nd);
      }
      // infoItems properties
      {
        XmlElement p_node = root["Providers"];
        foreach (XmlNode nd in p_node.ChildNodes) LoadInfoItemsProps(nd);
      }

    } catch (Exception x) {
      Trace.TRACE("Exception catched in LoadPanAndProps()" + x.Message);
      Trace.TRACE("Loading default settings of information panel");
    }

    // default cells of information panel
    if (CELLS__InfoCells.Count == 0) CELLS_LoadDefaultSettings();

    // Params checks must follow the final cell list before bricks are built.
    BIND__CELLS_switchParamsInInfoCells();

    // create cell bricks accumulated in CELLS__InfoCells

    BIND__CELLS_switchBricksInBricksPan();
  }

  /// <summary>
  /// Ten default cells drawn from four providers; tripEvents has none.
  /// </summary>
  private void CELLS_LoadDefaultSettings() {
    CELLS__InfoCells.Clear();
    CELLS__InfoCells.Add(new InfoCells.InfoCell(tripPrv, "TimeWent"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(fcon, "Speed"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(tripPrv, "DistanceWent"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(tripPrv, "FuelConsumed"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(tripPrv, "FuelPerDist"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(tripPrv, "AvgFuelPerDist"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(tripPrv, "LostMoney"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(prms, "CoolantTemp"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(errs, "ErrorDetected"));
    CELLS__InfoCells.Add(new InfoCells.InfoCell(fcon, "ECUOnline"));
  }


  #endregion

  #region BINDINGS - related
  /// <summary>
  /// Linear ID match across the five providers; null for any other ID.
  /// </summary>
  private InfoProvider BIND__FindInfoProviderByID(string id) {
    if (id == tripPrv.InfoProviderID)
      return tripPrv;
    if (id == tripEvents.InfoProviderID)
      return tripEvents;
    if (id == prms.InfoProviderID)
      return prms;
    if (id == errs.InfoProviderID)
      return errs;
    if (id == fcon.InfoProviderID)
      return fcon;
    return null;
  }
  /// <summary>
  /// Create submenu with all essential InfoItems selector and add to menu
  /// </summary>
  private void BIND__SwitchParamsInContextMenu() {
    // Live items are gathered in the order fcon, prms, errs, tripPrv, tripEvents, which is the
    // item order inside each submenu group.
    BIND__LiveInfoItems.Clear();
    foreach (InfoItem ii in fcon.InfoProviderLiveItems) BIND__LiveInfoItems.Add(ii);
    foreach (InfoItem ii in prms.InfoProviderLiveItems) BIND__LiveInfoItems.Add(ii);
    foreach (InfoItem ii in errs.InfoProviderLiveItems) BIND__LiveInfoItems.Add(ii);
    foreach (InfoItem ii in tripPrv.InfoProviderLiveItems) BIND__LiveInfoItems.Add(ii);
    foreach (InfoItem ii in tripEvents.InfoProviderLiveItems) BIND__LiveInfoItems.Add(ii);

    // Both submenus list the same live items but keep separate maps and handlers, so an Add click
    // never resolves in the Replace map.
    BIND__ReCreate_InfoItemsSelectors(miAdd, BIND__newInfoItemId2InfoItem, new EventHandler(miAdd_DropDownItemClick));
    BIND__ReCreate_InfoItemsSelectors(miReplace, BIND__editInfoItemId2InfoItem, new EventHandler(miReplace_DropDownItemClick));


  }

  /// <summary>
  /// Groups appear in this fixed order, and a group with no live item is left out. An item whose
  /// Group matches none of these never appears in either submenu.
  /// </summary>
  private void BIND__ReCreate_InfoItemsSelectors(MenuItem parentMenu, Hashtable item2ii, EventHandler clickHandler) {

    // There are groups of items
    string[] _groups = new string[] { TxtLib.groupInfoItem_Speed, TxtLib.groupInfoItem_Time, TxtLib.groupInfoItem_Distance, TxtLib.groupInfoItem_Fuel, TxtLib.groupInfoItem_Loses, TxtLib.groupInfoItem_Diag, TxtLib.groupInfoItem_Other };

    // clean-up 
    parentMenu.MenuItems.Clear();

    // Create New tables with ParentMenu placed-in 
    foreach (string gr in _groups) {
      MenuItem miGroup = BIND__create_AddInfoItemsSelectors(gr, item2ii, clickHandler);
      if (miGroup.MenuItems.Count > 0) parentMenu.MenuItems.Add(miGroup);
    }
  }

  /// <summary>
  /// Builds one group's submenu and records each new MenuItem in id2infoitem. For title Speed and
  /// unit km/h the text is "Speed, km/h"; an empty unit gives just "Speed".
  /// </summary>
  private MenuItem BIND__create_AddInfoItemsSelectors(string groupName, Hashtable id2infoitem, EventHandler clickHandler) {
    MenuItem miGroup = new MenuItem();
    miGroup.Text = groupName;
    foreach (InfoItem ii in BIND__LiveInfoItems) {
      
      if (ii.Group != groupName) continue;
      MenuItem mi = new MenuItem();
      mi.Text = ii.Title + (ii.MesureUnit==""? "":", "+ii.MesureUnit);
      // Subscribes the delegate's Invoke, so the handler receives the MenuItem itself as sender,
      // matching the map key set below.
      mi.Click += clickHandler.Invoke;
      miGroup.MenuItems.Add(mi);
      id2infoitem[mi] = ii; // map menu item to info item
    }
    return miGroup;
  }

  /// <summary>
  /// Create InfoItem brick
  /// </summary>
  private InfoBrick BIND__CreateInfoBrick() {

    // InfoBrick
    InfoBrick ib = new InfoBrick();
    // panel context menu
    if (!ShellStuff.IsPlatformSmartPhone()) ib.ContextMenu = cmsCell;
    // Escape leaves the mode from a focused cell too, as from the buttons
    ib.KeyDown += new KeyEventHandler(FormTripComp_KeyDown);
    
    // The brick is returned unattached; callers link it to a cell and add it to panInfo. Off
    // smartphones it carries cmsCell, whose Popup handler relies on the source being an InfoBrick.
    return ib;
  }
  /// <summary>
  /// Reference comparison; null when the brick belongs to no cell.
  /// </summary>
  private InfoCell BIND__CELLS_findInfoCellByBrick(InfoBrick ib) {
    foreach (InfoCell ic in CELLS__InfoCells) {
      if (ic.Brick == ib) {
        return ic;
      }
    }
    return null;
  }


  /// <summary>
  /// Makes Params' checked set equal exactly the params shown in cells. Every add, replace, delete
  /// and reset path calls it after changing cells.
  /// </summary>
  private void BIND__CELLS_switchParamsInInfoCells() {
    // uncheck all params
    prms.UncheckAll();
    // check
    foreach (InfoCell cell in CELLS__InfoCells) {
      if (cell.Info.Provider == prms) prms.Check(cell.Info);
    }
  }

  /// <summary>
  /// Layout and arrangement are suspended so the pan arranges once rather than per brick. Existing
  /// bricks are reused and only cells without one get a new brick.
  /// </summary>
  private void BIND__CELLS_switchBricksInBricksPan() {
    // Clean-up current content
    panInfo.SuspendLayout();
    panInfo.SuspendArrange();
    panInfo.RemoveAllBricks();
    // Prepare bricks
    foreach (InfoCell cell in CELLS__InfoCells) {
      // Cells loaded from file or defaults start without a brick, so bricks are created here on
      // first use.
      if (cell.Brick == null) cell.Brick = BIND__CreateInfoBrick();
      // Add brick
      panInfo.AddBrick(cell.Brick);
    }
    // Ready to work
    panInfo.ResumeArrange();
    // Resumed in the reverse order of suspension.
    panInfo.ResumeLayout();
  }

  #endregion
  #region Params/Color-related/FonstSize/Covenation
  /// <summary>
  /// Only brick colours change; the day palette equals the designer defaults, so day mode at start
  /// is a no-op in effect.
  /// </summary>
  private void AdjustColors() {
    SuspendLayout();
    if (AppProperties.NightDriving) {
      panInfo.ClrBrickEvenBack = Color.Black;
      panInfo.ClrBrickOddBack = Color.FromArgb(32, 32, 32);
			panInfo.ClrBrickTitle = Color.FromArgb(220, 248, 255);
      panInfo.ClrBrickValue = Color.FromArgb(255, 255, 128);
    } else {
      panInfo.ClrBrickEvenBack = Color.White;
      panInfo.ClrBrickOddBack = Color.FromArgb(243, 235, 255);
			panInfo.ClrBrickTitle = Color.DimGray;
      panInfo.ClrBrickValue = Color.Black;
    }
    ResumeLayout();
  }

  
  #endregion

  #region AppProg-TripOps
  /// <summary>
  /// Compared against AppProperties.TripCompAlarmOnParams in the timer tick and the menu popup; the
  /// numeric values are fixed explicitly.
  /// </summary>
  public enum AlarmOnParams
  {
    AllVisible = 0, DiagOnly = 1, None = 2
  }

  /// <summary>
  /// Count of tripEvents entries already rendered in panEventsLog; CELLS__UpdateLogPublishing
  /// renders from this index on.
  /// </summary>
  private int lastEventShown;
  void ClearEventsLog() {
    tripEvents.Clear();
    // This also takes the two sample controls off the panel, but the fields still hold them, so
    // their styles can still be copied.
    panEventsLog.Controls.Clear();
    lastEventShown = 0;
  }
  /// <summary>
  /// Renders each not-yet-shown event as a title and a text control. Each is docked to the top and
  /// sent to the back of the z-order, so the title sits above its text and each newer pair above
  /// older ones.
  /// </summary>
  void CELLS__UpdateLogPublishing() {
    while (lastEventShown < tripEvents.Count) {
      TripEvent te = tripEvents[lastEventShown];

      ReportItem ri = new ReportItem();
      ReportTitle rt = new ReportTitle();

      ri.SuspendLayout();
      rt.SuspendLayout();
      panEventsLog.SuspendLayout();

      // Item
      ri.Font = reportItemSample.Font;
      ri.ForeColor = reportItemSample.ForeColor;
      ri.BackColor = reportItemSample.BackColor;
      ri.Value = te.text;
      ri.Dock = DockStyle.Top;
      panEventsLog.Controls.Add(ri);
      ri.SendToBack();

      // Title
      rt.Font = reportTitleSample.Font;
      rt.BackLightColorLeft = reportTitleSample.BackLightColorLeft;
      rt.BackLightColorRight = reportTitleSample.BackLightColorRight;
      rt.ForeColor = reportTitleSample.ForeColor;
      rt.BackColor = reportTitleSample.BackColor;
      // Time of day first, then day, month name and year, with the month name following the
      // current culture.
      rt.Value = te.dt.ToString("HH:mm:ss - dd MMMM yyyy");
      // Types other than these three keep the IconType a new ReportTitle starts with.
      switch (te.type) {
        case EventType.Info: rt.IconType = GarroTo.Controls.Icons.IconType.Info; break;
        case EventType.Warning: rt.IconType = GarroTo.Controls.Icons.IconType.Warning; break;
        case EventType.Error: rt.IconType = GarroTo.Controls.Icons.IconType.Error; break;
      }
      rt.Dock = DockStyle.Top;
      panEventsLog.Controls.Add(rt);
      rt.SendToBack();

      panEventsLog.ResumeLayout();
      rt.ResumeLayout();
      ri.ResumeLayout();
      lastEventShown++;
    }
  }

  /// <summary>
  /// Undefines every library item, not just displayed ones, and saves the empty trip at once so a
  /// restart restores it rather than the old one.
  /// </summary>
  private void ResetTrip() {
    tripPrv.ResetCurrentTrip();
    ClearEventsLog();
    // clean-up values
    foreach (InfoItem ii in BIND__InfoItemsLibray) ii.Undef();


    panStartingUp.Hide();

    TripsMan.SaveCurrentTrip(tripPrv, tripEvents, fcon);
  }
  // start-valid-stop
  private void ReadyToStartParametersFetching() {
    prms.Wakeup();
    errs.Wakeup();
  }
  // reset for possibly new session
  private void ToStop_parametersFetching() {
    prms.Sleep();
    errs.Sleep();

  }
  #endregion

  #region Event Handlers (FormTripCparameters)

  /// <summary>
  /// The chain is stopped before saving so trip data no longer changes while it is written; then
  /// trip, log height, app properties and cells are saved.
  /// </summary>
  private void FormTripComp_Closing(object sender, CancelEventArgs e) {
    tc.Stop(true);
    TripsMan.SaveCurrentTrip(tripPrv, tripEvents, fcon);
    AppProperties.TripCompLogPanSize = panEventsLogContainer.Height;
    AppProperties.Save();
    CELLS_Save();
  }


  /// <summary>
  /// Keeps the starting-up panel positioned when the form size changes.
  /// </summary>
  private void FormTripComp_Resize(object sender, EventArgs e) {
    CtrlsUtils.AlignControl(panStartingUp);
  }

  /// <summary>
  /// Escape closes the form through the same path as the Back menu item.
  /// </summary>
  private void FormTripComp_EscapeCatched(object sender, EventArgs e) {
    miBack_Click(sender, null);

  }
  /// <summary>
  /// Attached to the two buttons and every cell brick. The Handled check keeps one key press from
  /// closing twice.
  /// </summary>
  private void FormTripComp_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
    if (!e.Handled && e.KeyCode == Keys.Escape) {
      FormTripComp_EscapeCatched(sender, null);
      e.Handled = true;
    }
  }
  /// <summary>
  /// For each cell the alarm sensor is updated and, when WantShowAlarm fires, a message is built.
  /// The controller's own AlarmMsg is used if set, otherwise "&lt;ValueOfParam&gt; «Title»:" plus
  /// the value and unit on the next line.
  /// </summary>
  private void tmMesurCycle_Tick(object sender, EventArgs e) {
    // check Params
    if (!(bool)bIsRunning) return;
    foreach (InfoCell cell in CELLS__InfoCells)
    {
      cell.UpdateAlarmSensor();
      if (cell.WantShowAlarm.SensOn(true))
      {
        InfoItem ii = cell.Info;

        string msg;
        if (ii.AC.AlarmMsg != null) msg = ii.AC.AlarmMsg;
        else
        {
          // The value text comes from InfoItem's explicit string conversion.
          msg = TxtLib.word_ValueOfParam + " «" + ii.Title + "»:\n" + (string)ii;
          if (ii.MesureUnit != null && ii.MesureUnit != "") msg += " "+ii.MesureUnit;
        }
        // Every alarm is logged as a warning whatever the pop-up setting is.
        TripEvent te = new TripEvent(EventType.Warning, msg);
        tripEvents.Add(te);
        if (AppProperties.TripCompAlarmOnParams != FormTripComp.AlarmOnParams.None)
        {
          // DiagOnly pops up only for items of errs or prms; AllVisible for any item; None never.
          if (((AppProperties.TripCompAlarmOnParams == FormTripComp.AlarmOnParams.DiagOnly) && ((ii.Provider == errs) || (ii.Provider == prms))) || (AppProperties.TripCompAlarmOnParams == FormTripComp.AlarmOnParams.AllVisible))
          {
            // The trip provider's EndTime and TimeLeft alarms are logged but never shown as a
            // pop-up.
            if ((ii.Provider != tripPrv) || ((ii.ID!="EndTime") && (ii.ID!="TimeLeft")))
              Notifications.ShowWarning(msg+"\n\n"+te.dt.ToString("HH:mm:ss - dd MMMM yyyy"));
          }
        }

      }
    }
  }

  /// <summary>
  /// Check marks are refreshed from AppProperties on each opening. The fuel-price submenu is
  /// rebuilt with one entry per history price in order, a separator if any exist, and then the
  /// new-price item. That item is re-added because Clear removed it.
  /// </summary>
  private void menuItem_Menu_Popup(object sender, EventArgs e) {
    // The two items are enabled while holding fcon's ScanDataLocker.
    lock (fcon.ScanDataLocker) {
      miReport.Enabled = true;
      miCalibrateFC.Enabled = true;
    }
    miNightDriving.Checked = AppProperties.NightDriving;
    miEventsLog.Checked = AppProperties.EventsLogVisible;
    miAlignLeft.Checked = (AppProperties.TripCompCellsAlignment == BrickValAlignment.Left);
    miAlignRight.Checked = (AppProperties.TripCompCellsAlignment == BrickValAlignment.Right);
    miAlignCenter.Checked = (AppProperties.TripCompCellsAlignment == BrickValAlignment.Center);
    miShowAllMsgs.Checked = (AppProperties.TripCompAlarmOnParams == FormTripComp.AlarmOnParams.AllVisible);
    miShowSelectedMsgs.Checked = (AppProperties.TripCompAlarmOnParams == FormTripComp.AlarmOnParams.DiagOnly);
    miShowNoMsgs.Checked = (AppProperties.TripCompAlarmOnParams == FormTripComp.AlarmOnParams.None);
    miFuelPrice.MenuItems.Clear();
    for(int i=0; i<AppProperties.FuelPriceHistory.Count; i++) {

      MenuItem mi = new MenuItem();
      double d = AppProperties.FuelPriceHistory[i];
      mi.Text = d.ToString() + " " + TxtLib.mUnit_Money;
      // Exact double comparison: only a history price equal to the current price gets the check
      // mark.
      mi.Checked = (d == AppProperties.FuelPrice);
      mi.Click += new EventHandler(FuelPrice_Click);

      miFuelPrice.MenuItems.Add(mi);

    }
    if (miFuelPrice.MenuItems.Count > 0) {
      MenuItem mi = new MenuItem(); mi.Text = "-";
      miFuelPrice.MenuItems.Add(mi);
    }
    miFuelPrice.MenuItems.Add(miNewFuelPrice);
  }

  /// <summary>
  /// Three states. When not running, monitoring starts and the starting-up panel shows, with Params
  /// and Errors left asleep until the start succeeds. When paused, monitoring resumes and they wake
  /// at once. Otherwise they sleep first and fcon then pauses.
  /// </summary>
  private void bttnRun_Click(object sender, EventArgs e) {
    // начало работы
    if (!(bool)fcon.isRunning) {
      bttnRun.ButtonTxt = TxtLib.word_Pause;
      fcon.StartMonitoring();
      panStartingUp.Show();
      panStartingUp.BringToFront();
      return;
    }

    if ((bool)fcon.isPaused) {
      bttnRun.ButtonTxt = TxtLib.word_Pause;
      fcon.ResumeMonitoring();
      ReadyToStartParametersFetching();
      return;
    }

    bttnRun.ButtonTxt = TxtLib.word_Run;
    ToStop_parametersFetching();
    fcon.PauseMonitoring();
  }

  private void miBack_Click(object sender, EventArgs e) {
    Close();
  }

  private void miSetupPath_Click(object sender, EventArgs e) {
    // Opens the trip-properties dialog over the trip provider.
    ShowDialogOnce(new FormTripProperties(tripPrv));
  }

  /// <summary>
  /// After confirmation, parameter fetching sleeps and the chain's current step finishes before any
  /// data is read. A session is archived only if it has a start time earlier than its end time.
  /// Params and Errors stay asleep afterwards until the next start or resume.
  /// </summary>
  private void bttnReset_Click(object sender, EventArgs e) {
    if (TxtLib.ShowQuestion(TxtLib.msgResetTrip, TxtLib.capResetTrip)) {
      ToStop_parametersFetching();
      tc.WaitStepDone();
      // reset
      // save current trip to history file
      if (fcon.miStartStopSum.startDateTime != DateTime.MinValue && fcon.miStartStopSum.startDateTime.Ticks < fcon.miStartStopSum.endDateTime.Ticks) {
        TripInfo ti = new TripInfo(tripPrv, tripEvents, fcon);
        TripsMan.SaveFinishedTrip(ti);
      }
      ResetTrip();
    }
  }

  /// <summary>
  /// The clicked item's index equals its history index because the popup adds history prices first
  /// and in order. For history 3.1, 2.9, 3.4, clicking index 2 gives 3.4, 3.1, 2.9 and sets the
  /// price to 3.4.
  /// </summary>
  private void FuelPrice_Click(object sender, System.EventArgs e) {
    MenuItem mi = (MenuItem)sender;
    int idx = mi.Parent.MenuItems.IndexOf(mi);
    double d = AppProperties.FuelPriceHistory[idx];
    AppProperties.FuelPriceHistory.RemoveAt(idx);
    AppProperties.FuelPriceHistory.Insert(0, d);
    AppProperties.FuelPrice = d;
    AppProperties.Save();
  }

  private void miNewFuelPrice_Click(object sender, EventArgs e) {
    ShowDialogOnce(new FormNewFuelPrice());
  }

  /// <summary>
  /// The report gets a snapshot of the trip; the user comment is copied back to the trip provider
  /// after Show returns.
  /// </summary>
  private void miReport_Click(object sender, EventArgs e) {
    TripInfo ti = new TripInfo(tripPrv, tripEvents, fcon);
    FormReport.Show(ti);
    tripPrv.CurrentTripComment = ti.UserComment;
  }

  /// <summary>
  /// Refuses when no fuel was consumed and warns under 5 units, letting the user continue with OK.
  /// It also refuses unless fcon is stopped or paused. The calibration value from before the dialog
  /// is handed to fcon only when the dialog returns OK.
  /// </summary>
  private void miCalibrateFC_Click(object sender, EventArgs e) {
    double fuelConsumed = fcon.miStartStopSum.totalFC;
    if (fuelConsumed == 0d) {
      TxtLib.ShowError(TxtLib.msgCanNotColibrateWithNoFuelConsumed);
      return;
    }
    if (fuelConsumed < 5d) {
      if (DialogResult.OK != MessageBox.Show(TxtLib.msgNotReadyToCorrectlyCalibrateFuelCons, TxtLib.capWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1)) return;
    }
    if (!fcon.IsStopedOrPaused()) {
      TxtLib.ShowInfo(TxtLib.msgCanNotColibrateUntilStoped);
      return;
    }
    double oldFcPulsePercent = AppProperties.FuelConsCalibrationVal;
    // show form and wait
    DialogResult dr;
    dr = ShowDialogOnce(new FormCalibrationFC(fuelConsumed));

    // if OK then confirm calibration
    if (dr == DialogResult.OK) {
      fcon.ApplyNewFCCalibrationValue(oldFcPulsePercent);
    }
  }

  /// <summary>
  /// Same flow for speed; the dialog receives the session's maximum speed.
  /// </summary>
  private void miCalibrateSpeed_Click(object sender, EventArgs e) {
    double oldSpeedPulseFactor = AppProperties.SpeedCalibrationValue;
    // show form and wait
    DialogResult dr;
    dr = ShowDialogOnce(new FormCalibrationSpeed(fcon.miStartStopSum.maxSpeed));
    
    // if OK then confirm calibration
    if (dr == DialogResult.OK) {
      fcon.ApplyNewSpeedCalibrationValue(oldSpeedPulseFactor);
    }

  }

  private void miInfo_Click(object sender, System.EventArgs e) {
    Help.Show(Help.topicTripComp);
  }

  /// <summary>
  /// Toggles, persists, and repaints the cells in the new palette.
  /// </summary>
  private void miNightDriving_Click(object sender, EventArgs e) {
    AppProperties.NightDriving = !AppProperties.NightDriving;
    AppProperties.Save();
    AdjustColors();
  }

  /// <summary>
  /// The log panel is shown or hidden immediately and the choice is persisted.
  /// </summary>
  private void miEventsLog_Click(object sender, EventArgs e) {
    AppProperties.EventsLogVisible = !AppProperties.EventsLogVisible;
    AppProperties.Save();
    panEventsLogContainer.Visible = AppProperties.EventsLogVisible;
  }

  /// <summary>
  /// The stored value is read back from the pan so the pan's setting and AppProperties stay
  /// identical.
  /// </summary>
  private void miAlignLeft_Click(object sender, System.EventArgs e) {
    panInfo.BricksValuesAlignment = BrickValAlignment.Left;
    AppProperties.TripCompCellsAlignment = panInfo.BricksValuesAlignment;
    AppProperties.Save();
  }

  private void miAlignRight_Click(object sender, System.EventArgs e) {
    panInfo.BricksValuesAlignment = BrickValAlignment.Right;
    AppProperties.TripCompCellsAlignment = panInfo.BricksValuesAlignment;
    AppProperties.Save();
  }

  private void miAlignCenter_Click(object sender, System.EventArgs e) {
    panInfo.BricksValuesAlignment = BrickValAlignment.Center;
    AppProperties.TripCompCellsAlignment = panInfo.BricksValuesAlignment;
    AppProperties.Save();
  }

  /// <summary>
  /// Affects only which alarms pop up in the timer tick; alarms are still logged.
  /// </summary>
  private void miShowAllMsgs_Click(object sender, System.EventArgs e) {
    AppProperties.TripCompAlarmOnParams = FormTripComp.AlarmOnParams.AllVisible;
    AppProperties.Save();
  }

  private void miShowSelectedMsgs_Click(object sender, System.EventArgs e) {
    AppProperties.TripCompAlarmOnParams = FormTripComp.AlarmOnParams.DiagOnly;
    AppProperties.Save();
  }

  private void miShowNoMsgs_Click(object sender, System.EventArgs e) {
    AppProperties.TripCompAlarmOnParams = FormTripComp.AlarmOnParams.None;
    AppProperties.Save();
  }

  /// <summary>
  /// Resets the controllers of all library items, not only displayed ones, then restores the ten
  /// default cells. The old bricks leave the pan in BIND__CELLS_switchBricksInBricksPan and the new
  /// cells get fresh bricks. The result is saved.
  /// </summary>
  private void miResetParams_Click(object sender, System.EventArgs e) {
    if (!TxtLib.ShowQuestion(TxtLib.msgTripCompResetCellsSettings, TxtLib.capTripCompResetCellsSettings)) return;
    // Clean-up all InfoItems setup no recreate them as defult
    foreach(InfoItem ii in BIND__InfoItemsLibray) {
      if (ii.AC != null) ii.AC.Reset();
    }
    CELLS_LoadDefaultSettings();
    BIND__CELLS_switchParamsInInfoCells();
    BIND__CELLS_switchBricksInBricksPan();
    CELLS_Save();
  }


  #endregion

  #region Bindings(BricksPanel)

  /// <summary>
  /// The menu is attached only to bricks, so the source is cast to InfoBrick. Cell properties are
  /// enabled only when the cell's item has an alarm controller, and the brick gets focus so the
  /// user sees which cell is targeted.
  /// </summary>
  private void cmsCell_Popup(object sender, EventArgs e) {
    cellOn_cmsCell = BIND__CELLS_findInfoCellByBrick((InfoBrick)((ContextMenu)sender).SourceControl);
    miDisplayConfig.Enabled = cellOn_cmsCell != null && cellOn_cmsCell.Info.AC != null;
    if (cellOn_cmsCell!=null) cellOn_cmsCell.Brick.Focus();
  }

  /// <summary>
  /// The new cell is appended to CELLS__InfoCells, but its brick is placed relative to the brick
  /// under the menu, or appended when none. The saved order follows the pan. Senders not in the Add
  /// map are ignored.
  /// </summary>
  private void miAdd_DropDownItemClick(object sender, System.EventArgs e) {
    if (!BIND__newInfoItemId2InfoItem.ContainsKey(sender)) return;
    InfoItem ii = (InfoItem)BIND__newInfoItemId2InfoItem[sender];

    InfoBrick ib = BIND__CreateInfoBrick();
    CELLS__InfoCells.Add(new InfoCell(ii, ib));
    if (cellOn_cmsCell != null) panInfo.AddBrick(ib, panInfo.FindBrick(cellOn_cmsCell.Brick));
    else panInfo.AddBrick(ib);
    CELLS_Save();
    BIND__CELLS_switchParamsInInfoCells();
  }
  /// <summary>
  /// The old item is marked not explorable and the chosen one explorable; the cell keeps its brick.
  /// </summary>
  private void miReplace_DropDownItemClick(object sender, System.EventArgs e) {
    if (cellOn_cmsCell == null) return;
    
    // Exclude info item
    cellOn_cmsCell.Info.Explorable = false;

    // Replace
    cellOn_cmsCell.Info = (InfoItem)BIND__editInfoItemId2InfoItem[sender];
    cellOn_cmsCell.Info.Explorable = true;

    // Configure bricks
    CELLS_Save();
    BIND__CELLS_switchParamsInInfoCells();
  }

  /// <summary>
  /// The dialog is chosen by exact controller type; any other type opens nothing. The file is saved
  /// either way.
  /// </summary>
  private void miEditInfoItem_Click(object sender, EventArgs e) {
    if (cellOn_cmsCell == null || cellOn_cmsCell.Info.AC == null) return;
    Type acType = cellOn_cmsCell.Info.AC.GetType();
    if (acType == typeof(MinAlarmController) || acType == typeof(MaxAlarmController) || acType == typeof(MinMaxAlarmController))
      ShowDialogOnce(new FormCellMinMaxProps(cellOn_cmsCell));
    else if (acType == typeof(BoolAlarmController) || acType == typeof(ManualAlarmController))
      ShowDialogOnce(new FormCellBoolAndManualProps(cellOn_cmsCell));

    CELLS_Save();
  }

  /// <summary>
  /// The last remaining cell cannot be deleted. Otherwise the cell leaves the list and the pan, its
  /// brick is disposed, and the layout and Params checks are updated.
  /// </summary>
  private void miDel_Click(object sender, EventArgs e) {
    if (cellOn_cmsCell == null) return;
    if (CELLS__InfoCells.Count > 1) {
      CELLS__InfoCells.Remove(cellOn_cmsCell);
      panInfo.RemoveBrick(cellOn_cmsCell.Brick);
      cellOn_cmsCell.Brick.Dispose();

      CELLS_Save();
      BIND__CELLS_switchParamsInInfoCells();
    }
  }
  #endregion

  #region Designer-related-Stuff

  /// <summary>
  /// Обязательный метод для поддержки конструктора - не изменяйте 
  /// содержимое данного метода при помощи редактора кода.
  /// </summary>
  private void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTripComp));
    this.mmMenu = new System.Windows.Forms.MainMenu();
    this.miMenuItem = new System.Windows.Forms.MenuItem();
    this.miReport = new System.Windows.Forms.MenuItem();
    this.miFuelPrice = new System.Windows.Forms.MenuItem();
    this.miNewFuelPrice = new System.Windows.Forms.MenuItem();
    this.menuItem3 = new System.Windows.Forms.MenuItem();
    this.miNightDriving = new System.Windows.Forms.MenuItem();
    this.miAlign = new System.Windows.Forms.MenuItem();
    this.miAlignLeft = new System.Windows.Forms.MenuItem();
    this.miAlignRight = new System.Windows.Forms.MenuItem();
    this.miAlignCenter = new System.Windows.Forms.MenuItem();
    this.miMessages = new System.Windows.Forms.MenuItem();
    this.miShowAllMsgs = new System.Windows.Forms.MenuItem();
    this.miShowSelectedMsgs = new System.Windows.Forms.MenuItem();
    this.miShowNoMsgs = new System.Windows.Forms.MenuItem();
    this.miEventsLog = new System.Windows.Forms.MenuItem();
    this.miMesure = new System.Windows.Forms.MenuItem();
    this.miCalibrateFC = new System.Windows.Forms.MenuItem();
    this.miCalibrateSpeed = new System.Windows.Forms.MenuItem();
    this.miResetParams = new System.Windows.Forms.MenuItem();
    this.menuItem2 = new System.Windows.Forms.MenuItem();
    this.miInfo = new System.Windows.Forms.MenuItem();
    this.miBack = new System.Windows.Forms.MenuItem();
    this.miSetupPath = new System.Windows.Forms.MenuItem();
    this.panStartingUp = new System.Windows.Forms.Panel();
    this.panel22 = new System.Windows.Forms.Panel();
    this.label6 = new System.Windows.Forms.Label();
    this.cmsCell = new System.Windows.Forms.ContextMenu();
    this.miAdd = new System.Windows.Forms.MenuItem();
    this.miReplace = new System.Windows.Forms.MenuItem();
    this.miDel = new System.Windows.Forms.MenuItem();
    this.menuItem5 = new System.Windows.Forms.MenuItem();
    this.miDisplayConfig = new System.Windows.Forms.MenuItem();
    this.panEventsLogContainer = new System.Windows.Forms.Panel();
    this.panEventsLog = new System.Windows.Forms.Panel();
    this.reportItemSample = new GarroTo.Controls.ReportItem();
    this.reportTitleSample = new GarroTo.Controls.ReportTitle();
    this.panel2 = new System.Windows.Forms.Panel();
    this.panel1 = new System.Windows.Forms.Panel();
    this.splMsgsResize = new GarroTo.Controls.Spliter();
    this.tmMesurCycle = new System.Windows.Forms.Timer();
    this.panButtonTopBoder = new System.Windows.Forms.Panel();
    this.panInfo = new GarroTo.Controls.BricksPan();
    this.bricksPanButtons = new GarroTo.Controls.BricksPan();
    this.bttnRun = new GarroTo.Controls.Button();
    this.bttnReset = new GarroTo.Controls.Button();
    this.panelContent = new System.Windows.Forms.Panel();
    this.panStartingUp.SuspendLayout();
    this.panel22.SuspendLayout();
    this.panEventsLogContainer.SuspendLayout();
    this.panEventsLog.SuspendLayout();
    this.bricksPanButtons.SuspendLayout();
    this.panelContent.SuspendLayout();
    this.SuspendLayout();
    // 
    // mmMenu
    // 
    this.mmMenu.MenuItems.Add(this.miMenuItem);
    this.mmMenu.MenuItems.Add(this.miSetupPath);
    // 
    // miMenuItem
    // 
    this.miMenuItem.MenuItems.Add(this.miReport);
    this.miMenuItem.MenuItems.Add(this.miFuelPrice);
    this.miMenuItem.MenuItems.Add(this.menuItem3);
    this.miMenuItem.MenuItems.Add(this.miNightDriving);
    this.miMenuItem.MenuItems.Add(this.miAlign);
    this.miMenuItem.MenuItems.Add(this.miMessages);
    this.miMenuItem.MenuItems.Add(this.miEventsLog);
    this.miMenuItem.MenuItems.Add(this.miMesure);
    this.miMenuItem.MenuItems.Add(this.miResetParams);
    this.miMenuItem.MenuItems.Add(this.menuItem2);
    this.miMenuItem.MenuItems.Add(this.miInfo);
    this.miMenuItem.MenuItems.Add(this.miBack);
    resources.ApplyResources(this.miMenuItem, "menuItem_Menu");
    this.miMenuItem.Popup += new System.EventHandler(this.menuItem_Menu_Popup);
    // 
    // miReport
    // 
    resources.ApplyResources(this.miReport, "menuItem_Report");
    this.miReport.Click += new System.EventHandler(this.miReport_Click);
    // 
    // miFuelPrice
    // 
    this.miFuelPrice.MenuItems.Add(this.miNewFuelPrice);
    resources.ApplyResources(this.miFuelPrice, "menuItem_Fuel");
    resources.ApplyResources(this.miNewFuelPrice, "menuItem_NewFuelPrice");
    this.miNewFuelPrice.Click += new System.EventHandler(this.miNewFuelPrice_Click);
    // 
    // menuItem3
    // 
    resources.ApplyResources(this.menuItem3, "menuItem3");
    // 
    // miNightDriving
    // 
    resources.ApplyResources(this.miNightDriving, "menuItem_Night");
    this.miNightDriving.Click += new System.EventHandler(this.miNightDriving_Click);
    // 
    // miAlign
    // 
    this.miAlign.MenuItems.Add(this.miAlignLeft);
    this.miAlign.MenuItems.Add(this.miAlignRight);
    this.miAlign.MenuItems.Add(this.miAlignCenter);
    resources.ApplyResources(this.miAlign, "menuItem_Align");
    // 
    // miAlignLeft
    // 
    resources.ApplyResources(this.miAlignLeft, "menuItem_AlignLeft");
    this.miAlignLeft.Click += new System.EventHandler(this.miAlignLeft_Click);
    // 
    // miAlignRight
    // 
    resources.ApplyResources(this.miAlignRight, "menuItem_AlignRight");
    this.miAlignRight.Click += new System.EventHandler(this.miAlignRight_Click);
    // 
    // miAlignCenter
    // 
    resources.ApplyResources(this.miAlignCenter, "menuItem_AlignCenter");
    this.miAlignCenter.Click += new System.EventHandler(this.miAlignCenter_Click);
    // 
    // miMessages
    // 
    this.miMessages.MenuItems.Add(this.miShowAllMsgs);
    this.miMessages.MenuItems.Add(this.miShowSelectedMsgs);
    this.miMessages.MenuItems.Add(this.miShowNoMsgs);
    resources.ApplyResources(this.miMessages, "menuItem_Messages");
    // 
    // miShowAllMsgs
    // 
    resources.ApplyResources(this.miShowAllMsgs, "menuItem_ShowAllMessages");
    this.miShowAllMsgs.Click += new System.EventHandler(this.miShowAllMsgs_Click);
    // 
    // miShowSelectedMsgs
    // 
    resources.ApplyResources(this.miShowSelectedMsgs, "menuItem_ShowDiagMessages");
    this.miShowSelectedMsgs.Click += new System.EventHandler(this.miShowSelectedMsgs_Click);
    // 
    // miShowNoMsgs
    // 
    resources.ApplyResources(this.miShowNoMsgs, "menuItem_ShowNothing");
    this.miShowNoMsgs.Click += new System.EventHandler(this.miShowNoMsgs_Click);
    // 
    // miEventsLog
    // 
    resources.ApplyResources(this.miEventsLog, "menuItem_EventsLog");
    this.miEventsLog.Click += new System.EventHandler(this.miEventsLog_Click);
    // 
    // miMesure
    // 
    this.miMesure.MenuItems.Add(this.miCalibrateFC);
    this.miMesure.MenuItems.Add(this.miCalibrateSpeed);
    resources.ApplyResources(this.miMesure, "menuItem1");
    // 
    // miCalibrateFC
    // 
    resources.ApplyResources(this.miCalibrateFC, "menuItem_CalibrateFC");
    this.miCalibrateFC.Click += new System.EventHandler(this.miCalibrateFC_Click);
    // 
    // miCalibrateSpeed
    // 
    resources.ApplyResources(this.miCalibrateSpeed, "menuItem_CalibrateSpeed");
    this.miCalibrateSpeed.Click += new System.EventHandler(this.miCalibrateSpeed_Click);
    // 
    // miResetParams
    // 
    resources.ApplyResources(this.miResetParams, "menuItem_ResetParams");
    this.miResetParams.Click += new System.EventHandler(this.miResetParams_Click);
    // 
    // menuItem2
    // 
    resources.ApplyResources(this.menuItem2, "menuItem2");
    // 
    // miInfo
    // 
    resources.ApplyResources(this.miInfo, "menuItem_Info");
    this.miInfo.Click += new System.EventHandler(this.miInfo_Click);
    // 
    // miBack
    // 
    resources.ApplyResources(this.miBack, "menuItem_Back");
    this.miBack.Click += new System.EventHandler(this.miBack_Click);
    // 
    // miSetupPath
    // 
    resources.ApplyResources(this.miSetupPath, "menuItem_Pathway");
    this.miSetupPath.Click += new System.EventHandler(this.miSetupPath_Click);
    // 
    // panStartingUp
    // 
    this.panStartingUp.BackColor = System.Drawing.Color.DarkCyan;
    this.panStartingUp.Controls.Add(this.panel22);
    resources.ApplyResources(this.panStartingUp, "panelStartingUp");
    this.panStartingUp.Name = "panelStartingUp";
    // 
    // panel22
    // 
    this.panel22.BackColor = System.Drawing.Color.WhiteSmoke;
    this.panel22.Controls.Add(this.label6);
    resources.ApplyResources(this.panel22, "panel22");
    this.panel22.Name = "panel22";
    // 
    // label6
    // 
    resources.ApplyResources(this.label6, "label6");
        this.label6.Name = "label6";
    // 
    // cmsCell
    // 
    this.cmsCell.MenuItems.Add(this.miAdd);
    this.cmsCell.MenuItems.Add(this.miReplace);
    this.cmsCell.MenuItems.Add(this.miDel);
    this.cmsCell.MenuItems.Add(this.menuItem5);
    this.cmsCell.MenuItems.Add(this.miDisplayConfig);
    this.cmsCell.Popup += new System.EventHandler(this.cmsCell_Popup);
    // 
    // miAdd
    // 
    resources.ApplyResources(this.miAdd, "menuItem_Add");
    // 
    // miReplace
    // 
    resources.ApplyResources(this.miReplace, "menuItem_Replace");
    // 
    // miDel
    // 
    resources.ApplyResources(this.miDel, "menuItem_Del");
    this.miDel.Click += new System.EventHandler(this.miDel_Click);
    // 
    // menuItem5
    // 
    resources.ApplyResources(this.menuItem5, "menuItem5");
    // 
    // miDisplayConfig
    // 
    resources.ApplyResources(this.miDisplayConfig, "menuItem_CellProps");
    this.miDisplayConfig.Click += new System.EventHandler(this.miEditInfoItem_Click);
    // 
    // panEventsLogContainer
    // 
    this.panEventsLogContainer.BackColor = System.Drawing.Color.White;
    this.panEventsLogContainer.Controls.Add(this.panEventsLog);
    this.panEventsLogContainer.Controls.Add(this.panel2);
    this.panEventsLogContainer.Controls.Add(this.panel1);
    this.panEventsLogContainer.Controls.Add(this.splMsgsResize);
    resources.ApplyResources(this.panEventsLogContainer, "panelEventsLogContainer");
    this.panEventsLogContainer.Name = "panelEventsLogContainer";
    // 
    // panEventsLog
    // 
    resources.ApplyResources(this.panEventsLog, "panelEventsLog");
    this.panEventsLog.BackColor = System.Drawing.Color.White;
    this.panEventsLog.Controls.Add(this.reportItemSample);
    this.panEventsLog.Controls.Add(this.reportTitleSample);
    this.panEventsLog.Name = "panelEventsLog";
    // 
    // reportItemSample
    // 
    this.reportItemSample.BackColor = System.Drawing.Color.White;
    resources.ApplyResources(this.reportItemSample, "reportItemSample");
    this.reportItemSample.Name = "reportItemSample";
    this.reportItemSample.PaddingUnscaled = 2;
    // 
    // reportTitleSample
    // 
    this.reportTitleSample.BackColor = System.Drawing.Color.White;
    this.reportTitleSample.BackLightColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(220)))), ((int)(((byte)(180)))));
    this.reportTitleSample.BackLightColorRight = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(240))))); 
    resources.ApplyResources(this.reportTitleSample, "reportTitleSample");
    this.reportTitleSample.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
    this.reportTitleSample.IconType = GarroTo.Controls.Icons.IconType.Info;
    this.reportTitleSample.Name = "reportTitleSample";
    this.reportTitleSample.PaddingUnscaled = 2;
    // 
    // panel2
    // 
    this.panel2.BackColor = System.Drawing.Color.LightGray;
    resources.ApplyResources(this.panel2, "panel2");
    this.panel2.Name = "panel2";
    // 
    // panel1
    // 
    this.panel1.BackColor = System.Drawing.Color.Gray;
    resources.ApplyResources(this.panel1, "panel1");
    this.panel1.Name = "panel1";
    // 
    // splMsgsResize
    // 
    this.splMsgsResize.BackColorHandled = System.Drawing.SystemColors.ActiveCaption;
    resources.ApplyResources(this.splMsgsResize, "spliterEventsLog");
    this.splMsgsResize.MaxParentSizeUnscaled = 2000;
    this.splMsgsResize.MinParentSizeUnscaled = 70;
    this.splMsgsResize.Name = "spliterEventsLog";
    this.splMsgsResize.TabStop = false;
    // 
    // tmMesurCycle
    // 
    this.tmMesurCycle.Interval = 200;
    this.tmMesurCycle.Tick += new System.EventHandler(this.tmMesurCycle_Tick);
    // 
    // panButtonTopBoder
    // 
    this.panButtonTopBoder.BackColor = System.Drawing.Color.Gray;
    resources.ApplyResources(this.panButtonTopBoder, "panelButtonTopBorder");
    this.panButtonTopBoder.Name = "panelButtonTopBorder";
    // 
    // panInfo
    // 
    this.panInfo.AllowDragging = true;
    this.panInfo.BackColor = System.Drawing.Color.DimGray;
    this.panInfo.BricksSpacing = 1;
    this.panInfo.BricksValuesAlignment = GarroTo.Controls.BrickValAlignment.Right;
    this.panInfo.ClrAlarmBack = System.Drawing.Color.Red;
    this.panInfo.ClrAlarmFace = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(255)))), ((int)(((byte)(160)))));
    this.panInfo.ClrBrickEvenBack = System.Drawing.Color.White;
    this.panInfo.ClrBrickOddBack = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
    this.panInfo.ClrBrickTitle = System.Drawing.Color.DimGray;
    this.panInfo.ClrBrickValue = System.Drawing.Color.Black;
    this.panInfo.ClrFocusMarker = System.Drawing.SystemColors.Highlight;
    resources.ApplyResources(this.panInfo, "bricksPanInfo");
    this.panInfo.FntMesureUnit = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
    this.panInfo.FntTitle = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
    this.panInfo.FntValue = new System.Drawing.Font("Microsoft Sans Serif", 104.7506F, System.Drawing.FontStyle.Bold);
    this.panInfo.HalfColored = true;
    this.panInfo.MaxWHRatio = 2.7;
    this.panInfo.MinWHRatio = 1.75;
    this.panInfo.Name = "bricksPanInfo";
    this.panInfo.OptWHRatio = 2.25;
    this.panInfo.SkipKidsArrangeUntilPainted = true;
    this.panInfo.Smoothing = true;
    // 
    // bricksPanButtons
    // 
    this.bricksPanButtons.AllowDragging = false;
    this.bricksPanButtons.BackColor = System.Drawing.Color.DimGray;
    this.bricksPanButtons.BricksSpacing = 1;
    this.bricksPanButtons.BricksValuesAlignment = GarroTo.Controls.BrickValAlignment.Center;
    this.bricksPanButtons.ClrAlarmBack = System.Drawing.Color.Red;
    this.bricksPanButtons.ClrAlarmFace = System.Drawing.Color.Yellow;
    this.bricksPanButtons.ClrBrickEvenBack = System.Drawing.SystemColors.Window;
    this.bricksPanButtons.ClrBrickOddBack = System.Drawing.SystemColors.Window;
    this.bricksPanButtons.ClrBrickTitle = System.Drawing.SystemColors.WindowText;
    this.bricksPanButtons.ClrBrickValue = System.Drawing.SystemColors.WindowText;
    this.bricksPanButtons.ClrFocusMarker = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(64)))));
    this.bricksPanButtons.Controls.Add(this.bttnRun);
    this.bricksPanButtons.Controls.Add(this.bttnReset);
    resources.ApplyResources(this.bricksPanButtons, "bricksPanButtons");
    this.bricksPanButtons.FntMesureUnit = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
    this.bricksPanButtons.FntTitle = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
    this.bricksPanButtons.FntValue = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
    this.bricksPanButtons.HalfColored = false;
    this.bricksPanButtons.MaxWHRatio = 2;
    this.bricksPanButtons.MinWHRatio = 1;
    this.bricksPanButtons.Name = "bricksPanButtons";
    this.bricksPanButtons.OptWHRatio = 1.5;
    this.bricksPanButtons.SkipKidsArrangeUntilPainted = false;
    this.bricksPanButtons.Smoothing = false;
    // 
    // bttnReset
    // 
    this.bttnReset.BorderSize = 0;
    this.bttnReset.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnReset.ButtonImg")));
    this.bttnReset.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnReset.ButtonImgBig")));
    resources.ApplyResources(this.bttnReset, "bttnReset");
    this.bttnReset.Name = "bttnReset";
    this.bttnReset.Click += new System.EventHandler(this.bttnReset_Click);
    this.bttnReset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTripComp_KeyDown);
    // 
    // bttnRun
    // 
    this.bttnRun.BorderSize = 0;
    this.bttnRun.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnRun.ButtonImg")));
    this.bttnRun.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnRun.ButtonImgBig")));
    resources.ApplyResources(this.bttnRun, "bttnRun");
    this.bttnRun.Name = "bttnRun";
    this.bttnRun.Click += new System.EventHandler(this.bttnRun_Click);
    this.bttnRun.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTripComp_KeyDown);
    // 
    // panelContent
    // 
    this.panelContent.Controls.Add(this.panInfo);
    this.panelContent.Controls.Add(this.panEventsLogContainer);
    resources.ApplyResources(this.panelContent, "panelContent");
    this.panelContent.Name = "panelContent";
    // 
    // FormTripComp
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
    this.AutoSavePos = true;
    resources.ApplyResources(this, "$this");
    this.Controls.Add(this.panelContent);
    this.Controls.Add(this.panStartingUp);
    this.Controls.Add(this.panButtonTopBoder);
    this.Controls.Add(this.bricksPanButtons);
    this.Menu = this.mmMenu;
    this.Name = "FormTripComp";
    this.Resize += new System.EventHandler(this.FormTripComp_Resize);
    this.EscapeCatched += new QualaTia.UniForm.EscapeCatchedHandler(this.FormTripComp_EscapeCatched);
    this.Closing += new System.ComponentModel.CancelEventHandler(this.FormTripComp_Closing);
    this.panStartingUp.ResumeLayout(false);
    this.panel22.ResumeLayout(false);
    this.panEventsLogContainer.ResumeLayout(false);
    this.panEventsLog.ResumeLayout(false);
    this.bricksPanButtons.ResumeLayout(false);
    this.panelContent.ResumeLayout(false);
    this.ResumeLayout(false);

  }
  #endregion Designer-related-Stuff
}
}
