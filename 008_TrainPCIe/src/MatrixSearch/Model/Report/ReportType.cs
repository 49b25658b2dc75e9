/*
 * The two formats a matrix search report can be written in.
 */
namespace TrainPCIe.MatrixSearch.Model.Report
{
    internal enum ReportType
    {
        CSV,
        HTML,
    }
}
