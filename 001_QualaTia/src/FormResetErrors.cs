/*
 * Asks for confirmation, then resets errors through an Errors scanner and reports the outcome.
 * Clicking the confirm button shows an informer panel, disables both buttons and calls
 * ResetErrors. UpdateVisualization is then called repeatedly from outside and reads the scanner's
 * finished flag and result under its lock. On success it closes the form; on failure or not-ready
 * it shows a warning and restores the buttons so the user can try again.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;


using GarroTo.Tools;
using GarroTo.Controls;
using GarroTo.Controls.Diagrams;

using QualaTia.ScanProc;

namespace QualaTia
{
public class FormResetErrors: UniForm
{
   private Errors errScaner;
   
   private bool sent = false;
            
   private System.Windows.Forms.Label label1;
   private System.Windows.Forms.Panel panelInformer;
   private System.Windows.Forms.Panel panel3;
   private System.Windows.Forms.Label label3;
   private GarroTo.Controls.Button bttnDoIt;
   private GarroTo.Controls.Button bttnCancel;
   private System.Windows.Forms.Panel panelResetErrors;
   private System.Windows.Forms.Label label2;
   
   public FormResetErrors(Errors proc)
   {
      InitializeComponent();

      CtrlsUtils.AdjustFormScale(this, 96);
      CtrlsUtils.AlignControl(panelResetErrors);
      CtrlsUtils.AlignControl(panelInformer);

      errScaner = proc;
   }
   
   protected override void Dispose(bool disposing)
   {
      base.Dispose(disposing);
   }

   private void InitializeComponent()
   {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResetErrors));
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.panelInformer = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.panelResetErrors = new System.Windows.Forms.Panel();
      this.bttnCancel = new GarroTo.Controls.Button();
      this.bttnDoIt = new GarroTo.Controls.Button();
      this.panelInformer.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panelResetErrors.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.Red;
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // panelInformer
      // 
      resources.ApplyResources(this.panelInformer, "panelInformer");
      this.panelInformer.BackColor = System.Drawing.Color.DarkCyan;
      this.panelInformer.Controls.Add(this.panel3);
      this.panelInformer.Name = "panelInformer";
      // 
      // panel3
      // 
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panel3.Controls.Add(this.label3);
      this.panel3.Name = "panel3";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // panelResetErrors
      // 
      resources.ApplyResources(this.panelResetErrors, "panelResetErrors");
      this.panelResetErrors.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelResetErrors.Controls.Add(this.bttnCancel);
      this.panelResetErrors.Controls.Add(this.label1);
      this.panelResetErrors.Controls.Add(this.bttnDoIt);
      this.panelResetErrors.Controls.Add(this.label2);
      this.panelResetErrors.Name = "panelResetErrors";
      this.panelResetErrors.Resize += new System.EventHandler(this.FormResetErrors_Resize);
      // 
      // bttnCancel
      // 
      resources.ApplyResources(this.bttnCancel, "bttnCancel");
      this.bttnCancel.BorderSize = 1;
      this.bttnCancel.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnCancel.ButtonImg")));
      this.bttnCancel.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnCancel.ButtonImgBig")));
      this.bttnCancel.Name = "bttnCancel";
      this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
      this.bttnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CommonKeyDown);
      // 
      // bttnDoIt
      // 
      resources.ApplyResources(this.bttnDoIt, "bttnDoIt");
      this.bttnDoIt.BorderSize = 1;
      this.bttnDoIt.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnDoIt.ButtonImg")));
      this.bttnDoIt.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnDoIt.ButtonImgBig")));
      this.bttnDoIt.Name = "bttnDoIt";
      this.bttnDoIt.Click += new System.EventHandler(this.bttnDoIt_Click);
      this.bttnDoIt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CommonKeyDown);
      // 
      // FormResetErrors
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.Controls.Add(this.panelInformer);
      this.Controls.Add(this.panelResetErrors);
      this.Name = "FormResetErrors";
      this.Resize += new System.EventHandler(this.FormResetErrors_Resize);
      this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.FormResetErrors_EscapeCatched);
      this.panelInformer.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panelResetErrors.ResumeLayout(false);
      this.ResumeLayout(false);
   }
   
   //- - -
public void UpdateVisualization()
{
   // Before the confirm click there is no pending request, so polling does nothing.
   if (!sent)
   {
      return;
   }
   
   Errors.ErrorsClearResult result = Errors.ErrorsClearResult.NotSend;
   bool finished = false;
   
   // Both fields are read under the scanner's lock so the flag and the result come from the same
   // update.
   lock (errScaner.ScanDataLocker)
   {
      finished = errScaner.errorsClearFinished;
      result = errScaner.errorsClearResult;
   }
   
   if (!finished)
   {
      return;
   }

   // NotSend and any other value show no message but still restore the form below.
   switch (result)
   {
   case Errors.ErrorsClearResult.Successed:
      TxtLib.ShowInfo(TxtLib.msgResetErrorsSuccessed);
      Close();
      return;

   case Errors.ErrorsClearResult.Failed:
      TxtLib.ShowWarning(TxtLib.msgResetErrorsFailed);
      break;

   case Errors.ErrorsClearResult.NotReady:
      TxtLib.ShowWarning(TxtLib.msgNotReadyToResetErrors);
      break;
   }

   // The form's state is restored only after a finished, unsuccessful attempt, so polling stops
   // until the next click.
   panelInformer.Hide();
   ResetState();
   sent = false;
}

private
void ResetState()
{
   bttnDoIt.Enabled = true;
   bttnCancel.Enabled = true;
}

private
void SetState()
{
   bttnDoIt.Enabled = false;
   bttnCancel.Enabled = false;
}
   
   //- - -
   
   private void FormResetErrors_Resize(object _sender, System.EventArgs e)
   {
      // The panels are re-centred whenever the form or the reset panel changes size.
      CtrlsUtils.AlignControl(panelResetErrors);
      CtrlsUtils.AlignControl(panelInformer);
   }
            
   //- - -
   
      private void bttnDoIt_Click(object _sender, System.EventArgs e)
      {      
         panelInformer.Show();
         SetState();
         // The flag is set before the request is issued, so a result that finishes quickly is
         // still picked up by the next poll.
         sent = true;
         errScaner.ResetErrors();
      }
      
      private void bttnCancel_Click(object _sender, System.EventArgs e)
      {
         Close();
      }
      
      private void FormResetErrors_EscapeCatched(object _sender, System.EventArgs e)
      {
         if (bttnCancel.Enabled)    // not while the reset is in progress
            bttnCancel_Click(_sender, null);
      }
      
      private void CommonKeyDown(object _sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (!e.Handled && e.KeyCode == Keys.Escape)
         {
            FormResetErrors_EscapeCatched(_sender, null);
         }
      }

}
}
