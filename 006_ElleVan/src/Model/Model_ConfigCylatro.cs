/*
 * Reads sinusoidal jitter limits from the jitter synthesizer module with SCPI queries and loads
 * them into the CylatroSJRangeList frequency list. Two string parameters hold the raw
 * comma-separated range replies. Two numeric parameters copy the first field of those replies when
 * the string parameters change. _UpdateSJRange runs the queries in a fixed order and is reached in
 * two ways: when another model changes a bitrate key that the list watches, and when the
 * UpdateSJRange transaction runs. The transaction path also notifies parameters that depend on the
 * list.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using Framework.Transaction;



namespace ElleVan.Model
{
    /// <summary>
    /// Jitter tolerance settings for the jitter synthesizer module: the SJ frequency and amplitude
    /// limits and the jitter step, all read from the instrument into the "CylatroSJRangeList" frequency
    /// list.
    /// </summary>
    class Model_ConfigCylatro : ModelBase
    {
        public Model_ConfigCylatro(string key)
            : base(false, SyncType.NONE, key)
        {
            ParamString stringParam0;
            ParamString stringParam1;
            ParamEnum enumParam0;
            ParamULong ulongParam0;
            ParamDouble doubleParam0;
            ElleVan.Model.Param.Param_FreqList freqListParam0;
            TransactionLogic transaction0;

            ParamBase.DependentParamChanged changeutime = null;
            TransactionLogic.LogicDelegate logicutime = null;

            // Query-only parameter whose text is the instrument's reply; its first comma field is
            // what Jitter_SjFrequencyMax copies.
            stringParam0 = new ParamString("Jitter_SjFrequencyRange", "250000000,10");
            stringParam0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY, ParamBase.ModType.JITTER_SYNTHE, ":SOURce:JITTer:SJ:FREQuency:RANGe");
            this.Add(stringParam0);

            // Same pattern for amplitude, but each query carries a frequency argument set in
            // _UpdateSJRange, so the reply belongs to whichever frequency point was asked last.
            stringParam1 = new ParamString("Jitter_SjAmplitudeRange", "2000,0");
            stringParam1.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY, ParamBase.ModType.JITTER_SYNTHE, ":SOURce:JITTer:SJ:AMPLitude:RANGe");
            this.Add(stringParam1);

            // The four item texts are matched by string in _UpdateSJRange, and a text that matches
            // none of them falls back to a step of 0.001.
            enumParam0 = new ParamEnum("Jitter_DpgSelectJitterStep", 1);
            enumParam0.AddItem("FULLrate", "FULL");
            enumParam0.AddItem("HALFrate", "HALF");
            enumParam0.AddItem("QUARterrate", "QUAR");
            enumParam0.AddItem("EIGHthrate", "EIGH");
            enumParam0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.QUERY, ParamBase.ModType.JITTER_SYNTHE, ":SOURce:OUTPut:DATA:JSTEp");
            this.Add(enumParam0);

            ulongParam0 = new ParamULong("Jitter_SjFrequencyMax", 250000000, 250000000, 10, 1);
            // Copies field 0 of the range text when that parameter changes in model ConfigCylatro,
            // so "250000000,10" gives 250000000. It returns true only for that source and leaves
            // the value alone for any other.
            ulongParam0.SetDependentParamChanged((param, modelname, key2, abc1) =>
            {
                if (modelname == "ConfigCylatro" && key2 == "Jitter_SjFrequencyRange")
                {
                    var arg = abc1.Split(',');
                    param.SetText(arg[0]);
                    return true;
                }
                return false;
            });
            this.Add(ulongParam0);

            doubleParam0 = new ParamDouble("Jitter_SjAmplitudeMax", 2000, 2000, 0, 3, 0.001);
            // Same as the frequency handler, so "2000,0" sets the amplitude maximum to 2000.
            doubleParam0.SetDependentParamChanged((param, modelname, key2, abc1) =>
            {
                if (modelname == "ConfigCylatro" && key2 == "Jitter_SjAmplitudeRange")
                {
                    var arg = abc1.Split(',');
                    param.SetText(arg[0]);
                    return true;
                }
                return false;
            });
            this.Add(doubleParam0);

            freqListParam0 = new ElleVan.Model.Param.Param_FreqList("CylatroSJRangeList");

            if (changeutime == null)
            {
                // Recomputes the SJ range when PpgOutputBitrateSel changes in SeqPCIe or
                // TrainPCIe, when Bitrate changes in USBLinkTraining_Config, or when CYLATROPlugIn
                // reports the key as a bitrate change. Because && binds tighter than ||, each
                // model name pairs only with its own key.
                changeutime = (param, modelname, key2, abc1) =>
                {
                    if ((modelname == "SeqPCIe" || modelname == "TrainPCIe") && key2 == "PpgOutputBitrateSel" ||
                        modelname == "USBLinkTraining_Config" && key2 == "Bitrate" ||
                        CYLATROPlugIn.IsChangeBitrateKey(modelname, key2))
                    {
                        var list = param as ElleVan.Model.Param.Param_FreqList;
                        this._UpdateSJRange(list);
                        return true;
                    }
                    return false;
                };
            }
            freqListParam0.SetDependentParamChanged(changeutime);

            freqListParam0.AddElementString("Dummy", true, "----", 18);

            this.Add(freqListParam0);

            transaction0 = new TransactionLogic(this, "UpdateSJRange");
            if (logicutime == null)
            {
                // Unlike the dependency path, the transaction fetches the list by key. After
                // updating it, the transaction calls CallDependentTextChange with "UpdateSJRange"
                // so that parameters watching the list react.
                logicutime = () =>
                    {
                        var list = this.GetParamList("CylatroSJRangeList") as ElleVan.Model.Param.Param_FreqList;
                        this._UpdateSJRange(list);
                        list.CallDependentTextChange("UpdateSJRange");
                    };
            }
            transaction0.Logic = logicutime;
            this.AddTransaction(transaction0);
        }

        /// <summary>
        /// SetFreqMax runs before the list's frequency points are read, and those points (very low,
        /// low, mid, max) then become the arguments of the four amplitude queries.
        /// </summary>
        private void _UpdateSJRange(ElleVan.Model.Param.Param_FreqList freqlist)
        {
            var strp1 = this.GetParamString("Jitter_SjFrequencyRange");
            var ulp1 = this.GetParamNum("Jitter_SjFrequencyMax");

            // The maximum is read from Jitter_SjFrequencyMax only after this query, because the
            // constructor's handler sets it from the first field of this range text.
            SendScpiQueryCommand("Jitter_SjFrequencyRange", 30000);

            freqlist.SetFreqMax((UInt64)ulp1.GetValue());

            var strp2 = this.GetParamString("Jitter_SjAmplitudeRange");
            var dbp2 = this.GetParamNum("Jitter_SjAmplitudeMax");


            // Each amplitude step sets the frequency as the query argument, sends the query, and
            // then reads Jitter_SjAmplitudeMax. Reading before its own query would return the
            // amplitude for the previous frequency point.
            strp2.SetScpiQueryCommandArg(freqlist.GetFreqVLow().ToString());
            SendScpiQueryCommand("Jitter_SjAmplitudeRange", 30000);
            freqlist.SetAmpVLow(dbp2.GetValue());

            strp2.SetScpiQueryCommandArg(freqlist.GetFreqLow().ToString());
            SendScpiQueryCommand("Jitter_SjAmplitudeRange", 30000);
            freqlist.SetAmpLow(dbp2.GetValue());

            strp2.SetScpiQueryCommandArg(freqlist.GetFreqMid().ToString());
            SendScpiQueryCommand("Jitter_SjAmplitudeRange", 30000);
            freqlist.SetAmpMid(dbp2.GetValue());

            strp2.SetScpiQueryCommandArg(freqlist.GetFreqMax().ToString());
            SendScpiQueryCommand("Jitter_SjAmplitudeRange", 30000);
            freqlist.SetAmpHigh(dbp2.GetValue());

            // The step doubles as the rate halves: FULL gives 0.001, HALF 0.002, QUAR 0.004 and
            // EIGH 0.008, and an unmatched text keeps 0.001.
            ParamEnum enump3 = this.GetParamEnum("Jitter_DpgSelectJitterStep");
            SendScpiQueryCommand("Jitter_DpgSelectJitterStep", 30000);
            double dv = 0.001;
            switch (enump3.GetItemText())
            {
                case "FULLrate":
                    dv = 0.001;
                    break;
                case "HALFrate":
                    dv = 0.002;
                    break;
                case "QUARterrate":
                    dv = 0.004;
                    break;
                case "EIGHthrate":
                    dv = 0.008;
                    break;
            }
            freqlist.SetJitterStep(dv);
        }
    }
}
