using System;

#if WindowsCE
using Microsoft.WindowsCE.Forms;
#endif
using GarroTo.Controls;
using GarroTo.Tools;

namespace QualaTia
{
  /// <summary>
  /// Summary description for FormTheMain.
  /// </summary>
  public class FormTheMain : UniForm
  {
    public static bool isAppStarted = false;
    public static TaskMan taskMan;
    private bool bFirstTask = true;
    private ECUEvent connEvent;
    private object objStatusSync = new object();
    private bool bStatusChanged = true;

    /// <summary>
    /// Flag indicates connection to engine adapter is established
    /// </summary>
    public bool AdapterConnected
    {
      get { return ScanChain.adapterIdentAccepted; }
    }

    private System.Windows.Forms.MenuItem menuItmProperties;
    private System.Windows.Forms.MenuItem menuItem_About;
    private System.Windows.Forms.MenuItem menu_ItmQualaTiaRu;
    private System.Windows.Forms.MainMenu theMenu;
    private System.Windows.Forms.MenuItem menuItem_Menu;
    private System.Windows.Forms.MenuItem menuItem_Connection;
    private System.Windows.Forms.MenuItem menuItem_Modes;
    private System.Windows.Forms.MenuItem menuTripComp;
    private System.Windows.Forms.MenuItem menuItmQualaTia;
    private System.Windows.Forms.MenuItem menuItmWarmUp;
    private System.Windows.Forms.MenuItem menuItm_Reports;
    private System.Windows.Forms.MenuItem menuItem_Connect;
    private System.Windows.Forms.MenuItem menuItem_Disconnect;
    private System.Windows.Forms.MenuItem menuItemSpliter;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItmExit;
    private System.Windows.Forms.Timer timerPerfInfo;
    private System.Windows.Forms.MenuItem menuItem_Help;
    private System.Windows.Forms.Timer timerStatus;
    /// <summary>
    /// Panel for holding time-sensitive UI controls
    /// In decreasing of refresh rate, controls frmo this Pan will be the last candidates
    /// </summary>
    private BricksPan tpanBricksPan;
    private Button iconUtils;
    private Button iconProperties;
    private Button iconDiag;
    private Button iconReports;
    private Button iconWarmup;
    private Button iconTripComp;
    private System.Windows.Forms.Panel iconsArea;
    private ThumbColored control_StatusStr;

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTheMain));
      this.theMenu = new System.Windows.Forms.MainMenu();
      this.menuItem_Menu = new System.Windows.Forms.MenuItem();
      this.menuItem_Connection = new System.Windows.Forms.MenuItem();
      this.menuItem_Connect = new System.Windows.Forms.MenuItem();
      this.menuItem_Disconnect = new System.Windows.Forms.MenuItem();
      this.menuItmProperties = new System.Windows.Forms.MenuItem();
      this.menuItemSpliter = new System.Windows.Forms.MenuItem();
      this.menuItem_Help = new System.Windows.Forms.MenuItem();
      this.menuItem_About = new System.Windows.Forms.MenuItem();
      this.menu_ItmQualaTiaRu = new System.Windows.Forms.MenuItem();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuItmExit = new System.Windows.Forms.MenuItem();
      this.menuItem_Modes = new System.Windows.Forms.MenuItem();
      this.menuTripComp = new System.Windows.Forms.MenuItem();
      this.menuItmQualaTia = new System.Windows.Forms.MenuItem();
      this.menuItmWarmUp = new System.Windows.Forms.MenuItem();
      this.menuItm_Reports = new System.Windows.Forms.MenuItem();
      this.timerPerfInfo = new System.Windows.Forms.Timer();
      this.timerStatus = new System.Windows.Forms.Timer();
      this.iconsArea = new System.Windows.Forms.Panel();
      this.tpanBricksPan = new BricksPan();
      this.iconUtils = new Button();
      this.iconProperties = new Button();
      this.iconDiag = new Button();
      this.iconReports = new Button();
      this.iconWarmup = new Button();
      this.iconTripComp = new Button();
      this.control_StatusStr = new ThumbColored();
      this.tpanBricksPan.SuspendLayout();
      this.SuspendLayout();
      //
      // theMenu
      //
      this.theMenu.MenuItems.Add(this.menuItem_Menu);
      this.theMenu.MenuItems.Add(this.menuItem_Modes);
      //
      // menuItem_Menu
      //
      resources.ApplyResources(this.menuItem_Menu, "menuItem_Menu");
      this.menuItem_Menu.MenuItems.Add(this.menuItem_Connection);
      this.menuItem_Menu.MenuItems.Add(this.menuItmProperties);
      this.menuItem_Menu.MenuItems.Add(this.menuItemSpliter);
      this.menuItem_Menu.MenuItems.Add(this.menuItem_Help);
      this.menuItem_Menu.MenuItems.Add(this.menuItem_About);
      this.menuItem_Menu.MenuItems.Add(this.menu_ItmQualaTiaRu);
      this.menuItem_Menu.MenuItems.Add(this.menuItem1);
      this.menuItem_Menu.MenuItems.Add(this.menuItmExit);
      this.menuItem_Menu.Popup += new System.EventHandler(this.OnMenuPopuping);
      //
      // menuItem_Connection
      //
      resources.ApplyResources(this.menuItem_Connection, "menuItem_Connection");
      this.menuItem_Connection.MenuItems.Add(this.menuItem_Connect);
      this.menuItem_Connection.MenuItems.Add(this.menuItem_Disconnect);
      //
      // menuItem_Connect
      //
      resources.ApplyResources(this.menuItem_Connect, "menuItem_Connect");
      this.menuItem_Connect.Click += new System.EventHandler(this.miConnect_Click);
      //
      // menuItem_Disconnect
      //
      resources.ApplyResources(this.menuItem_Disconnect, "menuItem_Disconnect");
      this.menuItem_Disconnect.Click += new System.EventHandler(this.miDisconnect_Click);
      //
      // menuItmProperties
      //
      resources.ApplyResources(this.menuItmProperties, "menuItem_Properties");
      this.menuItmProperties.Click += new System.EventHandler(this.miOptions_Click);
      //
      // menuItemSpliter
      //
      resources.ApplyResources(this.menuItemSpliter, "menuItem_AboutSpliter");
      //
      // menuItem_Help
      //
      resources.ApplyResources(this.menuItem_Help, "menuItem_Help");
      this.menuItem_Help.Click += new System.EventHandler(this.miHelp_Click);
      //
      // menuItem_About
      //
      resources.ApplyResources(this.menuItem_About, "menuItem_About");
      this.menuItem_About.Click += new System.EventHandler(this.miAbout_Click);
      //
      // menu_ItmQualaTiaRu
      //
      resources.ApplyResources(this.menu_ItmQualaTiaRu, "menuItem_QualaTiaRu");
      this.menu_ItmQualaTiaRu.Click += new System.EventHandler(this.MenuItem_QualaTiaRu_Click);
      //
      // menuItem1
      //
      resources.ApplyResources(this.menuItem1, "menuItem1");
      //
      // menuItmExit
      //
      resources.ApplyResources(this.menuItmExit, "menuItem_Exit");
      this.menuItmExit.Click += new System.EventHandler(this.miExit_Click);
      //
      // menuItem_Modes
      //
      resources.ApplyResources(this.menuItem_Modes, "menuItem_Modes");
      this.menuItem_Modes.MenuItems.Add(this.menuTripComp);
      this.menuItem_Modes.MenuItems.Add(this.menuItmQualaTia);
      this.menuItem_Modes.MenuItems.Add(this.menuItmWarmUp);
      this.menuItem_Modes.MenuItems.Add(this.menuItm_Reports);
      this.menuItem_Modes.Popup += new System.EventHandler(this.OnMenuPopuping);
      //
      // menuTripComp
      //
      resources.ApplyResources(this.menuTripComp, "menuItem_TripComp");
      this.menuTripComp.Click += new System.EventHandler(this.miTripComp_Click);
      //
      // menuItmQualaTia
      //
      resources.ApplyResources(this.menuItmQualaTia, "menuItem_QualaTia");
      this.menuItmQualaTia.Click += new System.EventHandler(this.miQualaTia_Click);
      //
      // menuItmWarmUp
      //
      resources.ApplyResources(this.menuItmWarmUp, "menuItem_Warmup");
      this.menuItmWarmUp.Click += new System.EventHandler(this.miWarmUp_Click);
      //
      // menuItm_Reports
      //
      resources.ApplyResources(this.menuItm_Reports, "menuItem_Reports");
      this.menuItm_Reports.Click += new System.EventHandler(this.miReports_Click);
      //
      // timerPerfInfo
      //
      this.timerPerfInfo.Enabled = true;
      this.timerPerfInfo.Interval = 5000;
      this.timerPerfInfo.Tick += new System.EventHandler(this.OnTimerPerfInfo);
      //
      // timerStatus
      //
      this.timerStatus.Enabled = true;
      this.timerStatus.Tick += new System.EventHandler(this.OnTimerStatus);
      //
      // iconsArea
      //
      resources.ApplyResources(this.iconsArea, "panel1");
      this.iconsArea.BackColor = System.Drawing.Color.DimGray;
      this.iconsArea.Name = "panel1";
      //
      // tpanBricksPan
      //
      this.tpanBricksPan.AllowDragging = false;
      resources.ApplyResources(this.tpanBricksPan, "bricksPan1");
      this.tpanBricksPan.BackColor = System.Drawing.Color.DimGray;
      this.tpanBricksPan.BricksSpacing = 1;
      this.tpanBricksPan.BricksValuesAlignment = BrickValAlignment.Right;
      this.tpanBricksPan.ClrAlarmBack = System.Drawing.Color.Red;
      this.tpanBricksPan.ClrAlarmFace = System.Drawing.Color.Yellow;
      this.tpanBricksPan.ClrBrickEvenBack = System.Drawing.SystemColors.Window;
      this.tpanBricksPan.ClrBrickOddBack = System.Drawing.SystemColors.Window;
      this.tpanBricksPan.ClrBrickTitle = System.Drawing.SystemColors.WindowText;
      this.tpanBricksPan.ClrBrickValue = System.Drawing.SystemColors.WindowText;
      this.tpanBricksPan.ClrFocusMarker = System.Drawing.SystemColors.ActiveCaption;
      this.tpanBricksPan.Controls.Add(this.iconUtils);
      this.tpanBricksPan.Controls.Add(this.iconProperties);
      this.tpanBricksPan.Controls.Add(this.iconDiag);
      this.tpanBricksPan.Controls.Add(this.iconReports);
      this.tpanBricksPan.Controls.Add(this.iconWarmup);
      this.tpanBricksPan.Controls.Add(this.iconTripComp);
      this.tpanBricksPan.FntMesureUnit = new System.Drawing.Font("Microsoft Sans Serif", 13.24025F, System.Drawing.FontStyle.Bold);
      this.tpanBricksPan.FntTitle = new System.Drawing.Font("Microsoft Sans Serif", 12.60976F, System.Drawing.FontStyle.Bold);
      this.tpanBricksPan.FntValue = new System.Drawing.Font("Microsoft Sans Serif", 24.13352F, System.Drawing.FontStyle.Bold);
      this.tpanBricksPan.HalfColored = false;
      this.tpanBricksPan.MaxWHRatio = 3;
      this.tpanBricksPan.MinWHRatio = 1.2;
      this.tpanBricksPan.Name = "bricksPan1";
      this.tpanBricksPan.OptWHRatio = 1.83;
      this.tpanBricksPan.SkipKidsArrangeUntilPainted = true;
      this.tpanBricksPan.Smoothing = false;
      //
      // iconUtils
      //
      resources.ApplyResources(this.iconUtils, "buttonUtils");
      this.iconUtils.BackColor = System.Drawing.Color.FromArgb(220, 235, 255);
      this.iconUtils.BorderSize = 0;
      this.iconUtils.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("buttonUtils.ButtonImg")));
      this.iconUtils.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("buttonUtils.ButtonImgBig")));
      this.iconUtils.Name = "buttonUtils";
      this.iconUtils.Click += new System.EventHandler(this.miHelp_Click);
      //
      // iconProperties
      //
      resources.ApplyResources(this.iconProperties, "buttonProperties");
      this.iconProperties.BackColor = System.Drawing.Color.FromArgb(220, 235, 255);
      this.iconProperties.BorderSize = 0;
      this.iconProperties.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("buttonProperties.ButtonImg")));
      this.iconProperties.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("buttonProperties.ButtonImgBig")));
      this.iconProperties.Name = "buttonProperties";
      this.iconProperties.Click += new System.EventHandler(this.miOptions_Click);
      //
      // iconDiag
      //
      resources.ApplyResources(this.iconDiag, "buttonDiag");
      this.iconDiag.BackColor = System.Drawing.Color.FromArgb(220, 235, 255);
      this.iconDiag.BorderSize = 0;
      this.iconDiag.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("buttonDiag.ButtonImg")));
      this.iconDiag.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("buttonDiag.ButtonImgBig")));
      this.iconDiag.Name = "buttonDiag";
      this.iconDiag.Click += new System.EventHandler(this.miQualaTia_Click);
      //
      // iconReports
      //
      resources.ApplyResources(this.iconReports, "buttonReports");
      this.iconReports.BackColor = System.Drawing.Color.FromArgb(220, 235, 255);
      this.iconReports.BorderSize = 0;
      this.iconReports.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("buttonReports.ButtonImg")));
      this.iconReports.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("buttonReports.ButtonImgBig")));
      this.iconReports.Name = "buttonReports";
      this.iconReports.Click += new System.EventHandler(this.miReports_Click);
      //
      // iconWarmup
      //
      resources.ApplyResources(this.iconWarmup, "buttonWarmup");
      this.iconWarmup.BackColor = System.Drawing.Color.FromArgb(220, 235, 255);
      this.iconWarmup.BorderSize = 0;
      this.iconWarmup.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("buttonWarmup.ButtonImg")));
      this.iconWarmup.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("buttonWarmup.ButtonImgBig")));
      this.iconWarmup.Name = "buttonWarmup";
      this.iconWarmup.Click += new System.EventHandler(this.miWarmUp_Click);
      //
      // iconTripComp
      //
      resources.ApplyResources(this.iconTripComp, "buttonTripComp");
      this.iconTripComp.BackColor = System.Drawing.Color.FromArgb(220, 235, 255);
      this.iconTripComp.BorderSize = 0;
      this.iconTripComp.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("buttonTripComp.ButtonImg")));
      this.iconTripComp.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("buttonTripComp.ButtonImgBig")));
      this.iconTripComp.Name = "buttonTripComp";
      this.iconTripComp.Click += new System.EventHandler(this.miTripComp_Click);
      //
      // control_StatusStr
      //
      resources.ApplyResources(this.control_StatusStr, "control_StatusStr");
      this.control_StatusStr.BorderSize = 0;
      this.control_StatusStr.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("control_StatusStr.ButtonImg")));
      this.control_StatusStr.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("control_StatusStr.ButtonImgBig")));
      this.control_StatusStr.Name = "control_StatusStr";
      this.control_StatusStr.ThumbColor = ThumbColorStyle.Red;
      //
      // FormTheMain
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tpanBricksPan);
      this.Controls.Add(this.iconsArea);
      this.Controls.Add(this.control_StatusStr);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Menu = this.theMenu;
      this.Name = "FormTheMain";
      this.EnabledChanged += new System.EventHandler(this.FormTheMain_EnabledChanged);
      this.tpanBricksPan.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    public FormTheMain()
    {
      TxtLib.LoadTexts();

      if (ShellStuff.IsPlatformPocketPC())
      {
        if (SystemMetrics.ScreenWidth > 320 || SystemMetrics.ScreenHeight > 320)
        {
          GraphUtils.PixelsScaleFactor = 2;
          Icons.DefaultIconSize = Icons.IconSize.Medium;
        }
      }

      InitializeComponent();

      CtrlsUtils.AdjustFormScale(this, 96);

      // Try to load app properties
      AppProperties.Load();

      // Hook event for adapter connection broken
      connEvent = new ECUEvent(OnLostConnection);

      ECUDataGateway.Event_ConnectionChanged = connEvent;
      ECUDataGateway.UpdatePerformanceParams();

      // Winmobile-specific stuff
      PowerControl.StartMonitoring(new PowerEvent(OnPowerOffAction),
                                      new PowerEvent(OnPowerOnAction));

      // Build task manager
      taskMan = new TaskMan(this);

      // Initial application run behavior
      // Show properties if connection properties incomplete -
      // USB or CAN adapter not selected
      if (AppProperties.AdapterSerialNo.Length == 0 ||
          AppProperties.COMPortNo == AppProperties.COMPORTNO_UNDEFINED)
      {
        UniForm.ShowDialogOnce(new FormProperties(this));
        this.Focus();
      }

      // Start if min required connection properties available
      if (AppProperties.AdapterSerialNo.Length > 0 &&
          AppProperties.COMPortNo != AppProperties.COMPORTNO_UNDEFINED)
      {
        taskMan.Run(TaskMan.TASKID_CONNECT);
      }

      isAppStarted = true;

      SetDefStatusStr();
    } // FormTheMain()


    protected override void Dispose(bool disposing)
    {
      try
      {
        PowerControl.StopMonitoring();

        ECUDataGateway.Event_ConnectionChanged = null;

        base.Dispose(disposing);
      }
      catch (Exception e)
      {
        Trace.TRACE("Error on main form Dispose(): " + e.Message);
      }
    } // Dispose()


    #region Set status on screen thumb
    // QualaTia original status output
    public void SetStatusStr(string statusStr, ThumbColorStyle thumbClrStyle)
    {
      control_StatusStr.ThumbColor = thumbClrStyle;
      control_StatusStr.Text = statusStr;
    }

    // QualaTia original status output
    // Default ThumbClrStyle.Silver
    public void SetStatusStr(string statusStr)
    {
      SetStatusStr(statusStr, ThumbColorStyle.Silver);
    }

    // QualaTia original status output
    public void SetDefStatusStr()
    {
      if (AdapterConnected)
      {
        SetStatusStr(TxtLib.statusConnected);
      }
      else
        SetStatusStr(TxtLib.statusDisconnected, ThumbColorStyle.Red);
    }
    #endregion


    #region Widgets & menu items adjust
    /// <summary>
    /// Enable menu items from ECU connection state
    /// </summary>
    private void SetMenuItemsState()
    {
      menuTripComp.Enabled = AdapterConnected;
      menuItmWarmUp.Enabled = AdapterConnected;
      menuItmQualaTia.Enabled = AdapterConnected;
      menuItem_Connect.Enabled = AppProperties.AdapterSerialNo.Length > 0 &&
               AppProperties.COMPortNo != AppProperties.COMPORTNO_UNDEFINED &&
               !AdapterConnected;
      menuItem_Disconnect.Enabled = AdapterConnected;
    }

    // Set enabled / disabled main screen buttons:
    // trip computer, warm-up, qualatia
    private void SetButtonsState()
    {
      iconTripComp.Enabled = AdapterConnected;
      iconWarmup.Enabled = AdapterConnected;
      iconDiag.Enabled = AdapterConnected;
    }


    // Set state of UI controls from ECU connection state
    private void SetUIState()
    {
      SetButtonsState();
      SetDefStatusStr();
    }
    #endregion

    #region Power events
    private void OnPowerOffAction()
    {
      ECUDataGateway.Park();
    }

    private void OnPowerOnAction()
    {
      ECUDataGateway.Unpark();
    }
    #endregion

    #region Events from ECU mgr
    // Handle connection state changed event
    private void OnLostConnection()
    {
      ScanChain.adapterIdentAccepted = false;

      // Raise this flag, and in the timer event reset this flag and initialize
      // status text to default wording depending of current connection
      lock (objStatusSync)
      {
        bStatusChanged = true;
      }
    } // OnLostConnection()
    #endregion

    #region On App events
    /// <summary>
    /// Call this method to handle task execution failure
    /// </summary>
    public void AdapterIdentFailed()
    {
      // Close port after connection failure
      ECUDataGateway.ClosePort();

      if (isAppStarted)
      {
        SetDefStatusStr();
      }
    } // AdapterIdentFailed()

    /// <summary>
    /// Call this method to handle task execution success
    /// </summary>
    public void AdapterIdentSuccessed()
    {
      if (isAppStarted)
      {
        SetDefStatusStr();
      }
    } // AdapterIdentSuccessed()

    /// <summary>
    /// Call this method to set status when task soon to be scheduled
    /// </summary>
    public void TaskScheduled()
    {
      SetStatusStr(TxtLib.statusInitializing, ThumbColorStyle.Olive);
    } // TaskScheduled()

    /// <summary>
    /// Call this method to set status when task has been started (it may be still in prepers)
    /// </summary>
    public void TaskStarted()
    {
      SetDefStatusStr();
    } // TaskStarted()

    /// <summary>
    /// Call this method to handle task execution ending
    /// </summary>
    public void TaskFinished()
    {
      SetUIState();

      // First time after launch - do autostart if selected
      if (bFirstTask && ScanChain.adapterIdentAccepted)
      {
        switch (AppProperties.AutoStartTask)
        {
          case AppProperties.AUTOSTART_DIAGNOSTIC:
            taskMan.Run(TaskMan.TASKID_DIAG);
            break;
          case AppProperties.AUTOSTART_WARMUP:
            taskMan.Run(TaskMan.TASKID_WARMUP);
            break;
          case AppProperties.AUTOSTART_TRIPCOMP:
            taskMan.Run(TaskMan.TASKID_TRIPCOMP);
            break;
          default:
            break;
        }
      }
      bFirstTask = false;
    } // TaskFinished()
    #endregion

    #region Timer event handlers
    // Counts the timer's processing count
    private void OnTimerPerfInfo(object sender, System.EventArgs e)
    {
      PerformanceInfo.GetCount();
    }

    // Updates the connection state
    private void OnTimerStatus(object sender, System.EventArgs e)
    {
      // Handle stuff from OnLostConnection() event
      lock (objStatusSync)
      {
        if (bStatusChanged)
        {
          bStatusChanged = false;

          SetUIState();
        }
      }

    }
    #endregion

    #region On main menu/buttons handlers
    private void OnMenuPopuping(object sender, System.EventArgs e)
    {
      SetMenuItemsState();
    }

    private void miExit_Click(object sender, System.EventArgs e)
    {
      Close();
      System.Windows.Forms.Application.Exit();
    }

    private void miConnect_Click(object sender, System.EventArgs e)
    {
      taskMan.Run(TaskMan.TASKID_CONNECT);
    }

    private void miDisconnect_Click(object sender, System.EventArgs e)
    {
      ECUDataGateway.ClosePort();
    }

    private void miOptions_Click(object sender, System.EventArgs e)
    {
      UniForm.ShowDialogOnce(new FormProperties(this));
      this.Focus();
    }

    private void miQualaTia_Click(object sender, System.EventArgs e)
    {
      if (ShellStuff.IsPlatformSmartPhone())
      {
        TxtLib.ShowError(
          TxtLib.msgNotSupportedOnSmartphone);
       return;
      }

     taskMan.Run(TaskMan.TASKID_DIAG);
    }

    private void miTripComp_Click(object sender, System.EventArgs e)
    {
      taskMan.Run(TaskMan.TASKID_TRIPCOMP);
    }

    private void miWarmUp_Click(object sender, System.EventArgs e)
    {
      taskMan.Run(TaskMan.TASKID_WARMUP);
    }

    private void miReports_Click(object sender, System.EventArgs e)
    {
      UniForm.ShowDialogOnce(new FormReportsList());
    }

    private void miHelp_Click(object sender, System.EventArgs e)
    {
      Help.Show(Help.topicMain_Contents);
    }

    private void miAbout_Click(object sender, System.EventArgs e)
    {
      UniForm.ShowDialogOnce(new FormAbout());
    }

    private void MenuItem_QualaTiaRu_Click(object sender, EventArgs e)
    {
      ShellStuff.OpenURL("http://www.vendor-site.example/");
    }

    private void FormTheMain_EnabledChanged(object sender, EventArgs e)
    {
      // A modal dialog disables the main window while it is open (Mono raises this event then):
      // look once the dialog is up, and exit only when the window is disabled without one
      BeginInvoke(new EventHandler(ExitIfDisabled));
    }

    private void ExitIfDisabled(object sender, EventArgs e)
    {
      foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
        if (f != this && f.Modal)
          return;

      if (!Enabled)
        miExit_Click(sender, null);
    }
    #endregion

  }
}
