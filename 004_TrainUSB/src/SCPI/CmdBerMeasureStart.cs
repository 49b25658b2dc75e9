/*
 * Specializes CmdMultiLaneMeasStart for a BER measurement. Multi-lane measurement counts as
 * enabled when the "USBLinkTraining_Config" model reports X2 mode, and selecting a lane always
 * returns success without doing anything.
 */
using Framework;
using Framework.Command;
using TrainUSB.Model;

namespace TrainUSB.SCPI
{
    internal class CmdBerMeasureStart: CmdMultiLaneMeasStart
    {
        public CmdBerMeasureStart(string command, string measKey): base(command, measKey)
        {

        }

        protected override bool IsMultiLaneEnabled()
        {
            ModelTrainUsbConfig modelTrainUsbConfig = (ModelTrainUsbConfig)Models.GetModel("USBLinkTraining_Config");
            return modelTrainUsbConfig.isX2Mode();
        }

        protected override bool SetMeasureLane(int lane)
        {
            return true;
        }
    }

}
