using ElleVan.Model.Transaction;
using Framework.Param;
using static Framework.Models;

namespace TrainPCIe.Model.Transaction
{
    /// <summary>
    /// Equipment connect of the PCIe link training: ElleVan's connect, with the PPG and ED that the
    /// equipment setup requires. The link training results, its timeouts (DPM) and saved cursors
    /// (CUR) are the ED's.
    /// </summary>
    class TrainPCIe_ConnectTransaction : ConnectTransaction
    {
        protected override void _RegisterCustomConnectKey()
        {
            foreach (ParamBase.ModType type in new[] { ParamBase.ModType.ANT_TRAIN_PCIE, ParamBase.ModType.DPM, ParamBase.ModType.CUR })
            {
                ModuleManager.SetConnectKey(type, ModuleManager.GetConnectKey(ParamBase.ModType.ED));
            }
        }
    }
}
