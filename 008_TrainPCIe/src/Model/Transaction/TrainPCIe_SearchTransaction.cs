using ElleVan.Model.Transaction;

namespace TrainPCIe.Model.Transaction
{
    /// <summary>
    /// Equipment search of the PCIe link training: ElleVan's search of the PPG, ED and jitter
    /// modules.
    /// </summary>
    class TrainPCIe_SearchTransaction : SearchTransaction
    {
        public TrainPCIe_SearchTransaction(SearchTransaction.FileNameType fileNameType)
            : base(fileNameType)
        {
        }
    }
}
