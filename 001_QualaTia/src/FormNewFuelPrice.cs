/*
 * Takes a new fuel price. OK refuses a value that is not a number; a number becomes
 * AppProperties.FuelPrice, goes first in FuelPriceHistory (once) and the properties are saved.
 */
using System;
using System.Windows.Forms;

using GarroTo.Controls.Mounted;
using GarroTo.Tools;

namespace QualaTia
{
	public class FormNewFuelPrice : UniForm
	{
		private Label labelPrice;
		private TextBox textBox_Price;
		private OkCancelBar okCancelBar1;
		private MainMenu mainMenu1;

		public FormNewFuelPrice()
		{
			InitializeComponent();

			CtrlsUtils.AdjustFormScale(this, 96);

			if (!ShellStuff.IsPlatformPocketPC())
				Menu = null;

			// The box starts at the current price, so OK without an edit only moves that price to
			// the front of the history.
			textBox_Price.Text = AppProperties.FuelPrice.ToString();
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.labelPrice = new Label();
			this.textBox_Price = new TextBox();
			this.okCancelBar1 = new OkCancelBar();
			this.SuspendLayout();
			//
			// labelPrice
			//
			this.labelPrice.Dock = DockStyle.Top;
			this.labelPrice.Name = "labelPrice";
			this.labelPrice.Size = new System.Drawing.Size(240, 24);
			this.labelPrice.Text = TxtLib.titleInfoItem_TheTrip_FuelPrice + ", " + TxtLib.mUnit_Money + ":";
			//
			// textBox_Price
			//
			this.textBox_Price.Dock = DockStyle.Top;
			this.textBox_Price.Name = "textBox_Price";
			this.textBox_Price.KeyDown += new KeyEventHandler(this._KeyDown);
			//
			// okCancelBar1
			//
			this.okCancelBar1.Dock = DockStyle.Bottom;
			this.okCancelBar1.MenuForCommands = this.mainMenu1;
			this.okCancelBar1.Name = "okCancelBar1";
			this.okCancelBar1.ButtonOk += new EventHandler(this.okButton_Click);
			this.okCancelBar1.ButtonCancel += new EventHandler(this.cancelButton_Click);
			//
			// FormNewFuelPrice
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(240, 110);
			this.Controls.Add(this.textBox_Price);
			this.Controls.Add(this.labelPrice);
			this.Controls.Add(this.okCancelBar1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormNewFuelPrice";
			this.Text = TxtLib.titleInfoItem_TheTrip_FuelPrice;
			this.EscapeCatched += new EscapeCatchedHandler(this.cancelButton_Click);
			this.ResumeLayout(false);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			double price;
			try
			{
				// A parse failure returns before anything is written, so the price, the history
				// and the saved file all stay as they were.
				price = StrUtils.String2Double(textBox_Price.Text.Trim());
			}
			catch (Exception)
			{
				TxtLib.ShowError(TxtLib.msgThisIsNotNumeric);
				return;
			}

			AppProperties.FuelPrice = price;
			// The first equal entry is removed before inserting, so the price moves instead of
			// appearing twice: a history of [3, 5, 4] with a new price of 4 becomes [4, 3, 5].
			AppProperties.FuelPriceHistory.Remove(price);
			AppProperties.FuelPriceHistory.Insert(0, price);
			// A single save after both writes stores the price and the history together.
			AppProperties.Save();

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
			if (!e.Handled && e.KeyCode == Keys.Escape)
			{
				cancelButton_Click(sender, null);
				e.Handled = true;
			}
		}
	}
}
