/*
 * Lets code drive a PPG cursor output debug monitor: show or hide it, set the amplitude in
 * millivolts, load value tables for taps 3 to 6, set tap values per preset and set each tap's
 * analog switch.
 */
namespace TrainPCIe.View
{
    public interface IPPGCursorOutputDebugMonitor
    {
        void ShowMonitor();
        void HideMonitor();

        void SetAmplitude(int amplitude_mv);
        void SetTap3ValueTable(int[] tapValueTable);
        void SetTap4ValueTable(int[] tapValueTable);
        void SetTap5ValueTable(int[] tapValueTable);
        void SetTap6ValueTable(int[] tapValueTable);
        /// <summary>
        /// Takes one value for each of taps 3 to 6 under the given preset.
        /// </summary>
        void SetPresetTapValueTable(int preset, int tap3, int tap4, int tap5, int tap6);

        //For auto TX EQ using PPG
        void SetTap3AnalogSwitch(int sw);
        void SetTap4AnalogSwitch(int sw);
        void SetTap5AnalogSwitch(int sw);
        void SetTap6AnalogSwitch(int sw);
    }
}
