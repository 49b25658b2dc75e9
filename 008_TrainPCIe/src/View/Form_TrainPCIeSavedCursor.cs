/*
 * Collects the designer-created check boxes and value labels of the Saved Cursor window into
 * arrays indexed by preset, so other code can fill or read the PCIe 3.0, 4.0 and 5.0 grids by
 * number rather than by field name. Each generation gets an 11-entry check box array for P0 to P10
 * and an 11 by 3 label table of cursor values. The arrays hold the same control objects that are
 * on the form, so writing through them changes what the window shows.
 */
using System.Windows.Forms;

namespace TrainPCIe.View
{
    public partial class Form_TrainPCIeSavedCursor : Form
    {
        /// <summary>
        /// Indexed by preset number 0 to 10. The designer declares these check boxes as P0, P2, P1,
        /// but here they are placed in numeric order. They are created disabled, so they can only
        /// show a state and cannot be clicked.
        /// </summary>
        public CheckBox[] m_SavedCursorDoneCheckBoxListGen3;
        public CheckBox[] m_SavedCursorDoneCheckBoxListGen4;
        public CheckBox[] m_SavedCursorDoneCheckBoxListGen5;

        /// <summary>
        /// Indexed as [preset][column]: column 0 is C-1, 1 is C0 and 2 is C+1, the same
        /// left-to-right order as on screen. For example, m_SavedCursorLabelListGen3[4][1] is
        /// labelCursorG3C0P4, which starts with the text "24".
        /// </summary>
        public Label[][] m_SavedCursorLabelListGen3;
        public Label[][] m_SavedCursorLabelListGen4;
        public Label[][] m_SavedCursorLabelListGen5;

        public Form_TrainPCIeSavedCursor()
        {
            // This call must come first: until it runs, every control field is null, and the
            // arrays below would hold nulls.
            InitializeComponent();

            m_SavedCursorDoneCheckBoxListGen3 = new CheckBox[] { checkBoxG3P0, checkBoxG3P1, checkBoxG3P2, checkBoxG3P3, checkBoxG3P4, checkBoxG3P5, checkBoxG3P6, checkBoxG3P7, checkBoxG3P8, checkBoxG3P9, checkBoxG3P10, };
            m_SavedCursorDoneCheckBoxListGen4 = new CheckBox[] { checkBoxG4P0, checkBoxG4P1, checkBoxG4P2, checkBoxG4P3, checkBoxG4P4, checkBoxG4P5, checkBoxG4P6, checkBoxG4P7, checkBoxG4P8, checkBoxG4P9, checkBoxG4P10, };
            m_SavedCursorDoneCheckBoxListGen5 = new CheckBox[] { checkBoxG5P0, checkBoxG5P1, checkBoxG5P2, checkBoxG5P3, checkBoxG5P4, checkBoxG5P5, checkBoxG5P6, checkBoxG5P7, checkBoxG5P8, checkBoxG5P9, checkBoxG5P10, };

            m_SavedCursorLabelListGen3 = new Label[][] {
                new Label[] { labelCursorG3Cm1P0, labelCursorG3C0P0, labelCursorG3Cp1P0 },
                new Label[] { labelCursorG3Cm1P1, labelCursorG3C0P1, labelCursorG3Cp1P1 },
                new Label[] { labelCursorG3Cm1P2, labelCursorG3C0P2, labelCursorG3Cp1P2 },
                new Label[] { labelCursorG3Cm1P3, labelCursorG3C0P3, labelCursorG3Cp1P3 },
                new Label[] { labelCursorG3Cm1P4, labelCursorG3C0P4, labelCursorG3Cp1P4 },
                new Label[] { labelCursorG3Cm1P5, labelCursorG3C0P5, labelCursorG3Cp1P5 },
                new Label[] { labelCursorG3Cm1P6, labelCursorG3C0P6, labelCursorG3Cp1P6 },
                new Label[] { labelCursorG3Cm1P7, labelCursorG3C0P7, labelCursorG3Cp1P7 },
                new Label[] { labelCursorG3Cm1P8, labelCursorG3C0P8, labelCursorG3Cp1P8 },
                new Label[] { labelCursorG3Cm1P9, labelCursorG3C0P9, labelCursorG3Cp1P9 },
                new Label[] { labelCursorG3Cm1P10,labelCursorG3C0P10,labelCursorG3Cp1P10 },
            };

            // Same [preset][C-1, C0, C+1] layout as the PCIe 3.0 table, built from the PCIe 4.0
            // column of labels.
            m_SavedCursorLabelListGen4 = new Label[][] {
                new Label[] { labelCursorG4Cm1P0, labelCursorG4C0P0, labelCursorG4Cp1P0 },
                new Label[] { labelCursorG4Cm1P1, labelCursorG4C0P1, labelCursorG4Cp1P1 },
                new Label[] { labelCursorG4Cm1P2, labelCursorG4C0P2, labelCursorG4Cp1P2 },
                new Label[] { labelCursorG4Cm1P3, labelCursorG4C0P3, labelCursorG4Cp1P3 },
                new Label[] { labelCursorG4Cm1P4, labelCursorG4C0P4, labelCursorG4Cp1P4 },
                new Label[] { labelCursorG4Cm1P5, labelCursorG4C0P5, labelCursorG4Cp1P5 },
                new Label[] { labelCursorG4Cm1P6, labelCursorG4C0P6, labelCursorG4Cp1P6 },
                new Label[] { labelCursorG4Cm1P7, labelCursorG4C0P7, labelCursorG4Cp1P7 },
                new Label[] { labelCursorG4Cm1P8, labelCursorG4C0P8, labelCursorG4Cp1P8 },
                new Label[] { labelCursorG4Cm1P9, labelCursorG4C0P9, labelCursorG4Cp1P9 },
                new Label[] { labelCursorG4Cm1P10,labelCursorG4C0P10,labelCursorG4Cp1P10 },
            };

            // Same layout again for the PCIe 5.0 labels, so a single preset and column index pair
            // works for all three generations.
            m_SavedCursorLabelListGen5 = new Label[][] {
                new Label[] { labelCursorG5Cm1P0, labelCursorG5C0P0, labelCursorG5Cp1P0 },
                new Label[] { labelCursorG5Cm1P1, labelCursorG5C0P1, labelCursorG5Cp1P1 },
                new Label[] { labelCursorG5Cm1P2, labelCursorG5C0P2, labelCursorG5Cp1P2 },
                new Label[] { labelCursorG5Cm1P3, labelCursorG5C0P3, labelCursorG5Cp1P3 },
                new Label[] { labelCursorG5Cm1P4, labelCursorG5C0P4, labelCursorG5Cp1P4 },
                new Label[] { labelCursorG5Cm1P5, labelCursorG5C0P5, labelCursorG5Cp1P5 },
                new Label[] { labelCursorG5Cm1P6, labelCursorG5C0P6, labelCursorG5Cp1P6 },
                new Label[] { labelCursorG5Cm1P7, labelCursorG5C0P7, labelCursorG5Cp1P7 },
                new Label[] { labelCursorG5Cm1P8, labelCursorG5C0P8, labelCursorG5Cp1P8 },
                new Label[] { labelCursorG5Cm1P9, labelCursorG5C0P9, labelCursorG5Cp1P9 },
                new Label[] { labelCursorG5Cm1P10,labelCursorG5C0P10,labelCursorG5Cp1P10 },
            };
        }
    }
}
