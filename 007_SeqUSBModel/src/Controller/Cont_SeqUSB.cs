/*
 * Builds the USB link test settings panel from the model and sends its three buttons to model
 * calls. The constructor walks the model's parameters by index, adds one row per parameter to the
 * shared user control, and ties each new control to its key through the base class.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using SeqUSB.Model;
using SeqUSB.View;

namespace SeqUSB.Controller
{
    /// <summary>
    /// Controller of the USB link test settings: one row of the sequence control for each
    /// parameter, and the transmit, stop and error addition buttons.
    /// </summary>
    class Cont_SeqUSB : ContBase
    {
        private UserControlSeqUSB m_Control;

        /// <summary>
        /// The user control is fetched from Conts by the name "UserControlSeqUSB", so it has to be
        /// registered before this controller is built. The cast fails if a different type is stored
        /// under that name.
        /// </summary>
        public Cont_SeqUSB(string key)
            : base(key, new Model_SeqUSB(key))
        {
            m_Control = (UserControlSeqUSB)Conts.GetUserControl("UserControlSeqUSB");

            // A list for each choice, a number field for each value.
            for (int i = 0; i < m_Model.Size(); i++)
            {
                string paramKey = m_Model.GetParamKey(i);
                // ENUM parameters get a drop-down list that accepts no typed text. Every other
                // parameter type gets a number field.
                if (m_Model.GetParamType(i) == ParamBase.PType.ENUM)
                {
                    ComboBox combo = new ComboBox();
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    m_Control.AddParamRow(paramKey, combo);
                    AssignControlToParamKey(paramKey, combo);
                }
                else
                {
                    NumericUpDown num = new NumericUpDown();
                    m_Control.AddParamRow(paramKey, num);
                    AssignControlToParamKey(paramKey, num);
                }
            }

            m_Control.buttonTransmit.Click += new EventHandler(buttonTransmit_Click);
            m_Control.buttonStop.Click += new EventHandler(buttonStop_Click);
            m_Control.buttonErrorAddition.Click += new EventHandler(buttonErrorAddition_Click);
        }

        private void buttonTransmit_Click(object sender, EventArgs e)
        {
            ((Model_SeqUSB)m_Model).TransmitTestPattern();
            // After the model call, Transmit and Stop refresh the controller registered as
            // "SeqUSBConfig". Error addition refreshes nothing.
            Conts.GetCont("SeqUSBConfig").UpdateView();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            ((Model_SeqUSB)m_Model).StopTransmit();
            Conts.GetCont("SeqUSBConfig").UpdateView();
        }

        private void buttonErrorAddition_Click(object sender, EventArgs e)
        {
            ((Model_SeqUSB)m_Model).ErrorAddition();
        }
    }
}
