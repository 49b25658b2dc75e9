using ElleVan.Model.Transaction;

namespace TrainPCIe.Model.Transaction
{
    /// <summary>
    /// Equipment connect of the PCIe link training: ElleVan's connect, with the PPG and ED that the
    /// equipment setup requires.
    /// </summary>
    class TrainPCIe_ConnectTransaction : ConnectTransaction
    {
    }
}
