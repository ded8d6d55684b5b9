/*
 * Speed calibration: shows the trip's measured maximum speed and takes the true one. OK stores
 * SpeedCalibrationValue scaled by true/measured, within the bounds that FormProperties allows, saves
 * the properties and returns OK; the caller then rescales the trip.
 */
using System;
using System.Windows.Forms;

using GarroTo.Controls.Mounted;
using GarroTo.Tools;

namespace QualaTia
{
	/// <summary>
	/// The box starts at the measured value rounded to one decimal, so OK without an edit changes
	/// the calibration only by that rounding: with a measured 87.46 the box shows 87.5, and the
	/// factor becomes 87.5 / 87.46.
	/// </summary>
	public class FormCalibrationSpeed : UniForm
	{
		/// <summary>
		/// The measured speed divides the new calibration value; it is set once in the constructor.
		/// </summary>
		private double measuredMaxSpeed;

		private Label labelMeasured;
		private Label labelTrue;
		private TextBox textBox_TrueValue;
		private OkCancelBar okCancelBar1;
		private MainMenu mainMenu1;

		public FormCalibrationSpeed(double maxSpeed)
		{
			InitializeComponent();

			CtrlsUtils.AdjustFormScale(this, 96);

			if (!ShellStuff.IsPlatformPocketPC())
				Menu = null;

			measuredMaxSpeed = maxSpeed;
			labelMeasured.Text = "Измеренная макс. скорость: " + maxSpeed.ToString("F1") + " " + TxtLib.mUnit_KilometersPerHour;
			textBox_TrueValue.Text = maxSpeed.ToString("F1");
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.labelMeasured = new Label();
			this.labelTrue = new Label();
			this.textBox_TrueValue = new TextBox();
			this.okCancelBar1 = new OkCancelBar();
			this.SuspendLayout();
			//
			// labelMeasured
			//
			this.labelMeasured.Dock = DockStyle.Top;
			this.labelMeasured.Name = "labelMeasured";
			this.labelMeasured.Size = new System.Drawing.Size(240, 36);
			//
			// labelTrue
			//
			this.labelTrue.Dock = DockStyle.Top;
			this.labelTrue.Name = "labelTrue";
			this.labelTrue.Size = new System.Drawing.Size(240, 24);
			this.labelTrue.Text = "Действительная макс. скорость:";
			//
			// textBox_TrueValue
			//
			this.textBox_TrueValue.Dock = DockStyle.Top;
			this.textBox_TrueValue.Name = "textBox_TrueValue";
			this.textBox_TrueValue.KeyDown += new KeyEventHandler(this._KeyDown);
			//
			// okCancelBar1
			//
			this.okCancelBar1.Dock = DockStyle.Bottom;
			this.okCancelBar1.MenuForCommands = this.mainMenu1;
			this.okCancelBar1.Name = "okCancelBar1";
			this.okCancelBar1.ButtonOk += new EventHandler(this.okButton_Click);
			this.okCancelBar1.ButtonCancel += new EventHandler(this.cancelButton_Click);
			//
			// FormCalibrationSpeed
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(240, 150);
			this.Controls.Add(this.textBox_TrueValue);
			this.Controls.Add(this.labelTrue);
			this.Controls.Add(this.labelMeasured);
			this.Controls.Add(this.okCancelBar1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormCalibrationSpeed";
			this.Text = "Калибровка скорости";
			this.EscapeCatched += new EscapeCatchedHandler(this.cancelButton_Click);
			this.ResumeLayout(false);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			double trueSpeed;
			try
			{
				trueSpeed = StrUtils.String2Double(textBox_TrueValue.Text.Trim());
			}
			catch (Exception)
			{
				TxtLib.ShowError(TxtLib.msgThisIsNotNumeric);
				return;
			}

			// The current value is scaled by true/measured: a value of 1.0 with a measured 80 and
			// a true 88 gives 1.1. A measured 0 gives infinity, or NaN when the true value is also
			// 0.
			double newCalibrationVal = AppProperties.SpeedCalibrationValue * trueSpeed / measuredMaxSpeed;
			// Only a factor from 0.1 to 10 inclusive is accepted, which also rules out infinity
			// and any negative entry. On failure nothing is saved and the dialog stays open.
			if (double.IsNaN(newCalibrationVal) || newCalibrationVal > 10d || newCalibrationVal < 0.1d)
			{
				TxtLib.ShowError(TxtLib.msgUnacceptableValueEntered);
				return;
			}

			AppProperties.SpeedCalibrationValue = newCalibrationVal;
			AppProperties.Save();
			TxtLib.ShowInfo(TxtLib.msgSpeedCalibrationSaved);

			DialogResult = DialogResult.OK;
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void _KeyDown(object sender, KeyEventArgs e)
		{
			// Escape in the text box cancels like the Cancel button. The key is skipped when
			// another handler already took it, and marked handled so nothing processes it again.
			if (!e.Handled && e.KeyCode == Keys.Escape)
			{
				cancelButton_Click(sender, null);
				e.Handled = true;
			}
		}
	}
}
