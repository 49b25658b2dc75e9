using ElleVan.Model.Transaction;
using Framework.Param;
using static Framework.Models;

namespace SeqUSB.Model.Transaction
{
    /// <summary>
    /// Equipment connect of the USB link sequence: ElleVan's connect, with the pattern generator
    /// as the module that the SeqUSB model's settings (All) and its start, stop and error
    /// addition (Main) go to.
    /// </summary>
    class SeqUSB_ConnectTransaction : ConnectTransaction
    {
        protected override void _RegisterCustomConnectKey()
        {
            ModuleManager.SetConnectKey(ParamBase.ModType.All, ModuleManager.GetConnectKey(ParamBase.ModType.PPG));
            ModuleManager.SetConnectKey(ParamBase.ModType.Main, ModuleManager.GetConnectKey(ParamBase.ModType.PPG));
        }
    }
}
