/*
 * Names the three directions a matrix search scan can take.
 */
namespace TrainPCIe.MatrixSearch
{
    internal enum MatrixScanDirection
    {
        Horizontal,
        Vertial,
        Boost,
    }
}
