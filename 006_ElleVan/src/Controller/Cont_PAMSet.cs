/*
 * Shows or hides the PAM pattern controls on the set form according to the selected measurement
 * type, and opens and closes the PAM manual-setting dialog. Both views are fetched from Conts in
 * the constructor, so they must already be registered. AfterLoadSettingFile calls the visibility
 * handler directly, so the panels match the loaded selection even when no SelectedIndexChanged
 * event fires.
 */
using Framework;
using ElleVan.Model;
using ElleVan.View;
using System;
using System.Windows.Forms;

namespace ElleVan.Controller
{
    public class Cont_PAMSet : ContBase
    {
        private Form_SetCylatro m_FormSetCylatro;
        private Form_PAMManualSetting m_Form_PAMManualSetting;

        public Cont_PAMSet(string key)
        : base(key, new Model_PAMSet(key))
        {
            m_FormSetCylatro = (Form_SetCylatro)Conts.GetView("Form_SetCylatro");
            m_Form_PAMManualSetting = (Form_PAMManualSetting)Conts.GetView("Form_PAMManualSetting");

            AssignControlToParamKey("PAMPatternSelect", m_FormSetCylatro.comboBoxPAMPatternSelect);

            m_FormSetCylatro.comboBoxCylatroMeasTypeSelect.SelectedIndexChanged += CylatroMeasTypeSelect_SelectedIndexChanged;

            m_FormSetCylatro.buttonPAMManualSettingOpen.Click += buttonPAMManualSettingOpen_Click;
            m_Form_PAMManualSetting.buttonPAMManualSettingClose.Click += buttonPAMManualSettingClose_Click;
        }

        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // The combo box is passed as sender because the handler casts sender to ComboBox. Null
            // EventArgs is harmless because e is never read.
            CylatroMeasTypeSelect_SelectedIndexChanged(m_FormSetCylatro.comboBoxCylatroMeasTypeSelect, null);
        }

        private void CylatroMeasTypeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // The combo box items are expected to be ParamEnum.ITEM values; the cast relies on
            // that.
            var MeasType = (Framework.Param.ParamEnum.ITEM)cb.SelectedItem;

            var v = MeasType == Framework.Param.ParamEnum.ITEM.PAM;
            m_FormSetCylatro.panelPAMPattern.Visible = v;
            m_FormSetCylatro.buttonPAMManualSettingOpen.Visible = v;
            // In APAM mode the pattern panel and the measurement-type panel are hidden whatever
            // the selection, while the manual-setting button keeps the visibility set just above.
            if (Models.GetCurrentScpiMode() == "APAM")
            {
                v = false;
                m_FormSetCylatro.panelPAMPattern.Visible = v;
                m_FormSetCylatro.panelMeasType.Visible = v;
            }
        }

        private void buttonPAMManualSettingOpen_Click(object sender, EventArgs e)
        {
            m_Form_PAMManualSetting.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the close button handler below calls Close on the same form.
            m_Form_PAMManualSetting.ShowDialog(m_FormSetCylatro);
        }
        private void buttonPAMManualSettingClose_Click(object sender, EventArgs e)
        {
            m_Form_PAMManualSetting.Close();
        }
    }
}
