/*
 * Holds the fixed string keys used to look up models, the matrix search measurement and the
 * all-presets-on and all-presets-off transactions in the framework's registries.
 */
namespace TrainPCIe.MatrixSearch
{
    class ModelId
    {
        public static readonly string MatrixSearchParameters = "MatrixSearchParameters";
        public static readonly string MatrixSearchResults = "MatrixSearchResults";
        public static readonly string TrainPCIe = "TrainPCIe";
        public static readonly string TrainPCIePPGCursorOutput = "TrainPCIePPGCursorOutput";
    }

    class MeasureId
    {
        public static readonly string MatrixSearch = "Meas_MatrixSearch";
    }

    class TransactionId
    {
        public static readonly string AllPresetOn = "AllPresetOn";
        public static readonly string AllPresetOff = "AllPresetOff";
    }
}
