/*
 * Creates the Gen3/4 SKP link-result model under the given key and pairs its block lock, SKP, DC
 * balance, parity, sync header and EIEOS counter parameters with text boxes on the shared
 * UserControlTrainPCIe. The control is looked up by name from Conts, and each pairing goes through
 * AssignControlToParamKey with the parameter key first.
 */
using Framework;
using ElleVan.View;
using TrainPCIe.Model;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    class Cont_TrainPCIeResultLinkSkpGen3_4 : ContBase
    {
        private FormMain m_FormMain;
        private TrainPCIe.View.UserControlTrainPCIe m_UCtrlPCIe;
        TrainPCIe.View.Form_TrainPCIeOption m_FormOption;

        public Cont_TrainPCIeResultLinkSkpGen3_4(string key) : base(key, new Model_TrainPCIeResultLinkSkpGen3_4(key))
        {
            m_FormMain = (FormMain)Conts.GetMainView();
            m_UCtrlPCIe = (UserControlTrainPCIe)Conts.GetUserControl("UserControlTrainPCIe");
            m_FormOption = (Form_TrainPCIeOption)Conts.GetView("Form_TrainPCIeOption");

            // ---- for @Gui
            AssignControlToParamKey("BlockLock", m_UCtrlPCIe.textBoxBlockLock);
            AssignControlToParamKey("TxSkpCntGen3_4", m_UCtrlPCIe.textBoxTxSkpCntGen3_4);
            AssignControlToParamKey("RxSkpCntGen3_4", m_UCtrlPCIe.textBoxRxSkpCntGen3_4);
            AssignControlToParamKey("TxDcbalanceCnt", m_UCtrlPCIe.textBoxTxDcbalanceCnt);
            AssignControlToParamKey("RxDcbalanceCnt", m_UCtrlPCIe.textBoxRxDcbalanceCnt);
            AssignControlToParamKey("ErrCntParity", m_UCtrlPCIe.textBoxErrCntParity);
            AssignControlToParamKey("ErrCntSyncHeader", m_UCtrlPCIe.textBoxErrCntSyncHeader);

            // These two keys are taken from the Name of TrainPCIeParameter.LinkSkpGen3_4 entries
            // instead of string literals, so they follow that definition if it changes.
            AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen3_4.RxEIEOSCounter.Name, m_UCtrlPCIe.textBoxRxEIEOSCounter);
            AssignControlToParamKey(TrainPCIeParameter.LinkSkpGen3_4.TxEIEOSCounter.Name, m_UCtrlPCIe.textBoxTxEIEOSCounter);

        }
    }
}
