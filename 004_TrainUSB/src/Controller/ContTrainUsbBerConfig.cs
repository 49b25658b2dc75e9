/*
 * Controls the BER settings panel on the shared "Main Control" view. The constructor pairs
 * parameter keys with controls and registers state conditions that depend on the BER measurement
 * state and on the Usb31Specification setting. It also hooks up the generation selector and the
 * two error-insertion buttons. A click sends a single-error command through the BerResult model,
 * and SetAddErrorButtonState lets any thread switch those buttons. After a settings file loads,
 * the Lane1 checkbox is checked again against the loaded specification.
 */
using System.Windows.Forms;
using System;
 
using Framework;
using TrainUSB.Model;
using TrainUSB.View;
 
 
namespace TrainUSB.Controller
{
    //================================================================================
    /// <summary>
    /// BER設定画面のコントローラ
    /// </summary>
    internal class ContTrainUsbBerConfig : ContTrainUsbBase
    {
        //------------------------------------------------------------------
        public ContTrainUsbBerConfig(string key)
            : base(key, new ModelTrainUsbBerConfig(key))
        {
            UserControlTrainUsb UserControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;

            // 共通コントロール
            AssignControlToParamKey("Lane1BerEnabled", UserControl.checkBoxLane1BerEnabled);
            AssignControlToParamKey("ErrorCountThreshold_Lane0", UserControl.numericUpDownBerEcThreshold);
            AssignControlToParamKey("MeasurementCycle_Lane0", UserControl.comboBoxBerCycle);
            AssignControlToParamKey("Gen1_BerMeasurementTime_Lane0", UserControl.numericUpDownBerGatingTimeGen1);
            AssignControlToParamKey("Gen2_BerMeasurementTime_Lane0", UserControl.numericUpDownBerGatingTimeGen2);
            AssignControlToParamKey("BERMonitorMode_Lane0", UserControl.checkBoxBerSwitchManualTest);

            // The Lane1 checkbox and the manual-test checkbox are left out of this list; Lane1
            // gets its own condition below.
            Control[] allControls = {
                       UserControl.numericUpDownBerEcThreshold,
                       UserControl.comboBoxBerCycle,
                       UserControl.numericUpDownBerGatingTimeGen1,
                       UserControl.numericUpDownBerGatingTimeGen2,
           };
            foreach (Control ctrl in allControls)
            {
                // Each of these controls gets the same condition, which is true whenever the BER
                // measurement state is anything other than BUSY.
                SetStateCtrl(ctrl, delegate { return Meas.GetBerMeasState() != Meas.BState.BUSY; });
            }

            //Lane1
            SetStateCtrl(UserControl.checkBoxLane1BerEnabled , delegate 
            {
                string temp = Models.GetParam("USBLinkTraining_Config","Usb31Specification").ToString();
                // Lane1 needs both conditions: the specification string must equal "2" or "3", and
                // no measurement may be BUSY. For example, "1" keeps it false even when idle.
                return (temp == "2" || temp == "3") && Meas.GetBerMeasState() != Meas.BState.BUSY;
            });


            UserControl.comboBoxUsb31Gen.SelectedIndexChanged += new EventHandler(comboBoxUsb31Gen_SelectedIndexChanged);
            UserControl.buttonBerErrorAddition_Lane0.Click += new EventHandler(buttonBerErrorAddition_Lane0_Click);
            UserControl.buttonBerErrorAddition_Lane1.Click += new EventHandler(buttonBerErrorAddition_Lane1_Click); 
            
        }

        private void comboBoxUsb31Gen_SelectedIndexChanged(object sender, EventArgs e)
        {
            var UserControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;

            int selectedIndex = UserControl.comboBoxUsb31Gen.SelectedIndex;

            // Gen1ベリファイ時はGen1ベリファイ時間を、Gen2ベリファイ時はGen2ベリファイ時間をアクティブにする
            UserControl.numericUpDownBerGatingTimeGen1.Visible = selectedIndex == 0 || selectedIndex == 2;
            // Indices 0 and 2 show only the Gen1 time, and 1 and 3 show only the Gen2 time; any
            // other index, such as -1 when nothing is selected, hides both.
            UserControl.numericUpDownBerGatingTimeGen2.Visible = selectedIndex == 1 || selectedIndex == 3;
        }

        private void buttonBerErrorAddition_Lane0_Click(object sender, EventArgs e)
        {
            AddSingleError(0);
        }


        private void buttonBerErrorAddition_Lane1_Click(object sender, EventArgs e)
        {
            AddSingleError(1);
        }
        public void SetAddErrorButtonState(bool isEnabled)
        {
            var userControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
            // When called from a non-UI thread, the method runs itself again on the control's
            // thread through Invoke and then returns, so the assignments below run only on the UI
            // thread.
            if (userControl.InvokeRequired)
            {
                userControl.Invoke(new Action<bool>(SetAddErrorButtonState), isEnabled);
                return;
            }

            userControl.buttonBerErrorAddition_Lane0.Enabled = isEnabled;
            // The Lane1 button is changed only in x2 mode; otherwise it keeps whatever state it
            // already had.
            if (((ModelTrainUsbBerConfig)m_Model).isX2Mode())
            {
                userControl.buttonBerErrorAddition_Lane1.Enabled = isEnabled;
            }
        }

        // 任意タイミングでエラーを1bit挿入
        public bool AddSingleError(int lane)
        {
            // Any lane other than 0 selects the Lane1 command; for example, lane 2 also sends
            // ErrorAddition_Lane1.
            string commandName = lane == 0 ? "ErrorAddition_Lane0" : "ErrorAddition_Lane1";
            Models.GetModel("USBLinkTraining_BerResult").SendScpiCommand(commandName, 30000u);

            // Returns true whatever the send did.
            return true;
        }

        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // Base handling runs first. The Lane1 checkbox is then set from the loaded
            // specification alone, without the BUSY check used in its state condition.
            base.AfterLoadSettingFile(upEvent);
            UserControlTrainUsb MainUserControl = (Conts.GetUserControl("Main Control") as UserControlTrainUsb);

            string temp = Models.GetParam("USBLinkTraining_Config", "Usb31Specification").ToString();
            MainUserControl.checkBoxLane1BerEnabled.Enabled = (temp == "2" || temp == "3");
        }
    }
}
