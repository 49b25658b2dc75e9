/*
 * Base for the delay auto-search states under the measure id "Meas_DelayAutoSearch". Its helpers
 * write progress text to the loopback monitor and report the search state through the
 * USBLinkTraining_Result parameter. They also read a module's slot number from the module manager
 * and send commands or queries to the System module, always with the argument 30000.
 */
using Framework;
using static Framework.Meas;
using Framework.Param;
using Framework.ModuleElements;

using TrainUSB.Model;
using TrainUSB.Controller;

namespace TrainUSB.Measure.DelayAutoSearch
{
    abstract class DelayAutoSearchStateBase : StateBase
    {
        protected DelayAutoSearchStateBase(State state)
            : base(state, "Meas_DelayAutoSearch")
        {
        }

        protected void SetProgressMessage(string message)
        {
            UpdateLoopbackMonitor("StateCylatro", "LoopbackMonitor", message);
        }

        protected uint GetSlotNumber(ParamBase.ModType modType)
        {
            ConnectKeyModule module = Models.ModuleManager.GetConnectKey(modType) as ConnectKeyModule;
            return module.SlotNo;
        }

        protected void SetResponseState(string state)
        {
            Models.GetParam("USBLinkTraining_Result", "DelayAutoSeaerchState").SetText(state);
        }

        protected void SendSystemCommand(string command)
        {
            this.Send(command, ParamBase.ModType.System, 30000);

        }

        protected string SendSystemQuery(string query)
        {
            return this.Query(query, ParamBase.ModType.System, 30000);
        }
    }
}
