using System;
using System.Drawing;
using System.Windows.Forms;

using GarroTo.Controls.Mounted;
using GarroTo.Tools;

using QualaTia.Properties;
using QualaTia.InfoCells;

namespace QualaTia
{
	public class FormCellBoolAndManualProps: UniForm
	{
		// Редактируемая ячейка
		private InfoCell cell;

		private CheckBox checkBox_PerformControl;
		#region FormCellBoolAndManualProps.Designer.cs
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private OkCancelBar okCancelBar1;
		private MainMenu mainMenu1;
		#endregion

		// Сохранять ли изменения при закрытии формы
		private bool applyChanges = true;

		public FormCellBoolAndManualProps(InfoCell ic)
		{
			InitializeComponent();

			CtrlsUtils.AdjustFormScale(this, 96);

			if( !ShellStuff.IsPlatformPocketPC() )
				this.Menu = null;

			this.cell = ic;
			this.Text = ic.Info.Title;

			if( ic.Info.AC.GetType() == typeof(BoolAlarmController) )
				checkBox_PerformControl.Checked = ((BoolAlarmController)ic.Info.AC).AlarmEnabled;
			else
				checkBox_PerformControl.Checked = ((ManualAlarmController)ic.Info.AC).AlarmEnabled;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCellBoolAndManualProps));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.checkBox_PerformControl = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.okCancelBar1 = new GarroTo.Controls.Mounted.OkCancelBar();
			this.SuspendLayout();
			// 
			// checkBox_PerformControl
			// 
			this.checkBox_PerformControl.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.checkBox_PerformControl, "checkBox_PerformControl");
			this.checkBox_PerformControl.Name = "checkBox_PerformControl";
			this.checkBox_PerformControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox_PerformControl_KeyDown);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// okCancelBar1
			// 
			this.okCancelBar1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.okCancelBar1, "okCancelBar1");
			this.okCancelBar1.MenuForCommands = this.mainMenu1;
			this.okCancelBar1.Name = "okCancelBar1";
			this.okCancelBar1.ButtonCancel += new System.EventHandler(this.okBar_const_ButtonCancel);
			this.okCancelBar1.ButtonOk += new System.EventHandler(this.okBar_const_ButtonOk);
			// 
			// FormCellBoolAndManualProps
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.okCancelBar1);
			this.Controls.Add(this.checkBox_PerformControl);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormCellBoolAndManualProps";
			this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.FormCellBoolAndManualProps_EscapeCatched);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCellConstantProperties_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		private void FormCellConstantProperties_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( !applyChanges )
				return;

			if( cell.Info.AC.GetType() == typeof(BoolAlarmController) )
				((BoolAlarmController)cell.Info.AC).AlarmEnabled = checkBox_PerformControl.Checked;
			else
				((ManualAlarmController)cell.Info.AC).AlarmEnabled = checkBox_PerformControl.Checked;
		}

		private void okBar_const_ButtonCancel(object sender, EventArgs e)
		{
			applyChanges = false;
			this.Close();
		}

		private void okBar_const_ButtonOk(object sender, EventArgs e)
		{
			applyChanges = true;
			this.Close();
		}

		private void FormCellBoolAndManualProps_EscapeCatched(object sender, EventArgs e)
		{ // Escape - то же, что отмена
			this.okBar_const_ButtonCancel(sender, null);
		}

		private void checkBox_PerformControl_KeyDown(object sender, KeyEventArgs e)
		{
			if( !e.Handled && e.KeyCode == Keys.Escape )
			{
				this.FormCellBoolAndManualProps_EscapeCatched(sender, null);
				e.Handled = true;
			}
		}
	}
}
