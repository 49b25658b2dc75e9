/*
 * Adapts the main window's equipment-setup and connection views to PCIe link training. It binds
 * the DUT-role combo to this controller's model and redraws the connection diagrams whenever the
 * DUT role or the selected pattern generator changes. One picture set is used when the generator
 * text contains "MU196020A" and another otherwise. Within each set, the DUT role index picks the
 * end-point or the system diagram. Connecting shows the loopback monitor and the delay-calibration
 * button; disconnecting hides them and saves the connection key settings through the model.
 */
using System;
using Framework;
using ElleVan.View;
using System.Windows.Forms;
using TrainPCIe.Model;
using TrainPCIe.Properties;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// Controller for equipment setup, backed by a Model_TrainPCIe_EquipmentSetup created with the
    /// same key.
    /// </summary>
    public class Cont_TrainPCIe_EquipmentSetup : ContBase
    {
        // ビュー
        FormMain m_FormMain;
        Form_Connection m_FormConnection;
        Form_DelayCalibrationCm m_FormDcal;

        public Cont_TrainPCIe_EquipmentSetup(string key)
            : base(key, new Model_TrainPCIe_EquipmentSetup(key))
        {
            // ビュー取得
            m_FormMain = (FormMain)Conts.GetMainView();
            // The connection and delay-calibration forms are fetched once here, and the image
            // updates write into both.
            m_FormConnection = (Form_Connection)Conts.GetView("Form_Connection");
            m_FormDcal = (Form_DelayCalibrationCm)Conts.GetView("Form_DelayCalibrationCm");

            // Event
            m_FormMain.comboBoxSQASelectPPG.TextChanged += new EventHandler(PPGComboBox_TextChanged);

            // Form
            m_FormMain.tabPageSequence.Text = "Link Training";

            // パラメータ
            AssignControlToParamKey("LinkLaneLinkLtssmUpstream", m_FormMain.comboBoxEquipmentOtherSelect);
            // The DUT-role combo and its label are shown after the binding above; the handler
            // re-picks the diagram whenever the role changes.
            m_FormMain.comboBoxEquipmentOtherSelect.Show();
            m_FormMain.labelDutSystemElement.Show();
            m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndexChanged += new EventHandler(comboboxDUT_IndexChanged);
        }

        /// <summary>
        /// 結線確認状態を更新する
        /// </summary>
        /// <param name="connect"></param>
        public override void UpdateConnect(bool connect)
        {
            // Only a disconnect saves the model's connection key settings; a connect only changes
            // what is visible.
            if (connect)
            {
                m_FormMain.textBoxLoopbackMonitor.Visible = true;
                m_FormMain.buttonDelayCalibration.Show();
            }
            else
            {
                m_FormMain.textBoxLoopbackMonitor.Visible = false;
                m_FormMain.buttonDelayCalibration.Hide();
                ((Model_TrainPCIe_EquipmentSetup)m_Model).SaveConnectKeySetting();
            }
        }

        /// <summary>
        /// This model is not saved: the DUT role loaded with the link training is the one shown,
        /// so that connect does not copy a stale role back into the training.
        /// </summary>
        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // The value is copied as text from the TrainPCIe model's parameter of the same name.
            m_Model.GetParam("LinkLaneLinkLtssmUpstream").SetText(Models.GetParam("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString());
        }

        private void comboboxDUT_IndexChanged(object sender, EventArgs e)
        {
            // Uses the same test as PPGComboBox_TextChanged, so a role change and a generator
            // change lead to the same picture for the same selections.
            if (m_FormMain.comboBoxSQASelectPPG.Text.IndexOf("MU196020A") >= 0)
            {
                //MU196020
                UpdateConnectionImage_MU196020A(true);
            }
            else
            {
                UpdateConnectionImage(true);
            }
        }

        /// <summary>
        /// 接続判定方法画像、ならびに説明文章の更新
        /// </summary>
        /// <param name="isUpdateInstruction">説明文章の更新を行うか</param>
        private void UpdateConnectionImage(bool isUpdateInstruction)
        {
            // 画像を読み込む
            System.Drawing.Image imgConnect;
            string strInstruct;

            // 選択された機器によって画像を変更する
            if (m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndex == 0)
            {
                // Index 0 gives the end-point diagram, and every other index gives the system
                // diagram with the SRIS instruction text.
                imgConnect = Resources.Connection_Diagram_PCIe_MP1900A_EndPoint;
                strInstruct = Resources.Connection_InstructionText_PCIe_MP1900A_EndPoint;
            }
            else
            {
                imgConnect = Resources.Connection_Diagram_PCIe_MP1900A_System;
                strInstruct = Resources.Connection_InstructionText_PCIe_MP1900A_System_SRIS;
            }

            // メインビューの画像は、説明文章の更新有無に関わらず変更する
            m_FormMain.pictureBoxConnection.Image = imgConnect;
            // Invalidate makes the main picture box repaint with the new image.
            m_FormMain.pictureBoxConnection.Invalidate();

            // 説明文章の更新が可能であれば、説明文章の更新を行う
            if (isUpdateInstruction)
            {
                // サブビューに変更内容を反映する
                m_FormConnection.pictureBoxConnect.Image = imgConnect;
                m_FormConnection.richTextBox_Instruction.Text = strInstruct;
                // Here the delay-calibration form always gets the plain MP1900A loopback diagram,
                // whatever DUT role is selected.
                m_FormDcal.pictureBoxConnect.Image = Resources.Connection_Diagram_Loopback_MP1900A;
            }
        }

        /// <summary>
        /// MU196020A 接続判定方法画像、ならびに説明文章の更新
        /// </summary>
        /// <param name="isUpdateInstruction">説明文章の更新を行うか</param>
        private void UpdateConnectionImage_MU196020A(bool isUpdateInstruction)
        {
            // 画像を読み込む
            System.Drawing.Image imgConnect;
            string strInstruct;

            // 選択された機器によって画像を変更する
            if (m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndex == 0)
            {
                // Uses the same index choice as UpdateConnectionImage, but with the PAM4 PPG
                // diagrams; the instruction texts are the same.
                imgConnect = Resources.Connection_Diagram_PCIe_PAM4PPG_MP1900A_EndPoint;
                strInstruct = Resources.Connection_InstructionText_PCIe_MP1900A_EndPoint;
            }
            else
            {
                imgConnect = Resources.Connection_Diagram_PCIe_PAM4PPG_MP1900A_System;
                strInstruct = Resources.Connection_InstructionText_PCIe_MP1900A_System_SRIS;
            }

            // メインビューの画像は、説明文章の更新有無に関わらず変更する
            m_FormMain.pictureBoxConnection.Image = imgConnect;
            m_FormMain.pictureBoxConnection.Invalidate();

            // 説明文章の更新が可能であれば、説明文章の更新を行う
            if (isUpdateInstruction)
            {
                // サブビューに変更内容を反映する
                m_FormConnection.pictureBoxConnect.Image = imgConnect;
                m_FormConnection.richTextBox_Instruction.Text = strInstruct;
                // This variant gives the delay-calibration form the PAM4 PPG loopback diagram
                // instead.
                m_FormDcal.pictureBoxConnect.Image = Resources.Connection_Diagram_Loopback_MP1900A_PAM4PPG;
            }
        }

        /// <summary>
        /// PPG機器変更イベント
        /// </summary>
        private void PPGComboBox_TextChanged(object sender, EventArgs e)
        {
            // Example: generator text containing "MU196020A" gives the PAM4 PPG images, and text
            // without it keeps the plain MP1900A ones. Both handlers pass true, so the connection
            // and calibration forms are updated along with the main view.
            if (m_FormMain.comboBoxSQASelectPPG.Text.IndexOf("MU196020A") >= 0)
            {
                //MU196020
                UpdateConnectionImage_MU196020A(true);
            }
            else
            {
                UpdateConnectionImage(true);
            }
        }

    }
}
