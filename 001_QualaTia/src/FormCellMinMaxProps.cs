/*
 * Edits the alarm limits of a cell whose controller is a MinAlarmController, MaxAlarmController or
 * MinMaxAlarmController: the on/off switch and the value of each bound it has. OK refuses a value
 * that is not a number and writes the rest into the controller; Cancel leaves it as it was.
 */
using System;
using System.Windows.Forms;

using GarroTo.Controls.Mounted;
using GarroTo.Tools;

using QualaTia.InfoCells;

namespace QualaTia
{
	public class FormCellMinMaxProps : UniForm
	{
		// Контроллер тревоги редактируемой ячейки
		private MinMaxAlarmController ac;

		private CheckBox checkBox_Min;
		private TextBox textBox_Min;
		private CheckBox checkBox_Max;
		private TextBox textBox_Max;
		private OkCancelBar okCancelBar1;
		private MainMenu mainMenu1;

		public FormCellMinMaxProps(InfoCell ic)
		{
			InitializeComponent();

			CtrlsUtils.AdjustFormScale(this, 96);

			if (!ShellStuff.IsPlatformPocketPC())
				Menu = null;

			this.Text = ic.Info.Title;
			// A controller that is not a MinMaxAlarmController throws InvalidCastException here.
			ac = (MinMaxAlarmController)ic.Info.AC;

			// Both bounds are loaded even when one of them is hidden below. OK still parses the
			// hidden box and writes its value back, so that box must keep holding a number.
			checkBox_Min.Checked = ac.AlarmIfLower;
			textBox_Min.Text = ac.ValidMin.ToString();
			checkBox_Max.Checked = ac.AlarmIfHigher;
			textBox_Max.Text = ac.ValidMax.ToString();

			// A MaxAlarmController hides the lower-bound pair and a MinAlarmController hides the
			// upper pair. Any other controller shows both.
			checkBox_Min.Visible = textBox_Min.Visible = !(ac is MaxAlarmController);
			checkBox_Max.Visible = textBox_Max.Visible = !(ac is MinAlarmController);
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.checkBox_Min = new CheckBox();
			this.textBox_Min = new TextBox();
			this.checkBox_Max = new CheckBox();
			this.textBox_Max = new TextBox();
			this.okCancelBar1 = new OkCancelBar();
			this.SuspendLayout();
			//
			// checkBox_Min
			//
			this.checkBox_Min.Dock = DockStyle.Top;
			this.checkBox_Min.Name = "checkBox_Min";
			this.checkBox_Min.Size = new System.Drawing.Size(240, 24);
			this.checkBox_Min.Text = "Сигнализировать, если меньше:";
			this.checkBox_Min.KeyDown += new KeyEventHandler(this._KeyDown);
			//
			// textBox_Min
			//
			this.textBox_Min.Dock = DockStyle.Top;
			this.textBox_Min.Name = "textBox_Min";
			this.textBox_Min.KeyDown += new KeyEventHandler(this._KeyDown);
			//
			// checkBox_Max
			//
			this.checkBox_Max.Dock = DockStyle.Top;
			this.checkBox_Max.Name = "checkBox_Max";
			this.checkBox_Max.Size = new System.Drawing.Size(240, 24);
			this.checkBox_Max.Text = "Сигнализировать, если больше:";
			this.checkBox_Max.KeyDown += new KeyEventHandler(this._KeyDown);
			//
			// textBox_Max
			//
			this.textBox_Max.Dock = DockStyle.Top;
			this.textBox_Max.Name = "textBox_Max";
			this.textBox_Max.KeyDown += new KeyEventHandler(this._KeyDown);
			//
			// okCancelBar1
			//
			this.okCancelBar1.Dock = DockStyle.Bottom;
			this.okCancelBar1.MenuForCommands = this.mainMenu1;
			this.okCancelBar1.Name = "okCancelBar1";
			this.okCancelBar1.ButtonOk += new EventHandler(this.okButton_Click);
			this.okCancelBar1.ButtonCancel += new EventHandler(this.cancelButton_Click);
			//
			// FormCellMinMaxProps
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(240, 160);
			this.Controls.Add(this.textBox_Max);
			this.Controls.Add(this.checkBox_Max);
			this.Controls.Add(this.textBox_Min);
			this.Controls.Add(this.checkBox_Min);
			this.Controls.Add(this.okCancelBar1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormCellMinMaxProps";
			this.EscapeCatched += new EscapeCatchedHandler(this.cancelButton_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Both texts are parsed before anything is written, so a bad number in either box leaves
		/// the controller untouched.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			double validMin, validMax;
			try
			{
				validMin = StrUtils.String2Double(textBox_Min.Text.Trim());
				validMax = StrUtils.String2Double(textBox_Max.Text.Trim());
			}
			catch (Exception)
			{
				TxtLib.ShowError(TxtLib.msgThisIsNotNumeric);
				return;
			}

			// The writes go to the controller object the cell holds, so they take effect as soon
			// as OK is pressed, with nothing left to apply later.
			ac.AlarmIfLower = checkBox_Min.Checked;
			ac.ValidMin = validMin;
			ac.AlarmIfHigher = checkBox_Max.Checked;
			ac.ValidMax = validMax;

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
			// All four inputs share this handler, so Escape in any of them cancels the form. A key
			// already handled elsewhere is skipped.
			if (!e.Handled && e.KeyCode == Keys.Escape)
			{
				cancelButton_Click(sender, null);
				e.Handled = true;
			}
		}
	}
}
