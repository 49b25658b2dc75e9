/*
 * Links the PAM manual-setting dialog's amplifier combo boxes and its upper, middle and lower eye
 * threshold and clock-delay inputs to Model_PAMSet_VthDelay parameters. It also swaps threshold
 * inputs for placeholder text boxes depending on the amplifier choice. Both combo boxes call one
 * layout method that reads the text of both each time, so the result depends only on their
 * combined state, not on which one changed. After a settings file loads, the model's
 * IsConditionMatch flag decides whether the user is warned that the threshold and phase settings
 * were changed.
 */
using Framework;
using ElleVan.Model;
using ElleVan.View;
using System;
using System.Windows.Forms;

namespace ElleVan.Controller
{
    public class Cont_PAMSet_VthDelay : ContBase
    {
        private Form_SetCylatro m_FormSetCylatro;
        private Form_PAMManualSetting m_Form_PAMManualSetting;

        public Cont_PAMSet_VthDelay(string key)
        : base(key, new Model_PAMSet_VthDelay(key))
        {
            m_FormSetCylatro = (Form_SetCylatro)Conts.GetView("Form_SetCylatro");
            m_Form_PAMManualSetting = (Form_PAMManualSetting)Conts.GetView("Form_PAMManualSetting");

            // Eleven controls are assigned: the two amplifier combo boxes, six Data/XData
            // threshold inputs and three clock-delay inputs.
            AssignControlToParamKey("PAMCurrentAmplifiersCond", m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersCond);
            AssignControlToParamKey("PAMCurrentAmplifiersData", m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersData);
            AssignControlToParamKey("PAMUpperEyeThresholdData", m_Form_PAMManualSetting.numericUpDownPAMUpperEyeThresholdData);
            AssignControlToParamKey("PAMMiddleEyeThresholdData", m_Form_PAMManualSetting.numericUpDownPAMMiddleEyeThresholdData);
            AssignControlToParamKey("PAMLowerEyeThresholdData", m_Form_PAMManualSetting.numericUpDownPAMLowerEyeThresholdData);
            AssignControlToParamKey("PAMUpperEyeThresholdXData", m_Form_PAMManualSetting.numericUpDownPAMUpperEyeThresholdXData);
            AssignControlToParamKey("PAMMiddleEyeThresholdXData", m_Form_PAMManualSetting.numericUpDownPAMMiddleEyeThresholdXData);
            AssignControlToParamKey("PAMLowerEyeThresholdXData", m_Form_PAMManualSetting.numericUpDownPAMLowerEyeThresholdXData);
            AssignControlToParamKey("PAMUpperEyeClockDelaymUI", m_Form_PAMManualSetting.numericUpDownPAMUpperEyeClockDelaymUI);
            AssignControlToParamKey("PAMMiddleEyeClockDelaymUI", m_Form_PAMManualSetting.numericUpDownPAMMiddleEyeClockDelaymUI);
            AssignControlToParamKey("PAMLowerEyeClockDelaymUI", m_Form_PAMManualSetting.numericUpDownPAMLowerEyeClockDelaymUI);

            // Either combo box changing re-runs the full layout in SetCurrentAmplifiersVisible.
            m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersCond.SelectedIndexChanged += PAMCurrentAmplifiersCond_SelectedIndexChanged;
            m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersData.SelectedIndexChanged += PAMCurrentAmplifiersData_SelectedIndexChanged;
        }

        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // The warning needs three conditions in turn: a condition mismatch, measurement type
            // "1" and local operation. Any one failing skips it.
            if (!((Model_PAMSet_VthDelay)m_Model).IsConditionMatch)
            {
                // The enum parameter from the SetSQA group is compared through its string form, so
                // it must render exactly as "1".
                if (Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect").ToString() == "1")
                {
                    // Under remote operation no message box is shown. This method changes no
                    // settings in either branch.
                    if (!ScpiPackBase.IsRemote())
                    {
                        Conts.ShowMessageBox(
                              "The Threshold and Phase settings of the MX183000A do not match the controlled ED Input Conditions settings.\n\n"
                              + "The MX183000A settings are changed.\n"
                              , "caution", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                    }
                }
            }
        }

        private void PAMCurrentAmplifiersCond_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCurrentAmplifiersVisible();
        }
        private void PAMCurrentAmplifiersData_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCurrentAmplifiersVisible();
        }

        /// <summary>
        /// Rules: condition "Single-Ended" with data "Data" shows the Data inputs and XData
        /// placeholders; with "XData" it does the reverse; with any other data text it shows both
        /// input sets. Any other condition text hides the data combo box and shows both input sets.
        /// </summary>
        private void SetCurrentAmplifiersVisible()
        {
            bool DataVisible = true;
            bool XDataVisible = true;
            // Exact text comparison, so the item text must match "Single-Ended" character for
            // character.
            if (m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersCond.Text == "Single-Ended")
            {
                m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersData.Show();
                switch (m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersData.Text)
                {
                    case "Data":
                        DataVisible = true;
                        XDataVisible = false;
                        break;
                    case "XData":
                        DataVisible = false;
                        XDataVisible = true;
                        break;
                    // An unmatched data text leaves both flags true, so both threshold sets stay
                    // editable.
                    default:
                        break;
                }
            }
            else
            {
                // Hiding only changes visibility; the combo box keeps its selection, which applies
                // again if "Single-Ended" is chosen later.
                m_Form_PAMManualSetting.comboBoxPAMCurrentAmplifiersData.Hide();
            }

            // For each of the Upper, Middle and Lower rows, exactly one of the numeric input and
            // its dummy text box is shown.
            if (DataVisible)
            {
                m_Form_PAMManualSetting.numericUpDownPAMUpperEyeThresholdData.Show();
                m_Form_PAMManualSetting.numericUpDownPAMMiddleEyeThresholdData.Show();
                m_Form_PAMManualSetting.numericUpDownPAMLowerEyeThresholdData.Show();
                m_Form_PAMManualSetting.textboxDummyUpperEyeThresholdData.Hide();
                m_Form_PAMManualSetting.textboxDummyMiddleEyeThresholdData.Hide();
                m_Form_PAMManualSetting.textboxDummyLowerEyeThresholdData.Hide();
            }
            else
            {
                m_Form_PAMManualSetting.numericUpDownPAMUpperEyeThresholdData.Hide();
                m_Form_PAMManualSetting.numericUpDownPAMMiddleEyeThresholdData.Hide();
                m_Form_PAMManualSetting.numericUpDownPAMLowerEyeThresholdData.Hide();
                m_Form_PAMManualSetting.textboxDummyUpperEyeThresholdData.Show();
                m_Form_PAMManualSetting.textboxDummyMiddleEyeThresholdData.Show();
                m_Form_PAMManualSetting.textboxDummyLowerEyeThresholdData.Show();
            }

            // Same pairing for the XData column, decided independently of the Data column above.
            if (XDataVisible)
            {
                m_Form_PAMManualSetting.numericUpDownPAMUpperEyeThresholdXData.Show();
                m_Form_PAMManualSetting.numericUpDownPAMMiddleEyeThresholdXData.Show();
                m_Form_PAMManualSetting.numericUpDownPAMLowerEyeThresholdXData.Show();
                m_Form_PAMManualSetting.textboxDummyUpperEyeThresholdXData.Hide();
                m_Form_PAMManualSetting.textboxDummyMiddleEyeThresholdXData.Hide();
                m_Form_PAMManualSetting.textboxDummyLowerEyeThresholdXData.Hide();
            }
            else
            {
                m_Form_PAMManualSetting.numericUpDownPAMUpperEyeThresholdXData.Hide();
                m_Form_PAMManualSetting.numericUpDownPAMMiddleEyeThresholdXData.Hide();
                m_Form_PAMManualSetting.numericUpDownPAMLowerEyeThresholdXData.Hide();
                m_Form_PAMManualSetting.textboxDummyUpperEyeThresholdXData.Show();
                m_Form_PAMManualSetting.textboxDummyMiddleEyeThresholdXData.Show();
                m_Form_PAMManualSetting.textboxDummyLowerEyeThresholdXData.Show();
            }
        }
    }
}
