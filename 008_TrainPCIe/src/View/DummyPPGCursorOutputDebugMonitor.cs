using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TrainPCIe.View
{
    using TAP_VALUE_TABLE = Int32[];

    /// <summary>
    /// モニタおよび RS-232C インターフェース未接続時に、依存性注入により
    /// IPPGCursorOutputDebugMonitor の依存先として使用するクラスです。
    /// </summary>
    public class DummyPPGCursorOutputDebugMonitor : IPPGCursorOutputDebugMonitor
    {
        /// <summary>
        /// 前端 + 後端の Tap 振幅(mV)を設定します。
        /// </summary>
        /// <param name="amplitude_mv">振幅</param>
        public void SetAmplitude(int amplitude_mv) { }

        /// <summary>
        /// パルスが Main Value の場合の 3tap 目のテーブル値を設定します。
        /// </summary>
        /// <param name="tapValueTable">3tap 目のテーブル 31 個</param>
        public void SetTap3ValueTable(TAP_VALUE_TABLE tapValueTable) { }

        /// <summary>
        /// パルスが Main Value の場合の 4tap 目のテーブル値を設定します。
        /// </summary>
        /// <param name="tapValueTable">4tap 目のテーブル 26 個</param>
        public void SetTap4ValueTable(TAP_VALUE_TABLE tapValueTable) { }

        /// <summary>
        /// パルスが Main Value の場合の 5tap 目のテーブル値を設定します。
        /// </summary>
        /// <param name="tapValueTable">5tap 目のテーブル 21 個</param>
        public void SetTap5ValueTable(TAP_VALUE_TABLE tapValueTable) { }

        /// <summary>
        /// パルスが Main Value の場合の 6tap 目のテーブル値を設定します。
        /// </summary>
        /// <param name="tapValueTable">6tap 目のテーブル 17 個</param>
        public void SetTap6ValueTable(TAP_VALUE_TABLE tapValueTable) { }

        /// <summary>
        /// 指定したプリセットの 3-6 tap テーブル値を設定します
        /// (このメソッドによる各パルスの出力は行われません)。
        /// </summary>
        /// <param name="preset">プリセット数</param>
        /// <param name="tap3">3tap 目 数値</param>
        /// <param name="tap4">4tap 目 数値</param>
        /// <param name="tap5">5tap 目 数値</param>
        /// <param name="tap6">6tap 目 数値</param>
        public void SetPresetTapValueTable(
            int preset, int tap3, int tap4, int tap5, int tap6) { }

        /// <summary>
        /// 3タップ目のアナログスイッチの設定を行います。
        /// </summary>
        public void SetTap3AnalogSwitch(int sw) { }

        /// <summary>
        /// 4タップ目のアナログスイッチの設定を行います。
        /// </summary>
        public void SetTap4AnalogSwitch(int sw) { }

        /// <summary>
        /// 5タップ目のアナログスイッチの設定を行います。
        /// </summary>
        public void SetTap5AnalogSwitch(int sw) { }

        /// <summary>
        /// 6タップ目のアナログスイッチの設定を行います。
        /// </summary>
        public void SetTap6AnalogSwitch(int sw) { }

        /// <summary>
        /// Opens no window and touches no serial port, so the tool can run with no monitor or
        /// RS-232C interface attached. This class keeps no state, so every value passed to the
        /// setters above is discarded and nothing from it can be shown later.
        /// </summary>
        public void ShowMonitor() { }
        /// <summary>
        /// Also empty. Calling it before ShowMonitor, or calling it more than once, has no effect,
        /// so callers need not track whether the monitor is visible.
        /// </summary>
        public void HideMonitor() { }
    }
}
