/*
 * Shows one message box described by the command line, then exits: the form loads off-screen and
 * invisible, starts its timer, and on the tick parses the /cap:, /msg: and /tp: values, unescapes
 * them and shows them.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using GarroTo.Tools;

namespace QualaTia.Messager
{
	public class Messager : Form
	{
		private System.Windows.Forms.Timer TIMER;
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Messager));
			this.TIMER = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			//
			// TIMER
			//
			this.TIMER.Tick += new System.EventHandler(this.TimerTick);
			//
			// Messager
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(202, 132);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Messager";
			this.Text = "QualaTia";
			this.Load += new System.EventHandler(this.Messager_Load);
			this.ResumeLayout(false);
		}
		public Messager()
		{
			InitializeComponent();
		}
		private string ClearMsg(string str)
		{
			// The pattern stops each value at '/', so "!\" stands for a slash and "!!" for "!";
			// for example x!\y!! becomes x/y!.
			return str.Replace( "!\\", "/" ).Replace("!!","!");
		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			Hide();
		}
		private void Messager_Load(object sender, EventArgs e)
		{
			this.Top = -this.Height;
			this.Left = -this.Width;   
			this.Visible = false;
			this.TIMER.Enabled = true;
		}
		private void TimerTick(object sender, EventArgs e)
		{
			// Disabled first so this handler runs only once.
			TIMER.Enabled = false;
			string cmd = ShellStuff.GetCommandLine();
			Regex r = new Regex("^(\"\")*\\s*/cap:([^/]*)\\s*/msg:([^/]*)\\s*/tp:([^/]*)\\s*$");
			Match m = r.Match(cmd);
			if (m.Success) {
				string cap = ClearMsg( m.Groups[2].ToString().Trim() );
				string msg = ClearMsg( m.Groups[3].ToString().Trim() );
				string tp = ClearMsg( m.Groups[4].ToString().Trim() );
				MessageBoxIcon tpIcon = MessageBoxIcon.Asterisk;
				// Any other tp, including empty, keeps the Asterisk icon.
				if (tp == "Warning")
					tpIcon = MessageBoxIcon.Exclamation;
				else if (tp == "Error")
					tpIcon = MessageBoxIcon.Error;

				MessageBox.Show( msg, cap, MessageBoxButtons.OK, tpIcon, MessageBoxDefaultButton.Button1 );
			}
			// Exits whether or not the command line matched.
			Application.Exit();
		}
	}
}
