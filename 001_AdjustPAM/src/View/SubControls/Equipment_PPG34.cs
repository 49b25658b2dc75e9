using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// Row of the equipment group box: the PPG pair for linear inputs 3 and 4.
    /// </summary>
    public class Equipment_PPG34 : EquipmentSelectRow
    {
        public Equipment_PPG34() : base("Equipment_PPG34", "Input3&&4") { }

        public ComboBox ComboBoxPPG34 { get { return comboBox; } }
    }
}
