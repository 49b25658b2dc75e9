using ElleVan.Model.Transaction;
using Framework.Param;
using static Framework.Models;

namespace TrainPCIe.Model.Transaction
{
    /// <summary>
    /// Equipment connect of the PCIe link training: ElleVan's connect, with the PPG and ED that the
    /// equipment setup requires. The link training results are read from the ED.
    /// </summary>
    class TrainPCIe_ConnectTransaction : ConnectTransaction
    {
        protected override void _RegisterCustomConnectKey()
        {
            ModuleManager.SetConnectKey(ParamBase.ModType.ANT_TRAIN_PCIE, ModuleManager.GetConnectKey(ParamBase.ModType.ED));
        }
    }
}
