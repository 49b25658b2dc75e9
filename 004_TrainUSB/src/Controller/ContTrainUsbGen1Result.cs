/*
 * Shows Gen1 link-training results by binding each result parameter of its own model to a text box
 * on the main control. Each lane gets the same five values: transmit and receive SKP counts,
 * symbol and CRD error counts, and symbol lock. The framework's binding does the rest, since the
 * class adds no behaviour beyond its constructor.
 */
using Framework;
using Framework.Param;
using TrainUSB.Model;
using TrainUSB.View;

namespace TrainUSB.Controller
{
	internal class ContTrainUsbGen1Result : ContTrainUsbBase
	{
		public ContTrainUsbGen1Result(string key)
			: base(key, new ModelTrainUsbGen1Result(key))
		{
			// Lane 0's five bindings come first, then lane 1's in the same order.
			UserControlTrainUsb userControlTrainUsb = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.TxSkpCntGen1_Lane0, userControlTrainUsb.textBoxGen1TxSkpCount_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.RxSkpCntGen1_Lane0, userControlTrainUsb.textBoxGen1RxSkpCount_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.ErrCntSymbol_Lane0, userControlTrainUsb.textBoxErrCntSymbol_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.ErrCntCRD_Lane0, userControlTrainUsb.textBoxErrCntCRD_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.SymbolLock_Lane0, userControlTrainUsb.textBoxSymbolLock_Lane0);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.TxSkpCntGen1_Lane1, userControlTrainUsb.textBoxGen1TxSkpCount_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.RxSkpCntGen1_Lane1, userControlTrainUsb.textBoxGen1RxSkpCount_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.ErrCntSymbol_Lane1, userControlTrainUsb.textBoxErrCntSymbol_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.ErrCntCRD_Lane1, userControlTrainUsb.textBoxErrCntCRD_Lane1);
			base.AssignControlToParamKey(TrainUSBParameter.Gen1Result.SymbolLock_Lane1, userControlTrainUsb.textBoxSymbolLock_Lane1);
		}
	}
}
