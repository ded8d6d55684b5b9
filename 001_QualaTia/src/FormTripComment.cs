/*
 * Edits a trip comment in a dialog whose text box starts with the given text. Only OK copies the
 * edited text into Comment and closes with DialogResult.OK. Cancel, the form's escape event or the
 * Escape key on either control closes with Cancel and leaves Comment as it was passed in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QualaTia
{
	public class FormTripComment : UniForm
	{
		public string Comment;

		private GarroTo.Controls.Mounted.OkCancelBar okCancelBar1;
		private System.Windows.Forms.TextBox textBox_Comment;

		#region Windows Form Designer generated code
		private System.Windows.Forms.MainMenu mainMenu1;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTripComment));
			this.textBox_Comment = new System.Windows.Forms.TextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.okCancelBar1 = new GarroTo.Controls.Mounted.OkCancelBar();
			this.SuspendLayout();
			// 
			// textBox_Comment
			// 
			this.textBox_Comment.AcceptsReturn = true;
			resources.ApplyResources(this.textBox_Comment, "textBox_Comment");
			this.textBox_Comment.Name = "textBox_Comment";
			this.textBox_Comment.KeyDown += new System.Windows.Forms.KeyEventHandler(this._KeyDown);
			// 
			// okCancelBar1
			// 
			this.okCancelBar1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.okCancelBar1, "okCancelBar1");
			this.okCancelBar1.MenuForCommands = this.mainMenu1;
			this.okCancelBar1.Name = "okCancelBar1";
			this.okCancelBar1.ButtonCancel += new System.EventHandler(this.cancelButton_Click);
			this.okCancelBar1.ButtonOk += new System.EventHandler(this.okButton_Click);
			this.okCancelBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this._KeyDown);
			// 
			// FormTripComment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.textBox_Comment);
			this.Controls.Add(this.okCancelBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormTripComment";
			this.EscapeCatched += new QualaTia.UniForm.EscapeCatchedHandler(this.FormTripComment_EscapeCatched);
			this.ResumeLayout(false);

		}
		#endregion

		public FormTripComment(string TripComment)
		{
			InitializeComponent();

			// adjust "pixel/point ratio"
			GarroTo.Tools.CtrlsUtils.AdjustFormScale(this, 96F);

			// The menu carries the OK/Cancel bar's commands and is kept only on Pocket PC.
			if(!GarroTo.Tools.ShellStuff.IsPlatformPocketPC())
				Menu = null;

			Comment = TripComment;
			textBox_Comment.Text = TripComment;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			Comment = textBox_Comment.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void FormTripComment_EscapeCatched(object sender, EventArgs e)
		{
			cancelButton_Click(sender, null);
		}

		private void _KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Handled)
				return;

			if (e.KeyCode == Keys.Escape)
			{
				FormTripComment_EscapeCatched(sender, null);
				e.Handled = true;
			}
		}
	}
}
