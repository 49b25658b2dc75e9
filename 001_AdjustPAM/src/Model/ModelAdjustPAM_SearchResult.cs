/*
 * Holds the results of an adjustment search as a fixed set of named parameters: measurement mode
 * text, initial reference voltages and global skew, PPG and ED delay sync-loss and error points,
 * per-eye center voltages, and paired BER and approximation lists. Every parameter is registered
 * once in the constructor. SyncWithUnit is empty, so this model never reads from or writes to the
 * instrument.
 */
using Framework;
using Framework.Param;

using AdjustPAM.Model.Param;

namespace AdjustPAM.Model
{
    /// <summary>
    /// Result store built on ModelBase; its contents are set and read by name through the
    /// parameters added below.
    /// </summary>
    class ModelAdjustPAM_SearchResult : ModelBase
    {
        /// <summary>
        /// SyncType.None is passed to the base, matching the empty SyncWithUnit below; key names
        /// this model instance.
        /// </summary>
        public ModelAdjustPAM_SearchResult(string key)
            : base(true, SyncType.None, key)
        {
            // Both mode fields start as empty strings until a search fills them.
            Add(new ParamString("EdMeasurementMode", ""));
            Add(new ParamString("EdMeasurementCalc", ""));
            // Initial reference voltages are bounded to ±1000 and kept in the decoder's 1 mV steps.
            // The initial global skew uses the same ±64000 span as the per-channel skews in the
            // skew model.
            Add(new ParamNum("InitialUpperVref", 0, 1000, -1000, 3, 0.001));
            Add(new ParamNum("InitialMiddleVref", 0, 1000, -1000, 3, 0.001));
            Add(new ParamNum("InitialLowerVref", 0, 1000, -1000, 3, 0.001));
            Add(new ParamNum("InitialGlobalSkew", 0, 64000, -64000, 0, 2));

            // PPG delay search outputs share one ±1000 bound with one decimal digit, and the full
            // sweep is kept in the PPGDelayAll list.
            Add(new ParamNum("PPGUpwardSyncLossPoint", 0, 1000, -1000, 1, 2));
            Add(new ParamNum("PPGDownwardSyncLossPoint", 0, 1000, -1000, 1, 2));
            Add(new ParamNum("OptinumPPGDelay", 0, 1000, -1000, 1, 2));
            Add(new ParamBerList("PPGDelayAll"));

            // Every voltage result in this model uses ParamDouble with the same ±0.400 bound,
            // three digits and 0.001 resolution argument.
            Add(new ParamDouble("MsbCoarseCenterRefVolt", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("TopSyncLossMiddle", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("BottomSyncLossMiddle", 0, 0.400, -0.400, 3, 0.001));
            // Each BER list is paired with an approximation list whose name adds the "Apx" suffix.
            // The same pairing repeats for the upper, lower and tracking eyes.
            Add(new ParamBerList("MiddleEyeTopToCenter"));
            Add(new ParamApproximationList("MiddleEyeTopToCenterApx"));
            Add(new ParamBerList("MiddleEyeBottomToCenter"));
            Add(new ParamApproximationList("MiddleEyeBottomToCenterApx"));

            Add(new ParamBerList("UpperEyeTopToCenter"));
            Add(new ParamApproximationList("UpperEyeTopToCenterApx"));
            Add(new ParamBerList("UpperEyeBottomToCenter"));
            Add(new ParamApproximationList("UpperEyeBottomToCenterApx"));

            Add(new ParamBerList("LowerEyeTopToCenter"));
            Add(new ParamApproximationList("LowerEyeTopToCenterApx"));
            Add(new ParamBerList("LowerEyeBottomToCenter"));
            Add(new ParamApproximationList("LowerEyeBottomToCenterApx"));

            Add(new ParamBerList("TrackingTopToCenter"));
            Add(new ParamApproximationList("TrackingTopToCenterApx"));
            Add(new ParamBerList("TrackingBottomToCenter"));
            Add(new ParamApproximationList("TrackingBottomToCenterApx"));

            Add(new ParamDouble("MiddleFineCenterRefVolt", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("UpperFineCenterRefVolt", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("LowerFineCenterRefVolt", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("LsbTrackingFineCenterRefVolt", 0, 0.400, -0.400, 3, 0.001));

            Add(new ParamDouble("TopSyncLossLower", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("BottomSyncLossLower", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("CoarseCenterLowerEye", 0, 0.400, -0.400, 3, 0.001));

            Add(new ParamDouble("TopSyncLossUpper", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("BottomSyncLossUpper", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("CoarseCenterUpperEye", 0, 0.400, -0.400, 3, 0.001));

            Add(new ParamDouble("TopSyncLossTracking", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("BottomSyncLossTracking", 0, 0.400, -0.400, 3, 0.001));
            Add(new ParamDouble("CoarseCenterEyeTracking", 0, 0.400, -0.400, 3, 0.001));

            // ED delay search results use a narrower ±500 bound than the PPG delay points above.
            Add(new ParamBerList("EdDelaySearchResultList"));
            Add(new ParamNum("EDDownwardErrorPoint", 0, 500, -500, 1, 2));
            Add(new ParamNum("UpwardErrorPoint", 0, 500, -500, 1, 2));
            Add(new ParamNum("MsbOptinumDelay", 0, 500, -500, 1, 2));
            Add(new ParamNum("LsbOptinumDelay", 0, 500, -500, 1, 2));

            // Items are added in order, so "NO" is the first entry and "YES" the second.
            ParamEnum FindErrorFreeInEdDelaySearch = new ParamEnum("FindErrorFreeInEdDelaySearch", 0);
            FindErrorFreeInEdDelaySearch.AddItem("NO");
            FindErrorFreeInEdDelaySearch.AddItem("YES");
            Add(FindErrorFreeInEdDelaySearch);
        }

        /// <summary>
        /// Left empty on purpose, so a sync request has no effect on this model.
        /// </summary>
        public override void SyncWithUnit()
        {
        }
    }
}
