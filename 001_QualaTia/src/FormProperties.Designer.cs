using System;
using System.Text;

namespace QualaTia
{
    partial class FormProperties
    {

    #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method's contents
        /// inside the source code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProperties));
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.panelUp = new System.Windows.Forms.Panel();
            this.panelDown = new System.Windows.Forms.Panel();
            this.PropsTabs = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboBox_COMPerformance = new System.Windows.Forms.ComboBox();
            this.reportItem1 = new GarroTo.Controls.ReportItem();
            this.panel6 = new System.Windows.Forms.Panel();
            this.comboBox_PortPrefix = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_SN1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_PortIndex = new System.Windows.Forms.ComboBox();
            this.textBox_SN4 = new System.Windows.Forms.TextBox();
            this.textBox_SN2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_SN3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.checkBox_PauseOnInit = new System.Windows.Forms.CheckBox();
            this.comboBox_Protocols = new System.Windows.Forms.ComboBox();
            this.labelProtocols = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.combo_EngineType = new System.Windows.Forms.ComboBox();
            this.reportItem_EngineType = new GarroTo.Controls.ReportItem();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel12 = new System.Windows.Forms.Panel();
            this.combo_Autorun = new System.Windows.Forms.ComboBox();
            this.reportItem2 = new GarroTo.Controls.ReportItem();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.textBox_SpeedCalibrationValue = new System.Windows.Forms.TextBox();
            this.reportItem3 = new GarroTo.Controls.ReportItem();
            this.panel11 = new System.Windows.Forms.Panel();
            this.textBox_FCCalibrationValue = new System.Windows.Forms.TextBox();
            this.reportItem4 = new GarroTo.Controls.ReportItem();
            this.panel8 = new System.Windows.Forms.Panel();
            this.okCancelBar1 = new GarroTo.Controls.Mounted.OkCancelBar();
            this.PropsTabs.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel12.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelUp
            // 
            this.panelUp.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.panelUp, "panel");
            this.panelUp.Name = "panel";
            // 
            // panelDown
            // 
            this.panelDown.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.panelDown, "panel3");
            this.panelDown.Name = "panel3";
            // 
            // PropsTabs
            // 
            this.PropsTabs.Controls.Add(this.tabPage1);
            this.PropsTabs.Controls.Add(this.tabPage2);
            this.PropsTabs.Controls.Add(this.tabPage3);
            this.PropsTabs.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.PropsTabs, "PropsTabs");
            this.PropsTabs.Name = "PropsTabs";
            this.PropsTabs.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Controls.Add(this.reportItem1);
            this.tabPage1.Controls.Add(this.panel6);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Name = "tabPage1";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.comboBox_COMPerformance);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // comboBox_COMPerformance
            // 
            this.comboBox_COMPerformance.Items.Add(resources.GetString("comboBox_COMPerformance.Items"));
            this.comboBox_COMPerformance.Items.Add(resources.GetString("comboBox_COMPerformance.Items1"));
            this.comboBox_COMPerformance.Items.Add(resources.GetString("comboBox_COMPerformance.Items2"));
            this.comboBox_COMPerformance.Items.Add(resources.GetString("comboBox_COMPerformance.Items3"));
            this.comboBox_COMPerformance.Items.Add(resources.GetString("comboBox_COMPerformance.Items4"));
            resources.ApplyResources(this.comboBox_COMPerformance, "comboBox_COMPerformance");
            this.comboBox_COMPerformance.Name = "comboBox_COMPerformance";
            // 
            // reportItem1
            // 
            this.reportItem1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.reportItem1, "reportItem1");
            this.reportItem1.Name = "reportItem1";
            this.reportItem1.PaddingUnscaled = 0;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.comboBox_PortPrefix);
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.textBox_SN1);
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Controls.Add(this.comboBox_PortIndex);
            this.panel6.Controls.Add(this.textBox_SN4);
            this.panel6.Controls.Add(this.textBox_SN2);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.textBox_SN3);
            this.panel6.Controls.Add(this.label4);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // comboBox_PortPrefix
            // 
            this.comboBox_PortPrefix.Items.Add(resources.GetString("comboBox_PortPrefix.Items"));
            this.comboBox_PortPrefix.Items.Add(resources.GetString("comboBox_PortPrefix.Items1"));
            resources.ApplyResources(this.comboBox_PortPrefix, "comboBox_PortPrefix");
            this.comboBox_PortPrefix.Name = "comboBox_PortPrefix";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_SN1
            // 
            resources.ApplyResources(this.textBox_SN1, "textBox_SN1");
            this.textBox_SN1.Name = "textBox_SN1";
            this.textBox_SN1.TextChanged += new System.EventHandler(this.DemoBox_OnTextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_PortIndex
            // 
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items1"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items2"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items3"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items4"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items5"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items6"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items7"));
            this.comboBox_PortIndex.Items.Add(resources.GetString("comboBox_PortIndex.Items8"));
            resources.ApplyResources(this.comboBox_PortIndex, "comboBox_PortIndex");
            this.comboBox_PortIndex.Name = "comboBox_PortIndex";
            // 
            // textBox_SN4
            // 
            resources.ApplyResources(this.textBox_SN4, "textBox_SN4");
            this.textBox_SN4.Name = "textBox_SN4";
            this.textBox_SN4.TextChanged += new System.EventHandler(this.DemoBox_OnTextChanged);
            // 
            // textBox_SN2
            // 
            resources.ApplyResources(this.textBox_SN2, "textBox_SN2");
            this.textBox_SN2.Name = "textBox_SN2";
            this.textBox_SN2.TextChanged += new System.EventHandler(this.DemoBox_OnTextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_SN3
            // 
            resources.ApplyResources(this.textBox_SN3, "textBox_SN3");
            this.textBox_SN3.Name = "textBox_SN3";
            this.textBox_SN3.TextChanged += new System.EventHandler(this.DemoBox_OnTextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.panelOptions);
            this.tabPage2.Controls.Add(this.panel9);
            this.tabPage2.Controls.Add(this.reportItem_EngineType);
            this.tabPage2.Controls.Add(this.panel5);
            this.tabPage2.Name = "tabPage2";
            // 
            // panelOptions
            // 
            this.panelOptions.BackColor = System.Drawing.Color.Transparent;
            this.panelOptions.Controls.Add(this.checkBox_PauseOnInit);
            this.panelOptions.Controls.Add(this.comboBox_Protocols);
            this.panelOptions.Controls.Add(this.labelProtocols);
            resources.ApplyResources(this.panelOptions, "panelOptions");
            this.panelOptions.Name = "panelOptions";
            // 
            // checkBox_PauseOnInit
            // 
            resources.ApplyResources(this.checkBox_PauseOnInit, "checkBox_PauseOnInit");
            this.checkBox_PauseOnInit.Name = "checkBox_PauseOnInit";
            // 
            // comboBox_Protocols
            // 
            resources.ApplyResources(this.comboBox_Protocols, "comboBox_Protocols");
            this.comboBox_Protocols.Name = "comboBox_Protocols";
            // 
            // labelProtocols
            // 
            resources.ApplyResources(this.labelProtocols, "labelProtocols");
            this.labelProtocols.Name = "labelProtocols";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Controls.Add(this.combo_EngineType);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // combo_EngineType
            // 
            resources.ApplyResources(this.combo_EngineType, "combo_EngineType");
            this.combo_EngineType.Name = "combo_EngineType";
            // 
            // reportItem_EngineType
            // 
            this.reportItem_EngineType.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.reportItem_EngineType, "reportItem_EngineType");
            this.reportItem_EngineType.Name = "reportItem_EngineType";
            this.reportItem_EngineType.PaddingUnscaled = 0;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.panel12);
            this.tabPage3.Controls.Add(this.reportItem2);
            this.tabPage3.Controls.Add(this.panel7);
            this.tabPage3.Name = "tabPage3";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.combo_Autorun);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // combo_Autorun
            // 
            this.combo_Autorun.Items.Add(resources.GetString("combo_Autorun.Items"));
            this.combo_Autorun.Items.Add(resources.GetString("combo_Autorun.Items1"));
            this.combo_Autorun.Items.Add(resources.GetString("combo_Autorun.Items2"));
            this.combo_Autorun.Items.Add(resources.GetString("combo_Autorun.Items3"));
            resources.ApplyResources(this.combo_Autorun, "combo_Autorun");
            this.combo_Autorun.Name = "combo_Autorun";
            // 
            // reportItem2
            // 
            this.reportItem2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.reportItem2, "reportItem2");
            this.reportItem2.Name = "reportItem2";
            this.reportItem2.PaddingUnscaled = 2;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.panel10);
            this.tabPage4.Controls.Add(this.reportItem3);
            this.tabPage4.Controls.Add(this.panel11);
            this.tabPage4.Controls.Add(this.reportItem4);
            this.tabPage4.Controls.Add(this.panel8);
            this.tabPage4.Name = "tabPage4";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.Controls.Add(this.textBox_SpeedCalibrationValue);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // textBox_SpeedCalibrationValue
            // 
            resources.ApplyResources(this.textBox_SpeedCalibrationValue, "textBox_SpeedCalibrationValue");
            this.textBox_SpeedCalibrationValue.Name = "textBox_SpeedCalibrationValue";
            this.textBox_SpeedCalibrationValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericTextBox_KeyDown);
            // 
            // reportItem3
            // 
            this.reportItem3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.reportItem3, "reportItem3");
            this.reportItem3.Name = "reportItem3";
            this.reportItem3.PaddingUnscaled = 2;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.Transparent;
            this.panel11.Controls.Add(this.textBox_FCCalibrationValue);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // textBox_FCCalibrationValue
            // 
            resources.ApplyResources(this.textBox_FCCalibrationValue, "textBox_FCCalibrationValue");
            this.textBox_FCCalibrationValue.Name = "textBox_FCCalibrationValue";
            this.textBox_FCCalibrationValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericTextBox_KeyDown);
            // 
            // reportItem4
            // 
            this.reportItem4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.reportItem4, "reportItem4");
            this.reportItem4.Name = "reportItem4";
            this.reportItem4.PaddingUnscaled = 2;
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // okCancelBar1
            // 
            this.okCancelBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.okCancelBar1, "okCancelBar1");
            this.okCancelBar1.MenuForCommands = this.mainMenu;
            this.okCancelBar1.Name = "okCancelBar1";
            this.okCancelBar1.ButtonCancel += new System.EventHandler(this.OnCommandCancel);
            this.okCancelBar1.ButtonOk += new System.EventHandler(this.OnCommandOK);
            // 
            // FormProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.PropsTabs);
            this.Controls.Add(this.okCancelBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "FormProperties";
            this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.OnEscapeCatched);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClose);
            this.PropsTabs.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panelOptions.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.Panel panelUp;
        private System.Windows.Forms.Panel panelDown;
        private System.Windows.Forms.TabControl PropsTabs;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox comboBox_COMPerformance;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ComboBox comboBox_PortPrefix;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_SN1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_PortIndex;
        private System.Windows.Forms.TextBox textBox_SN4;
        private System.Windows.Forms.TextBox textBox_SN2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_SN3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel2;
        private GarroTo.Controls.ReportItem reportItem1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.CheckBox checkBox_PauseOnInit;
        private System.Windows.Forms.ComboBox comboBox_Protocols;
        private System.Windows.Forms.Label labelProtocols;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.ComboBox combo_EngineType;
        private GarroTo.Controls.ReportItem reportItem_EngineType;
        private System.Windows.Forms.ComboBox combo_Autorun;
        private GarroTo.Controls.ReportItem reportItem2;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TextBox textBox_SpeedCalibrationValue;
        private GarroTo.Controls.ReportItem reportItem3;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TextBox textBox_FCCalibrationValue;
        private GarroTo.Controls.ReportItem reportItem4;
        private System.Windows.Forms.Panel panel12;
        private GarroTo.Controls.Mounted.OkCancelBar okCancelBar1;
    }
}
