using System.Drawing;
using Framework;
using TrainPCIe.Model;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// BER results on the main control ("TrainPCIeBerMeas").
    /// </summary>
    internal class Cont_TrainPCIeResultBerMeas : ContBase
    {
        private UserControlTrainPCIe m_UCtrlPCIe;

        public Cont_TrainPCIeResultBerMeas(string key)
            : base(key, new Model_TrainPCIeResultBerMeas(key))
        {
            m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");

            AssignControlToParamKey("ProgressBerMeasurement", m_UCtrlPCIe.ProgressBerMeasurement);
            AssignControlToParamKey("BerMeasurementJudge", m_UCtrlPCIe.textBoxBerMeasurementJudge);
            AssignControlToParamKey("CurrentBer", m_UCtrlPCIe.textBoxCurrentBER);
            AssignControlToParamKey("BerMeasurementBer", m_UCtrlPCIe.textBoxBerMeasurementBer);
            AssignControlToParamKey("BerMeasurementEc", m_UCtrlPCIe.textBoxBerMeasurementEc);
            AssignControlToParamKey("BerMeasurementBits", m_UCtrlPCIe.textBoxBerMeasurementBits);
            AssignControlToParamKey("BerMeasurementSyncLoss", m_UCtrlPCIe.textBoxSyncLossCount);
            AssignControlToParamKey("BerMeasurementClockLoss", m_UCtrlPCIe.textBoxClockLossCount);
            AssignControlToParamKey("BERMonitorMode", m_UCtrlPCIe.checkBoxBERMonitorMode);
        }

        /// <summary>
        /// The sync-loss lamp: red while a loss is seen.
        /// </summary>
        public void SetSyncCheckerColor(bool on)
        {
            m_UCtrlPCIe.pictureBoxSyncChecker.BackColor = on ? Color.Red : SystemColors.Control;
        }

        /// <summary>
        /// The clock-loss lamp: red while a loss is seen.
        /// </summary>
        public void SetClockLossCheckerColor(bool on)
        {
            m_UCtrlPCIe.pictureBoxClockLossChecker.BackColor = on ? Color.Red : SystemColors.Control;
        }

        /// <summary>
        /// Tells the user that the ED could not be reached during the BER measurement.
        /// </summary>
        public void ConnectionFailException()
        {
            Conts.ShowMessage("BER measurement stopped: the error detector did not answer.");
        }
    }
}
