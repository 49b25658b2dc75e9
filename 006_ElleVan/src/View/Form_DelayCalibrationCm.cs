using System.Windows.Forms;

namespace ElleVan.View
{
    /// <summary>
    /// Delay calibration dialog: connection diagram, instructions, status and progress, and the
    /// stop button that ContMeasure and Cont_ElleVan_EquipmentSetup bind to the calibration.
    /// </summary>
    public partial class Form_DelayCalibrationCm : Form
    {
        public Form_DelayCalibrationCm()
        {
            InitializeComponent();
        }
    }
}
