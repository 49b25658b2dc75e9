using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// Row of the equipment group box: the PPG pair for linear inputs 7 and 8.
    /// </summary>
    public class Equipment_PPG78 : EquipmentSelectRow
    {
        public Equipment_PPG78() : base("Equipment_PPG78", "Input7&&8") { }

        public ComboBox ComboBoxPPG78 { get { return comboBox; } }
    }
}
