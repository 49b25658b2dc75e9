/*
 * Shows Gen2 link-training results by binding each result parameter of its own model to a text box
 * on the main control. Each lane gets the same nine values: transmit and receive SKP counts,
 * transmit and receive DC-balance counts, parity and sync-header error counts, block lock, and
 * transmit and receive SYNC OS counters. The class adds nothing beyond these constructor bindings.
 */
using Framework;
using Framework.Param;
using TrainUSB.Model;
using TrainUSB.View;

namespace TrainUSB.Controller
{
	internal class ContTrainUsbGen2Result : ContTrainUsbBase
	{
		public ContTrainUsbGen2Result(string key)
			: base(key, new ModelTrainUsbGen2Result(key))
		{
			// The text boxes come from the same "Main Control" user control that the configuration
			// controller uses.
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.TxSkpCntGen2_Lane0, userControlTrainUsb.textBoxGen2TxSkpCount_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.TxDcbalanceCnt_Lane0, userControlTrainUsb.textBoxTxDcbalanceCnt_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.RxSkpCntGen2_Lane0, userControlTrainUsb.textBoxGen2RxSkpCount_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.RxDcbalanceCnt_Lane0, userControlTrainUsb.textBoxRxDcbalanceCnt_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.ErrCntParity_Lane0, userControlTrainUsb.textBoxErrCntParity_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.ErrCntSyncHeader_Lane0, userControlTrainUsb.textBoxErrCntSyncHeader_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.BlockLock_Lane0, userControlTrainUsb.textBoxBlockLock_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.TxSYNCOSCounter_Lane0, userControlTrainUsb.textBoxTxSYNCOSCounter_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.RxSYNCOSCounter_Lane0, userControlTrainUsb.textBoxRxSYNCOSCounter_Lane0);
			// Lane 1 repeats lane 0's nine bindings in the same order, giving eighteen in all.
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.TxSkpCntGen2_Lane1, userControlTrainUsb.textBoxGen2TxSkpCount_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.TxDcbalanceCnt_Lane1, userControlTrainUsb.textBoxTxDcbalanceCnt_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.RxSkpCntGen2_Lane1, userControlTrainUsb.textBoxGen2RxSkpCount_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.RxDcbalanceCnt_Lane1, userControlTrainUsb.textBoxRxDcbalanceCnt_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.ErrCntParity_Lane1, userControlTrainUsb.textBoxErrCntParity_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.ErrCntSyncHeader_Lane1, userControlTrainUsb.textBoxErrCntSyncHeader_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.BlockLock_Lane1, userControlTrainUsb.textBoxBlockLock_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.TxSYNCOSCounter_Lane1, userControlTrainUsb.textBoxTxSYNCOSCounter_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen2Result.RxSYNCOSCounter_Lane1, userControlTrainUsb.textBoxRxSYNCOSCounter_Lane1);
		}
	}
}
