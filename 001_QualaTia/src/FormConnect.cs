/*
 * The connect task: runs ScanProc.Connect on a chain of its own and closes when the processor
 * reports ProcessCompleted. Leaving earlier asks TxtLib.msgConfirmCancelConnection. Closing stops
 * the chain, whose thread would keep the process alive otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GarroTo.Tools;

using QualaTia.ScanProc;

namespace QualaTia
{
	public class FormConnect : UniForm, ScanExecutorForm
	{
		private Connect procConnect;
		private ScanChain chainConnect;

		private Label labelConnecting;

		public FormConnect()
		{
			InitializeComponent();

			CtrlsUtils.AdjustFormScale(this, 96);

			procConnect = new Connect();
			// The connect chain belongs to this form and is stopped only in OnClosing.
			chainConnect = new ScanChain(new ScanProcessor[] { procConnect }, true);
		}

		private void InitializeComponent()
		{
			this.labelConnecting = new Label();
			this.SuspendLayout();
			//
			// labelConnecting
			//
			this.labelConnecting.Dock = DockStyle.Fill;
			this.labelConnecting.Name = "labelConnecting";
			this.labelConnecting.Text = "Подключение к адаптеру BT-ECU...";
			this.labelConnecting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// FormConnect
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(240, 120);
			this.Controls.Add(this.labelConnecting);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConnect";
			this.Text = TxtLib.capConnecting;
			this.EscapeCatched += new EscapeCatchedHandler(this.FormConnect_EscapeCatched);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The flag is read under the processor's ScanDataLocker because the chain's thread sets
		/// it.
		/// </summary>
		private bool ProcessCompleted()
		{
			lock (procConnect.ScanDataLocker)
				return procConnect.ProcessCompleted;
		}

		/// <summary>
		/// TaskMan calls this on each tick. The first tick after completion closes the form, and
		/// OnClosing then lets the close through without asking.
		/// </summary>
		public void UpdateVisbleStuff()
		{
			if (ProcessCompleted())
				Close();
		}

		/// <summary>
		/// Escape goes through Close and so meets the same confirmation as any other close.
		/// </summary>
		private void FormConnect_EscapeCatched(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Only an unfinished connection asks. Answering no cancels the close and keeps the
			// chain running.
			if (!ProcessCompleted() &&
				!TxtLib.ShowQuestion(TxtLib.msgConfirmCancelConnection, TxtLib.capConfirmCancelConnection))
			{
				e.Cancel = true;
				return;
			}

			chainConnect.Stop();
			base.OnClosing(e);
		}
	}
}
