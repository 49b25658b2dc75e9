/*
 * Adapts the shared main, connection and Cylatro forms for DUT error counter measurement. It
 * renames two tab pages, hides the CDR and bit rate fields and the Cylatro search and gating
 * controls, and shows a notice. It also adds a noise generator check box panel under the ED combo
 * box and binds it to the "UseNoiseGenerator" param. The connection diagram and instruction text
 * switch between a plain set and a "withNoise" set of resources, depending on that check box, each
 * time it changes or one of the three instrument combo boxes loses focus. While a device is
 * connected, the noise generator param is disabled.
 */
using DRADARA.View.SubControls;
using Framework;
using ElleVan.View;
using System;
using System.Windows.Forms;

namespace DRADARA.Controller
{

    /// <summary>
    /// Everything is set up in the constructor. After that, the class only reacts to control events
    /// and to connection changes reported through UpdateConnect.
    /// </summary>
    class Cont_DRADARA_EquipmentSetup : ContBase
    {
        /// <summary>
        /// The main form, the connection form and the Cylatro form are fetched once in the
        /// constructor and changed in place.
        /// </summary>
        private FormMain m_FormMain;
        private Form_Connection m_FormConnection;
        #region "GUIのメソッド"

        private Form_SetCylatro m_FormSetCylatro;
        /// <summary>
        /// Created in the constructor. Later code finds this panel again by its Name in
        /// groupBoxEquipment.Controls.
        /// </summary>
        Equipment_UseNoiseGenerator panelUseNoiseGenerator;
        #endregion
        #region "初期化処理"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key"></param>
        public Cont_DRADARA_EquipmentSetup(string key) : base(key, new Model.Model_DRADARA_EquipmentSetup(key))
        {
            // The main view and the two named views must already be registered, since the casts
            // fail on a missing or different view.
            m_FormMain= (FormMain)Conts.GetMainView();
            m_FormConnection= (Form_Connection)Conts.GetView("Form_Connection");
            m_FormSetCylatro= (Form_SetCylatro)Conts.GetView("Form_SetCylatro");

            //コントロールのイベント設定
            m_FormMain.comboBoxSQASelectJitter.Enter += JitterComboBox_Enter;
            // Leaving any of the three instrument combo boxes, or toggling the combination box,
            // redraws the connection guide.
            m_FormMain.comboBoxSQASelectJitter.Leave += combinationCheckboxChanged;
            m_FormMain.comboBoxSQASelectPPG.Enter += PPGComboBox_Enter;
            m_FormMain.comboBoxSQASelectPPG.Leave += combinationCheckboxChanged;
            m_FormMain.comboBoxSQASelectED.Enter += EDComboBox_Enter;
            m_FormMain.comboBoxSQASelectED.Leave += combinationCheckboxChanged;
            m_FormMain.checkBoxCombination.CheckedChanged += combinationCheckboxChanged;
            //スペアナパネル（connection）の表示と内容変更
            m_FormMain.pictureBoxConnection.Image = Properties.Resources.Connection_Diagram_DUTErroCounterImport;
            m_FormConnection.pictureBoxConnect.Image = Properties.Resources.Connection_Diagram_DUTErroCounterImport;
            m_FormConnection.richTextBox_Instruction.Text = Properties.Resources.Connection_InstructionText_DUTErroCounterImport;

            //タブ名称、コントロール表示の変更
            m_FormMain.tabPageSequence.Text = "DUT Control";
            m_FormMain.tabPageUserControl.Text = "Measurement";
            m_FormMain.labelCDR.Hide();
            m_FormMain.comboBoxCDR.Hide();
            m_FormMain.textBoxBitrate.Hide();
            m_FormMain.labelBitRate.Hide();
            m_FormMain.labelBitRateUnit.Hide();
            m_FormSetCylatro.groupBoxSearchType.Hide();
            m_FormSetCylatro.numericUpDownCylatroGaitingTimer.Hide();
            m_FormSetCylatro.lableGatingTimer.Hide();
            m_FormMain.labelNoitceModule.Show();
            m_FormMain.labelNoitceModule.Text ="Notice: To perform JTOL measurement, press button to connect. It is not necessary when measuring in Measurement tab.";

            m_FormMain.checkBoxCombination.Show();
            //ノイズジェネレータ有無の表示
            panelUseNoiseGenerator = new Equipment_UseNoiseGenerator();
            // SetConnectionGuidePicture looks the panel up by this Name, so the two strings must
            // stay the same.
            panelUseNoiseGenerator.Name= "UseNoiseGenerator";
            panelUseNoiseGenerator.Left=18;
            // Places the panel 12 pixels below the ED combo box. For example, a Bottom of 100
            // gives a Top of 112.
            panelUseNoiseGenerator.Top = m_FormMain.comboBoxSQASelectED.Bottom + 12;
            m_FormMain.groupBoxEquipment.Controls.Add(panelUseNoiseGenerator);

            panelUseNoiseGenerator.CheckBoxUseNoiseGenerator.CheckedChanged += useNoiseCheckboxChanged;


            //ControlのInit，読み込みの紐づけ
            base.AssignControlToParamKey("UseNoiseGenerator", panelUseNoiseGenerator.CheckBoxUseNoiseGenerator);

            m_FormMain.labelNoitceModule.Show();
        }

        #endregion
        #region "双方向測定対応後"

        /// <summary>
        /// デバイスの接続状態が変化したら（切り替わったら）呼ばれるコールバック
        /// </summary>
        /// <param name="connect"></param>
        public override void UpdateConnect(bool connect)
        {
            Control controls = m_FormMain.groupBoxEquipment.Controls["UseNoiseGenerator"];
            // Connecting disables the noise generator param and disconnecting enables it again, so
            // the choice can only change while no device is connected.
            if (connect)
            {
                ((Framework.Param.ParamBase)Models.GetParamEnum("DRADARA_EquipmentSetup", "UseNoiseGenerator")).SetEnable(false);
            }
            else
            {
                ((Framework.Param.ParamBase)Models.GetParamEnum("DRADARA_EquipmentSetup", "UseNoiseGenerator")).SetEnable(true);
            }
        }
        #endregion
        #region "GUIイベント"
        /// <summary>
        /// Jitter入力追加コンボボックスにフォーカスが戻った時の動作
        /// </summary>
        private void JitterComboBox_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
		/// PPG入力追加コンボボックスにフォーカスが戻った時の動作
		/// </summary>
		private void PPGComboBox_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ED入力追加コンボボックスにフォーカスが戻った時の動作
        /// </summary>
        private void EDComboBox_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// combination check box が変更された際の接続図切り替え
        /// </summary>
        private void combinationCheckboxChanged(object sender, EventArgs e)
        {
            this.SetConnectionGuidePicture();

        }
        ///<summary>
        ///Use noise generator check box が変更された際の接続図切り替え
        /// </summary>
        private void useNoiseCheckboxChanged(object sender, EventArgs e)
        {
            this.SetConnectionGuidePicture();

        }

        /// <summary>
        /// Finds the noise panel by Name and returns without changes if it is missing or of another
        /// type. A checked box selects the withNoise diagram and instructions, and an unchecked box
        /// selects the plain ones. Both the main form and the connection form are updated together.
        /// </summary>
        private void SetConnectionGuidePicture()
        {
            Equipment_UseNoiseGenerator userNoise = m_FormMain.groupBoxEquipment.Controls["UseNoiseGenerator"] as Equipment_UseNoiseGenerator;
            if (userNoise == null) return;

            bool UseNoise = userNoise.CheckBoxUseNoiseGenerator.Checked;

            if (UseNoise == false)
            {//ノイズジェネレータを接続しない場合
                m_FormMain.pictureBoxConnection.Image = Properties.Resources.Connection_Diagram_DUTErroCounterImport;
                m_FormConnection.pictureBoxConnect.Image = Properties.Resources.Connection_Diagram_DUTErroCounterImport;
                m_FormConnection.richTextBox_Instruction.Text = Properties.Resources.Connection_InstructionText_DUTErroCounterImport;
            }
            else
            {//ノイズジェネレータを接続する場合
                m_FormMain.pictureBoxConnection.Image = Properties.Resources.Connection_Diagram_DUTErroCounterImport_withNoise;
                m_FormConnection.pictureBoxConnect.Image = Properties.Resources.Connection_Diagram_DUTErroCounterImport_withNoise;
                m_FormConnection.richTextBox_Instruction.Text = Properties.Resources.Connection_InstructionText_DUTErroCounterImport_withNoise;
            }
        }
        #endregion
    }
}
