/*
 * Shows the details of one error: its code and status in two info bricks, its description, and an
 * optional comment whose title icon depends on the error type. The caller passes every value to
 * the constructor, and the form only displays them. Back, a change of the form's Enabled state, or
 * Escape pressed on a brick all close the form through the same handler.
 */
namespace QualaTia
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class FormErrorDetails : UniForm
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private GarroTo.Controls.BricksPan bricksPanStatus;
		private GarroTo.Controls.InfoBrick infoBrickErrorStatus;
		private GarroTo.Controls.InfoBrick infoBrickErrorCode;
		private System.Windows.Forms.Panel panelDetails;
		private GarroTo.Controls.ReportItem reportItemErrorComment;
		private GarroTo.Controls.ReportTitle reportTitleComment;
		private System.Windows.Forms.Panel panelSeparator;
		private GarroTo.Controls.ReportItem reportItemErrorDescr;
		private GarroTo.Controls.ReportTitle reportTitleDescr;
		private System.Windows.Forms.Panel panelUpperBorder;
		private System.Windows.Forms.Panel panelLowerBorder;
		private System.Windows.Forms.MenuItem menuItemBack;
		public FormErrorDetails(int errType,string sCode,string sStatus,string sDescr,string sComment)
		{
			InitializeComponent();
			// This scaling uses 96 as its base, the same value as the AutoScaleDimensions set in
			// InitializeComponent.
			GarroTo.Tools.CtrlsUtils.AdjustFormScale(this,96);
			if(!(GarroTo.Tools.ShellStuff.IsPlatformPocketPC()))
				Menu = null;

			infoBrickErrorCode.Value = sCode;
			infoBrickErrorStatus.Value = sStatus;
			reportItemErrorDescr.Text = sDescr;

			// Only the empty string hides the comment section. Any other value, including null, is
			// assigned to the comment item.
			if(sComment != "")
			{
				reportItemErrorComment.Text = sComment;
				switch(errType)
				{
					// Types not listed fall through to the Error icon together with Error and
					// Sporadic. New and Forgot get the Notify icon.
					default:
					case (int)QualaTia.ScanProc.ErrorStatus.Error:
					case (int)QualaTia.ScanProc.ErrorStatus.Sporadic:
						reportTitleComment.IconType = GarroTo.Controls.Icons.IconType.Error;
						break;
					case (int)QualaTia.ScanProc.ErrorStatus.New:
					case (int)QualaTia.ScanProc.ErrorStatus.Forgot:
						reportTitleComment.IconType = GarroTo.Controls.Icons.IconType.Notify;
						break;
				}
			}
			else
			{
				reportTitleComment.Hide();
				reportItemErrorComment.Hide();
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrorDetails));
      this.mainMenu = new System.Windows.Forms.MainMenu();
      this.menuItemBack = new System.Windows.Forms.MenuItem();
      this.panelDetails = new System.Windows.Forms.Panel();
      this.reportItemErrorComment = new GarroTo.Controls.ReportItem();
      this.reportTitleComment = new GarroTo.Controls.ReportTitle();
      this.panelSeparator = new System.Windows.Forms.Panel();
      this.reportItemErrorDescr = new GarroTo.Controls.ReportItem();
      this.reportTitleDescr = new GarroTo.Controls.ReportTitle();
      this.bricksPanStatus = new GarroTo.Controls.BricksPan();
      this.infoBrickErrorStatus = new GarroTo.Controls.InfoBrick();
      this.infoBrickErrorCode = new GarroTo.Controls.InfoBrick();
      this.panelUpperBorder = new System.Windows.Forms.Panel();
      this.panelLowerBorder = new System.Windows.Forms.Panel();
      this.panelDetails.SuspendLayout();
      this.bricksPanStatus.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainMenu
      // 
      this.mainMenu.MenuItems.Add(this.menuItemBack);
      // 
      // menuItemBack
      // 
      resources.ApplyResources(this.menuItemBack, "menuItem_Back");
      this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
      // 
      // panelDetails
      // 
      resources.ApplyResources(this.panelDetails, "panel6");
      this.panelDetails.BackColor = System.Drawing.Color.White;
      this.panelDetails.Controls.Add(this.reportItemErrorComment);
      this.panelDetails.Controls.Add(this.reportTitleComment);
      this.panelDetails.Controls.Add(this.panelSeparator);
      this.panelDetails.Controls.Add(this.reportItemErrorDescr);
      this.panelDetails.Controls.Add(this.reportTitleDescr);
      this.panelDetails.Name = "panel6";
      // 
      // reportItemErrorComment
      // 
      this.reportItemErrorComment.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.reportItemErrorComment, "reportItemErrorComment");
      this.reportItemErrorComment.Name = "reportItemErrorComment";
      this.reportItemErrorComment.PaddingUnscaled = 2;
      // 
      // reportTitleComment
      // 
      this.reportTitleComment.BackColor = System.Drawing.Color.White;
      this.reportTitleComment.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
      this.reportTitleComment.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
      resources.ApplyResources(this.reportTitleComment, "reportItemCommentTitle");
      this.reportTitleComment.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
      this.reportTitleComment.IconType = GarroTo.Controls.Icons.IconType.Error;
      this.reportTitleComment.Name = "reportItemCommentTitle";
      this.reportTitleComment.PaddingUnscaled = 2;
      // 
      // panelSeparator
      // 
      this.panelSeparator.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.panelSeparator, "panel7");
      this.panelSeparator.Name = "panel7";
      // 
      // reportItemErrorDescr
      // 
      this.reportItemErrorDescr.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.reportItemErrorDescr, "reportItemErrorDescr");
      this.reportItemErrorDescr.Name = "reportItemErrorDescr";
      this.reportItemErrorDescr.PaddingUnscaled = 2;
      // 
      // reportTitleDescr
      // 
      this.reportTitleDescr.BackColor = System.Drawing.Color.White;
      this.reportTitleDescr.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
      this.reportTitleDescr.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
      resources.ApplyResources(this.reportTitleDescr, "reportItem1");
      this.reportTitleDescr.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
      this.reportTitleDescr.IconType = GarroTo.Controls.Icons.IconType.Info;
      this.reportTitleDescr.Name = "reportItem1";
      this.reportTitleDescr.PaddingUnscaled = 2;
      // 
      // bricksPanStatus
      // 
      this.bricksPanStatus.AllowDragging = false;
      this.bricksPanStatus.BackColor = System.Drawing.Color.Gray;
      this.bricksPanStatus.BricksSpacing = 1;
      this.bricksPanStatus.BricksValuesAlignment = GarroTo.Controls.BrickValAlignment.Left;
      this.bricksPanStatus.ClrAlarmBack = System.Drawing.Color.Red;
      this.bricksPanStatus.ClrAlarmFace = System.Drawing.Color.Yellow;
      this.bricksPanStatus.ClrBrickEvenBack = System.Drawing.Color.White;
      this.bricksPanStatus.ClrBrickOddBack = System.Drawing.Color.White;
      this.bricksPanStatus.ClrBrickTitle = System.Drawing.Color.Gray;
      this.bricksPanStatus.ClrBrickValue = System.Drawing.Color.Black;
      this.bricksPanStatus.ClrFocusMarker = System.Drawing.Color.White;
      this.bricksPanStatus.Controls.Add(this.infoBrickErrorStatus);
      this.bricksPanStatus.Controls.Add(this.infoBrickErrorCode);
      resources.ApplyResources(this.bricksPanStatus, "bricksPan1");
      this.bricksPanStatus.FntMesureUnit = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
      this.bricksPanStatus.FntTitle = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
      this.bricksPanStatus.FntValue = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
      this.bricksPanStatus.HalfColored = false;
      this.bricksPanStatus.MaxWHRatio = 3;
      this.bricksPanStatus.MinWHRatio = 2;
      this.bricksPanStatus.Name = "bricksPan1";
      this.bricksPanStatus.OptWHRatio = 2.3;
      this.bricksPanStatus.SkipKidsArrangeUntilPainted = true;
      this.bricksPanStatus.Smoothing = false;
      // 
      // infoBrickErrorStatus
      // 
      this.infoBrickErrorStatus.Alarmed = false;
      this.infoBrickErrorStatus.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.infoBrickErrorStatus, "infoBrick_ErrorStatus");
      this.infoBrickErrorStatus.Name = "infoBrick_ErrorStatus";
      this.infoBrickErrorStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infoBrick_KeyDown);
      // 
      // infoBrickErrorCode
      // 
      this.infoBrickErrorCode.Alarmed = false;
      this.infoBrickErrorCode.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.infoBrickErrorCode, "infoBrick_ErrorCode");
      this.infoBrickErrorCode.Name = "infoBrick_ErrorCode";
      this.infoBrickErrorCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infoBrick_KeyDown);
      // 
      // panelUpperBorder
      // 
      this.panelUpperBorder.BackColor = System.Drawing.Color.Gray;
      resources.ApplyResources(this.panelUpperBorder, "panel1");
      this.panelUpperBorder.Name = "panel1";
      // 
      // panelLowerBorder
      // 
      this.panelLowerBorder.BackColor = System.Drawing.Color.LightGray;
      resources.ApplyResources(this.panelLowerBorder, "panel2");
      this.panelLowerBorder.Name = "panel2";
      // 
      // FormErrorDetails
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.panelDetails);
      this.Controls.Add(this.panelLowerBorder);
      this.Controls.Add(this.panelUpperBorder);
      this.Controls.Add(this.bricksPanStatus);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Menu = this.mainMenu;
      this.MinimizeBox = false;
      this.Name = "FormErrorDetails";
      this.EnabledChanged += new System.EventHandler(this.FormErrorDetails_EnabledChanged);
      this.panelDetails.ResumeLayout(false);
      this.bricksPanStatus.ResumeLayout(false);
      this.ResumeLayout(false);
    }

		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Any change of Enabled closes the form, in either direction.
		/// </summary>
		private void FormErrorDetails_EnabledChanged(object sender, System.EventArgs e)
		{
			menuItemBack_Click(sender,null);
		}
		private void infoBrick_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The Handled check means an Escape already consumed elsewhere does not close the form
			// again. Setting Handled stops it from going any further.
			if(! e.Handled && e.KeyCode == Keys.Escape)
			{
				FormErrorDetails_EnabledChanged(sender,null);
				e.Handled = true;
			}
		}
	}
}
