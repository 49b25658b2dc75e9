using ElleVan.Model.Transaction;
using Framework.Param;
using static Framework.Models;

namespace TrainPCIe.Model.Transaction
{
    /// <summary>
    /// Equipment connect of the PCIe link training: ElleVan's connect, with the PPG and ED that the
    /// equipment setup requires. The link training results, its timeouts (DPM) and saved cursors
    /// (CUR) are the ED's; of the link results, the ones the DUT's receiver reports (Infiniium,
    /// BsaGen, MOD_A, Native) are the ED's and the ones it transmits (PattGen) the PPG's.
    /// </summary>
    class TrainPCIe_ConnectTransaction : ConnectTransaction
    {
        protected override void _RegisterCustomConnectKey()
        {
            foreach (ParamBase.ModType type in new[] { ParamBase.ModType.ANT_TRAIN_PCIE, ParamBase.ModType.DPM, ParamBase.ModType.CUR,
                ParamBase.ModType.Infiniium, ParamBase.ModType.BsaGen, ParamBase.ModType.MOD_A, ParamBase.ModType.Native })
            {
                ModuleManager.SetConnectKey(type, ModuleManager.GetConnectKey(ParamBase.ModType.ED));
            }
            ModuleManager.SetConnectKey(ParamBase.ModType.PattGen, ModuleManager.GetConnectKey(ParamBase.ModType.PPG));
        }
    }
}
