/*
 * Shows engine warm-up progress. The constructor gets a Warmup scan processor from
 * FormTheMain.taskMan and wraps it in a ScanChains.Warmup chain. UpdateVisbleStuff reads the
 * processor's latest temperature under its ScanDataLocker and refreshes the labels, progress bar,
 * warm-up speed and status bar color. The start temperature and the bar's scale are set on the
 * first good reading, and widened if the temperature later drops lower. The speed is averaged over
 * roughly the last 30 seconds until the required temperature is reached, and a one-time message is
 * then shown. Closing the form stops the chain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarroTo.Controls;
using GarroTo.Tools;

using QualaTia.ScanProc;
using QualaTia.ScanChains;

namespace QualaTia
{
	/// <summary>
	/// Summary description for FormWarmup.
	/// </summary>
	public class FormWarmup : UniForm, ScanExecutorForm
	{
		#region Color scheme:
		static Color color_0 = Color.LightSteelBlue; // Ниже 0 градусов
		static Color color_35 = Color.White; // По нормативу
		static Color color_65 = Color.FromArgb(255,255,112); // Светло-жёлтый
		static Color color_95 = Color.OrangeRed;
		#endregion

		private const int minimalTempVal = -15; // Ниже - подсвечиваем по-другому 
		private const int normalTempVal = 0; // Ноль градусов
		private const int requiredTempVal = 35; // Пора начинать пробовать Диагностировать 
		private const int hotTempVal = 95; // Выше - цвет перестаёт меняться
		private const int warmedUpTempVal = 35;
		private const double speedPeriodSeconds = 30; // Период расчёта средней скорости прогрева

		protected ScanProc.Warmup procWarmup;
		private ScanChains.Warmup chainWarmup;

		private bool procStarted = false; // Получено ли уже первое значение температуры
		
		/// <summary>
		/// Set once the required temperature is reached; after that the message is not repeated and
		/// the speed label stops updating.
		/// </summary>
		private bool warningShowed = false; 

		private int startupTempVal;
		private int currentTempVal;
		/// <summary>
		/// Lowest reading seen while below requiredTempVal; the bar runs from it to
		/// requiredTempVal, so the bar value current - minTempVal never goes negative.
		/// </summary>
		private int minTempVal;


		/// <summary>
		/// Recent (temperature, seconds) samples for the speed estimate. At most one old sample is
		/// dropped per update, and only while more than two are held.
		/// </summary>
		System.Collections.ArrayList warmupHist = new System.Collections.ArrayList();
		private class hRec 
		{
			public int temp;
			public double seconds;
			public hRec(int tempVal, double secondsVal)
			{
				temp = tempVal;
				seconds = secondsVal;
			}
		}

		private MainMenu mainMenu1;
		private Label labelCurrentTemp;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label labelWarmupSpeed;
		private System.Windows.Forms.Label labelStartupTemp;
		private System.Windows.Forms.MenuItem menuItem_MenuInfo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelStatusBar;
		private System.Windows.Forms.MenuItem menuItem_Menu;
		private Panel panelWarmup;
		private MenuItem menuItem_Back;

		public FormWarmup()
		{
			InitializeComponent();

			CtrlsUtils.AdjustFormScale(this, 96);

			CtrlsUtils.AlignControl(panelWarmup);

			// Back is kept only where IsPlatformCE is true and IsPlatformClearCE is false.
			if( !ShellStuff.IsPlatformCE() || ShellStuff.IsPlatformClearCE() )
			{ // Если платформа не Pocket PC
				// убрать пункт меню "назад"
				mainMenu1.MenuItems.Remove(menuItem_Back);
			}

			// Создаём процессор опроса ЭБУ
			this.procWarmup = (QualaTia.ScanProc.Warmup)FormTheMain.taskMan.GetNewScanProcessor("Warmup");

			// И цепочку опроса ЭБУ:
			this.chainWarmup = new ScanChains.Warmup(this.procWarmup);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWarmup));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_Menu = new System.Windows.Forms.MenuItem();
			this.menuItem_MenuInfo = new System.Windows.Forms.MenuItem();
			this.menuItem_Back = new System.Windows.Forms.MenuItem();
			this.labelWarmupSpeed = new System.Windows.Forms.Label();
			this.labelStartupTemp = new System.Windows.Forms.Label();
			this.labelCurrentTemp = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelStatusBar = new System.Windows.Forms.Panel();
			this.panelWarmup = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panelWarmup.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem_Menu);
			this.mainMenu1.MenuItems.Add(this.menuItem_Back);
			// 
			// menuItem_Menu
			// 
			resources.ApplyResources(this.menuItem_Menu, "menuItem_Menu");
			this.menuItem_Menu.MenuItems.Add(this.menuItem_MenuInfo);
			// 
			// menuItem_MenuInfo
			// 
			resources.ApplyResources(this.menuItem_MenuInfo, "menuItem_Info");
			this.menuItem_MenuInfo.Click += new System.EventHandler(this.menuItem_MenuInfo_Click);
			// 
			// menuItem_Back
			// 
			resources.ApplyResources(this.menuItem_Back, "menuItem_Back");
			this.menuItem_Back.Click += new System.EventHandler(this.menuItem_Back_Click);
			// 
			// labelWarmupSpeed
			// 
			resources.ApplyResources(this.labelWarmupSpeed, "labelWarmupSpeed");
			this.labelWarmupSpeed.Name = "labelWarmupSpeed";
			// 
			// labelStartupTemp
			// 
			resources.ApplyResources(this.labelStartupTemp, "labelStartupTemp");
			this.labelStartupTemp.Name = "labelStartupTemp";
			// 
			// labelCurrentTemp
			// 
			resources.ApplyResources(this.labelCurrentTemp, "labelCurrentTemp");
			this.labelCurrentTemp.ForeColor = System.Drawing.Color.OrangeRed;
			this.labelCurrentTemp.Name = "labelCurrentTemp";
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.Gray;
			this.panel1.Controls.Add(this.panelStatusBar);
			this.panel1.Name = "panel1";
			// 
			// panelStatusBar
			// 
			resources.ApplyResources(this.panelStatusBar, "panelStatusBar");
			this.panelStatusBar.BackColor = System.Drawing.Color.LightGray;
			this.panelStatusBar.Name = "panelStatusBar";
			// 
			// panelWarmup
			// 
			resources.ApplyResources(this.panelWarmup, "panelWarmup");
			this.panelWarmup.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelWarmup.Controls.Add(this.label3);
			this.panelWarmup.Controls.Add(this.progressBar);
			this.panelWarmup.Controls.Add(this.panel1);
			this.panelWarmup.Controls.Add(this.labelWarmupSpeed);
			this.panelWarmup.Controls.Add(this.labelStartupTemp);
			this.panelWarmup.Controls.Add(this.labelCurrentTemp);
			this.panelWarmup.Name = "panelWarmup";
			// 
			// FormWarmup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.panelWarmup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormWarmup";
			this.Resize += new System.EventHandler(this.FormWarmup_Resize);
			this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.FormWarmup_EscapeCatched);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormWarmup_Closing);
			this.panel1.ResumeLayout(false);
			this.panelWarmup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region FormWarmup events
		public void UpdateVisbleStuff()
		{
			double nowSeconds;

			// Получить текущую температуру
			lock( procWarmup.ScanDataLocker )
			{
				// A failed read leaves every display and the speed history untouched for this
				// call.
				if( !procWarmup.LastTempCalcSuccessed )
					return;
				currentTempVal = procWarmup.CurrentTempVal;
			}

			nowSeconds = PerformanceInfo.GetSeconds();

			if( !procStarted )
			{
				procStarted = true;
				startupTempVal = currentTempVal;
				minTempVal = currentTempVal;

				// Обновить строку "Температура старта"
				this.labelStartupTemp.Text = TxtLib.word_StartTemperature + ": " + startupTempVal.ToString() + " " + TxtLib.mUnit_CentigradeDegree;

				// Посчитать шкалу графика
				if( minTempVal<requiredTempVal )
				{
					// For example, a first reading of 10 gives a Maximum of 25. A first reading of
					// 35 or more leaves the Maximum unset here.
					this.progressBar.Maximum = requiredTempVal - minTempVal;
					this.progressBar.Enabled = true;
				}
			}

			// Обновить строку "Текущая температура"
			this.labelCurrentTemp.Text = currentTempVal.ToString() + " " + TxtLib.mUnit_CentigradeDegree;

			// Обновить шкалу графика
			if( currentTempVal<minTempVal && currentTempVal<requiredTempVal )
			{
				// A new low below 35 re-bases the bar: with a min of 10 and a reading of 5,
				// Maximum becomes 30 and the value becomes 0.
				minTempVal = currentTempVal;
				progressBar.Maximum = requiredTempVal-currentTempVal;
				progressBar.Enabled = true;
			}

			if( currentTempVal<requiredTempVal )
			{
				this.progressBar.Value = currentTempVal - minTempVal;
			}
			else
			{
				this.progressBar.Value = this.progressBar.Maximum;
			}

			if( !warningShowed )
			{
				hRec firstRec;
				hRec lastRec;

				double degreesPerMin = 0;

				// Подсчитать среднюю скорость
				if( warmupHist.Count>2 && ((hRec)warmupHist[0]).seconds < nowSeconds - speedPeriodSeconds )
					warmupHist.RemoveAt(0); // За предыдущие полминуты устаревшее значение

				warmupHist.Add( new hRec(currentTempVal, nowSeconds) );

				if( warmupHist.Count>2 )
				{
					firstRec = (hRec)warmupHist[0];
					lastRec = (hRec) warmupHist[warmupHist.Count-1];

					// The integer temperature difference is divided by the elapsed seconds and
					// scaled to minutes: 20 at t=0 and 23 at t=30 give 3/30*60 = 6.0. With fewer
					// than three samples the label shows 0.0.
					degreesPerMin = ( lastRec.temp - firstRec.temp ) / ( lastRec.seconds - firstRec.seconds ) * 60;
				}

				// Обновить строку "Скорость Прогрева"
				this.labelWarmupSpeed.Text = TxtLib.word_WarmupSpeed + ": " + degreesPerMin.ToString("F1") + " " + TxtLib.mUnit_CentDegreesPerMin;
			}

			// Обновить цвет фона панели
			Color currentBGColor;

			// Below -15, and from 95 up, the color is fixed. Each band between neighbouring
			// thresholds passes its two end colors, its bounds and the current value to
			// GraphUtils.GetMixedColor.
			if( currentTempVal < minimalTempVal )
				currentBGColor = color_0;
			else if( currentTempVal < normalTempVal )
				currentBGColor = GraphUtils.GetMixedColor(color_0, color_35, minimalTempVal, normalTempVal, currentTempVal);
			else if( currentTempVal < requiredTempVal )
				currentBGColor = GraphUtils.GetMixedColor(color_35, color_65, normalTempVal, requiredTempVal, currentTempVal);
			else if( currentTempVal < hotTempVal )
				currentBGColor = GraphUtils.GetMixedColor(color_65, color_95, requiredTempVal, hotTempVal, currentTempVal);
			else
				currentBGColor = color_95;

			this.panelStatusBar.BackColor = currentBGColor;

			if( currentTempVal>=requiredTempVal && !warningShowed )
			{ // Есть смысл начинать не ранее 35 градусов
				warningShowed = true;
				TxtLib.ShowInfo( TxtLib.msgEngineWarmedUp );
			}
		}
		#endregion

		private void FormWarmup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Back and Escape both reach this through Close, so every way of closing the form
			// stops the polling chain.
			chainWarmup.Stop(true);
		}

		private void FormWarmup_Resize(object sender, System.EventArgs e)
		{
			CtrlsUtils.AlignControl(panelWarmup);
		}

		private void FormWarmup_EscapeCatched(object sender, System.EventArgs e)
		{ // Редиректим нажатие Escape в menuItem_Back_Click
			this.menuItem_Back_Click(sender, null);
		}

		private void menuItem_MenuInfo_Click(object sender, EventArgs e)
		{
			Help.Show(Help.topicWarmup);
		}

		private void menuItem_Back_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
