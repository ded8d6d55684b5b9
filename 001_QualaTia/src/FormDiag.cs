/*
 * Shows live diagnostic data in one of three modes: a checkable parameter list, an error list, or
 * an ECU reset page, each on its own panel docked to fill the form. The constructor gets a Params
 * and an Errors scan processor from the task manager, wraps them in a Diag and unpauses it. After
 * that, UpdateVisbleStuff sends each refresh to the active mode, or to an open modal dialog.
 * Processor data is read under each processor's ScanDataLocker. Checked parameters are kept as a
 * block at the top of the list, in step with the processor's checkedParamsCount. Their ids are
 * restored after the first successful update and saved as a comma-separated string when the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarroTo.Controls;
using GarroTo.Tools;
using QualaTia.ScanProc;
using QualaTia.ScanChains;

namespace QualaTia
{
	public class FormDiag : UniForm, ScanExecutorForm
	{
		/// <summary>
		/// Mode values kept in scanMode and passed to SetMode; SCANMODE_IDLE has no case there, so
		/// it hides all panels and leaves both processor priorities at 0.
		/// </summary>
		public const byte SCANMODE_IDLE = 0;
		public const byte SCANMODE_PARAMS = 1;
		public const byte SCANMODE_ERRORS = 2;
		public const byte SCANMODE_RESETECU = 3;
		/// <summary>
		/// Starting mode, applied by the constructor through SetMode once isLoaded is set.
		/// </summary>
		byte scanMode = SCANMODE_PARAMS;

		FormParamDetails formParamDetails;

		/// <summary>
		/// True only while FormParamDetails is shown modally; UpdateParams then also calls
		/// UpdateParamInfo.
		/// </summary>
		bool paramDetailsModeOn = false;
		/// <summary>
		/// Index into scanProcParams.paramInfo of the parameter shown in the details dialog.
		/// </summary>
		int detailedParamIdx = 0;
		GarroTo.Controls.Diagrams.DataChannel detailedParamDataChannel;
		/// <summary>
		/// Last ParamVal object plotted on the diagram; compared by reference so one sample object
		/// is not added twice.
		/// </summary>
		Params.ParamVal detailedPickParamVal = null;

		/// <summary>
		/// True while FormResetErrors is modal; UpdateVisbleStuff then refreshes only that dialog.
		/// </summary>
		bool resetErrorsModeOn = false;
		FormResetErrors formResetErrors;

		#region Variables

		/// <summary>
		/// Keeps the ECU reset result message from being shown on every refresh; cleared when the
		/// reset button is pressed.
		/// </summary>
		bool resetECUDialogShown = false;

		Params scanProcParams;
		Errors scanProcErrors;
		/// <summary>
		/// Drives both processors; unpaused at the end of the constructor and stopped in
		/// FormDiag_Closing.
		/// </summary>
		Diag diagScan;
		
		//Other declarations
		bool isLoaded = false;
		#endregion

		#region  Controls

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem_ResetErrors;
		private System.Windows.Forms.MenuItem menuItem_Info;
		private System.Windows.Forms.MenuItem menuItem_Menu;
		private System.Windows.Forms.ContextMenu contextMenu_Params;
		private System.Windows.Forms.MenuItem menuItem_ParamDetails;
		private System.Windows.Forms.ContextMenu contextMenu_Errors;
		private System.Windows.Forms.MenuItem menuItem_ResetErrors_Popup;
		private System.Windows.Forms.MenuItem menuItem_ErrorDetails;
		private System.Windows.Forms.MenuItem menuItem_SaveReport;
		private System.Windows.Forms.SaveFileDialog saveFileDlg;
		private System.Windows.Forms.MenuItem menuItem_CheckAllParams;
		private System.Windows.Forms.MenuItem menuItem_CheckProc;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem_UncheckAllParams;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem_LargeFont;
		private System.Windows.Forms.Panel panelParams;
		private System.Windows.Forms.Panel panelResetECU;
		private System.Windows.Forms.Panel panelErrors;
		private System.Windows.Forms.Panel panelInformer_Params;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelInformer_Params;
		public System.Windows.Forms.ListView listView_Params;
		private System.Windows.Forms.ColumnHeader columnHeader_ParamName;
		private System.Windows.Forms.ColumnHeader columnHeader_ParamValue;
		private System.Windows.Forms.Panel panelInformer_Errors;
		private System.Windows.Forms.Panel panelPleaseWait2;
		private System.Windows.Forms.Label labelInformer_Errors;
		public System.Windows.Forms.ListView listView_Errors;
		private System.Windows.Forms.ColumnHeader columnHeader_ErrorNo;
		private System.Windows.Forms.ColumnHeader columnHeader_ErrorCode;
		private System.Windows.Forms.ColumnHeader columnHeader_ErrorStatus;
		private System.Windows.Forms.ColumnHeader columnHeader_ErrorDescr;
		private GarroTo.Controls.Button bttn_ResetECU;
		private System.Windows.Forms.Panel panelInformer_ResetECU;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItem_Params;
		private System.Windows.Forms.MenuItem menuItem_Errors;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem_ResetECU;
		private System.Windows.Forms.MenuItem menuItem_Back;

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormDiag ) );
			this.contextMenu_Errors = new System.Windows.Forms.ContextMenu();
			this.menuItem_ErrorDetails = new System.Windows.Forms.MenuItem();
			this.menuItem_ResetErrors_Popup = new System.Windows.Forms.MenuItem();
			this.contextMenu_Params = new System.Windows.Forms.ContextMenu();
			this.menuItem_CheckProc = new System.Windows.Forms.MenuItem();
			this.menuItem_ParamDetails = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_CheckAllParams = new System.Windows.Forms.MenuItem();
			this.menuItem_UncheckAllParams = new System.Windows.Forms.MenuItem();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem_Menu = new System.Windows.Forms.MenuItem();
			this.menuItem_Params = new System.Windows.Forms.MenuItem();
			this.menuItem_Errors = new System.Windows.Forms.MenuItem();
			this.menuItem_ResetErrors = new System.Windows.Forms.MenuItem();
			this.menuItem_ResetECU = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem_LargeFont = new System.Windows.Forms.MenuItem();
			this.menuItem_Info = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem_SaveReport = new System.Windows.Forms.MenuItem();
			this.menuItem_Back = new System.Windows.Forms.MenuItem();
			this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
			this.panelParams = new System.Windows.Forms.Panel();
			this.panelInformer_Params = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelInformer_Params = new System.Windows.Forms.Label();
			this.listView_Params = new System.Windows.Forms.ListView();
			this.columnHeader_ParamName = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_ParamValue = new System.Windows.Forms.ColumnHeader();
			this.panelResetECU = new System.Windows.Forms.Panel();
			this.panelInformer_ResetECU = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bttn_ResetECU = new GarroTo.Controls.Button();
			this.panelErrors = new System.Windows.Forms.Panel();
			this.panelInformer_Errors = new System.Windows.Forms.Panel();
			this.panelPleaseWait2 = new System.Windows.Forms.Panel();
			this.labelInformer_Errors = new System.Windows.Forms.Label();
			this.listView_Errors = new System.Windows.Forms.ListView();
			this.columnHeader_ErrorNo = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_ErrorCode = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_ErrorStatus = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_ErrorDescr = new System.Windows.Forms.ColumnHeader();
			this.panelParams.SuspendLayout();
			this.panelInformer_Params.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelResetECU.SuspendLayout();
			this.panelInformer_ResetECU.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panelErrors.SuspendLayout();
			this.panelInformer_Errors.SuspendLayout();
			this.panelPleaseWait2.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu_Errors
			// 
			this.contextMenu_Errors.MenuItems.Add( this.menuItem_ErrorDetails );
			this.contextMenu_Errors.MenuItems.Add( this.menuItem_ResetErrors_Popup );
			// 
			// menuItem_ErrorDetails
			// 
			resources.ApplyResources( this.menuItem_ErrorDetails, "menuItem_ErrorDetails" );
			this.menuItem_ErrorDetails.Click += new System.EventHandler( this.menuItem_ErrorDetails_Click );
			// 
			// menuItem_ResetErrors_Popup
			// 
			resources.ApplyResources( this.menuItem_ResetErrors_Popup, "menuItem_ResetErrors_Popup" );
			this.menuItem_ResetErrors_Popup.Click += new System.EventHandler( this.menuItem_ClearErrors_Click );
			// 
			// contextMenu_Params
			// 
			this.contextMenu_Params.MenuItems.Add( this.menuItem_CheckProc );
			this.contextMenu_Params.MenuItems.Add( this.menuItem_ParamDetails );
			this.contextMenu_Params.MenuItems.Add( this.menuItem1 );
			this.contextMenu_Params.MenuItems.Add( this.menuItem_CheckAllParams );
			this.contextMenu_Params.MenuItems.Add( this.menuItem_UncheckAllParams );
			this.contextMenu_Params.Popup += new System.EventHandler( this.contextMenu_Params_Popup );
			// 
			// menuItem_CheckProc
			// 
			resources.ApplyResources( this.menuItem_CheckProc, "menuItem_CheckParam" );
			this.menuItem_CheckProc.Click += new System.EventHandler( this.menuItem_CheckProc_Click );
			// 
			// menuItem_ParamDetails
			// 
			resources.ApplyResources( this.menuItem_ParamDetails, "menuItem_ParamDetails" );
			this.menuItem_ParamDetails.Click += new System.EventHandler( this.menuItem_ParamDetails_Click );
			// 
			// menuItem1
			// 
			resources.ApplyResources( this.menuItem1, "menuItem1" );
			// 
			// menuItem_CheckAllParams
			// 
			resources.ApplyResources( this.menuItem_CheckAllParams, "menuItem_CheckAllParams" );
			this.menuItem_CheckAllParams.Click += new System.EventHandler( this.menuItem_CheckAll_Click );
			// 
			// menuItem_UncheckAllParams
			// 
			resources.ApplyResources( this.menuItem_UncheckAllParams, "menuItem_UncheckAllParams" );
			this.menuItem_UncheckAllParams.Click += new System.EventHandler( this.menuItem_UncheckAll_Click );
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add( this.menuItem_Menu );
			this.mainMenu.MenuItems.Add( this.menuItem_Back );
			// 
			// menuItem_Menu
			// 
			this.menuItem_Menu.MenuItems.Add( this.menuItem_Params );
			this.menuItem_Menu.MenuItems.Add( this.menuItem_Errors );
			this.menuItem_Menu.MenuItems.Add( this.menuItem_ResetErrors );
			this.menuItem_Menu.MenuItems.Add( this.menuItem_ResetECU );
			this.menuItem_Menu.MenuItems.Add( this.menuItem4 );
			this.menuItem_Menu.MenuItems.Add( this.menuItem_LargeFont );
			this.menuItem_Menu.MenuItems.Add( this.menuItem_Info );
			this.menuItem_Menu.MenuItems.Add( this.menuItem2 );
			this.menuItem_Menu.MenuItems.Add( this.menuItem_SaveReport );
			resources.ApplyResources( this.menuItem_Menu, "menuItem_Menu" );
			// 
			// menuItem_Params
			// 
			resources.ApplyResources( this.menuItem_Params, "menuItem_Params" );
			this.menuItem_Params.Click += new System.EventHandler( this.menuItem_Params_Click );
			// 
			// menuItem_Errors
			// 
			resources.ApplyResources( this.menuItem_Errors, "menuItem_Errors" );
			this.menuItem_Errors.Click += new System.EventHandler( this.menuItem_Errors_Click );
			// 
			// menuItem_ResetErrors
			// 
			resources.ApplyResources( this.menuItem_ResetErrors, "menuItem_ResetErrors" );
			this.menuItem_ResetErrors.Click += new System.EventHandler( this.menuItem_ClearErrors_Click );
			// 
			// menuItem_ResetECU
			// 
			resources.ApplyResources( this.menuItem_ResetECU, "menuItem_ResetECU" );
			this.menuItem_ResetECU.Click += new System.EventHandler( this.menuItem_ResetECU_Click );
			// 
			// menuItem4
			// 
			resources.ApplyResources( this.menuItem4, "menuItem4" );
			// 
			// menuItem_LargeFont
			// 
			resources.ApplyResources( this.menuItem_LargeFont, "menuItem_LargeFont" );
			this.menuItem_LargeFont.Click += new System.EventHandler( this.menuItem_LargeFont_Click );
			// 
			// menuItem_Info
			// 
			resources.ApplyResources( this.menuItem_Info, "menuItem_Info" );
			this.menuItem_Info.Click += new System.EventHandler( this.menuItem_Help_Click );
			// 
			// menuItem2
			// 
			resources.ApplyResources( this.menuItem2, "menuItem2" );
			// 
			// menuItem_SaveReport
			// 
			resources.ApplyResources( this.menuItem_SaveReport, "menuItem_Save" );
			this.menuItem_SaveReport.Click += new System.EventHandler( this.menuItem_SaveReport_Click );
			// 
			// menuItem_Back
			// 
			resources.ApplyResources( this.menuItem_Back, "menuItem_Back" );
			this.menuItem_Back.Click += new System.EventHandler( this.menuItem_Back_Click );
			// 
			// saveFileDlg
			// 
			resources.ApplyResources( this.saveFileDlg, "saveFileDlg" );
			// 
			// panelParams
			// 
			this.panelParams.Controls.Add( this.panelInformer_Params );
			this.panelParams.Controls.Add( this.listView_Params );
			resources.ApplyResources( this.panelParams, "panelParams" );
			this.panelParams.Name = "panelParams";
			this.panelParams.Resize += new System.EventHandler( this.panel_Resize );
			// 
			// panelInformer_Params
			// 
			this.panelInformer_Params.BackColor = System.Drawing.Color.DarkCyan;
			this.panelInformer_Params.Controls.Add( this.panel2 );
			resources.ApplyResources( this.panelInformer_Params, "panelInformer_Params" );
			this.panelInformer_Params.Name = "panelInformer_Params";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel2.Controls.Add( this.labelInformer_Params );
			resources.ApplyResources( this.panel2, "panel2" );
			this.panel2.Name = "panel2";
			// 
			// labelInformer_Params
			// 
			resources.ApplyResources( this.labelInformer_Params, "labelInformer_Params" );
			this.labelInformer_Params.ForeColor = System.Drawing.Color.Black;
			this.labelInformer_Params.Name = "labelInformer_Params";
			// 
			// listView_Params
			// 
			this.listView_Params.CheckBoxes = true;
			this.listView_Params.Columns.Add( this.columnHeader_ParamName );
			this.listView_Params.Columns.Add( this.columnHeader_ParamValue );
			this.listView_Params.ContextMenu = this.contextMenu_Params;
			resources.ApplyResources( this.listView_Params, "listView_Params" );
			this.listView_Params.FullRowSelect = true;
			this.listView_Params.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Params.Name = "listView_Params";
			this.listView_Params.View = System.Windows.Forms.View.Details;
			this.listView_Params.ItemActivate += new System.EventHandler( this.menuItem_ParamDetails_Click );
			this.listView_Params.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler( this.listView_Params_ItemCheck );
			this.listView_Params.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.FormDiag_KeyPress );
			// 
			// columnHeader_ParamName
			// 
			resources.ApplyResources( this.columnHeader_ParamName, "columnHeader_ParamName" );
			// 
			// columnHeader_ParamValue
			// 
			resources.ApplyResources( this.columnHeader_ParamValue, "columnHeader_ParamValue" );
			// 
			// panelResetECU
			// 
			this.panelResetECU.BackColor = System.Drawing.SystemColors.Window;
			this.panelResetECU.Controls.Add( this.panelInformer_ResetECU );
			this.panelResetECU.Controls.Add( this.label2 );
			this.panelResetECU.Controls.Add( this.label1 );
			this.panelResetECU.Controls.Add( this.bttn_ResetECU );
			resources.ApplyResources( this.panelResetECU, "panelResetECU" );
			this.panelResetECU.Name = "panelResetECU";
			this.panelResetECU.Resize += new System.EventHandler( this.panel_Resize );
			// 
			// panelInformer_ResetECU
			// 
			this.panelInformer_ResetECU.BackColor = System.Drawing.Color.DarkCyan;
			this.panelInformer_ResetECU.Controls.Add( this.panel3 );
			resources.ApplyResources( this.panelInformer_ResetECU, "panelInformer_ResetECU" );
			this.panelInformer_ResetECU.Name = "panelInformer_ResetECU";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel3.Controls.Add( this.label3 );
			resources.ApplyResources( this.panel3, "panel3" );
			this.panel3.Name = "panel3";
			// 
			// label3
			// 
			resources.ApplyResources( this.label3, "label3" );
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources( this.label2, "label2" );
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// bttn_ResetECU
			// 
			this.bttn_ResetECU.BorderSize = 1;
			this.bttn_ResetECU.ButtonImg = ( (System.Drawing.Bitmap)( resources.GetObject( "bttn_ResetECU.ButtonImg" ) ) );
			this.bttn_ResetECU.ButtonImgBig = ( (System.Drawing.Bitmap)( resources.GetObject( "bttn_ResetECU.ButtonImgBig" ) ) );
			resources.ApplyResources( this.bttn_ResetECU, "bttn_ResetECU" );
			this.bttn_ResetECU.Name = "bttn_ResetECU";
			this.bttn_ResetECU.Click += new System.EventHandler( this.button_ResetECU_Click );
			// 
			// panelErrors
			// 
			this.panelErrors.Controls.Add( this.panelInformer_Errors );
			this.panelErrors.Controls.Add( this.listView_Errors );
			resources.ApplyResources( this.panelErrors, "panelErrors" );
			this.panelErrors.Name = "panelErrors";
			this.panelErrors.Resize += new System.EventHandler( this.panel_Resize );
			// 
			// panelInformer_Errors
			// 
			this.panelInformer_Errors.BackColor = System.Drawing.Color.DarkCyan;
			this.panelInformer_Errors.Controls.Add( this.panelPleaseWait2 );
			resources.ApplyResources( this.panelInformer_Errors, "panelInformer_Errors" );
			this.panelInformer_Errors.Name = "panelInformer_Errors";
			// 
			// panelPleaseWait2
			// 
			resources.ApplyResources( this.panelPleaseWait2, "panelPleaseWait2" );
			this.panelPleaseWait2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelPleaseWait2.Controls.Add( this.labelInformer_Errors );
			this.panelPleaseWait2.Name = "panelPleaseWait2";
			// 
			// labelInformer_Errors
			// 
			resources.ApplyResources( this.labelInformer_Errors, "labelInformer_Errors" );
			this.labelInformer_Errors.Name = "labelInformer_Errors";
			// 
			// listView_Errors
			// 
			this.listView_Errors.Columns.Add( this.columnHeader_ErrorNo );
			this.listView_Errors.Columns.Add( this.columnHeader_ErrorCode );
			this.listView_Errors.Columns.Add( this.columnHeader_ErrorStatus );
			this.listView_Errors.Columns.Add( this.columnHeader_ErrorDescr );
			this.listView_Errors.ContextMenu = this.contextMenu_Errors;
			resources.ApplyResources( this.listView_Errors, "listView_Errors" );
			this.listView_Errors.FullRowSelect = true;
			this.listView_Errors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Errors.Name = "listView_Errors";
			this.listView_Errors.View = System.Windows.Forms.View.Details;
			this.listView_Errors.ItemActivate += new System.EventHandler( this.menuItem_ErrorDetails_Click );
			// 
			// columnHeader_ErrorNo
			// 
			resources.ApplyResources( this.columnHeader_ErrorNo, "columnHeader_ErrorNo" );
			// 
			// columnHeader_ErrorCode
			// 
			resources.ApplyResources( this.columnHeader_ErrorCode, "columnHeader_ErrorCode" );
			// 
			// columnHeader_ErrorStatus
			// 
			resources.ApplyResources( this.columnHeader_ErrorStatus, "columnHeader_ErrorStatus" );
			// 
			// columnHeader_ErrorDescr
			// 
			resources.ApplyResources( this.columnHeader_ErrorDescr, "columnHeader_ErrorDescr" );
			// 
			// FormDiag
			// 
			this.AutoSavePos = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.panelErrors );
			this.Controls.Add( this.panelParams );
			this.Controls.Add( this.panelResetECU );
			this.Menu = this.mainMenu;
			this.Name = "FormDiag";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.FormDiag_KeyDown );
			this.Load += new System.EventHandler( this.FormDiag_Load );
			this.EscapeCatched += new UniForm.EscapeCatchedHandler( this.FormDiag_EscapeCatched );
			this.Closing += new System.ComponentModel.CancelEventHandler( this.FormDiag_Closing );
			this.panelParams.ResumeLayout( false );
			this.panelInformer_Params.ResumeLayout( false );
			this.panel2.ResumeLayout( false );
			this.panelResetECU.ResumeLayout( false );
			this.panelInformer_ResetECU.ResumeLayout( false );
			this.panel3.ResumeLayout( false );
			this.panelErrors.ResumeLayout( false );
			this.panelInformer_Errors.ResumeLayout( false );
			this.panelPleaseWait2.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion

		#region  Construction and Destruction

		public FormDiag()
		{
			InitializeComponent();
			// Scaling and informer alignment run after InitializeComponent so the controls exist.
			CtrlsUtils.AdjustFormScale( this, 96F );
			CtrlsUtils.AlignControl( panelInformer_Errors );
			CtrlsUtils.AlignControl( panelInformer_Params, Width, Height );
			CtrlsUtils.AlignControl( panelInformer_ResetECU );
			// menuItem_LargeFont starts unchecked, so this toggle enlarges the list fonts to match
			// the saved setting.
			if( AppProperties.DiagModeFontSize == AppProperties.FONTSIZE_LARGE )
				Handle_MenuItemLargeFont();  
			if( ShellStuff.IsPlatformClearCE() )
				WindowState = FormWindowState.Maximized;

			// The casts throw InvalidCastException if the task manager returns a processor of
			// another type.
			scanProcParams = (Params)FormTheMain.taskMan.GetNewScanProcessor("Params");
			scanProcErrors = (Errors)FormTheMain.taskMan.GetNewScanProcessor("Errors");

			diagScan = new Diag( scanProcParams, scanProcErrors );

			// Without this menu entry there is no way into SCANMODE_RESETECU.
			if( !scanProcParams.ResetECUSupported() )
				menuItem_Menu.MenuItems.Remove( menuItem_ResetECU );

			// Removing the code column shifts the sub-item indices; UpdateErrorsList then writes
			// status to index 1 and description to index 2.
			if( !scanProcErrors.AreErrCodesDisplayable() )
				listView_Errors.Columns.Remove( columnHeader_ErrorCode );

			// SetMode does nothing until isLoaded is true, so the flag has to be set first.
			isLoaded = true;
			SetMode( scanMode );
			// Scanning is unpaused only after SetMode has set the processor priorities for the
			// start mode.
			diagScan.PauseOff();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#endregion

		#region  ScanExecutorForm Members

		public void UpdateVisbleStuff()
		{
			if( resetErrorsModeOn )
			{
				// While the reset-errors dialog is open, the form's own lists are not refreshed.
				formResetErrors.UpdateVisualization();
				return;
			}

			switch( scanMode )
			{
				case SCANMODE_PARAMS:
					UpdateParams();
					break;
				case SCANMODE_ERRORS:
					UpdateErrors();
					break;
				case SCANMODE_RESETECU:
					UpdateResetECU();
					break;
			}
		}

		private void UpdateParams()
		{
			// The "please wait" informer stays up until the first update succeeds or the
			// connection-restore abort is sensed.
			if( panelInformer_Params.Visible )
				if( scanProcParams.firstUpdateSuccessed || diagScan.SnsRestoreConnectionAborted.SensOn(true) )
					panelInformer_Params.Hide();

			if( scanProcParams.firstUpdateSuccessed )
			{
				// InitInternals is gated by SensOn(true), not by the plain flag test above it.
				if( scanProcParams.firstUpdateSuccessed.SensOn(true) )
					InitInternals();
				UpdateParamsList();
				if( paramDetailsModeOn )
					UpdateParamInfo();
			}
		}

		private void UpdateErrors()
		{
			lock( scanProcErrors.ScanDataLocker )
			{
				// Nothing changes on screen until the errors have been read successfully once.
				if( !scanProcErrors.errorsFirstReadSuccessed )
					return;

				// With zero errors, the list is cleared and the informer shows the no-error
				// message; Refresh paints it at once.
				if( scanProcErrors.errorsCount > 0 )
					panelInformer_Errors.Hide();
				else
				{
					listView_Errors.Items.Clear();
					labelInformer_Errors.Text = TxtLib.msgNoErrorCodes;
					panelInformer_Errors.Show();
					panelInformer_Errors.Refresh();
				}
			}

			// Runs after the lock is released and takes it again itself; with zero errors it only
			// removes leftover rows.
			UpdateErrorsList();
		}

		private void UpdateResetECU()
		{
			// Once the result has been shown, later refreshes do nothing until the reset button
			// clears the flag.
			if( resetECUDialogShown )
				return;

			lock( scanProcParams.ScanDataLocker )
			{
				if( !scanProcParams.resetECUFinished )
					return;
			}

			// The message box for the result runs on this refresh; the flag set afterwards stops a
			// second one.
			panelInformer_ResetECU.Hide();
			switch( scanProcParams.resetECUReslt )
			{
				case Params.ResetECUResult.Failed:
					TxtLib.ShowWarning( TxtLib.msgResetECUFailed );
					break;
				case Params.ResetECUResult.Successed:
					TxtLib.ShowInfo( TxtLib.msgResetECUSuccessed );
					break;
				case Params.ResetECUResult.NotReady:
					TxtLib.ShowWarning( TxtLib.msgNotReadyToResetECU );
					break;
			}
			resetECUDialogShown = true;
		}

		/// <summary>
		/// Matches list rows to paramInfo by index, so the list order has to stay in step with the
		/// processor's order; CheckParam and UncheckParam move rows for that reason. Missing rows
		/// are appended. Existing rows only get their value column updated, and only when the text
		/// differs, which avoids needless repaints.
		/// </summary>
		private void UpdateParamsList()
		{
			listView_Params.SuspendLayout();

			int i;

			Params.ParamInfo pInfo;
			ListViewItem itm;

			lock( scanProcParams.ScanDataLocker )
			{
				for( i = 0; i < scanProcParams.paramsCount; i++ )
				{
					pInfo = scanProcParams.paramInfo[i];
					if( listView_Params.Items.Count <= i )
					{
						// Name column is descr plus ", " and mark when mark is not empty, e.g.
						// "Speed" and "km/h" give "Speed, km/h".
						itm = new ListViewItem( new string[] { pInfo.descr + ( pInfo.mark != "" ? ", " + pInfo.mark : "" ), 
								pInfo.valCurrent.strVal } );
						listView_Params.Items.Add( itm );
						// If ItemCheck is raised here, the handler returns early because the row
						// already lies in the checked block.
						if( pInfo.isChecked )
							itm.Checked = true;
					}
					else
					{
						itm = listView_Params.Items[i];

						if( itm.SubItems[1].Text.CompareTo( pInfo.valCurrent.strVal ) != 0 )
							itm.SubItems[1].Text = pInfo.valCurrent.strVal;
					}
				}
			}

			listView_Params.ResumeLayout();
		}

		/// <summary>
		/// Fills the open details dialog from paramInfo[detailedParamIdx]. Min and max show "-"
		/// when disabled. A point is added to the diagram only when the value text is not empty,
		/// min or max is enabled, and the ParamVal object differs from the last one plotted.
		/// </summary>
		private void UpdateParamInfo()
		{
			Params.ParamInfo pInfo;
			Params.ParamVal pVal;

			lock( scanProcParams.ScanDataLocker )
			{
				pInfo = scanProcParams.paramInfo[detailedParamIdx];
				formParamDetails.infoBrickCurrentVal.Value = pInfo.valCurrent.strVal;
				if( pInfo.enableMin ) formParamDetails.infoBrickMinVal.Value = pInfo.valMin.strVal;
				else				  formParamDetails.infoBrickMinVal.Value = "-";
				if( pInfo.enableMax ) formParamDetails.infoBrickMaxVal.Value = pInfo.valMax.strVal;
				else				  formParamDetails.infoBrickMaxVal.Value = "-";
				
				pVal = pInfo.valCurrent;
				if( pVal.strVal != "" )
				{
					if( pInfo.enableMax || pInfo.enableMin )
					{
						if( !object.ReferenceEquals( pVal, detailedPickParamVal ) )
						{
							detailedParamDataChannel.AddPick( pVal.strVal, pVal.fpVal, 
								PerformanceInfo.GetSeconds() );
							detailedPickParamVal = pVal;
							formParamDetails.diagramParam.Redraw();
						}
					}
				}
			}
		}

		/// <summary>
		/// Grows the list with blank rows sized to the current column count (4 with codes, 3
		/// without), then fills each row. A row is skipped when its code, status and description
		/// already match. Descriptions come from errorsTable by code, and "???" is used when the
		/// lookup yields null. Rows beyond errorsCount are removed at the end.
		/// </summary>
		private void UpdateErrorsList()
		{
			int i, j;

			ListViewItem itm;
			QualaTia.ScanProc.ErrorInfo errorInfo;
			ErrorsTableItem errInfo;

			lock( scanProcErrors.ScanDataLocker )
			{
				for( i = 0; i < scanProcErrors.errorsCount; i++ )
				{
					if( listView_Errors.Items.Count <= i )
					{
						string[] strs = new string[listView_Errors.Columns.Count];
						for( j = 0; j < strs.Length; j++ )
						{
							strs[j] = "";
						}
						listView_Errors.Items.Add( new ListViewItem( strs ) );
					}
				
					itm = listView_Errors.Items[i];
					errorInfo = scanProcErrors.errorInfo[i];
					errInfo = (ErrorsTableItem)scanProcErrors.errorsTable[errorInfo.code];
				
					if( scanProcErrors.AreErrCodesDisplayable() )
					{
						if( ( itm.SubItems[1].Text.CompareTo( errorInfo.code ) == 0
							&& itm.SubItems[2].Text.CompareTo( errorInfo.status ) == 0 )
							&& itm.SubItems[3].Text.CompareTo( errInfo != null ? errInfo.descr
																				 : "???" ) == 0 )
						{
							continue;
						}
						// Row numbers are 1-based: error 0 shows "1".
						itm.SubItems[0].Text = ( i+1 ).ToString();
						itm.SubItems[1].Text = errorInfo.code;
						itm.SubItems[2].Text = errorInfo.status;
						itm.SubItems[3].Text = errInfo != null ? errInfo.descr
															  : "???";
					}
					else
					{
						if( ( itm.SubItems[1].Text.CompareTo( errorInfo.status ) == 0 )
							&& itm.SubItems[2].Text.CompareTo( errInfo != null ? errInfo.descr
																				 : "???" ) == 0 )
						{
							continue;
						}
						itm.SubItems[0].Text = ( i+1 ).ToString();
						itm.SubItems[1].Text = errorInfo.status;
						itm.SubItems[2].Text = errInfo != null ? errInfo.descr
															  : "???";
					}
				}

				// i is not incremented because RemoveAt shifts the next row into slot i; e.g. 5
				// rows and 3 errors removes index 3 twice.
				for( i = scanProcErrors.errorsCount; i < listView_Errors.Items.Count; )
					listView_Errors.Items.RemoveAt( i );
			}
		}
		
		private void InitInternals()
		{
			LoadCheckedParamsToProc();
		}

		/// <summary>
		/// Joins the ids of checked parameters in paramInfo order, e.g. ids 4 and 7 give "4,7", and
		/// stores them under "CheckedParams".
		/// </summary>
		private void SavecheckedParamsFromProc()
		{
			int i;
			string paramsPropVal = "";
			Params.ParamInfo pInfo;
			lock( scanProcParams.ScanDataLocker )
			{
				for( i = 0; i < scanProcParams.paramsCount; i++ )
				{
					pInfo = scanProcParams.paramInfo[i];
					if( pInfo.isChecked )
					{
						if( paramsPropVal != "" )
							paramsPropVal += ",";
						paramsPropVal += pInfo.id;
					}
				}
			}
			SetFormData( "CheckedParams", paramsPropVal );
		}

		/// <summary>
		/// An empty stored value leaves the current checks alone. Otherwise all checks are cleared,
		/// then each stored id is looked up and checked. Each CheckParam appends the row to the end
		/// of the checked block, so the saved order is kept. Ids not found are skipped, and parsing
		/// stops at the first entry that is not a number, keeping the entries before it.
		/// </summary>
		private void LoadCheckedParamsToProc()
		{
			string paramsPropVal = GetFormData( "CheckedParams", "" );
			if( paramsPropVal == "" )
				return;

			listView_Params.SuspendLayout();

			UncheckAllParams();
			
			string[] strVals = paramsPropVal.Split( ',' );
			int i, idx, id;
			for( i = 0; i < strVals.Length; i++ )
			{
				try
				{
					id = Convert.ToInt32( strVals[i] );
				}
				catch( Exception )
				{
					break;
				}
				idx = -1;
				lock( scanProcParams.ScanDataLocker )
				{
					for( int j = 0; j < scanProcParams.paramsCount; j++ )
					{
						if( scanProcParams.paramInfo[j].id == id )
						{
							idx = j;
							break;
						}
					}
				}

				if( idx >= 0 )
					CheckParam( idx );
			}

			listView_Params.ResumeLayout();
		}

		/// <summary>
		/// Tells the processor first, then moves the row to checkedParamsCount-1, read after Check
		/// and clamped to the row count. For example, if the count becomes 3, row 5 is inserted at
		/// index 2. Exceptions, such as an index past the existing rows, are swallowed.
		/// </summary>
		private void CheckParam( int idx )
		{
			ListViewItem lviAux;
			scanProcParams.Check( idx );
			lock( scanProcParams.ScanDataLocker )
			{
				try
				{
					lviAux = listView_Params.Items[idx];
					listView_Params.Items.RemoveAt( idx );
					lviAux.Checked = true;
					listView_Params.Items.Insert( Math.Min( listView_Params.Items.Count,
						scanProcParams.checkedParamsCount-1 ), lviAux );
				}
				catch( Exception )
				{ }
			}
		}

		/// <summary>
		/// Moves the row to index checkedParamsCount, the first slot after the checked block as
		/// counted after Uncheck.
		/// </summary>
		private void UncheckParam( int idx )
		{
			ListViewItem lviAux;
			scanProcParams.Uncheck( idx );
			lock( scanProcParams.ScanDataLocker )
			{
				try
				{
					lviAux = listView_Params.Items[idx];
					listView_Params.Items.RemoveAt( idx );
					lviAux.Checked = false;
					listView_Params.Items.Insert( Math.Min( listView_Params.Items.Count,
						scanProcParams.checkedParamsCount ), lviAux );
				}
				catch( Exception )
				{ }
			}
		}

		/// <summary>
		/// With no rows yet, only the processor is told. Going forward, every row before i is
		/// already checked when row i is reached, so CheckParam moves it to its own slot and the
		/// indices stay valid.
		/// </summary>
		private void CheckAllParams()
		{
			if( listView_Params.Items.Count == 0 )
				scanProcParams.CheckAll();
			for( int i = 0; i < listView_Params.Items.Count; i++ )
			{
				if( !listView_Params.Items[i].Checked )
					CheckParam( i );
			}
		}

		/// <summary>
		/// Going backward, every row after i is already unchecked, so UncheckParam puts row i back
		/// in its own slot and the loop index stays valid.
		/// </summary>
		private void UncheckAllParams()
		{
			if( listView_Params.Items.Count == 0 )
			{
				scanProcParams.UncheckAll();
				return;
			}
			for( int i = listView_Params.Items.Count-1; i >= 0; i-- )
			{
				if( listView_Params.Items[i].Checked )
					UncheckParam( i );
			}
		}

		private void SetMode( byte newMode )
		{
			if( !isLoaded )
				return;

			// Both priorities are cleared first so that only the processor for the chosen mode
			// runs at priority 1.
			scanProcParams.Priority = 0;
			scanProcErrors.Priority = 0;

			this.SuspendLayout();

			panelParams.Visible = false;
			panelErrors.Visible = false;
			panelResetECU.Visible = false;

			switch( newMode )
			{
				case SCANMODE_PARAMS:
					panelParams.Dock = DockStyle.Fill;
					panelParams.Visible = true;
					scanProcParams.Priority = 1;
					break;
				case SCANMODE_ERRORS:
					panelErrors.Dock = DockStyle.Fill;
					panelErrors.Visible = true;
					scanProcErrors.Priority = 1;
					break;
				// The reset page uses the Params processor, which carries out ResetECU.
				case SCANMODE_RESETECU:
					panelResetECU.Dock = DockStyle.Fill;
					panelResetECU.Visible = true;
					scanProcParams.Priority = 1;
					break;
			}

			scanMode = newMode;
			SetControlState();

			this.ResumeLayout();
		}

		private void SetControlState()
		{
			// Reports can only be saved from the parameter or error pages.
			menuItem_SaveReport.Enabled = scanMode == SCANMODE_ERRORS || scanMode == SCANMODE_PARAMS;
		}
	
		#endregion
		
		#region Controls space

		private void Handle_MenuItemLargeFont()
		{
			// One factor is used for both directions, so enlarging and then reducing returns to
			// roughly the original size.
			float fontMultyplier = 1.4F;
			if( menuItem_LargeFont.Checked ) 
			{
				menuItem_LargeFont.Checked = false;
				CtrlsUtils.ReduceFontSize( listView_Errors, fontMultyplier );
				CtrlsUtils.ReduceFontSize( listView_Params, fontMultyplier );
			}
			else
			{
				menuItem_LargeFont.Checked = true;
				CtrlsUtils.EnlargeFontSize( listView_Errors, fontMultyplier );
				CtrlsUtils.EnlargeFontSize( listView_Params, fontMultyplier );
			}
		}

		private void menuItem_Back_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void FormDiag_Closing(object sender, 
			System.ComponentModel.CancelEventArgs e)
		{
			// Scanning is stopped before the checked ids are read. If the first update never
			// succeeded, saving is skipped, so an unfilled list cannot replace the stored
			// selection.
			diagScan.Stop(true);
			if( scanProcParams.firstUpdateSuccessed )
				SavecheckedParamsFromProc();
		}

		private void panel_Resize(object sender, System.EventArgs e)
		{
			CtrlsUtils.AlignControl( panelInformer_Errors, Width, Height );
			CtrlsUtils.AlignControl( panelInformer_Params );
			CtrlsUtils.AlignControl( panelInformer_ResetECU );
		}

		private void FormDiag_Load(object sender, System.EventArgs e)
		{
			// On desktop or ClearCE platforms the columns are widened and Back is removed; Escape
			// still closes the form through FormDiag_EscapeCatched.
			if( !ShellStuff.IsPlatformCE() || ShellStuff.IsPlatformClearCE() )
			{
				listView_Params.Columns[0].Width = 300;
				listView_Params.Columns[1].Width = 180;
				listView_Errors.Columns[0].Width = 30;
				listView_Errors.Columns[1].Width = 75;
				listView_Errors.Columns[2].Width = 75;
				mainMenu.MenuItems.Remove( menuItem_Back );
			}
			SetControlState();
		}

		private void button_ResetECU_Click(object sender, System.EventArgs e)
		{
			// Re-arms the one-time result message and shows the informer; UpdateResetECU reports
			// the outcome once resetECUFinished is set.
			resetECUDialogShown = false;
			panelInformer_ResetECU.Show();
			scanProcParams.ResetECU();
		}

		private void menuItem_ClearErrors_Click(object sender, System.EventArgs e)
		{
			formResetErrors = new FormResetErrors( scanProcErrors );
			// Raises the Errors processor while the dialog is open; SetMode afterwards restores
			// the priorities of the current mode.
			scanProcParams.Priority = 0;
			scanProcErrors.Priority = 1;
			
			resetErrorsModeOn = true;
			// ShowDialog blocks here, so resetErrorsModeOn is true exactly while the dialog is
			// open.
			formResetErrors.ShowDialog();
			resetErrorsModeOn = false;
			
			formResetErrors.Dispose();
			SetMode( scanMode );
		}

		private void menuItem_Help_Click(object sender, System.EventArgs e)
		{
			Help.Show( Help.topicDiagnostic );
		}

		private void menuItem_SaveReport_Click(object sender, EventArgs e)
		{
			if( scanMode != SCANMODE_ERRORS
			    && scanMode != SCANMODE_PARAMS ) 
				return;

			DateTime dt = DateTime.Now;

			saveFileDlg.InitialDirectory
				= Environment.GetFolderPath( Environment.SpecialFolder.Personal ) +
				"\\QualaTia";
			// The default name is the mode word plus the time as day, short month, two-digit year
			// and hour-minute; a hyphen replaces the colon, which file names cannot contain.
			saveFileDlg.FileName = ( scanMode == SCANMODE_PARAMS ? TxtLib.word_Params : TxtLib.word_Errors ) +
				" " + dt.ToString( "dd MMM yy, HH-mm" );

			try
			{
				// If the folder cannot be created, the dialog is still shown.
				System.IO.Directory.CreateDirectory( saveFileDlg.InitialDirectory );
			}
			catch( Exception )
			{

			}

			if( saveFileDlg.ShowDialog() != DialogResult.OK )
				return;

			string data = scanMode == SCANMODE_PARAMS ? scanProcParams.GetAsRTFReport()
					: scanProcErrors.GetAsRTFReport();

			// ASCIIEncoding turns any character outside ASCII into '?'.
			System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
			byte[] chData = encoder.GetBytes( StrUtils.EncloseForRTFFile( data ) );

			string fPath = saveFileDlg.FileName;
			if( !fPath.ToLower().EndsWith( ".rtf" ) )	// the dialog may have added it already
				fPath += ".rtf";
			try
			{
				// An existing file is deleted and written again; any I/O failure shows an error
				// message and leaves no partial result reported.
				if( System.IO.File.Exists( fPath ) )
					System.IO.File.Delete( fPath );
				using( System.IO.FileStream f = System.IO.File.Create( fPath ) )
					f.Write( chData, 0, chData.Length );
			}
			catch( Exception )
			{
				TxtLib.ShowError( TxtLib.msgFileReadWrtiteError );
			}
		}

		/// <summary>
		/// Only flips Checked; the ItemCheck handler then updates the processor and moves the row.
		/// </summary>
		private void menuItem_CheckProc_Click(object sender, System.EventArgs e)
		{
			if( listView_Params.Items.Count <= 0 || listView_Params.SelectedIndices.Count <= 0 )
				return;
			int idx = listView_Params.SelectedIndices[0];
			if( !listView_Params.Items[idx].Checked )
			{
				listView_Params.Items[idx].Checked = true;
			}
			else
			{
				listView_Params.Items[idx].Checked = false;
			}
		}

		/// <summary>
		/// Also bound to ItemActivate. The dialog and a fresh diagram channel are built under the
		/// lock, and an index past paramsCount returns without opening anything. While the modal
		/// dialog is up, the processor is in single-parameter mode and paramDetailsModeOn lets
		/// UpdateParams refresh the dialog.
		/// </summary>
		private void menuItem_ParamDetails_Click(object sender, System.EventArgs e)
		{
			if( listView_Params.Items.Count == 0 || listView_Params.SelectedIndices.Count == 0 )
				return;

			Params.ParamInfo pInfo;
			
			lock( scanProcParams.ScanDataLocker )
			{
				detailedParamIdx = listView_Params.SelectedIndices[0];
				if( detailedParamIdx >= scanProcParams.paramsCount )
					return;
				pInfo = scanProcParams.paramInfo[detailedParamIdx];
				
				formParamDetails = new FormParamDetails( pInfo.enableMin || pInfo.enableMax );
				formParamDetails.reportItemParamTitle.Text = pInfo.descr;
				formParamDetails.infoBrickCurrentVal.MesureUnit = pInfo.mark;
				formParamDetails.infoBrickMinVal.Enabled = pInfo.enableMin;
				formParamDetails.infoBrickMaxVal.Enabled = pInfo.enableMax;
				if( pInfo.comment != null )
					formParamDetails.reportItemComment.Text = pInfo.comment;
				detailedParamDataChannel = new GarroTo.Controls.Diagrams.DataChannel( 15.0, pInfo.mark );
				formParamDetails.diagramParam.SetDataChannel( detailedParamDataChannel );
			}

			// Reads the selection again outside the lock; it is the same row as detailedParamIdx
			// because nothing has changed the selection in between.
			scanProcParams.EnterSingleParamMode( listView_Params.SelectedIndices[0] );
			paramDetailsModeOn = true;
			formParamDetails.ShowDialog();
			paramDetailsModeOn = false;
			scanProcParams.ExitSingleParamMode();
			formParamDetails.Dispose();
		}

		private void menuItem_ErrorDetails_Click(object sender, System.EventArgs e)
		{
			if( listView_Errors.Items.Count <= 0 || listView_Errors.SelectedIndices.Count <= 0 )
				return;

			QualaTia.ScanProc.ErrorInfo errorInfo;
			ErrorsTableItem errInfo;

			lock( scanProcErrors.ScanDataLocker )
			{
				int idx = listView_Errors.SelectedIndices[0];
				if( scanProcErrors.errorsCount <= idx )
					return;

				errorInfo = scanProcErrors.errorInfo[idx];
				
				// Codes missing from the table fall back to errorUndefinedError, so errInfo is
				// never null below.
				if( scanProcErrors.errorsTable.Contains( errorInfo.code ) )
					errInfo = (ErrorsTableItem)scanProcErrors.errorsTable[errorInfo.code];
				else
					errInfo = scanProcErrors.errorUndefinedError;
			}
			
			// "-" replaces the code when codes are not displayable, matching the list without its
			// code column.
			string errCode = scanProcErrors.AreErrCodesDisplayable() ? errorInfo.code : "-";

			ShowDialogOnce( new FormErrorDetails( errInfo.type, errCode, errorInfo.status,
				errInfo.descr, errInfo.comment ) );
		}

		private void FormDiag_EscapeCatched(object sender, System.EventArgs e)
		{
			menuItem_Back_Click( sender, null );
		}

		private void FormDiag_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Shift+F10 opens the page's context menu at (20,20) of its list; on the reset ECU
			// page nothing happens.
			if( e.Shift && e.KeyCode == System.Windows.Forms.Keys.F10 )
			{
				switch( scanMode )
				{
					case SCANMODE_PARAMS:
						contextMenu_Params.Show( listView_Params, new System.Drawing.Point(20,20) );
						e.Handled = true;
						break;
					case SCANMODE_ERRORS:
						contextMenu_Errors.Show( listView_Errors, new System.Drawing.Point(20,20) );
						e.Handled = true;
						break;
				}
			}
		
		}

		/// <summary>
		/// Bound to listView_Params; '.' or ',' flips the selected row's check, which is then
		/// handled by ItemCheck.
		/// </summary>
		private void FormDiag_KeyPress(object sender, 
		   System.Windows.Forms.KeyPressEventArgs e)
		{
			if( scanMode == SCANMODE_PARAMS )
			{
				if( e.KeyChar.CompareTo( '.' ) == 0 || e.KeyChar.CompareTo( ',' ) == 0 )
				{
					if( listView_Params.Items.Count > 0 && listView_Params.SelectedIndices.Count > 0 )
					{
						int idx = listView_Params.SelectedIndices[0];
						if( !listView_Params.Items[idx].Checked )
						{
							listView_Params.Items[idx].Checked = true;
						}
						else
						{
							listView_Params.Items[idx].Checked = false;
						}
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// The checked block is rows 0 to checkedParamsCount-1. A check on a row already inside it,
		/// or an uncheck on a row outside it, matches the current state and is ignored; other
		/// changes move the row through CheckParam or UncheckParam.
		/// </summary>
		private void listView_Params_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if( e.NewValue == CheckState.Checked )
			{
				lock( scanProcParams.ScanDataLocker )
				{
					if( e.Index < scanProcParams.checkedParamsCount )
						return;
				}
				CheckParam( e.Index );
			}
			else
			{
				lock( scanProcParams.ScanDataLocker )
				{
					if( e.Index >= scanProcParams.checkedParamsCount )
						return;
				}
				UncheckParam( e.Index );
			}
		}

		private void contextMenu_Params_Popup(object sender, System.EventArgs e)
		{
			// The menu's check mark mirrors the selected row; with no selection it shows
			// unchecked.
			menuItem_CheckProc.Checked = listView_Params.Items.Count > 0 && listView_Params.SelectedIndices.Count > 0
				&& listView_Params.Items[listView_Params.SelectedIndices[0]].Checked;
			
		}

		private void menuItem_CheckAll_Click(object sender, System.EventArgs e)
		{
			CheckAllParams();
		}

		private void menuItem_UncheckAll_Click(object sender, System.EventArgs e)
		{
			UncheckAllParams();
		}

		private void menuItem_LargeFont_Click(object sender, System.EventArgs e)
		{
			Handle_MenuItemLargeFont();  
			// Saved at once, so the constructor restores the choice the next time the form opens.
			AppProperties.DiagModeFontSize = menuItem_LargeFont.Checked ? AppProperties.FONTSIZE_LARGE : AppProperties.FONTSIZE_NORMAL;
			AppProperties.Save();
		}

		/// <summary>
		/// These three items only switch modes; SetMode resets panels and priorities each time.
		/// </summary>
		private void menuItem_ResetECU_Click(object sender, System.EventArgs e)
		{
			SetMode( SCANMODE_RESETECU );
		}

		private void menuItem_Errors_Click(object sender, System.EventArgs e)
		{
			SetMode( SCANMODE_ERRORS );
		}

		private void menuItem_Params_Click(object sender, System.EventArgs e)
		{
			SetMode( SCANMODE_PARAMS );
		}

		#endregion
	}
}
