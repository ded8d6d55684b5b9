/*
 * Lets the driver edit the title and distance of the current trip held by a TheTrip object. The
 * constructor fills the title box from the saved trips, and picking one of them copies its stored
 * distance into the distance box. Every close except Cancel runs the Closing handler. That handler
 * checks the distance, then replaces the current trip and saves the collection, or cancels the
 * close if the distance is invalid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using GarroTo.Controls;
using GarroTo.Controls.Mounted;
using GarroTo.Tools;

using QualaTia.InfoProviders;

namespace QualaTia
{
	public class FormTripProperties : UniForm
	{
		TheTrip trip;
		/// <summary>
		/// Starts true, so a close that comes from neither button still validates and saves. Only
		/// Cancel clears it.
		/// </summary>
		bool okRequested = true;
		public FormTripProperties(TheTrip tt)
		{
			InitializeComponent();

			// Calc width based on font size:
			CtrlsUtils.AdjustFormScale(this, 96);

			// Disable menu:
			if (!ShellStuff.IsPlatformPocketPC())
				this.Menu = null;

			this.trip = tt;
			// Load all trip:
			comboBox_Title.Items.Clear();
			// The list is filled in reverse because MustHave moves a re-saved trip to the end of
			// AllTrips. This way the trip used most recently is listed first.
			for (int i = trip.AllTrips.Count - 1; i >= 0; i--)
				comboBox_Title.Items.Add(trip.AllTrips[i].Title);

			comboBox_Title.Text = trip.CurrentTrip.Title;
			textBox_Distance.Text = trip.CurrentTrip.Distance.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		bool DataValidating()
		{
			// Stays -1 if parsing throws, so text that can't be parsed is rejected the same way as
			// a negative number. A distance of zero is accepted.
			double d = -1;
			try
			{
				d = StrUtils.String2Double(textBox_Distance.Text);
			}
			catch (Exception)
			{}

			if (d < 0)
			{
				TxtLib.ShowError(TxtLib.msgUnacceptableValueEntered);
				return false;
			}
			return true;
		}
		private void Event_FormClosing(object sender, CancelEventArgs e)
		{
			if (!okRequested)
				return;

			if (DataValidating())
			{
				// The title is whatever text is in the box, so typing a new title creates a new
				// trip. The parse is the same one that just succeeded in DataValidating.
				trip.CurrentTrip = new TripProps(comboBox_Title.Text, StrUtils.String2Double(textBox_Distance.Text), DateTime.Now);
				trip.UpdateTripsCollection();
				return;
			}
			// Cancelling the close keeps the dialog open after the error, so the driver can
			// correct the distance.
			e.Cancel = true;
		}

		private void Event_ComboBoxTripTitle_SelectedIndexChanged(object sender, EventArgs e)
		{
			int ind = comboBox_Title.SelectedIndex;
			if (ind < 0)
				return;
			// Reads the title from the list item rather than from Text, because Text may not yet
			// reflect the new selection.
			string tripTitle = (string)comboBox_Title.Items[ind];
			TripProps tp = trip.AllTrips.FindTrip(tripTitle);
			if (tp == null)
				return;
			textBox_Distance.Text = tp.Distance.ToString();
		}
		private void Event_OkCancelBar_ButtonCancel(object sender, EventArgs e)
		{
			// Clearing the flag makes Event_FormClosing return early, so nothing is validated or
			// saved.
			okRequested = false;
			this.Close();

		}
		private void Event_OkCancelBar_ButtonOk(object sender, EventArgs e)
		{
			okRequested = true;
			this.Close();
		}
		private void Event_EscapeCatched(object sender, EventArgs e)
		{
			this.Event_OkCancelBar_ButtonCancel(sender, null);
		}

		private void Event_KeyCatcher(object sender, KeyEventArgs e)
		{
			if (e.Handled)
				return;
			// Close                            
			else if (e.KeyCode == Keys.Escape)
			{
				this.Event_EscapeCatched(sender, null);
				e.Handled=true;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTripProperties));
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.reportItem1 = new GarroTo.Controls.ReportItem();
			this.comboBox_Title = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.reportItem2 = new GarroTo.Controls.ReportItem();
			this.panel7 = new System.Windows.Forms.Panel();
			this.textBox_Distance = new System.Windows.Forms.TextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.okCancelBar1 = new GarroTo.Controls.Mounted.OkCancelBar();
			this.panel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// reportItem1
			// 
			this.reportItem1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.reportItem1, "reportItem1");
			this.reportItem1.Name = "reportItem1";
			this.reportItem1.PaddingUnscaled = 2;
			// 
			// comboBox_Title
			// 
			resources.ApplyResources(this.comboBox_Title, "comboBox_Title");
			this.comboBox_Title.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Title.Name = "comboBox_Title";
			this.comboBox_Title.SelectedIndexChanged += new System.EventHandler(this.Event_ComboBoxTripTitle_SelectedIndexChanged);
			this.comboBox_Title.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyCatcher);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// reportItem2
			// 
			this.reportItem2.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.reportItem2, "reportItem2");
			this.reportItem2.Name = "reportItem2";
			this.reportItem2.PaddingUnscaled = 2;
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel7.Controls.Add(this.textBox_Distance);
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Name = "panel7";
			// 
			// textBox_Distance
			// 
			resources.ApplyResources(this.textBox_Distance, "textBox_Distance");
			this.textBox_Distance.Name = "textBox_Distance";
			this.textBox_Distance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyCatcher);
			// 
			// okCancelBar1
			// 
			this.okCancelBar1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.okCancelBar1, "okCancelBar1");
			this.okCancelBar1.MenuForCommands = this.mainMenu1;
			this.okCancelBar1.Name = "okCancelBar1";
			this.okCancelBar1.ButtonCancel += new System.EventHandler(this.Event_OkCancelBar_ButtonCancel);
			this.okCancelBar1.ButtonOk += new System.EventHandler(this.Event_OkCancelBar_ButtonOk);
			this.okCancelBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyCatcher);
			// 
			// FormTripProperties
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.reportItem2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox_Title);
			this.Controls.Add(this.reportItem1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.okCancelBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormTripProperties";
			this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.Event_EscapeCatched);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Event_FormClosing);
			this.panel7.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private ReportItem reportItem1;
		private System.Windows.Forms.ComboBox comboBox_Title;
		private System.Windows.Forms.Label label1;
		private ReportItem reportItem2;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.TextBox textBox_Distance;
		private System.Windows.Forms.MainMenu mainMenu1;
        private GarroTo.Controls.Mounted.OkCancelBar okCancelBar1;
	}
}
