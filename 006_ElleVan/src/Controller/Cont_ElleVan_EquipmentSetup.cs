/*
 * Controller for equipment setup. Its constructor binds a new Model_ElleVan_EquipmentSetup to the
 * key, registers the delay calibration measurement on the main form's calibration button with the
 * stop button on the calibration form, and shows the connection pictures while hiding a set of
 * optional controls. Static members return connection diagram bitmaps, instruction texts and
 * highlight rectangles from the project resources, and DrawRectangle outlines one of those
 * rectangles on a picture box image. The Unvisable methods hide a module selector and its label,
 * and the static ExternalAssignControlToParamKey forwards a binding request to the Measure
 * controller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Framework;
using Framework.Param;
using ElleVan.Model;
using ElleVan.View;

using static ElleVan.CYLATROPlugIn;

namespace ElleVan.Controller
{
    ///<summary>
    ///  CYLATROPlugInの動作を設定するModelに対応するController
    ///</summary>
    public class Cont_ElleVan_EquipmentSetup : ContBase
    {
        public Cont_ElleVan_EquipmentSetup(string key) : base(key, new Model_ElleVan_EquipmentSetup(key))
        {
            m_FormMain = (FormMain)Conts.GetMainView();
            m_FormConnection = (Form_Connection)Conts.GetView("Form_Connection");
            m_DelayCalibrationForm = (Form_DelayCalibrationCm)Conts.GetView("Form_DelayCalibrationCm");

            // The last button argument is a new Button that is never added to any form, and null
            // is passed where ContMeasure passes a special-state delegate.
            AssignControlToMeasure( "Meas_DelayCalibrationCm", 
                                    m_FormMain.buttonDelayCalibration, "Calibration...", m_DelayCalibrationForm.buttonStopCalibration, "Stop Calibration", 
                                    new Button(), "Unlink (Dummy)", null);

            // buttonDelayCalibration and checkBoxCombination start hidden;
            // ContMeasure.showCombinationCheckBox can show the check box later.
            m_FormMain.pictureBoxConnection.Show( );
            m_FormConnection.pictureBoxConnect.Show( );
            m_FormConnection.richTextBox_Instruction.Show( );
            m_FormMain.comboBoxEquipmentOtherSelect.Hide( );
            m_FormMain.comboBoxNumberOfG0375A.Hide( );
            m_FormMain.labelDutSystemElement.Hide( );
            m_FormMain.labelNumberOfG0375A.Hide( );
            m_FormMain.textBoxLoopbackMonitor.Hide( );
            m_FormMain.buttonDelayCalibration.Hide( );
            m_FormMain.checkBoxCombination.Hide( );
        }

        /// <summary>
        /// MP1800Aの形式での接続表示画像イメージ
        /// </summary>
        public static Bitmap JTOLConnectionDiagramBitmap {
            get { return ElleVan.Properties.Resources.Connection_Diagram; }
        }

        /// <summary>
        /// MP1900Aの形式での接続表示画像イメージ（1chのみ、2ch結合の場合は異なる）
        /// </summary>
        public static Bitmap JTOLConnectionDiagram2ChCombinationBitmap {
            get { return ElleVan.Properties.Resources.Connection_Diagram_2chCombi; }
        }

        /// <summary>
        /// ノイズを挿入する場合の画像
        /// </summary>
        public static Bitmap JTOLConnectionDiagramWithNoiseBitmap {
            get { return ElleVan.Properties.Resources.Connection_Diagram_withNoise; }
        }

        /// <summary>
        /// Rectangles in image pixel coordinates (x, y, width, height) for DrawRectangle; for
        /// example, the jitter one spans x 10 to 705 and y 160 to 265.
        /// </summary>
        public static readonly Rectangle JTOLConnectionRect_Jitter = new Rectangle(10, 160, 695, 105);
        public static readonly Rectangle JTOLConnectionRect_PPG = new Rectangle(10, 300, 698, 55);
        public static readonly Rectangle JTOLConnectionRect_ED = new Rectangle(6, 605, 699, 55);

        public static Bitmap PAM4ConnectionDiagramBitmap {
            get { return ElleVan.Properties.Resources.Connection_Diagram_PAM4_Con_Dec; }
        }

        public static Bitmap PAM4Con4ConnectionDiagramBitmap {
            get { return ElleVan.Properties.Resources.Connection_Diagram_PAM4_Con_4_Dec; }
        }

        /// <summary>
        /// コンバインがある場合の接続Diag.
        /// </summary>
        public static Bitmap PAM4WithCombinerConnectionDiagramBitmap {
            get { return ElleVan.Properties.Resources.Connection_Diagram_PAM4_Combiner; }
        }

        /// <summary>
        /// PAM 混合　ジッタ測定用(コンバインがない場合)接続図の文字列
        /// </summary>
        public static string JTOLConnectionInstructionText {
            get { return ElleVan.Properties.Resources.Connection_InstructionText_JTOL; }
        }

        /// <summary>
        /// PAM 混合　ジッタ測定用(コンバインがない場合)接続図の文字列(ノイズの場合)
        /// </summary>
        public static string JTOLwithNoiseConnectionInstructionText {
            get { return ElleVan.Properties.Resources.Connection_InstructionText_JTOLwithNoise; }
        }

        public static string PAM4ConnectionInstructionText {
            get { return ElleVan.Properties.Resources.Connection_InstructionText_PAM4; }
        }

        /// <summary>
        /// PAM 混合　ジッタ測定用(コンバインを使った場合)接続図の文字列
        /// </summary>
        public static string PAM4withCombinerConnectionInstructionText {
            get { return ElleVan.Properties.Resources.Connection_InstructionText_PAM4withCombiner; }
        }

        /// <summary>
        /// Each of these hides both the selector combo and its label, so no orphan label remains.
        /// </summary>
        internal void UnvisableJitterModule()
        {
            m_FormMain.comboBoxSQASelectJitter.Hide();
            m_FormMain.labelSQASelectJitter.Hide();
        }
        internal void UnvisablePPGModule()
        {
            m_FormMain.comboBoxSQASelectPPG.Hide();
            m_FormMain.labelSQASelectPPG.Hide();
        }
        internal void UnvisableEDModule()
        {
            m_FormMain.comboBoxSQASelectED.Hide();
            m_FormMain.labelSQASelectED.Hide();
        }
        internal void UnvisableEmphasisModule()
        {
            m_FormMain.comboBoxSQASelectEmphasis.Hide();
            m_FormMain.labelSQASelectEmphasis.Hide();
        }

        /// <summary>
        /// Only "Measure" is accepted. The cast expects the controller registered under that key to
        /// be a ContMeasure, which then checks the control type and throws for unsupported ones.
        /// </summary>
        public static void ExternalAssignControlToParamKey(string modelkey, string paramkey, Control control)
        {
            switch (modelkey) {
              case "Measure":
                ContMeasure cont = (ContMeasure)Conts.GetCont("Measure");
                cont.ExternalAssignControlToParamKey(paramkey, control);
                break;
              default:
                throw (new System.NotSupportedException(modelkey + " is Not NotSupported. from ExternalAssignControlToParamKey"));
            }
        }
        /// <summary>
        /// Draws directly on the picture box's current Image, so the outline stays in that bitmap.
        /// Graphics.FromImage throws for a null image or an indexed pixel format. The pen and
        /// graphics are disposed before Invalidate asks the box to repaint.
        /// </summary>
        public static void DrawRectangle(PictureBox pbox, Rectangle rect)
        {
            Graphics g = Graphics.FromImage(pbox.Image);
            Pen pen = new Pen(Color.BlueViolet, 3.0f);
            g.DrawRectangle(pen, rect);
            pen.Dispose();
            g.Dispose();
            pbox.Invalidate();
        }

# region "protected & private"
        private FormMain m_FormMain ;
        private Form_Connection m_FormConnection;
        private Form_DelayCalibrationCm m_DelayCalibrationForm;
# endregion
    }
}
