/*
 * Dialog that recalibrates the fuel consumption factor from a value the user reads off elsewhere.
 * The constructor shows the current reading and prefills the text box with it. OK derives a new
 * factor and checks its range, Reset picks factor 1, and Cancel or Escape picks nothing. Each path
 * only sets fields and calls Close. The Closing handler then reads those fields to decide whether
 * to store the factor in AppProperties and which DialogResult to return.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarroTo.Controls;
using GarroTo.Tools;

namespace QualaTia
{
	/// <summary>
	/// Kalibrace další velčiny v reporte
	/// </summary>
	public class FormCalibrationFC : UniForm
	{
		/// <summary>
		/// Set true only by the OK and Reset paths, just before Close; any other close, such as the
		/// window's own close box, leaves it false and saves nothing.
		/// </summary>
		private bool finishedWithOk = false;
		private double instantFC;
		private double computedCalibrationVal;
		private double validFCValue;

		private System.Windows.Forms.TextBox textBox_TrueValue;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panelCurrentFC_Black;
		private System.Windows.Forms.Panel panelCurrentFC_White;
		private System.Windows.Forms.Label labelCurrentFC;
		private GarroTo.Controls.Button bttnOk;
		private GarroTo.Controls.Button bttnReset;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private GarroTo.Controls.ReportItem reportItem1;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private GarroTo.Controls.ReportItem reportItem2;
		private Panel panel7;
		private GarroTo.Controls.Button bttnCancel;

		public FormCalibrationFC(double currentFuelConsValue) {
			InitializeComponent();
			
			CtrlsUtils.AdjustFormScale(this, 96);
			if (!ShellStuff.IsPlatformPocketPC())
				Menu = null;

			instantFC = currentFuelConsValue;
			// Readings below 1 get three decimals and others two, e.g. 0.8 shows as "0.800" and
			// 7.25 as "7.25".
			labelCurrentFC.Text = instantFC.ToString(instantFC < 1d ? "F3" : "F2");
			textBox_TrueValue.Text = labelCurrentFC.Text;
		}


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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCalibrationFC));
			this.textBox_TrueValue = new System.Windows.Forms.TextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panelCurrentFC_Black = new System.Windows.Forms.Panel();
			this.panelCurrentFC_White = new System.Windows.Forms.Panel();
			this.labelCurrentFC = new System.Windows.Forms.Label();
			this.bttnOk = new GarroTo.Controls.Button();
			this.bttnReset = new GarroTo.Controls.Button();
			this.bttnCancel = new GarroTo.Controls.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.reportItem1 = new GarroTo.Controls.ReportItem();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.reportItem2 = new GarroTo.Controls.ReportItem();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelCurrentFC_Black.SuspendLayout();
			this.panelCurrentFC_White.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox_TrueValue
			// 
			resources.ApplyResources(this.textBox_TrueValue, "textBox_TrueValue");
			this.textBox_TrueValue.Name = "textBox_TrueValue";
			this.textBox_TrueValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCalibrationFC_KeyDown);
			// 
			// panelCurrentFC_Black
			// 
			resources.ApplyResources(this.panelCurrentFC_Black, "panelCurrentFC_Black");
			this.panelCurrentFC_Black.BackColor = System.Drawing.Color.Gray;
			this.panelCurrentFC_Black.Controls.Add(this.panelCurrentFC_White);
			this.panelCurrentFC_Black.Name = "panelCurrentFC_Black";
			// 
			// panelCurrentFC_White
			// 
			resources.ApplyResources(this.panelCurrentFC_White, "panelCurrentFC_White");
			this.panelCurrentFC_White.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelCurrentFC_White.Controls.Add(this.labelCurrentFC);
			this.panelCurrentFC_White.Name = "panelCurrentFC_White";
			// 
			// labelCurrentFC
			// 
			resources.ApplyResources(this.labelCurrentFC, "labelCurrentFC");
			this.labelCurrentFC.ForeColor = System.Drawing.Color.OrangeRed;
			this.labelCurrentFC.Name = "labelCurrentFC";
			// 
			// bttnOk
			// 
			resources.ApplyResources(this.bttnOk, "bttnOk");
			this.bttnOk.BorderSize = 1;
			this.bttnOk.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnOk.ButtonImg")));
			this.bttnOk.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnOk.ButtonImgBig")));
			this.bttnOk.Name = "bttnOk";
			this.bttnOk.Click += new System.EventHandler(this.bttnOk_Click);
			this.bttnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCalibrationFC_KeyDown);
			// 
			// bttnReset
			// 
			resources.ApplyResources(this.bttnReset, "bttnReset");
			this.bttnReset.BorderSize = 1;
			this.bttnReset.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnReset.ButtonImg")));
			this.bttnReset.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnReset.ButtonImgBig")));
			this.bttnReset.Name = "bttnReset";
			this.bttnReset.Click += new System.EventHandler(this.bttnReset_Click);
			this.bttnReset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCalibrationFC_KeyDown);
			// 
			// bttnCancel
			// 
			resources.ApplyResources(this.bttnCancel, "bttnCancel");
			this.bttnCancel.BorderSize = 1;
			this.bttnCancel.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnCancel.ButtonImg")));
			this.bttnCancel.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnCancel.ButtonImgBig")));
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
			this.bttnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCalibrationFC_KeyDown);
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel4.Controls.Add(this.bttnOk);
			this.panel4.Controls.Add(this.bttnReset);
			this.panel4.Controls.Add(this.bttnCancel);
			this.panel4.Name = "panel4";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel2.Name = "panel2";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel3.Name = "panel3";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Name = "panel1";
			// 
			// reportItem1
			// 
			resources.ApplyResources(this.reportItem1, "reportItem1");
			this.reportItem1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.reportItem1.Name = "reportItem1";
			// 
			// panel5
			// 
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel5.Controls.Add(this.textBox_TrueValue);
			this.panel5.Name = "panel5";
			// 
			// panel6
			// 
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel6.Controls.Add(this.panelCurrentFC_Black);
			this.panel6.Name = "panel6";
			// 
			// reportItem2
			// 
			resources.ApplyResources(this.reportItem2, "reportItem2");
			this.reportItem2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.reportItem2.Name = "reportItem2";
			// 
			// panel7
			// 
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel7.Name = "panel7";
			// 
			// FormCalibrationFC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.reportItem2);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.reportItem1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "FormCalibrationFC";
			this.EscapeCatched += new QualaTia.UniForm.EscapeCatchedHandler(this.cancelMenuItem_Click);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCalibrationFC_Closing);
			this.panelCurrentFC_Black.ResumeLayout(false);
			this.panelCurrentFC_White.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region Event handlers

		/// <summary>
		/// The reading is divided by the old factor to get the raw value, and the new factor is the
		/// entered value over that raw value. E.g. old factor 1.2, shown 6.0, entered 5.0: 6.0 /
		/// 1.2 = 5.0, and 5.0 / 5.0 = 1.0. Accepting the prefilled text keeps the old factor.
		/// </summary>
		private void bttnOk_Click(object sender, System.EventArgs e) {
			// načítání povolených hodnot tak, aby byla zohledněna i možnost psaní tečky nebo čárky
			try {
				validFCValue = StrUtils.String2Double(textBox_TrueValue.Text.Trim());
			} catch (Exception) {
				// A non-numeric entry shows an error and leaves the dialog open for another try.
				TxtLib.ShowError(TxtLib.msgThisIsNotNumeric);
				return;
			}

			// výpočet korekce hodnoty - aktualni hodnota dělená vypočtenou.
			try {
				// novou korekci dostaneme tak, že krátkodobou spotřebu maximálně jak se dá očistíme o starou kalibraci a
				// van to tohoto výsdledku vydělíme jakou hodnotu mělo mít to co tento přístroj ukazuje
				computedCalibrationVal = validFCValue / (instantFC / AppProperties.FuelConsCalibrationVal);	
			} catch {
				TxtLib.ShowError(TxtLib.msgUnacceptableValueEntered);
				return;
			}

			// ověření, zda je cizeleno do povolených mezí
			if (double.IsNaN(computedCalibrationVal) || computedCalibrationVal > 10d || computedCalibrationVal < 0.100d) {
				// This rejects a factor outside 0.1 to 10, for example 0/0 giving NaN, or a zero
				// reading giving Infinity, which fails the > 10 test.
				TxtLib.ShowError(TxtLib.msgUnacceptableValueEntered);
				return;
			}
			
			finishedWithOk = true;
			Close();
		}

		private void bttnCancel_Click(object sender, System.EventArgs e) {
			finishedWithOk = false;
			Close();
		}

		private void bttnReset_Click(object sender, System.EventArgs e) {
			if (System.Windows.Forms.DialogResult.OK == MessageBox.Show(TxtLib.msgResetFuelConsCalibrationWarning, TxtLib.capWarning,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)) {
				// Only reached after the user confirms the warning; choosing Cancel there leaves
				// the dialog open.
				this.computedCalibrationVal = 1;
				this.finishedWithOk = true;
				Close();
			}
		}

		private void FormCalibrationFC_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (finishedWithOk) {
				// The factor is stored, the calibrated flag is set and settings are saved before
				// the info message appears.
				AppProperties.FuelConsCalibrationVal = this.computedCalibrationVal;
				AppProperties.FuelConsCalibrated = true;
				AppProperties.Save();
				TxtLib.ShowInfo(TxtLib.msgFuelConsCalibrationSaved);

				this.DialogResult = DialogResult.OK;
			} else {
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void cancelMenuItem_Click(object sender, System.EventArgs e) {
			bttnCancel_Click(sender, null);
		}

		private void FormCalibrationFC_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Also wired to the text box and to every button, so Escape cancels from any focused
			// control.
			if (e.Handled) return; // processed by a child

			switch (e.KeyCode) {
				case Keys.Escape:
					cancelMenuItem_Click(sender, null);
					e.Handled = true;
					break;
			}
		}
		#endregion
	}
}
