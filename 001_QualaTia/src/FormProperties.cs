/*
 * Runs a modal settings dialog. The constructor fills the controls from AppProperties and from the
 * lists in VersionInfo. OK and Cancel, and Escape through Cancel, only set needSaveAll and call
 * Close, so all saving happens in OnClose. OnClose runs CheckAllData first and only then
 * StoreAllData and AppProperties.Save; if a check fails, the close is cancelled so the user can
 * correct the input. Storing the port settings can close an open ECU port when the serial number
 * or port changed.
 */
using System;
using System.Windows.Forms;

using GarroTo.Tools;

namespace QualaTia
{
    public partial class FormProperties : UniForm
    {
        private FormTheMain mainFormRef;
        /// <summary>
        /// Read only by OnClose. Cancel and Escape clear it and OK sets it. Because it starts true,
        /// closing the form any other way also validates and saves.
        /// </summary>
        private bool needSaveAll = true;

        #region Form initialization & destruction
        public FormProperties(FormTheMain theForm)
        {
            InitializeComponent();

            // 96 is the same design DPI that InitializeComponent sets in AutoScaleDimensions.
            CtrlsUtils.AdjustFormScale(this, 96f);

            mainFormRef = theForm;
            // On desktop PC, temporary view form without Menu (task bar is enough)
            if (ShellStuff.IsPlatformPocketPC() == false) this.Menu = null;

            // These fill methods replace or select designer-created items, so they must run after
            // InitializeComponent.
            SetCOMControlsAttributes();
            FillAppParameters();
            FillMotorbikeParameters();

            // The diagnostics tab is kept when at least one engine type or protocol list is
            // non-empty.
            if (VersionInfo.enginesSupported.Length > 0 || VersionInfo.protocolsSupported.Length > 0)
            {

                SetDiagParameters();
            }
            else
            {
                // Index 1 is tabPage2, the engine/protocol page, because it is the second page
                // added to PropsTabs in InitializeComponent; reordering the designer tabs would
                // remove the wrong page.
                PropsTabs.TabPages.RemoveAt(1);
            }
            // Reset after a possible RemoveAt so the first page is shown.
            PropsTabs.SelectedIndex = 0;
        }
        // Properly clean up all resources
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region Methods
        
        private void SetCOMControlsAttributes()
        {
            comboBox_PortIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_PortIndex.Items.Clear();
            
            // The text of item i is i itself, so SelectedIndex equals the port number. COM5 is
            // index 5, and StoreCOMData stores SelectedIndex directly as COMPortNo.
            for (int i=0; i<256; ++i)
                comboBox_PortIndex.Items.Add(i.ToString());
            
            #region Settings for the port tab
            // Falls back to the first prefix when the stored prefix matches no item.
            comboBox_PortPrefix.SelectedIndex=0;
            for (int i = 0; i < comboBox_PortPrefix.Items.Count; ++i)
            {
                string itemText = (string)comboBox_PortPrefix.Items[i];
                if (itemText == AppProperties.COMPortPrefix)
                {
                    comboBox_PortPrefix.SelectedIndex = i;
                    break;
                }
            }


            // An undefined or out-of-range stored port leaves no selection, and CheckCOMData then
            // refuses to save until one is chosen.
            if (AppProperties.COMPortNo != AppProperties.COMPORTNO_UNDEFINED &&
                AppProperties.COMPortNo < comboBox_PortIndex.Items.Count)
                comboBox_PortIndex.SelectedIndex = AppProperties.COMPortNo;
            
            comboBox_COMPerformance.DropDownStyle = ComboBoxStyle.DropDownList;
            // A stored level beyond the five designer items falls back to the middle level.
            if (AppProperties.COMPerformanceLevel < comboBox_COMPerformance.Items.Count)
            {
                comboBox_COMPerformance.SelectedIndex = AppProperties.COMPerformanceLevel;
            }
            else comboBox_COMPerformance.SelectedIndex = AppProperties.COMPERFORMANCE_MIDDLE; // default

            String strSN = AppProperties.AdapterSerialNo;
            string[] subparts = strSN.Split(new Char[] { '-' });
            // "AB12-CD34-EF56-GH78" fills the four boxes. A value with any other number of
            // dash-separated parts leaves the boxes with their designer text.
            if (subparts.Length == 4)
            {
                textBox_SN1.Text = subparts[0];
                textBox_SN2.Text = subparts[1];
                textBox_SN3.Text = subparts[2];
                textBox_SN4.Text = subparts[3];
            }
            #endregion
        }

        /// <summary>
        /// Builds both combos in the same order as the VersionInfo arrays, so a SelectedIndex maps
        /// straight back to an array entry in StoreDiagData.
        /// </summary>
        private void SetDiagParameters()
        {
            combo_EngineType.Items.Clear();

            int iSelectIndex = -1;
            if (VersionInfo.enginesSupported.Length > 0)
            {
                for (int i = 0; i < VersionInfo.enginesSupported.Length; ++i)
                {
                    // If a value occurs twice, the last match is selected.
                    if (VersionInfo.enginesSupported[i] == AppProperties.EngineType)
                    {
                        iSelectIndex = i;
                    }
                    switch (VersionInfo.enginesSupported[i])
                    {
                        case VersionInfo.EngineTypes.Gasoline:
                            combo_EngineType.Items.Add(TxtLib.engineGasoline);
                            break;

                        case VersionInfo.EngineTypes.Diesel:
                            combo_EngineType.Items.Add(TxtLib.engineDiesel);
                            break;

                        default:
                            // An unknown engine still gets an item, so the item count stays equal
                            // to the array length and indexes stay aligned.
                            combo_EngineType.Items.Add("??? (#" + i + ")");
                            break;
                    }
                }
                // Make the list visible
                reportItem_EngineType.Visible = true;
                combo_EngineType.Visible = true;

                if (iSelectIndex >= 0)
                {
                    combo_EngineType.SelectedIndex = iSelectIndex;
                }
            }

            comboBox_Protocols.Items.Clear();

            if (VersionInfo.protocolsSupported.Length > 0)
            {
                int iSelectIndex2 = -1;
                for (int i = 0; i < VersionInfo.protocolsSupported.Length; ++i)
                {
                    if (VersionInfo.protocolsSupported[i] == AppProperties.ECUProtocol)
                    {
                        iSelectIndex2 = i;
                    }
                    switch (VersionInfo.protocolsSupported[i])
                    {
                        case VersionInfo.ECUProtocols.AUTODETECT:
                            comboBox_Protocols.Items.Add(TxtLib.protocolAUTODETECT);
                            break;

                        case VersionInfo.ECUProtocols.OBD_ISO9141:
                            comboBox_Protocols.Items.Add(TxtLib.protocolOBD_ISO9141);
                            break;

                        case VersionInfo.ECUProtocols.OBD_ISO14230:
                            comboBox_Protocols.Items.Add(TxtLib.protocolOBD_ISO14230);
                            break;

                        case VersionInfo.ECUProtocols.OBD_ISO9141_ISO14230:
                            comboBox_Protocols.Items.Add(TxtLib.protocolOBD_ISO9141_ISO14230);
                            break;

                        case VersionInfo.ECUProtocols.OBD_ISO14230_ISO9141:
                            comboBox_Protocols.Items.Add(TxtLib.protocolOBD_ISO14230_ISO9141);
                            break;

                        default:
                            // The placeholder keeps protocol items aligned with protocolsSupported
                            // for the same reason.
                            comboBox_Protocols.Items.Add("??? (#" + i + ")");
                            break;
                    }
                }
                // Make the list visible

                comboBox_Protocols.Visible = true;
                labelProtocols.Visible = true;

                // Check to enable pause on init checkbox        
                checkBox_PauseOnInit.Visible = VersionInfo.allowedPauseOnInit;
                checkBox_PauseOnInit.Checked = AppProperties.EnabledPauseOnInit;

                if (iSelectIndex2 >= 0)
                {
                    comboBox_Protocols.SelectedIndex = iSelectIndex2;
                }
            }

            // Shrinks the options panel by the checkbox height so no empty gap remains when
            // pause-on-init is not offered.
            if (!VersionInfo.allowedPauseOnInit)
            {
                panelOptions.Height -= checkBox_PauseOnInit.Height;
            }

            // With no protocols, the whole options panel, including the label and checkbox, is
            // hidden.
            if (comboBox_Protocols.Items.Count == 0)
            {
                panelOptions.Hide();
            }
        }

        /// <summary>
        /// A stored task outside the combo's range leaves no selection, and StoreAppData then
        /// writes AUTOSTART_NOTHING.
        /// </summary>
        private void FillAppParameters()
        {
            // Task to start on startup
            if (AppProperties.AutoStartTask >= 0 && AppProperties.AutoStartTask < combo_Autorun.Items.Count)
            {
                combo_Autorun.SelectedIndex = AppProperties.AutoStartTask;
            }
        }

        private void FillMotorbikeParameters()
        {

            // F3 gives three decimals, so 1.5 is shown as "1.500".
            textBox_FCCalibrationValue.Text = AppProperties.FuelConsCalibrationVal.ToString("F3");
            textBox_SpeedCalibrationValue.Text = AppProperties.SpeedCalibrationValue.ToString("F3");
        }
        private bool CheckAllData()
        {
            // The && short-circuits, so only the first failing check shows its error message.
            return CheckCOMData() && CheckDiagData() && CheckAppData() && CheckMotorbikeData();
        }

        private bool CheckCOMData()
        {
            if (comboBox_PortIndex.SelectedIndex < 0)
            {
                TxtLib.ShowError(TxtLib.msgCOMPortNotSelected);
                return false;
            }

            // Trimmed and uppercased copies are validated. The boxes are rewritten only on
            // success, so a rejected entry stays as the user typed it.
            String sn1 = textBox_SN1.Text.Trim().ToUpper();
            String sn2 = textBox_SN2.Text.Trim().ToUpper();
            String sn3 = textBox_SN3.Text.Trim().ToUpper();
            String sn4 = textBox_SN4.Text.Trim().ToUpper();

            // Boxes " ab12", "cd34", "ef56", "gh78" give "AB12-CD34-EF56-GH78".
            string tempSN = sn1 + "-" + sn2 + "-" + sn3 + "-" + sn4;

            if (AppProperties.IsSerialNumberValid(tempSN) == false)
            {
                TxtLib.ShowError(TxtLib.msgCorrectInvalidSN);
                return false;
            }
            textBox_SN1.Text = sn1;
            textBox_SN2.Text = sn2;
            textBox_SN3.Text = sn3;
            textBox_SN4.Text = sn4;
            return true;
        }

        private bool CheckDiagData()
        {
            return true;
        }

        private bool CheckAppData()
        {
            return true;
        }

        /// <summary>
        /// Both values must lie in 0.1 to 10.0 inclusive, so 0.05 is rejected and 10.0 accepted.
        /// Any exception thrown while parsing is reported as non-numeric input.
        /// </summary>
        private bool CheckMotorbikeData()
        {
            try
            {
                double spdCalibVal = GetSpeedCalibrationValue();
                double fcCalibVal = GetFuelConsCalibrationValue();
                if (spdCalibVal > 10.0 || spdCalibVal < 0.1 ||
                    fcCalibVal > 10.0 || fcCalibVal < 0.1)
                {
                    TxtLib.ShowError(TxtLib.msgUnacceptableValueEntered);
                    return false;
                }
            }
            catch(Exception)
            {
                TxtLib.ShowError(TxtLib.msgThisIsNotNumeric);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called from OnClose only after CheckAllData has passed, so the parse calls in
        /// StoreMotorbikeData see already-validated text.
        /// </summary>
        private void StoreAllData()
        {
            StoreCOMData();
            StoreDiagData();
            StoreMotorbikeData();
            StoreAppData();
        }

        private void StoreCOMData()
        {
            // The old values are captured before they are overwritten, so a change can be detected
            // below.
            String strOldSN = AppProperties.AdapterSerialNo;
            String strOldPrefix = AppProperties.COMPortPrefix;
            int iOldComNo = AppProperties.COMPortNo;

            string tempSN = textBox_SN1.Text + "-" + textBox_SN2.Text +
                "-" + textBox_SN3.Text + "-" + textBox_SN4.Text;

            AppProperties.AdapterSerialNo = tempSN;

            AppProperties.COMPerformanceLevel = comboBox_COMPerformance.SelectedIndex;

            AppProperties.COMPortPrefix = comboBox_PortPrefix.SelectedItem as string;

            // OnClose reaches this only after CheckCOMData, which guarantees a port is selected.
            if (comboBox_PortIndex.SelectedIndex >= 0)
                AppProperties.COMPortNo = comboBox_PortIndex.SelectedIndex;

            // Any non-zero CompareTo result means the serial number text differs.
            bool isSNchanged = (strOldSN.CompareTo(AppProperties.AdapterSerialNo) != 0);
            bool isPortChanged = (strOldPrefix != (string) comboBox_PortPrefix.SelectedItem ||
                    iOldComNo != comboBox_PortIndex.SelectedIndex);

            bool isReconnectNeeded = (isPortChanged || isSNchanged);
            
            if (FormTheMain.isAppStarted)
            {
                // A null port means no connection is open, so there is nothing to close or warn
                // about.
                if (isReconnectNeeded && ECUDataGateway.thePort != null)
                {
                    ECUDataGateway.ClosePort();

                    TxtLib.ShowWarning(TxtLib.msgConnectiopPropsChanged);
                }
            }
            // Runs whether or not the connection settings changed, so a new performance level
            // takes effect.
            ECUDataGateway.UpdatePerformanceParams();
        }

        private void StoreDiagData()
        {

            if (combo_EngineType.SelectedIndex >= 0)
            {
                // Valid because SetDiagParameters added the items in the array's order.
                AppProperties.EngineType = VersionInfo.enginesSupported[combo_EngineType.SelectedIndex];
            }
            if (comboBox_Protocols.SelectedIndex >= 0)
            {
                AppProperties.ECUProtocol = VersionInfo.protocolsSupported[comboBox_Protocols.SelectedIndex];
            }
            if (VersionInfo.allowedPauseOnInit)
            {
                AppProperties.EnabledPauseOnInit = checkBox_PauseOnInit.Checked;
            }
        }

        private void StoreAppData()
        {
            if (combo_Autorun.SelectedIndex >= 0)
            {
                AppProperties.AutoStartTask = combo_Autorun.SelectedIndex;
            }
            else AppProperties.AutoStartTask = AppProperties.AUTOSTART_NOTHING; // default
        }
        private void StoreMotorbikeData()
        {
            AppProperties.SpeedCalibrationValue = GetSpeedCalibrationValue();
            AppProperties.FuelConsCalibrationVal = GetFuelConsCalibrationValue();
            // Saving from this dialog marks fuel consumption as calibrated, whatever value was
            // entered.
            AppProperties.FuelConsCalibrated = true;
        }

        private double GetFuelConsCalibrationValue()
        {
            return StrUtils.String2Double(textBox_FCCalibrationValue.Text.Trim());
        }

        private double GetSpeedCalibrationValue()
        {
            return StrUtils.String2Double(textBox_SpeedCalibrationValue.Text.Trim());
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// Uppercasing here raises TextChanged on the serial boxes, so DemoBox_OnTextChanged runs
        /// again.
        /// </summary>
        void OnCommandOK(Object sender, EventArgs e)
        {
            textBox_SN1.Text = textBox_SN1.Text.ToUpper();
            textBox_SN2.Text = textBox_SN2.Text.ToUpper();
            textBox_SN3.Text = textBox_SN3.Text.ToUpper();
            textBox_SN4.Text = textBox_SN4.Text.ToUpper();

            needSaveAll = true;
            Close();
        }

        void OnCommandCancel(Object sender, EventArgs e)
        {
            needSaveAll = false;
            Close();
        }

        /// <summary>
        /// Cancelling the close keeps the dialog open after a failed check. When needSaveAll is
        /// false, nothing is checked or stored.
        /// </summary>
        private void OnClose(object sender, System.ComponentModel.CancelEventArgs ev)
        {
            if (needSaveAll)
            {
                if (CheckAllData())
                {
                    StoreAllData();
                    AppProperties.Save();
                }
                else ev.Cancel = true;
            }
        }

        void OnEscapeCatched(Object sender, EventArgs e)
        {
            // Escape behaves exactly like Cancel, so nothing is saved.
            OnCommandCancel(sender, null);
        }

        /// <summary>
        /// Hooked to the calibration boxes so that Escape typed there still closes the dialog
        /// unless another handler has already handled the key.
        /// </summary>
        private void numericTextBox_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Handled==false && e.KeyCode == Keys.Escape)
            {
                OnEscapeCatched(sender, null);
            }
        }
        /// <summary>
        /// In the DEMO edition, clearing any serial box refills it with "DEMO". The resulting
        /// second TextChanged sees non-empty text and stops.
        /// </summary>
        private void DemoBox_OnTextChanged(Object sender, EventArgs ev)
        {
            if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO &&
                ((TextBox) sender).Text == "")
            {
                ((TextBox) sender).Text = "DEMO";
            }
        }
        #endregion
    }
}
