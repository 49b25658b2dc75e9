/*
 * Outcomes of a BER measurement; None is another name for NA, which is the zero default.
 */
namespace TrainPCIe.MatrixSearch.Model
{
    internal enum BERState
    {
        NA,
        None = NA,
        Success,
        LinkFailed,
        SyncLoss,
        ClockLoss,
    }
}
