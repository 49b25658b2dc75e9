/*
 * Holds the string keys under which matrix-search parameters are stored in the framework models,
 * plus the text values some of those parameters take. Callers pass these keys to lookups such as
 * Framework.Models.GetParam, so each key must match the name the model registers. Per-preset keys
 * are built by formatting a preset number onto a fixed prefix. State values are digit strings and
 * are compared as strings, not parsed.
 */
using System;

namespace TrainPCIe.MatrixSearch
{
    internal class ParameterId
    {
        public static readonly String BerMeasureTime = "BerMeasureTime";
        public static readonly String RelaxTime = "RelaxTime";
        /// <summary>
        /// Declared const, unlike most keys here, so it is a compile-time value. Its parameter
        /// holds "0" for off and "1" for on. The SCPI pack writes and tests those values through
        /// the SearchDirection_Horizontal and SearchDirection_Vertical constants, which hold the
        /// same digits.
        /// </summary>
        public const String BypassLinkTraining = "BypassLinkTraining";
        public static readonly String LoopbackThrough = "LoopbackThrough";
        public static readonly String LoopbackMethodGen5 = "LoopbackMethodGen5";

        /// <summary>
        /// The three direction values below are digit strings, so comparisons must use the
        /// parameter's text, for example "2" for boost.
        /// </summary>
        public static readonly String SearchDirection = "SearchDirection";
        public const String SearchDirection_Horizontal = "0";
        public const String SearchDirection_Vertical = "1";
        public const String SearchDirection_Boost = "2";

        public static readonly String FullScan = "FullScan";

        public static readonly String UserFS = "UserFS";
        public static readonly String UserLF = "UserLF";

        public const String MeasuredMatrix_User = "MeasuredMatrix_User";
        /// <summary>
        /// Produces one key per preset, e.g. preset 3 gives "MeasuredMatrix_3". The separate
        /// MeasuredMatrix_User key is read instead whenever BypassLinkTraining is not "0".
        /// </summary>
        public static String MeasuredMatrix(int presetNumber)
        {
            return String.Format("MeasuredMatrix_{0}", presetNumber);
        }

        public static readonly String DisplayPpgStartingPreset = "PpgStartingPreset_Display";

        public const String UsePreset_User = "UsePreset_User";
        public static String UsePreset(int presetNumber)
        {
            return String.Format("UsePreset_{0}", presetNumber);
        }

        public const String PpgFinalPreset_User = "PpgFinalPreset_User";
        public static String PpgFinalPreset(int presetNumber)
        {
            return String.Format("PpgFinalPreset_{0}", presetNumber);
        }

        public const String PpgFinalCursor_User = "PpgFinalCursor_User";
        public static String PpgFinalCursor(int presetNumber)
        {
            // The key has the form "PpgFinalCursorPre_n", e.g. "PpgFinalCursorPre_4" for preset 4,
            // so it does not follow the method's name; build it only through this method.
            return String.Format("PpgFinalCursorPre_{0}", presetNumber);
        }
        /// <summary>
        /// The SCPI pack calls this for presets 0 through 10 and stores "1" or "0" under each
        /// resulting key.
        /// </summary>
        public static String PpgStartingPresetEnabled(int presetNumber)
        {
            return String.Format("PpgStartingPresetEnabled_{0}", presetNumber);
        }

        public static readonly String DisplayUser = "DisplayUser";

        /// <summary>
        /// The SCPI TSEL command writes the column x into ZoomCPlus1Index and the row y into
        /// ZoomCMinus1Index, and reads them back in that order.
        /// </summary>
        public static readonly String ZoomCPlus1Index = "ZoomCPlus1Index";
        public static readonly String ZoomCPlus1Text = "ZoomCPlus1Text";
        public static readonly String ZoomCMinus1Index = "ZoomCMinus1Index";
        public static readonly String ZoomCMinus1Text = "ZoomCMinus1Text";

        public static readonly String ZoomBER = "ZoomBER";
        public static readonly String ZoomEC = "ZoomEC";
        public static readonly String ZoomPS = "ZoomPS";
        public static readonly String ZoomDE = "ZoomDE";
        public static readonly String ZoomBoost = "ZoomBoost";

        public static readonly String TimeElapsed = "TimeElapsed";
        public static readonly String TimeRemaining = "TimeRemaining";
        public static readonly String Progress = "Progress";

        /// <summary>
        /// Only "0" counts as stopped; any other value is treated as measuring. "2" is a wait state
        /// that the SCPI pack's MRES command ends.
        /// </summary>
        public static readonly String Running = "Running";
        public const String RunningState_Stop = "0";
        public const String RunningState_Start = "1";
        public const String RunningState_ResetWait = "2";

        public static readonly String MeasStartMode = "MeasStartMode";
        public const String MeasStartMode_Reset = "0";
        public const String MeasStartMode_Continue = "1";

        public static readonly String SavedSelectedX = "SavedSelectedX";
        public static readonly String SavedSelectedY = "SavedSelectedY";

        public static readonly String MeasStartCellX = "MeasStartCellX";
        public static readonly String MeasStartCellY = "MeasStartCellY";

        public static readonly String MeasuringFS = "MeasuringFS";
        public static readonly String MeasuringPpgStartingPreset = "MeasuringPpgStartingPreset";
        public static readonly String MeasuringCMinus1Index = "MeasuringCMinus1Index";
        public static readonly String MeasuringCPlus1Index = "MeasuringCPlus1Index";

        /// <summary>
        /// Values run "0" to "2" in the order idle, relax, BER, and are compared as text.
        /// </summary>
        public static readonly String CellScanState = "CellScanState";
        public const String CellScanState_Idle = "0";
        public const String CellScanState_Relax = "1";
        public const String CellScanState_BER = "2";

        public static readonly String LastMeasureState = "LastMeasureState";
        public const String LastState_None = "0";
        public const String LastState_Completed = "1";
        public const String LastState_Stopped = "2";

        public static readonly String MeasureStartTime = "MeasureStartTime";
        public static readonly String MeasureEndTime = "MeasureEndTime";
        public static readonly String CellsMeasured = "CellsMeasured";

        public static readonly String RelaxTimeRemain = "RelaxTimeRemain";
        public static readonly String BerMeasTimeRemain = "BerMeasTimeRemain";

        //Backup/restore
        public static readonly String BackupPostCursor1 = "BackupPostCursor1";
        public static readonly String BackupPreCursor1 = "BackupPreCursor1";
        public static readonly String BackupLoopbackPresetEnable = "BackupLoopbackPresetEnable";
        public static readonly String BackupLoopbackPreset = "BackupLoopbackPreset";
        public static readonly String BackupSetupMethod = "BackupSetupMethod";
        public static readonly String BackupLinkNumber = "BackupLinkNumber";
        public static readonly String BackupLaneNumber = "BackupLaneNumber";
    }
}
