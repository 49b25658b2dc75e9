using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// Row of the equipment group box: the decoder's COM port.
    /// </summary>
    public class Equipment_PAM4AdditionalModules : EquipmentSelectRow
    {
        public Equipment_PAM4AdditionalModules() : base("Equipment_PAM4AdditionalModules", "G0376A") { }

        public ComboBox ComboBoxG0376A { get { return comboBox; } }
    }
}
