using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// Row of the equipment group box: the PPG pair for linear inputs 5 and 6.
    /// </summary>
    public class Equipment_PPG56 : EquipmentSelectRow
    {
        public Equipment_PPG56() : base("Equipment_PPG56", "Input5&&6") { }

        public ComboBox ComboBoxPPG56 { get { return comboBox; } }
    }
}
