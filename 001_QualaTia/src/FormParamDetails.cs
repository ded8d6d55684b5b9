/*
 * Shows the details of one parameter in one of two views: a values panel with current, minimum and
 * maximum bricks, or a diagram panel. A menu item switches between the two views. The diagram is
 * offered only when the form is built with AllowGraph set to true. Which view was last shown, and
 * the height of the diagram panel, are stored with GetFormData/SetFormData so that the next
 * instance opens the same way. Escape pressed on a brick, or caught by the form, closes the form.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.ComponentModel;

using GarroTo.Tools;
using GarroTo.Controls;
using GarroTo.Controls.Diagrams;

namespace QualaTia
{
   public class FormParamDetails: UniForm
   {
      private bool allowGraph;
      
      private System.Windows.Forms.MainMenu MainMenu;
      private System.Windows.Forms.Panel panel5;
      public GarroTo.Controls.ReportItem reportItemComment;
      public GarroTo.Controls.ReportTitle reportItemParamTitle;
      private System.Windows.Forms.Panel panelValues;
      private GarroTo.Controls.BricksPan bricksPan1;
      private GarroTo.Controls.BricksPan bricksPan2;
      internal GarroTo.Controls.InfoBrick infoBrickMaxVal;
      internal GarroTo.Controls.InfoBrick infoBrickMinVal;
      internal GarroTo.Controls.InfoBrick infoBrickCurrentVal;
      private System.Windows.Forms.MenuItem menuItemGraphOrVal;
      private System.Windows.Forms.Panel panelDiagram;
      private GarroTo.Controls.Spliter spliter1;
      public GarroTo.Controls.Diagrams.Diagram diagramParam;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.MenuItem menuItem_Back;
   
   private void InitializeComponent()
   {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParamDetails));
      this.MainMenu = new System.Windows.Forms.MainMenu();
      this.menuItemGraphOrVal = new System.Windows.Forms.MenuItem();
      this.menuItem_Back = new System.Windows.Forms.MenuItem();
      this.panel5 = new System.Windows.Forms.Panel();
      this.reportItemComment = new GarroTo.Controls.ReportItem();
      this.reportItemParamTitle = new GarroTo.Controls.ReportTitle();
      this.panelValues = new System.Windows.Forms.Panel();
      this.bricksPan1 = new GarroTo.Controls.BricksPan();
      this.bricksPan2 = new GarroTo.Controls.BricksPan();
      this.infoBrickMaxVal = new GarroTo.Controls.InfoBrick();
      this.infoBrickMinVal = new GarroTo.Controls.InfoBrick();
      this.infoBrickCurrentVal = new GarroTo.Controls.InfoBrick();
      this.panelDiagram = new System.Windows.Forms.Panel();
      this.diagramParam = new GarroTo.Controls.Diagrams.Diagram();
      this.spliter1 = new GarroTo.Controls.Spliter();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel5.SuspendLayout();
      this.panelValues.SuspendLayout();
      this.bricksPan1.SuspendLayout();
      this.bricksPan2.SuspendLayout();
      this.panelDiagram.SuspendLayout();
      this.SuspendLayout();
      // 
      // MainMenu
      // 
      this.MainMenu.MenuItems.Add(this.menuItemGraphOrVal);
      this.MainMenu.MenuItems.Add(this.menuItem_Back);
      // 
      // menuItemGraphOrVal
      // 
      resources.ApplyResources(this.menuItemGraphOrVal, "menuItemGraphOrVal");
      this.menuItemGraphOrVal.Click += new System.EventHandler(this.menuItemGraphOrVal_Click);
      // 
      // menuItem_Back
      // 
      resources.ApplyResources(this.menuItem_Back, "menuItem_Back");
      this.menuItem_Back.Click += new System.EventHandler(this.menuItem_Back_Click);
      // 
      // panel5
      // 
      resources.ApplyResources(this.panel5, "panel5");
      this.panel5.BackColor = System.Drawing.Color.White;
      this.panel5.Controls.Add(this.reportItemComment);
      this.panel5.Controls.Add(this.reportItemParamTitle);
      this.panel5.Name = "panel5";
      // 
      // reportItemComment
      // 
      this.reportItemComment.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.reportItemComment, "reportItemComment");
      this.reportItemComment.ForeColor = System.Drawing.Color.Black;
      this.reportItemComment.Name = "reportItemComment";
      this.reportItemComment.PaddingUnscaled = 2;
      // 
      // reportItemParamTitle
      // 
      this.reportItemParamTitle.BackColor = System.Drawing.Color.White;
      this.reportItemParamTitle.BackLightColorLeft = System.Drawing.Color.FromArgb(225, 220, 180);
      this.reportItemParamTitle.BackLightColorRight = System.Drawing.Color.FromArgb(230, 240, 240);
      resources.ApplyResources(this.reportItemParamTitle, "reportItemParamTitle");
      this.reportItemParamTitle.ForeColor = System.Drawing.Color.FromArgb(64, 80, 80);
      this.reportItemParamTitle.IconType = GarroTo.Controls.Icons.IconType.Cog;
      this.reportItemParamTitle.Name = "reportItemParamTitle";
      this.reportItemParamTitle.PaddingUnscaled = 2;
      // 
      // panelValues
      // 
      this.panelValues.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelValues.Controls.Add(this.bricksPan1);
      resources.ApplyResources(this.panelValues, "panelValues");
      this.panelValues.Name = "panelValues";
      // 
      // bricksPan1
      // 
      this.bricksPan1.AllowDragging = false;
      this.bricksPan1.BackColor = System.Drawing.Color.Gray;
      this.bricksPan1.BricksSpacing = 1;
      this.bricksPan1.BricksValuesAlignment = GarroTo.Controls.BrickValAlignment.Center;
      this.bricksPan1.ClrAlarmBack = System.Drawing.Color.Red;
      this.bricksPan1.ClrAlarmFace = System.Drawing.Color.Yellow;
      this.bricksPan1.ClrBrickEvenBack = System.Drawing.Color.White;
      this.bricksPan1.ClrBrickOddBack = System.Drawing.Color.White;
      this.bricksPan1.ClrBrickTitle = System.Drawing.Color.Gray;
      this.bricksPan1.ClrBrickValue = System.Drawing.Color.Black;
      this.bricksPan1.ClrFocusMarker = System.Drawing.Color.White;
      this.bricksPan1.Controls.Add(this.bricksPan2);
      this.bricksPan1.Controls.Add(this.infoBrickCurrentVal);
      resources.ApplyResources(this.bricksPan1, "bricksPan1");
      this.bricksPan1.FntMesureUnit = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
      this.bricksPan1.FntTitle = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
      this.bricksPan1.FntValue = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
      this.bricksPan1.HalfColored = false;
      this.bricksPan1.MaxWHRatio = 10;
      this.bricksPan1.MinWHRatio = 4;
      this.bricksPan1.Name = "bricksPan1";
      this.bricksPan1.OptWHRatio = 4;
      this.bricksPan1.SkipKidsArrangeUntilPainted = true;
      this.bricksPan1.Smoothing = false;
      // 
      // bricksPan2
      // 
      this.bricksPan2.AllowDragging = false;
      this.bricksPan2.BackColor = System.Drawing.Color.Gray;
      this.bricksPan2.BricksSpacing = 1;
      this.bricksPan2.BricksValuesAlignment = GarroTo.Controls.BrickValAlignment.Center;
      this.bricksPan2.ClrAlarmBack = System.Drawing.Color.Red;
      this.bricksPan2.ClrAlarmFace = System.Drawing.Color.Yellow;
      this.bricksPan2.ClrBrickEvenBack = System.Drawing.Color.White;
      this.bricksPan2.ClrBrickOddBack = System.Drawing.Color.White;
      this.bricksPan2.ClrBrickTitle = System.Drawing.Color.Gray;
      this.bricksPan2.ClrBrickValue = System.Drawing.Color.Black;
      this.bricksPan2.ClrFocusMarker = System.Drawing.Color.White;
      this.bricksPan2.Controls.Add(this.infoBrickMaxVal);
      this.bricksPan2.Controls.Add(this.infoBrickMinVal);
      this.bricksPan2.FntMesureUnit = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
      this.bricksPan2.FntTitle = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
      this.bricksPan2.FntValue = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
      this.bricksPan2.HalfColored = false;
      resources.ApplyResources(this.bricksPan2, "bricksPan2");
      this.bricksPan2.MaxWHRatio = 3;
      this.bricksPan2.MinWHRatio = 2;
      this.bricksPan2.Name = "bricksPan2";
      this.bricksPan2.OptWHRatio = 2.3D;
      this.bricksPan2.SkipKidsArrangeUntilPainted = true;
      this.bricksPan2.Smoothing = false;
      // 
      // infoBrickMaxVal
      // 
      this.infoBrickMaxVal.Alarmed = false;
      this.infoBrickMaxVal.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.infoBrickMaxVal, "infoBrickMaxVal");
      this.infoBrickMaxVal.Name = "infoBrickMaxVal";
      this.infoBrickMaxVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
      // 
      // infoBrickMinVal
      // 
      this.infoBrickMinVal.Alarmed = false;
      this.infoBrickMinVal.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.infoBrickMinVal, "infoBrickMinVal");
      this.infoBrickMinVal.Name = "infoBrickMinVal";
      this.infoBrickMinVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
      // 
      // infoBrickCurrentVal
      // 
      this.infoBrickCurrentVal.Alarmed = false;
      this.infoBrickCurrentVal.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.infoBrickCurrentVal, "infoBrickCurrentVal");
      this.infoBrickCurrentVal.Name = "infoBrickCurrentVal";
      this.infoBrickCurrentVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
      // 
      // panelDiagram
      // 
      this.panelDiagram.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelDiagram.Controls.Add(this.diagramParam);
      this.panelDiagram.Controls.Add(this.spliter1);
      resources.ApplyResources(this.panelDiagram, "panelDiagram");
      this.panelDiagram.Name = "panelDiagram";
      // 
      // diagramParam
      // 
      this.diagramParam.BackColor = System.Drawing.Color.Black;
      this.diagramParam.ClrCurrentVal = System.Drawing.Color.DimGray;
      this.diagramParam.ClrGrid = System.Drawing.Color.FromArgb(64, 64, 128);
      this.diagramParam.ClrPicks = System.Drawing.Color.Yellow;
      this.diagramParam.ClrScale = System.Drawing.Color.LightSteelBlue;
      this.diagramParam.ClrTitle = System.Drawing.Color.Gainsboro;
      resources.ApplyResources(this.diagramParam, "diagramParam");
      this.diagramParam.FontCurrentVal = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold);
      this.diagramParam.FontScale = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
      this.diagramParam.FontTitle = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.diagramParam.GridStepSize = 10;
      this.diagramParam.Name = "diagramParam";
      // 
      // spliter1
      // 
      this.spliter1.BackColorHandled = System.Drawing.SystemColors.ActiveCaption;
      resources.ApplyResources(this.spliter1, "spliter1");
      this.spliter1.MaxParentSizeUnscaled = 2000;
      this.spliter1.MinParentSizeUnscaled = 20;
      this.spliter1.Name = "spliter1";
      this.spliter1.TabStop = false;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.Gray;
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.LightGray;
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // FormParamDetails
      // 
      this.AutoSavePos = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.panel5);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panelDiagram);
      this.Controls.Add(this.panelValues);
      this.Menu = this.MainMenu;
      this.MinimizeBox = false;
      this.Name = "FormParamDetails";
      this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.FormParamDetails_EscapeCatched);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FormParamDetails_Closing);
      this.panel5.ResumeLayout(false);
      this.panelValues.ResumeLayout(false);
      this.bricksPan1.ResumeLayout(false);
      this.bricksPan2.ResumeLayout(false);
      this.panelDiagram.ResumeLayout(false);
      this.ResumeLayout(false);
   }
   
   public FormParamDetails(bool AllowGraph)
   {
      InitializeComponent();
      
      CtrlsUtils.AdjustFormScale(this, 96);
      
      // The Back menu item is kept only on CE platforms that are not ClearCE; everywhere else
      // Escape is the way to close the form.
      if (!ShellStuff.IsPlatformCE() || ShellStuff.IsPlatformClearCE())
      {
         MainMenu.MenuItems.Remove(menuItem_Back);
      }

      allowGraph = AllowGraph;
      menuItemGraphOrVal.Enabled = allowGraph;
      
      // When the graph is not allowed, neither ShowGraph nor ShowValues runs here, so the panels
      // keep the visibility set in InitializeComponent.
      if (allowGraph)
      {
         // The stored height is applied before ShowGraph so the diagram appears at its saved size;
         // the key must match the one written in FormParamDetails_Closing.
         panelDiagram.Height = GetFormData("GraphPanHeigh", panelDiagram.Height);
         bool graphVisible = GetFormData("GraphVisible", false);
         if (graphVisible)
         {
            ShowGraph();
         }
      }
   }
   
   protected override void Dispose(bool disposing)
   {
      base.Dispose(disposing);
   }
   
   //- - -
   
   private void ShowGraph()
   {
      if (allowGraph)
      {
         this.SuspendLayout();
         panelValues.Hide();
         panelDiagram.Show();
         // The menu text names the view the next click will switch to, not the view now shown.
         menuItemGraphOrVal.Text = TxtLib.word_Value;
         this.ResumeLayout();

         // Saved at once, so the choice survives even if the form closes another way.
         SetFormData("GraphVisible", true);
      }
   }

   //- - -
   
   private void ShowValues()
   {
      this.SuspendLayout();
      panelValues.Show();
      panelDiagram.Hide();
      menuItemGraphOrVal.Text = TxtLib.word_Graph;
      this.ResumeLayout();

      SetFormData("GraphVisible", false);
   }

   
   //============
   
   private void menuItem_Back_Click(object _sender, System.EventArgs e)
   {
      Close();
   }

   private void FormParamDetails_EscapeCatched(object _sender, EventArgs e)
   {
      // Null arguments are safe here because the handler only calls Close.
      menuItem_Back_Click(_sender, null);
   }

   //- - -
   private void Control_KeyDown(object _sender, System.Windows.Forms.KeyEventArgs e)
   {
      if (!e.Handled && e.KeyCode == Keys.Escape)
      {
         FormParamDetails_EscapeCatched(_sender, null);
         // Marking the key handled stops the same Escape from being processed again further along.
         e.Handled = true;
      }
   }

   //- - -
   
   private void menuItemGraphOrVal_Click(object _sender, System.EventArgs e)
   {
      // Panel visibility is the only record of the current view; no separate flag is kept.
      if (panelDiagram.Visible)
      {
         ShowValues();
      }
      else
      {
         ShowGraph();
      }
   }
   
   //- - -
   
   private void FormParamDetails_Closing(object _sender, System.ComponentModel.CancelEventArgs e)
   {
      SetFormData("GraphPanHeigh", panelDiagram.Height);
   }
   }
}
