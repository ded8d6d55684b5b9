/*
 * Shows a report for one trip and lets the user switch between a summary and individual parts. The
 * constructor merges every MonitoringInfo in the TripInfo into one summary object and builds a
 * submenu with one item per part. It then fills the labels and the event log from that summary.
 * Menu handlers redraw the same controls for the summary or for one part, save all of it as an RTF
 * file, or edit the trip's user comment. The handlers share the TripInfo, the merged summary and a
 * table that maps submenu items to part indices.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using QualaTia.ScanProc;
using QualaTia.InfoProviders;
using GarroTo.Tools;
using GarroTo.Controls;
using IconType = GarroTo.Controls.Icons.IconType;

namespace QualaTia
{
	public class FormReport : QualaTia.UniForm
	{
		#region Fields

		/// <summary>
		/// Built once in the constructor from all parts. It feeds the full report, the saved file's
		/// summary section and the saved file's name.
		/// </summary>
		MonitoringInfo finalMonitoringInfo;
		/// <summary>
		/// Source of the parts, events, title and user comment. Comment edits are written back into
		/// it.
		/// </summary>
		TripInfo ti;

		#endregion

		#region Controls

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menumMenu_Back;
		private System.Windows.Forms.MenuItem menuItem_Menu;
		private System.Windows.Forms.MenuItem menuItem_Save;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem_FullReport;
		private System.Windows.Forms.Panel panelLog;
		private GarroTo.Controls.Spliter spliter1;
		private GarroTo.Controls.ReportFrame LogFrame;
		private GarroTo.Controls.ThumbColored thumbColored1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelReport;
		private System.Windows.Forms.Label labelNoECUConnectionTime;
		private GarroTo.Controls.ReportTitle reportTitle3;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelLostMoney;
		private System.Windows.Forms.Label labelLostFuel;
		private System.Windows.Forms.Label labelLostTime;
		private GarroTo.Controls.ReportTitle reportTitle4;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label labelTotalMoney;
		private System.Windows.Forms.Label labelFuelPrice;
		private System.Windows.Forms.Label labelTotalFuelCons;
		private System.Windows.Forms.Label labelAverageFuelCons;
		private GarroTo.Controls.ReportTitle reportTitle2;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label labelMaxSpeed;
		private System.Windows.Forms.Label labelAverageSpeed;
		private GarroTo.Controls.ReportTitle reportTitle1;
		private System.Windows.Forms.Panel panel_CommentSpacer;
		private System.Windows.Forms.Label labelTotalDistance;
		private System.Windows.Forms.Label labelTripTime;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelFrom;
		private GarroTo.Controls.ReportTitle rtTitle;
		private GarroTo.Controls.ThumbColored thumbReportTitle;
		private System.Windows.Forms.MenuItem menuItem_Comment;
		private GarroTo.Controls.ReportItem reportItem_Comment;
		private GarroTo.Controls.ReportTitle reportTitle_Comment;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.MenuItem menuItem_TrimReports;

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReport));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem_Menu = new System.Windows.Forms.MenuItem();
			this.menuItem_FullReport = new System.Windows.Forms.MenuItem();
			this.menuItem_TrimReports = new System.Windows.Forms.MenuItem();
			this.menuItem_Comment = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_Save = new System.Windows.Forms.MenuItem();
			this.menumMenu_Back = new System.Windows.Forms.MenuItem();
			this.panelLog = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelReport = new System.Windows.Forms.Panel();
			this.labelNoECUConnectionTime = new System.Windows.Forms.Label();
			this.panel_CommentSpacer = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelLostMoney = new System.Windows.Forms.Label();
			this.labelLostFuel = new System.Windows.Forms.Label();
			this.labelLostTime = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.labelTotalMoney = new System.Windows.Forms.Label();
			this.labelFuelPrice = new System.Windows.Forms.Label();
			this.labelTotalFuelCons = new System.Windows.Forms.Label();
			this.labelAverageFuelCons = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.labelMaxSpeed = new System.Windows.Forms.Label();
			this.labelAverageSpeed = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelTotalDistance = new System.Windows.Forms.Label();
			this.labelTripTime = new System.Windows.Forms.Label();
			this.labelTo = new System.Windows.Forms.Label();
			this.labelFrom = new System.Windows.Forms.Label();
			this.reportTitle3 = new GarroTo.Controls.ReportTitle();
			this.reportItem_Comment = new GarroTo.Controls.ReportItem();
			this.reportTitle_Comment = new GarroTo.Controls.ReportTitle();
			this.reportTitle4 = new GarroTo.Controls.ReportTitle();
			this.reportTitle2 = new GarroTo.Controls.ReportTitle();
			this.reportTitle1 = new GarroTo.Controls.ReportTitle();
			this.rtTitle = new GarroTo.Controls.ReportTitle();
			this.thumbReportTitle = new GarroTo.Controls.ThumbColored();
			this.LogFrame = new GarroTo.Controls.ReportFrame();
			this.spliter1 = new GarroTo.Controls.Spliter();
			this.thumbColored1 = new GarroTo.Controls.ThumbColored();
			this.panelLog.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelReport.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItem_Menu);
			this.mainMenu.MenuItems.Add(this.menumMenu_Back);
			// 
			// menuItem_Menu
			// 
			this.menuItem_Menu.MenuItems.Add(this.menuItem_FullReport);
			this.menuItem_Menu.MenuItems.Add(this.menuItem_TrimReports);
			this.menuItem_Menu.MenuItems.Add(this.menuItem_Comment);
			this.menuItem_Menu.MenuItems.Add(this.menuItem1);
			this.menuItem_Menu.MenuItems.Add(this.menuItem_Save);
			resources.ApplyResources(this.menuItem_Menu, "menuItem_Menu");
			// 
			// menuItem_FullReport
			// 
			resources.ApplyResources(this.menuItem_FullReport, "menuItem_FullReport");
			this.menuItem_FullReport.Click += new System.EventHandler(this.menuItem_FullReport_Click);
			// 
			// menuItem_TrimReports
			// 
			resources.ApplyResources(this.menuItem_TrimReports, "menuItem_TrimReports");
			// 
			// menuItem_Comment
			// 
			resources.ApplyResources(this.menuItem_Comment, "menuItem_Comment");
			this.menuItem_Comment.Click += new System.EventHandler(this.menuItem_Comment_Click);
			// 
			// menuItem1
			// 
			resources.ApplyResources(this.menuItem1, "menuItem1");
			// 
			// menuItem_Save
			// 
			resources.ApplyResources(this.menuItem_Save, "menuItem_Save");
			this.menuItem_Save.Click += new System.EventHandler(this.menuItem_SaveClick);
			// 
			// menumMenu_Back
			// 
			resources.ApplyResources(this.menumMenu_Back, "menuItem_Back");
			this.menumMenu_Back.Click += new System.EventHandler(this.menumMenu_BackClick);
			// 
			// panelLog
			// 
			this.panelLog.BackColor = System.Drawing.Color.White;
			this.panelLog.Controls.Add(this.LogFrame);
			this.panelLog.Controls.Add(this.thumbColored1);
			this.panelLog.Controls.Add(this.spliter1);
			resources.ApplyResources(this.panelLog, "panelLog");
			this.panelLog.Name = "panelLog";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.panelReport);
			this.panel1.Controls.Add(this.thumbReportTitle);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panelReport
			// 
			resources.ApplyResources(this.panelReport, "panelReport");
			this.panelReport.BackColor = System.Drawing.Color.White;
			this.panelReport.Controls.Add(this.labelNoECUConnectionTime);
			this.panelReport.Controls.Add(this.reportTitle3);
			this.panelReport.Controls.Add(this.panel_CommentSpacer);
			this.panelReport.Controls.Add(this.reportItem_Comment);
			this.panelReport.Controls.Add(this.reportTitle_Comment);
			this.panelReport.Controls.Add(this.panel3);
			this.panelReport.Controls.Add(this.labelLostMoney);
			this.panelReport.Controls.Add(this.labelLostFuel);
			this.panelReport.Controls.Add(this.labelLostTime);
			this.panelReport.Controls.Add(this.reportTitle4);
			this.panelReport.Controls.Add(this.panel10);
			this.panelReport.Controls.Add(this.labelTotalMoney);
			this.panelReport.Controls.Add(this.labelFuelPrice);
			this.panelReport.Controls.Add(this.labelTotalFuelCons);
			this.panelReport.Controls.Add(this.labelAverageFuelCons);
			this.panelReport.Controls.Add(this.reportTitle2);
			this.panelReport.Controls.Add(this.panel9);
			this.panelReport.Controls.Add(this.labelMaxSpeed);
			this.panelReport.Controls.Add(this.labelAverageSpeed);
			this.panelReport.Controls.Add(this.reportTitle1);
			this.panelReport.Controls.Add(this.panel2);
			this.panelReport.Controls.Add(this.labelTotalDistance);
			this.panelReport.Controls.Add(this.labelTripTime);
			this.panelReport.Controls.Add(this.labelTo);
			this.panelReport.Controls.Add(this.labelFrom);
			this.panelReport.Controls.Add(this.rtTitle);
			this.panelReport.Name = "panelReport";
			// 
			// labelNoECUConnectionTime
			// 
			resources.ApplyResources(this.labelNoECUConnectionTime, "labelNoECUConnectionTime");
			this.labelNoECUConnectionTime.Name = "labelNoECUConnectionTime";
			// 
			// panel_CommentSpacer
			// 
			this.panel_CommentSpacer.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel_CommentSpacer, "panel_CommentSpacer");
			this.panel_CommentSpacer.Name = "panel_CommentSpacer";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// labelLostMoney
			// 
			resources.ApplyResources(this.labelLostMoney, "labelLostMoney");
			this.labelLostMoney.Name = "labelLostMoney";
			// 
			// labelLostFuel
			// 
			resources.ApplyResources(this.labelLostFuel, "labelLostFuel");
			this.labelLostFuel.Name = "labelLostFuel";
			// 
			// labelLostTime
			// 
			resources.ApplyResources(this.labelLostTime, "labelLostTime");
			this.labelLostTime.Name = "labelLostTime";
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel10, "panel10");
			this.panel10.Name = "panel10";
			// 
			// labelTotalMoney
			// 
			resources.ApplyResources(this.labelTotalMoney, "labelTotalMoney");
			this.labelTotalMoney.Name = "labelTotalMoney";
			// 
			// labelFuelPrice
			// 
			resources.ApplyResources(this.labelFuelPrice, "labelFuelPrice");
			this.labelFuelPrice.Name = "labelFuelPrice";
			// 
			// labelTotalFuelCons
			// 
			resources.ApplyResources(this.labelTotalFuelCons, "labelTotalFuelCons");
			this.labelTotalFuelCons.Name = "labelTotalFuelCons";
			// 
			// labelAverageFuelCons
			// 
			resources.ApplyResources(this.labelAverageFuelCons, "labelAverageFuelCons");
			this.labelAverageFuelCons.Name = "labelAverageFuelCons";
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel9, "panel9");
			this.panel9.Name = "panel9";
			// 
			// labelMaxSpeed
			// 
			resources.ApplyResources(this.labelMaxSpeed, "labelMaxSpeed");
			this.labelMaxSpeed.Name = "labelMaxSpeed";
			// 
			// labelAverageSpeed
			// 
			resources.ApplyResources(this.labelAverageSpeed, "labelAverageSpeed");
			this.labelAverageSpeed.Name = "labelAverageSpeed";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// labelTotalDistance
			// 
			resources.ApplyResources(this.labelTotalDistance, "labelTotalDistance");
			this.labelTotalDistance.Name = "labelTotalDistance";
			// 
			// labelTripTime
			// 
			resources.ApplyResources(this.labelTripTime, "labelTripTime");
			this.labelTripTime.Name = "labelTripTime";
			// 
			// labelTo
			// 
			resources.ApplyResources(this.labelTo, "labelTo");
			this.labelTo.Name = "labelTo";
			// 
			// labelFrom
			// 
			resources.ApplyResources(this.labelFrom, "labelFrom");
			this.labelFrom.Name = "labelFrom";
			// 
			// reportTitle3
			// 
			this.reportTitle3.BackColor = System.Drawing.Color.White;
			this.reportTitle3.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
			this.reportTitle3.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
			resources.ApplyResources(this.reportTitle3, "reportTitle3");
			this.reportTitle3.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
			this.reportTitle3.IconType = GarroTo.Controls.Icons.IconType.Report;
			this.reportTitle3.Name = "reportTitle3";
			this.reportTitle3.PaddingUnscaled = 2;
			// 
			// reportItem_Comment
			// 
			this.reportItem_Comment.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.reportItem_Comment, "reportItem_Comment");
			this.reportItem_Comment.Name = "reportItem_Comment";
			this.reportItem_Comment.PaddingUnscaled = 2;
			// 
			// reportTitle_Comment
			// 
			this.reportTitle_Comment.BackColor = System.Drawing.Color.White;
			this.reportTitle_Comment.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
			this.reportTitle_Comment.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
			resources.ApplyResources(this.reportTitle_Comment, "reportTitle_Comment");
			this.reportTitle_Comment.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
			this.reportTitle_Comment.IconType = GarroTo.Controls.Icons.IconType.Report;
			this.reportTitle_Comment.Name = "reportTitle_Comment";
			this.reportTitle_Comment.PaddingUnscaled = 2;
			// 
			// reportTitle4
			// 
			this.reportTitle4.BackColor = System.Drawing.Color.White;
			this.reportTitle4.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
			this.reportTitle4.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
			resources.ApplyResources(this.reportTitle4, "reportTitle4");
			this.reportTitle4.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
			this.reportTitle4.IconType = GarroTo.Controls.Icons.IconType.Report;
			this.reportTitle4.Name = "reportTitle4";
			this.reportTitle4.PaddingUnscaled = 2;
			// 
			// reportTitle2
			// 
			this.reportTitle2.BackColor = System.Drawing.Color.White;
			this.reportTitle2.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
			this.reportTitle2.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
			resources.ApplyResources(this.reportTitle2, "reportTitle2");
			this.reportTitle2.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
			this.reportTitle2.IconType = GarroTo.Controls.Icons.IconType.Report;
			this.reportTitle2.Name = "reportTitle2";
			this.reportTitle2.PaddingUnscaled = 2;
			// 
			// reportTitle1
			// 
			this.reportTitle1.BackColor = System.Drawing.Color.White;
			this.reportTitle1.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
			this.reportTitle1.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
			resources.ApplyResources(this.reportTitle1, "reportTitle1");
			this.reportTitle1.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
			this.reportTitle1.IconType = GarroTo.Controls.Icons.IconType.Report;
			this.reportTitle1.Name = "reportTitle1";
			this.reportTitle1.PaddingUnscaled = 2;
			// 
			// rtTitle
			// 
			this.rtTitle.BackColor = System.Drawing.Color.White;
			this.rtTitle.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
			this.rtTitle.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
			resources.ApplyResources(this.rtTitle, "rtTitle");
			this.rtTitle.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
			this.rtTitle.IconType = GarroTo.Controls.Icons.IconType.Report;
			this.rtTitle.Name = "rtTitle";
			this.rtTitle.PaddingUnscaled = 2;
			// 
			// thumbReportTitle
			// 
			this.thumbReportTitle.BorderSize = 0;
			this.thumbReportTitle.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("thumbReportTitle.ButtonImg")));
			this.thumbReportTitle.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("thumbReportTitle.ButtonImgBig")));
			resources.ApplyResources(this.thumbReportTitle, "thumbReportTitle");
			this.thumbReportTitle.Name = "thumbReportTitle";
			this.thumbReportTitle.ThumbColor = GarroTo.Controls.ThumbColorStyle.Blue;
			// 
			// LogFrame
			// 
			resources.ApplyResources(this.LogFrame, "LogFrame");
			this.LogFrame.BackColor = System.Drawing.Color.White;
			this.LogFrame.Name = "LogFrame";
			// 
			// spliter1
			// 
			this.spliter1.BackColorHandled = System.Drawing.SystemColors.ActiveCaption;
			resources.ApplyResources(this.spliter1, "spliter1");
			this.spliter1.MaxParentSizeUnscaled = 10000;
			this.spliter1.MinParentSizeUnscaled = 5;
			this.spliter1.Name = "spliter1";
			this.spliter1.TabStop = false;
			// 
			// thumbColored1
			// 
			this.thumbColored1.BorderSize = 0;
			this.thumbColored1.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("thumbColored1.ButtonImg")));
			this.thumbColored1.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("thumbColored1.ButtonImgBig")));
			resources.ApplyResources(this.thumbColored1, "thumbColored1");
			this.thumbColored1.Name = "thumbColored1";
			this.thumbColored1.ThumbColor = GarroTo.Controls.ThumbColorStyle.Blue;
			// 
			// FormReport
			// 
			this.AutoSavePos = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelLog);
			this.Menu = this.mainMenu;
			this.Name = "FormReport";
			this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.FormReportEscapeCatched);
			this.panelLog.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelReport.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Init and dispose
        /// <summary>
        /// Конструктор, инициализирующий экранную форму.
        /// </summary>
        /// <param name="ti">Объект, содержащий отчет (неразбитый и разбитый на части).</param>
		public FormReport(TripInfo ti)
		{
			// Runs before anything else, because every later step reads or changes the controls it
			// creates.
			InitializeComponent();
			CtrlsUtils.AdjustFormScale(this, 96);
			if(ShellStuff.IsPlatformClearCE()) {
				this.WindowState = FormWindowState.Maximized;
			}
			// The Back item stays only when IsPlatformCE is true and IsPlatformClearCE is false.
			// Elsewhere Escape still closes the form through FormReportEscapeCatched.
			if(!ShellStuff.IsPlatformCE() || ShellStuff.IsPlatformClearCE()) {
				mainMenu.MenuItems.Remove(menumMenu_Back);
			}
			this.ti = ti;
			// The summary starts empty and absorbs the parts in list order. With no parts it keeps
			// whatever a fresh MonitoringInfo holds.
			this.finalMonitoringInfo = new MonitoringInfo();
			foreach(MonitoringInfo mi in this.ti.Info) {
				this.finalMonitoringInfo.AdsorbFrom(mi);
			}
			this.BuildMenu();
			// Title must not be null because Trim is called on it. A title of "  Trip A " makes
			// the button text "Trip A - " followed by the text it had before.
			if(this.ti.Props.Title.Trim().Length > 0) {
				this.thumbReportTitle.ButtonTxt = this.ti.Props.Title.Trim() + " - " + this.thumbReportTitle.ButtonTxt;
			}
			this.BuildReport(this.finalMonitoringInfo, TxtLib.word_SummaryReport, true);
		}

		/// <summary>
		/// Отображает экранную форму с журналом.
		/// </summary>
		/// <param name="ti">Объекты с журнальными записями.</param>
		public static void Show(TripInfo ti)
		{
			ShowDialogOnce(new FormReport(ti));
		}

		#region Disposing
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

		#endregion

		#region Services

        /// <summary>
        /// Maps each part's MenuItem to its index in ti.Info, stored as a boxed int. mItTrimClick
        /// reads it back using the clicked item as the key.
        /// </summary>
        Hashtable menuTable = new Hashtable();

        /// <summary>
		/// Строит меню окружения.
		/// </summary>
		private void BuildMenu()
		{
			// With zero parts or one part there is nothing to choose between, so the submenu stays
			// disabled and empty.
			if(this.ti.Info.Count <= 1) {
				//выключаем подменю выбора подотчета
				this.menuItem_TrimReports.Enabled = false;
			}
			else {
				this.menuItem_TrimReports.Enabled = true;
				// Items are added from the last part to the first, so with three parts the menu
				// lists indices 2, 1, 0. The stored index is the real one, so the reversed order
				// does not affect lookups.
				for(int i=this.ti.Info.Count-1; i>=0; i--) { //реверсивный цикл!
					MonitoringInfo mi = this.ti.Info[i];
					MenuItem menu = new MenuItem();
					menu.Click += new EventHandler(this.mItTrimClick);
					menu.Text = mi.startDateTime.ToString("dd MMM")+", "+StrUtils.GetTimeFromToStr(mi.startDateTime, mi.totalSeconds);
					this.menuItem_TrimReports.MenuItems.Add(menu);
					this.menuTable.Add(menu, i);
				}
			}
		}

		/// <summary>
		/// Строит отчет об одном из подотчетов и выводит его на экран.
		/// </summary>
		/// <param name="mi">Объект, содержащий отчет</param>
		/// <param name="reportName">Имя отчета, например, "Полный отчет" или "частный отчет".</param>
		/// <param name="showAllEvents">Выводить ли все события, или только те, что относятся к данному отчету.</param>
		private void BuildReport(MonitoringInfo mi, string reportName, bool showAllEvents)
		{
			// Layout is paused while many labels change and resumed at the end, so the form is
			// laid out once.
			this.SuspendLayout();
            this.rtTitle.Value = reportName;
            this.labelFrom.Text    = TxtLib.word_From__time+" " +  mi.startDateTime.ToString("dd MMMM, HH:mm:ss");
            this.labelTo.Text      = TxtLib.word_ToIncluding+" " +mi.endDateTime.ToString("dd MMMM, HH:mm:ss");
            this.labelTripTime.Text = TxtLib.reportItem_TripTimeTotal+": " + StrUtils.Seconds2TimeSpanStr((long)mi.totalSeconds);
            this.labelTotalDistance.Text = TxtLib.reportItem_DistanceWent+": "+mi.GetDistanceStr()+" " + TxtLib.mUnit_Kilometers;
            // A comment made only of whitespace counts as none, and it hides the title, text and
            // spacer together. UserComment must not be null.
            if(this.ti.UserComment.Trim() == "") {
				//нет пользовательских комментариев
				this.reportItem_Comment.Text = "";
				this.reportTitle_Comment.Visible = false;
				this.reportItem_Comment.Visible = false;
				this.panel_CommentSpacer.Visible = false;
			}
			else {
				this.reportItem_Comment.Text = this.ti.UserComment;
				this.reportTitle_Comment.Visible = true;
				this.reportItem_Comment.Visible = true;
				this.panel_CommentSpacer.Visible = true;
			}
			this.labelAverageFuelCons.Text = TxtLib.word_AverageIn+": "+mi.GetAverageFuelConsStr()+" "+TxtLib.mUnit_LitresPer100Kilometers;
			this.labelTotalFuelCons.Text = TxtLib.word_Total+": "+mi.GetFuelConsumedStr()+" "+TxtLib.mUnit_Litres;
			this.labelFuelPrice.Text = TxtLib.reportItem_FuelPrice+": " + AppProperties.FuelPrice.ToString("F2")+" "+TxtLib.mUnit_Money;
			this.labelTotalMoney.Text = TxtLib.reportItem_TotalMoney+": " + mi.totalMoney.ToString("F2")+" "+TxtLib.mUnit_Money;
			this.labelAverageSpeed.Text = TxtLib.word_TripAverage__she+": " + mi.GetAverageSpeedStr()+" "+TxtLib.mUnit_KilometersPerHour;
            this.labelMaxSpeed.Text = TxtLib.word_Maximal__she+": "+mi.maxSpeed.ToString("F0") + " " + TxtLib.mUnit_KilometersPerHour;
			// Lost time is rounded, while the casts above truncate. For example 59.6 s gives 60
			// here, but 59 for trip time.
			this.labelLostTime.Text = TxtLib.reportItem_LostTime + ": "+StrUtils.Seconds2TimeSpanStr((long)Math.Round(mi.lostSeconds));
			this.labelLostFuel.Text = TxtLib.reportItem_LostFuel + ": "+StrUtils.GetFuelAmountStr(mi.lostFuel)+" "+TxtLib.mUnit_Litres;
			this.labelLostMoney.Text = TxtLib.reportItem_LostMoney + ": "+mi.lostMoney.ToString("F2")+" "+TxtLib.mUnit_Money;
			// The newline puts the duration on a second line of the label.
			this.labelNoECUConnectionTime.Text = TxtLib.reportItem_NoECUConnectionTime+":\n"+StrUtils.Seconds2TimeSpanStr((long)mi.totalTimeBadConnection);
//////////////events
			this.LogFrame.Records.Clear();
			foreach(TripEvent e in this.ti.Events) {
				// Partial reports keep only events from startDateTime to endDateTime, both ends
				// included. The summary shows every event.
				if(!showAllEvents) {
					if(e.dt<mi.startDateTime || e.dt>mi.endDateTime) {
						continue;
					}
				}
				// Any event type other than Warning or Error is shown with the Info icon.
				IconType it = IconType.Info;
				switch(e.type) {
					case EventType.Warning:
						it = IconType.Warning;
						break;
					case EventType.Error:
						it = IconType.Error;
						break;
				}
				this.LogFrame.Records.Add(new ReportRecord(e.dt.ToString("HH:mm:ss - dd MMMM yyyy"), e.text, it));
			}
			this.ResumeLayout();
		}

		#endregion

		#region Event handlers

		private void menumMenu_BackClick(object sender, EventArgs e)
		{
		    Close();
		}

		private void FormReportEscapeCatched(object sender, System.EventArgs e)
		{
			// Escape reuses the Back handler, so Close still runs even where the Back item was
			// removed from the menu.
			this.menumMenu_BackClick(sender, null);
		}


		private void menuItem_SaveClick(object sender, EventArgs e)
		{
			// Saving is refused on smartphone platforms before any dialog opens.
			if(ShellStuff.IsPlatformSmartPhone()) {
				TxtLib.ShowError(TxtLib.msgNotSupportedOnSmartphone);
				return;
			}
			//Формирование имени файла
			string fileName = StrUtils.StrReplace(this.ti.Props.Title, Path.GetInvalidFileNameChars(), ' ').Trim();
			if(fileName.Length == 0) {
				fileName = TxtLib.word_Report;
			}
			fileName += " "+finalMonitoringInfo.startDateTime.ToString("dd MMM yy, HH-mm");
			SaveFileDialog sfDial = new SaveFileDialog();
			sfDial.Filter = TxtLib.filesFilter_RTF;
			sfDial.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"\\QualaTia";
			sfDial.FileName = fileName;
			try {
				// Failure to create the folder is ignored, and the dialog still opens.
				Directory.CreateDirectory(sfDial.InitialDirectory);
			}
			catch(Exception) {
			}
			if(sfDial.ShowDialog() != DialogResult.OK) return;

			//Построение файла
			string rtfText = "";
			// Sections follow in this order: summary, then each part numbered from 1 (only when
			// there is more than one part), then the event list, then a signature in colour 8 at
			// RTF size 13 half-points.
			rtfText += finalMonitoringInfo.GetRTFReport(TxtLib.word_SummaryReport)+"\\par ";
			if(this.ti.Info.Count>1) {
				for(int i=0; i<this.ti.Info.Count; i++) {
					rtfText += this.ti.Info[i].GetRTFReport(TxtLib.word_PartialReport+" №"+(i+1).ToString())+"\\par ";
				}
			}
			
			rtfText += this.ti.Events.GetRTFReport()+"\\par ";
			rtfText += "\\cf8\\fs13 "+StrUtils.String2RTF("____________\n" + TxtLib.signFuelConsReport);
		
			// ASCIIEncoding turns any non-ASCII character into '?', so the text must already be
			// ASCII at this point.
			Byte[] rtfInfo = new ASCIIEncoding().GetBytes(StrUtils.EncloseForRTFFile(rtfText));
			
			// the dialog adds the filter's extension itself where it can (Mono, desktop Windows)
			string newFileName = sfDial.FileName;
			// The check ignores case, so "trip.RTF" is kept as it is, while "trip" becomes
			// "trip.rtf".
			if(!newFileName.ToLower().EndsWith(".rtf")) {
				newFileName += ".rtf";
			}
			try {
				// An existing file is deleted and created again. Any failure in the delete, create
				// or write shows the same single error message.
				if(File.Exists(newFileName)) {
					File.Delete(newFileName);
				}
				using(FileStream fOut = File.Create(newFileName)) {
					fOut.Write(rtfInfo, 0, rtfInfo.Length);
				}
		    }
			catch(Exception) {
                TxtLib.ShowError(TxtLib.msgFileReadWrtiteError);
			}
		}

		private void menuItem_FullReport_Click(object sender, EventArgs e)
		{
			// Redraws with the summary and every event, the same as the initial view.
			this.BuildReport(this.finalMonitoringInfo, TxtLib.word_SummaryReport, true);
		}

		private void mItTrimClick(object sender, EventArgs e)
		{
			// The index comes back from menuTable using the clicked item, and the view then shows
			// only that part's events.
			this.BuildReport(this.ti.Info[Convert.ToInt32(menuTable[sender])], TxtLib.word_PartialReport, false);
		}

        private void menuItem_Comment_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current comment already filled in.
            FormTripComment frmcmt = new FormTripComment(this.ti.UserComment);
            if (frmcmt.ShowDialog()==DialogResult.OK) {
                this.ti.UserComment = frmcmt.Comment;
                // The comment is written to disk only for trips loaded from a file. Otherwise it
                // lives only in ti.
                if (this.ti.LoadedFrom != null) {
                    //Если журнал загружен с файла
                    this.ti.Save(this.ti.LoadedFrom);
                }
                this.reportItem_Comment.Text = frmcmt.Comment;
                // Uses the same visibility rule as BuildReport: everything is shown only for a
                // comment that is not blank.
                this.reportTitle_Comment.Visible = this.reportItem_Comment.Visible = this.panel_CommentSpacer.Visible = frmcmt.Comment.Trim() != "";
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on both OK and cancel.
            frmcmt.Dispose();
        }
		#endregion

	}
}
