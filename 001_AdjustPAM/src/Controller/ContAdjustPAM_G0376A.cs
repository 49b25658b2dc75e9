/*
 * Binds the G0376A controls on the AdjustPAM user control to this controller's model parameters.
 * These cover CTLE and DFF settings, reference voltages, modes, the pair PPG and the values on the
 * direct-control command panel. At load a parameter decides whether the checkbox that shows the
 * command panel is visible, and that checkbox then toggles the panel. Serial-number updates can
 * arrive from any thread and are marshalled to the main view's thread before they are written
 * through the "G0376ASN" binding. After a remote setting load, CTLEGainNeg is re-enabled unless no
 * G0376A is selected in equipment setup.
 */
using System;
using System.Windows.Forms;
using ElleVan;
using Framework;
using Framework.Param;
using AdjustPAM.Model;
using AdjustPAM.View;

using ElleVan.View;
using AdjustPAM.View.SubControls;
using ElleVan.Controller;
namespace AdjustPAM.Controller
{
    class ContAdjustPAM_G0376A : ContBase
    {
        private UserControlAdjustPAM m_UserCtrlPAM;

        #region デフォルトコンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ContAdjustPAM_G0376A(string key)
            : base(key, new ModelAdjustPAM_G0376A(key))
        {
            //*******************************************
            // 他Controllerを保持する場合には，ここでインスタンスを得る
            //*******************************************

            m_UserCtrlPAM =(UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM");

            //**********
            // データのバインド
            //**********
            // Control　VariableNameの順序で記載

            this.AssignControlToParamKey("CTLETracking", m_UserCtrlPAM.checkBoxCtleGainTracking);
            //追加項目
            this.AssignControlToParamKey("CTLEGain", m_UserCtrlPAM.numericUpDownClteGain);
            this.AssignControlToParamKey("CTLEGainNeg", m_UserCtrlPAM.numericUpDownClteGainNeg);
            this.AssignControlToParamKey("CTLEAutoSearch", m_UserCtrlPAM.checkBox_CTLE_AutoSearch);
            this.AssignControlToParamKey("DFFAutoSearch", m_UserCtrlPAM.checkBoxDFFAutoSearch);
            //追加終わり
            this.AssignControlToParamKey("VrefTracking", m_UserCtrlPAM.checkBoxVrefTracking);
            // The reference voltages are bound to the numeric controls on the g0376AControl
            // sub-control, not directly on the user control.
            this.AssignControlToParamKey("UpperRefVolt", m_UserCtrlPAM.g0376AControl.numericUpDownUpperVref);
            this.AssignControlToParamKey("MiddleRefVolt", m_UserCtrlPAM.g0376AControl.numericUpDownMiddleVref);
            this.AssignControlToParamKey("LowerRefVolt", m_UserCtrlPAM.g0376AControl.numericUpDownLowerVref);
            // UpdateSNViewPrivate writes the serial number through this key, and
            // GetG0376ASerialNumber reads it back from the parameter.
            this.AssignControlToParamKey("G0376ASN", m_UserCtrlPAM.textBoxG0376ASN);

            this.AssignControlToParamKey("Mode", m_UserCtrlPAM.comboBoxMode);
            this.AssignControlToParamKey("DFF", m_UserCtrlPAM.comboBoxDFF);
            this.AssignControlToParamKey("ShortTimeSearch", m_UserCtrlPAM.comboBoxShortTimeSearch);
            //追加
            this.AssignControlToParamKey("PairPpg", m_UserCtrlPAM.comboBoxPairPpg);
            // "G0376A direct control" パネル
            this.AssignControlToParamKey("DecorderCTLEControlVoltageData", m_UserCtrlPAM.G0376ACommandPanel.numericUpDownControlVoltageData);
            // The "Decorder" keys bind to the command panel, which stays hidden until
            // checkBoxShowG0375ControlPanel is checked; the values remain bound while it is
            // hidden.
            this.AssignControlToParamKey("DecorderCTLEControlVoltageXData", m_UserCtrlPAM.G0376ACommandPanel.numericUpDownControlVoltageXData);
            this.AssignControlToParamKey("DecorderUpperRefVolt", m_UserCtrlPAM.G0376ACommandPanel.numericUpDownReferenceVoltageUpper);
            this.AssignControlToParamKey("DecorderMiddleRefVolt", m_UserCtrlPAM.G0376ACommandPanel.numericUpDownReferenceVoltageMiddle);
            this.AssignControlToParamKey("DecorderLowerRefVolt", m_UserCtrlPAM.G0376ACommandPanel.numericUpDownReferenceVoltageLower);
            //追加終わり
            
            //**********
            // コントロールの有効・無効を制御
            //***********
            this.SetStateCtrl(m_UserCtrlPAM.comboBoxPairPpg, delegate() { return m_Model.GetParam("PairPpg").GetEnable(); });

            //***********
            // イベントハンドラの割り当て
            //***********
            m_UserCtrlPAM.Load += new EventHandler(m_UserCtrlPAM_Load);
            // Load decides whether the toggle checkbox is visible; this handler then keeps the
            // panel's visibility equal to the checkbox state.
            m_UserCtrlPAM.checkBoxShowG0375ControlPanel.CheckedChanged += new EventHandler(checkBoxShowG0375ControlPanel_CheckedChanged);

        }//public ContAdjustPAM_G0376A() : base()

        private void m_UserCtrlPAM_Load(object sender, EventArgs e)
        {
            ParamBase param = m_Model.GetParamEnum("G0376ADirectControl");
            // The checkbox is visible unless the G0376ADirectControl parameter's string form is
            // "0"; this is checked only when the user control loads.
            m_UserCtrlPAM.checkBoxShowG0375ControlPanel.Visible = (param.ToString() != "0");
        }

        void checkBoxShowG0375ControlPanel_CheckedChanged(object sender, EventArgs e)
        {
            m_UserCtrlPAM.G0376ACommandPanel.Visible = m_UserCtrlPAM.checkBoxShowG0375ControlPanel.Checked;
        }
        #endregion

        public void UpdateSNView(string txt)
        {
            // Callers may be on a worker thread; Control.Invoke runs the update on the main view's
            // thread and blocks the caller until it finishes.
            if (Conts.GetMainView().InvokeRequired)
            {
                Conts.GetMainView().Invoke(new UpdateSNViewDelegate(UpdateSNViewPrivate), txt);
            }
            else
                UpdateSNViewPrivate(txt);
        }

        private delegate void UpdateSNViewDelegate(string txt);
        private void UpdateSNViewPrivate(string txt)
        {
            UpdateView("G0376ASN", txt);
        }

        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // Acts only on remote setting loads. If equipment setup reports "None" for the G0376A
            // selection, nothing changes; otherwise CTLEGainNeg is enabled.
            if (upEvent == UPDATE_ALLPARAMS_EVENT.REMOTE_SETTING)
            {
                string select = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                if (select == "None")
                    return;
                else
                {
                    ((ParamNum)Models.GetParamNum("AdjustPAM_G0376A","CTLEGainNeg")).SetEnable(true);
                }
            }
        }


        public string GetG0376ASerialNumber()
        {
            string items = Models.GetParamEnum("AdjustPAM_G0376A", "G0376ASN").GetItemText();
            // Strips the "SN : " prefix from the parameter's item text, so "SN : A1" returns "A1";
            // text without the prefix is returned unchanged.
            return items.Replace("SN : ", "");
        }

    }//class ContAdjustPAM_G0376A : ContBase
}//namespace AdjustPAM
