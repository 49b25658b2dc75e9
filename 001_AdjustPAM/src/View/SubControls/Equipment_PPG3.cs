using System.Windows.Forms;

namespace AdjustPAM.View.SubControls
{
    /// <summary>
    /// Row of the equipment group box: the PPG for converter input 3.
    /// </summary>
    public class Equipment_PPG3 : EquipmentSelectRow
    {
        public Equipment_PPG3() : base("Equipment_PPG3", "Input3") { }

        public ComboBox ComboBoxPPG3 { get { return comboBox; } }
    }
}
