#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Framework;
using Framework.Config;
using Framework.Param;
using Framework.SqaAccess;
using Framework.Transaction;
using Framework.View;
using ElleVan.Model.Param;
using ZedGraph;

#endregion

namespace ElleVan.Model
{
    public partial class Model_SetSqa : ModelBase
    {
        private string m_DEFAULT_MASKFILE = @"\Mask\PCIe_CC.mask";

        public Model_SetSqa(string key)
            : base(true, SyncType.Async, key)
        {
            AddQueryTransactions();
            bool licensed = Models.IsLicensed("L_CYLATRO");
            bool licensed2 = Models.IsLicensed("L_APAM");

            ParamEnum modulationType = new ParamEnum("ModulationType", 0);
            modulationType.SetIgnoreInitialize(true);
            modulationType.SetSelfDependentParamChanged(
                (paramValue) =>
                    {
                        if (modulationType.GetValue() == ConstNrzPam4.Nrz)
                        {
                            base.GetParamDouble(
                                ParameterId.MultiLane.PpgOutputBitrateSelectBase.NameNrz).SetEnable(true);
                            base.GetParamEnum(ParameterId.MultiLane.EdPpgInputBitrateOption.NameNrz).SetEnable(true);
                            base.GetParamDouble(
                                ParameterId.MultiLane.PpgOutputBitrateSelectBase.NamePam4).SetEnable(false);
                            base.GetParamEnum(ParameterId.MultiLane.EdPpgInputBitrateOption.NamePam4).SetEnable(false);
                        }
                        else
                        {
                            base.GetParamDouble(
                                ParameterId.MultiLane.PpgOutputBitrateSelectBase.NameNrz).SetEnable(false);
                            base.GetParamEnum(ParameterId.MultiLane.EdPpgInputBitrateOption.NameNrz).SetEnable(false);
                            base.GetParamDouble(
                                ParameterId.MultiLane.PpgOutputBitrateSelectBase.NamePam4).SetEnable(true);
                            base.GetParamEnum(ParameterId.MultiLane.EdPpgInputBitrateOption.NamePam4).SetEnable(true);
                        }
                    });
            modulationType.AddItem("NRZ");
            modulationType.AddItem("PAM4");
            Add(modulationType);

            ParamString outputUnit = new ParamString("CylatroMeasUnit", "Gbit/s");
            Add(outputUnit);

            ParamString outputUnitMonitor = new ParamString("CylatroMeasUnitLabel", "Bit Rate");
            Add(outputUnitMonitor);

            ParamString jitterUnit = new ParamString(ParameterId.MultiLane.OutputUnit.Name, ConstMeasUnit.UI);
            Add(jitterUnit);

            ParamString jitterUnitLabel = new ParamString(ParameterId.MultiLane.OutputUnitLabel.Name, ConstMeasUnit.UILabel);
            Add(jitterUnitLabel);

            ParamDouble outputBitrate = new ParamDouble("PpgOpeBitrate", 16d, 64.2, 2.4, 6, 1e-06);
            outputBitrate.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":OUTP:DATA:BITR");
            outputBitrate.SetEnable(false);
            outputBitrate.SetDependentParamChanged(
                (p) =>
                    {
                        // PAM4 side
                        GetParamDouble(ParameterId.MultiLane.PpgOutputBitrateSelectBase.NamePam4).
                            SetValue(outputBitrate.GetValue());

                        // Input Clock
                        GetParamDouble(
                            ParameterId.MultiLane.BitrateBase.NameInputClockRate).
                            SetValue(outputBitrate.GetValue());
                    });
            Add(outputBitrate);

            ParamDouble outputBitrateMonitor = new ParamDouble("PpgOpeBitrateMonitor", 16d, 64.2, 2.4, 6, 2e-06);
            Add(outputBitrateMonitor);

            ParamEnum patternDataInterface = new ParamEnum("DataInterfacePpg", 0);
            patternDataInterface.AddItem("DATA");
            patternDataInterface.AddItem("XDAT");
            Add(patternDataInterface);

            ParamEnum dataTracking = new ParamEnum("DataTracking", 1);
            dataTracking.AddItem("OFF");
            dataTracking.AddItem("ON");
            Add(dataTracking);

            /* PRBS Gen */
            ParamEnum patternList = new ParamEnum("Ppg_SelectTestPattern", 0);
            patternList.AddItem("PRBS", "PRBS");
            patternList.AddItem("Zerosub", "ZSUB");
            patternList.AddItem("Data", "DATA");
            patternList.AddItem("Mixed", "MIXD");
            patternList.AddItem("PAM4", "PAM4");
            patternList.AddItem("Sequence", "SEQ");
            patternList.AddItem("SSPR", "SSPR");
            patternList.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:TYPE");
            patternList.SetDirectModuleQuery(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("PTN_PATTERN"));
            Add(patternList);
            ParamString pam4PpgTestPattern = new ParamString("Pam4Ppg_SelectTestPattern", "PRBS");
            pam4PpgTestPattern.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:TYPE");
            Add(pam4PpgTestPattern);

            ParamEnum patternPrbsLength = new ParamEnum("Ppg_PRBSLength", 0);
            patternPrbsLength.AddItem("2^7-1", "7");
            patternPrbsLength.AddItem("2^9-1", "9");
            patternPrbsLength.AddItem("2^10-1", "10");
            patternPrbsLength.AddItem("2^11-1", "11");
            patternPrbsLength.AddItem("2^15-1", "15");
            patternPrbsLength.AddItem("2^20-1", "20");
            patternPrbsLength.AddItem("2^23-1", "23");
            patternPrbsLength.AddItem("2^31-1", "31");
            patternPrbsLength.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:PRBS:LENGth");
            patternPrbsLength.SetScpiQueryCommandCondition(
                (cmdString) => (
                    GetParamEnum(ParameterId.MultiLane.PatternList.NamePpg).
                        GetValueString() == ConstSscPatternSeq.Prbs ||
                    GetParamEnum(ParameterId.MultiLane.PatternList.NamePpg).
                        GetValueString() == ConstSscPatternSeq.Mixed));
            patternPrbsLength.SetDirectModuleQuery(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("PTN_PRBS_LEN"));
            Add(patternPrbsLength);

            ParamEnum dmMixedlength = new ParamEnum("Pam4Ppg_PRBSLength", 0);
            dmMixedlength.AddItem("2^7-1", "7");
            dmMixedlength.AddItem("2^9-1", "9");
            dmMixedlength.AddItem("2^10-1", "10");
            dmMixedlength.AddItem("2^11-1", "11");
            dmMixedlength.AddItem("2^13-1", "13");
            dmMixedlength.AddItem("2^15-1", "15");
            dmMixedlength.AddItem("2^20-1", "20");
            dmMixedlength.AddItem("2^23-1", "23");
            dmMixedlength.AddItem("2^31-1", "31");
            dmMixedlength.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:PAM4:PRBS:LENGth");
            dmMixedlength.SetScpiQueryCommandCondition(
                     (cmdString) => (
                    GetParamEnum(ParameterId.MultiLane.PatternList.NamePpg).
                        GetValueString() == ConstSscPatternSeq.Pam4));
            dmMixedlength.SetDirectModuleQuery(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("PTN_PAM4_PN_LEN"));
            Add(dmMixedlength);

            ParamEnum zeroSubLength = new ParamEnum("Ppg_ZeroSubLength", 0);
            zeroSubLength.AddItem("2^7", "7");
            zeroSubLength.AddItem("2^9", "9");
            zeroSubLength.AddItem("2^10", "10");
            zeroSubLength.AddItem("2^11", "11");
            zeroSubLength.AddItem("2^15", "15");
            zeroSubLength.AddItem("2^20", "20");
            zeroSubLength.AddItem("2^23", "23");
            zeroSubLength.AddItem("2^31", "31");
            zeroSubLength.AddItem("2^7-1", "-7");
            zeroSubLength.AddItem("2^9-1", "-9");
            zeroSubLength.AddItem("2^10-1", "-10");
            zeroSubLength.AddItem("2^11-1", "-11");
            zeroSubLength.AddItem("2^15-1", "-15");
            zeroSubLength.AddItem("2^20-1", "-20");
            zeroSubLength.AddItem("2^23-1", "-23");
            zeroSubLength.AddItem("2^31-1", "-31");
            zeroSubLength.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:ZSUBstitute:LENGth");
            zeroSubLength.SetScpiQueryCommandCondition(
                     (cmdString) => (
                    GetParamEnum(ParameterId.MultiLane.PatternList.NamePpg).
                        GetValueString() == ConstSscPatternSeq.ZeroSubstitute ||
                    GetParamEnum(ParameterId.MultiLane.PatternList.NamePpg).
                        GetValueString() == ConstSscPatternSeq.Mixed));
            zeroSubLength.SetDirectModuleQuery(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("PTN_ZERO_LEN"));
            Add(zeroSubLength);

            ParamEnum graycode = new ParamEnum("Graycode", 0);
            graycode.AddItem("OFF");
            graycode.AddItem("ON");
            graycode.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:PAM4:GRAYcode");
            graycode.SetScpiQueryCommandCondition(
                     (cmdString) => (
                    GetParamEnum(ParameterId.MultiLane.PatternList.NamePpg).
                        GetValueString() == ConstSscPatternSeq.Pam4));
            graycode.SetDirectModuleQuery(
                    ParamBase.ModType.Ppg,
                    new DirectModuleAccess_Int("PTN_PAM4_GRAY"));
            Add(graycode);

            ParamEnum precode = new ParamEnum("Precode", 0);
            precode.AddItem("OFF");
            precode.AddItem("ON");
            precode.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:PAM4:PRECode");
            precode.SetScpiQueryCommandCondition(
                     (cmdString) => (
                    GetParamEnum(ParameterId.MultiLane.PatternList.NamePpg).
                        GetValueString() == ConstSscPatternSeq.Pam4));
            precode.SetDirectModuleQuery(
                    ParamBase.ModType.Ppg,
                    new DirectModuleAccess_Int("PTN_PAM4_PRECODE"));
            Add(precode);

            ParamEnum errorAdd = new ParamEnum("ErrAdd", 0);
            errorAdd.AddItem("OFF");
            errorAdd.AddItem("ON");
            errorAdd.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOUR:PATT:EADD:SET");
            Add(errorAdd);

            ParamEnum errAddVariation = new ParamEnum("ErrAddVariation", 0);
            errAddVariation.AddItem("Repeat", "REP");
            errAddVariation.AddItem("Single", "SING");
            errAddVariation.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOUR:PATT:EADD:VAR");
            Add(errAddVariation);

            ParamEnum errAddRate = new ParamEnum("ErrAddRate", 0);
            errAddRate.AddItem("1E-3", "E_3");
            errAddRate.AddItem("1E-4", "E_4");
            errAddRate.AddItem("1E-5", "E_5");
            errAddRate.AddItem("1E-6", "E_6");
            errAddRate.AddItem("1E-7", "E_7");
            errAddRate.AddItem("1E-8", "E_8");
            errAddRate.AddItem("1E-9", "E_9");
            errAddRate.AddItem("1E-10", "E_10");
            errAddRate.AddItem("1E-11", "E_11");
            errAddRate.AddItem("1E-12", "E_12");
            errAddRate.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOUR:PATT:EADD:RATE");
            Add(errAddRate);

            ParamEnum txLogic = new ParamEnum("TxLogic", 0);
            txLogic.AddItem("POS", "POS");
            txLogic.AddItem("NEG", "NEG");
            txLogic.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOUR:PATT:LOG");
            Add(txLogic);

            ParamEnum dataAcOnOff = new ParamEnum("DataAcOnOff", 0);
            dataAcOnOff.AddItem("OFF");
            dataAcOnOff.AddItem("ON");
            Add(dataAcOnOff);

            ParamLong dataOffset = new ParamLong("DataOffset", 0L, 1000L, -1000L, 2L);
            dataOffset.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":OUTP:DATA:OFFS");
            // The offset is set in mV; the instrument takes V.
            dataOffset.SetScpiSetCommandArgFormat((double value) => "DATA," + ((decimal)value / 1000));
            dataOffset.SetScpiQueryCommandArg("DATA");
            dataOffset.SetScpiQueryCommandArgFormat((double value) => ((decimal)value * 1000).ToString());
            Add(dataOffset);

            ParamEnum emphasisType = new ParamEnum("EmphasisType", 1);
            emphasisType.AddItem("PEMP", "PEMP");
            emphasisType.AddItem("DEMP", "DEMP");
            Add(emphasisType);

            ParamEnum inputJitter = new ParamEnum("JitterInputEmp", 1);
            inputJitter.AddItem("OFF");
            inputJitter.AddItem("ON");
            inputJitter.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Emphasis,
                ":OUTP:DATA:JINP");
            inputJitter.SetScpiSetCommandCondition(
                (commandString) => (
                licensed || licensed2) ? true : false);
            inputJitter.SetScpiQueryCommandCondition(
                (commandString) => (
                licensed || licensed2) ? true : false);
            inputJitter.SetScpiCommandExceptionFilter(
                (commandId, ex) =>
                {
                    if (ex is SqaScpiTimeOutException)
                    {
                        return ErrorFilterType.WarningAndStop;
                    }
                    return ErrorFilterType.Error;
                });
            Add(inputJitter);

            Param_EmphasisLmt dataAmplitude = new Param_EmphasisLmt("DataAmplitude", 0.4, 1.5, 0.1, 3, 0.002);
            dataAmplitude.SetDependentParamChanged(
                (p) =>
                {
                    ParamDouble db = GetParamDouble(ParameterId.MultiLane.ApplyAmplitudeLimit.Name);
                    db.SetMax(dataAmplitude.GetValueString());
                });
            dataAmplitude.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":OUTP:DATA:AMPL");
            dataAmplitude.SetScpiSetCommandArgFormat((double value) => "DATA," + value);
            dataAmplitude.SetScpiQueryCommandArg("DATA");
            Add(dataAmplitude);

            ParamEnum presetRfSetting = new ParamEnum("PresetRfSetting", 4);
            presetRfSetting.AddItem("P0", "P0");
            presetRfSetting.AddItem("P1", "P1");
            presetRfSetting.AddItem("P2", "P2");
            presetRfSetting.AddItem("P3", "P3");
            presetRfSetting.AddItem("P4", "P4");
            presetRfSetting.AddItem("P5", "P5");
            presetRfSetting.AddItem("P6", "P6");
            presetRfSetting.AddItem("P7", "P7");
            presetRfSetting.AddItem("P8", "P8");
            presetRfSetting.AddItem("P9", "P9");
            presetRfSetting.AddItem("P10", "P10");
            presetRfSetting.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOUR:EMPH:PRES");
            Add(presetRfSetting);

            Param_EmphasisLmt preshoot = new Param_EmphasisLmt("Preshoot", 0d, 12d, 0d, 1, 0.1);
            preshoot.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOUR:EMPH:PRE:CURS1");
            Add(preshoot);

            Param_EmphasisLmt deemphasis = new Param_EmphasisLmt("Deemphasis", 0d, 0d, -12d, 1, 0.1);
            deemphasis.SetDependentParamChanged(DeemphasisChanged);
            deemphasis.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ppg,
                ":SOUR:EMPH:POST:CURS1");
            Add(deemphasis);

            ParamLong dataEyeHeigth = new ParamLong("DataEyeHeigth", 50L, 1200L, 0L, 1L);
            Add(dataEyeHeigth);

            ParamLong dataEyeWidth = new ParamLong("DataEyeWidth", 125L, 400L, 0L, 1L);
            Add(dataEyeWidth);

            ParamDouble sjAmplitude1 = new ParamDouble("SjAmplitude1", 0d, 2000d, 0d, 3, 0.001);
            sjAmplitude1.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SJ:AMPL");
            Add(sjAmplitude1);

            ParamDouble sjAmplPsPp1 = new ParamDouble(
                "SjAmplPsPp1",
                sjAmplitude1.GetDefault() * (1000d / outputBitrateMonitor.GetDefault()),
                1e+06,
                0d,
                3,
                0.002);
            sjAmplPsPp1.SetDependentParamChanged(
                (p) => { sjAmplitude1.SetValue(Math.Round(sjAmplPsPp1.GetValueDouble() / (1000.0 / outputBitrateMonitor.GetValueDouble()), 4)); });
            Add(sjAmplPsPp1);

            Param_Freq sjFrequency1 = new Param_Freq("SjFrequency1", 10ul, 250000000ul, 10ul, 1ul);
            sjFrequency1.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SJ:FREQ");
            Add(sjFrequency1);

            ParamEnum sjStateOnOff1 = new ParamEnum("SjStateOnOff1", 1);
            sjStateOnOff1.AddItem("Disable");
            sjStateOnOff1.AddItem("Enable");
            sjStateOnOff1.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SJ:ENAB");
            Add(sjStateOnOff1);

            ParamEnum sjMode2 = new ParamEnum("SjMode2", 0);
            sjMode2.AddItem("SJ2 via MU181000", "EXT");
            sjMode2.AddItem("Built-in SJ2", "BUIL");
            sjMode2.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SJ2:SEL");
            Add(sjMode2);

            ParamEnum sjStateOnOff2 = new ParamEnum("SjStateOnOff2", 0);
            sjStateOnOff2.AddItem("OFF");
            sjStateOnOff2.AddItem("ON");
            sjStateOnOff2.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SJ2:ENAB");
            Add(sjStateOnOff2);

            ParamDouble sjAmplitude2 = new ParamDouble("SjAmplitude2", 0d, 2000d, 0d, 3, 0.001);
            sjAmplitude2.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SJ2:AMPL");
            sjAmplitude2.SetScpiSetCommandArgFormat(
                (value) =>
                {
                    if (this.GetParamString(ParameterId.MultiLane.OutputUnit.Name).GetValueString() == "UI")
                    {
                        return Convert.ToString(Math.Round(Convert.ToDouble(value), 4));
                    }
                    return Convert.ToString(Math.Round(Convert.ToDouble(value), 0));
                });
            Add(sjAmplitude2);

            ParamDouble sjAmplPsPp2 = new ParamDouble(
                "SjAmplPsPp2",
                (sjAmplitude2.GetDefault()) * (1000d / outputBitrateMonitor.GetDefault()),
                1e+06,
                0d,
                3,
                0.002);
            sjAmplPsPp2.SetDependentParamChanged(
                (p) => { sjAmplitude2.SetValue(Math.Round(sjAmplPsPp2.GetValueDouble() / (1000.0 / outputBitrateMonitor.GetValueDouble()), 4)); });
            Add(sjAmplPsPp2);

            Param_Freq sjFrequency2 = new Param_Freq("SjFrequency2", 100000000ul, 250000000ul, 10ul, 1ul);
            sjFrequency2.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SJ2:FREQ");
            Add(sjFrequency2);

            ParamEnum rjStateOnOff = new ParamEnum("RjStateOnOff", 1);
            rjStateOnOff.AddItem("OFF");
            rjStateOnOff.AddItem("ON");
            rjStateOnOff.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:RJ:ENAB");
            Add(rjStateOnOff);

            ParamEnum rjFilter = new ParamEnum("RjFilter", 0);
            rjFilter.AddItem("User", "USER");
            rjFilter.AddItem("PCIe(Data Clocked)", "PCI1");
            rjFilter.AddItem("PCIe(Common Ref.Clock)", "PCI2");
            rjFilter.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:RJ:FILT");
            Add(rjFilter);

            ParamEnum rjHpfFilter = new ParamEnum("RjHpfFilter", 0);
            rjHpfFilter.AddItem("OFF", "OFF");
            rjHpfFilter.AddItem("10M HPF", "M_10");
            rjHpfFilter.AddItem("20M HPF", "M_20");
            rjHpfFilter.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:RJ:HPF");
            Add(rjHpfFilter);

            ParamEnum rjLpfFilter = new ParamEnum("RjLpfFilter", 0);
            rjLpfFilter.AddItem("OFF", "OFF");
            rjLpfFilter.AddItem("100M LPF", "M_100");
            rjLpfFilter.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:RJ:LPF");
            Add(rjLpfFilter);

            ParamDouble rjAmplitudeLF = new ParamDouble("RjAmplitudeLF", 8d, 8.8, 0d, 1, 0.1);
            rjAmplitudeLF.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:RJ:LFAM");
            rjAmplitudeLF.SetScpiQueryCommandCondition(
                (commandString) => (
                GetParamString(ParameterId.MultiLane.OutputUnit.NameCylatro).GetValueString() != ConstMeasUnit.UI));
            Add(rjAmplitudeLF);

            ParamDouble rjAmplitudeHF = new ParamDouble("RjAmplitudeHF", 4.2, 8.8, 0d, 1, 0.1);
            rjAmplitudeHF.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:RJ:HFAM");
            rjAmplitudeHF.SetScpiQueryCommandCondition(
                (commandString) => (
                GetParamString(ParameterId.MultiLane.OutputUnit.NameCylatro).GetValueString() != ConstMeasUnit.UI));
            Add(rjAmplitudeHF);

            ParamDouble rjAmplitude = new ParamDouble("RjAmplitude", 0d, 0.5, 0d, 3, 0.002);
            rjAmplitude.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:RJ:AMPL");
            rjAmplitude.SetScpiQueryCommandCondition(
                (commandString) => (
                GetParamString(ParameterId.MultiLane.OutputUnit.NameCylatro).GetValueString() != ConstMeasUnit.UI));
            Add(rjAmplitude);

            ParamDouble rjAmplitudePsSigma = new ParamDouble(
                "RjAmplPsRms",
                (rjAmplitude.GetDefault()) * (1000d / outputBitrateMonitor.GetDefault()) / 14.069,
                1e+06,
                0d,
                3,
                1e-06);
            rjAmplitudePsSigma.SetDependentParamChanged(
                (p) =>
                {
                    // Calculate BER 10^(-12) Random jitter coefficient
                    double bitRate = outputBitrateMonitor.GetValueDouble(); /* Gbit/s unit */
                    double bitPeriod = (1000.0 / bitRate); /* [ps] */
                    double ui = rjAmplitudePsSigma.GetValueDouble() / bitPeriod;
                    rjAmplitude.SetValue(ui * 14.069);
                });
            Add(rjAmplitudePsSigma);

            ParamULong sscDeviation = new ParamULong("SscDeviation", 0ul, 7000ul, 0ul, 1ul);
            sscDeviation.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SSC:DEV");
            Add(sscDeviation);

            ParamULong sscFrequency = new ParamULong("SscFrequency", 28000ul, 37000ul, 28000ul, 1ul);
            sscFrequency.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SSC:FREQ");
            Add(sscFrequency);

            ParamEnum sscType = new ParamEnum("SscType", 1);
            sscType.AddItem("Down-Spread", "DOWN");
            sscType.AddItem("Center-Spread", "CENT");
            sscType.AddItem("Up-Spread", "UP");
            sscType.AddItem("Asymmetric", "ASYM");
            sscType.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SSC:TYPE");
            Add(sscType);

            ParamEnum sscProfile = new ParamEnum("SscProfile", 0);
            sscProfile.AddItem("Triangular", "TRI");
            sscProfile.AddItem("USB4", "USB4");
            sscProfile.AddItem("Variable", "VAR");
            sscProfile.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SSC:PROF");
            Add(sscProfile);

            ParamEnum sscStarted = new ParamEnum("SscStarted", 0);
            sscStarted.AddItem("Stopped", "0");
            sscStarted.AddItem("Started", "1");
            sscStarted.AddItem("NA", "2");
            sscStarted.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SSC:STAT");
            sscStarted.SetScpiQueryCommandCondition(
                (commandString) => (
                GetParamEnum(ParameterId.MultiLane.ModulationType.Name).GetValueString() == ConstSscSetting.Nrz ? true : false));
            Add(sscStarted);

            ParamEnum sscStateOnOff = new ParamEnum("SscStateOnOff", 0);
            sscStateOnOff.AddItem("OFF");
            sscStateOnOff.AddItem("ON");
            sscStateOnOff.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:SSC:ENAB");
            Add(sscStateOnOff);

            ParamEnum extJitter = new ParamEnum("ExtJitter", 0);
            extJitter.AddItem("OFF");
            extJitter.AddItem("ON");
            extJitter.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:EXTJ:ENAB");
            Add(extJitter);

            ParamEnum bujStateOnOff = new ParamEnum("BujStateOnOff", 1);
            bujStateOnOff.AddItem("OFF");
            bujStateOnOff.AddItem("ON");
            bujStateOnOff.SetScpiSetCommandFormat(
             ParamBase.ScpiCmdType.Standard,
             ParamBase.ModType.Cylatro,
             ":SOUR:JITT:BUJ:ENAB");
            Add(bujStateOnOff);

            ParamDouble bujAmplitude = new ParamDouble("BujAmplitude", 0d, 0.5, 0d, 3, 0.002);
            bujAmplitude.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:BUJ:AMPL");
            Add(bujAmplitude);

            ParamDouble bujAmplPsPp = new ParamDouble(
                "BujAmplPsPp",
                (bujAmplitude.GetDefault()) * (1000d / outputBitrateMonitor.GetDefault()),
                1e+06,
                0d,
                3,
                0.001);
            bujAmplPsPp.SetDependentParamChanged(
                (p) => { bujAmplitude.SetValue(Math.Round(bujAmplPsPp.GetValueDouble() / (1000.0 / outputBitrateMonitor.GetValueDouble()), 4)); });
            Add(bujAmplPsPp);

            ParamDouble bujBitrate = new ParamDouble("BujBitrate", 6.25, 12.5, 0.1, 6, 1e-06);
            bujBitrate.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:BUJ:BITR");
            Add(bujBitrate);

            ParamEnum bujPrbs = new ParamEnum("BujPrbs", 0);
            bujPrbs.AddItem("PRBS7", "7");
            bujPrbs.AddItem("PRBS9", "9");
            bujPrbs.AddItem("PRBS11", "11");
            bujPrbs.AddItem("PRBS15", "15");
            bujPrbs.AddItem("PRBS23", "23");
            bujPrbs.AddItem("PRBS31", "31");
            bujPrbs.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:BUJ:PRBS");
            Add(bujPrbs);

            ParamEnum bujLpf = new ParamEnum("BujLpf", 0);
            bujLpf.AddItem("OFF", "OFF");
            bujLpf.AddItem("500 MHz", "M_500");
            bujLpf.AddItem("300 MHz", "M_300");
            bujLpf.AddItem("200 MHz", "M_200");
            bujLpf.AddItem("100 MHz", "M_100");
            bujLpf.AddItem("50 MHz", "M_50");
            bujLpf.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Cylatro,
                ":SOUR:JITT:BUJ:LPF");
            Add(bujLpf);

            ParamULong cylatroWaitingTimer = new ParamULong("CylatroWaitingTimer", 2ul, 99ul, 1ul, 1ul);
            Add(cylatroWaitingTimer);

            ParamULong cylatroSettlingTimer = new ParamULong("CylatroSettlingTimer", 2ul, 99ul, 1ul, 1ul);
            Add(cylatroSettlingTimer);

            ParamULong cylatroGatingTimer = new ParamULong("CylatroGaitingTimer", 1ul, 86400ul, 1ul, 1ul);
            cylatroGatingTimer.SetDependentParamChanged(
                (p) =>
                    {
                        SetSqaAccess.SendAndWaitStandardCommand(
                            ParamBase.ModType.Ed,
                            StandardCommand.ErrorDetectorSetting.GatingTime,
                            Convert.ToInt32(cylatroGatingTimer.GetValueString()));
                    });
            Add(cylatroGatingTimer);

            ParamEnum jitterInputEd = new ParamEnum("JitterInputEd", 1);
            jitterInputEd.AddItem("OFF");
            jitterInputEd.AddItem("ON");

            if (licensed || licensed2)
            {
                jitterInputEd.SetScpiSetCommandFormat(
                    ParamBase.ScpiCmdType.SystemDefine,
                    ParamBase.ModType.Ed,
                    ":INP:CLOC:JINP");
                jitterInputEd.SetScpiSetCommandCondition(
                    (commandString) => (
                        GetParamString(ParameterId.MultiLane.OutputUnit.Name).GetValueString() == "UI" ||
                        GetParamEnum(
                            ParameterId.MultiLane.ModulationType.Name).GetValueString() ==
                        ConstNrzPam4.Pam4) ? true : false);
                jitterInputEd.SetScpiCommandExceptionFilter(
                    (commandId, ex) =>
                    {
                        if (ex is SqaScpiTimeOutException)
                        {
                            return ErrorFilterType.WarningAndStop;
                        }
                        return ErrorFilterType.Error;
                    });
            }
            jitterInputEd.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("INPUT_CLOCK_JITTER_INPUT"));
            Add(jitterInputEd);

            ParamEnum cylatroAutoSearchOnOff = new ParamEnum("CylatroAutoSearchOnOff", 0);
            cylatroAutoSearchOnOff.AddItem("OFF", "OFF");
            cylatroAutoSearchOnOff.AddItem("FINE", "FINE");
            cylatroAutoSearchOnOff.AddItem("COARSE", "COAR");
            cylatroAutoSearchOnOff.AddItem("PAM4 Fine", "PAMF");
            cylatroAutoSearchOnOff.AddItem("PAM4 Coarse", "PAMC");
            cylatroAutoSearchOnOff.SetDependentParamChanged(
                (p) =>
                    {
                        SetupModuleSetting();

                        if (p.IsSelected(0))
                        {
                            if (p.IsPrevSelected(0))
                            {
                                return;
                            }

                            /* It should be changed to either 1 or Disable to prevent invalid behavior. */
                            if (this.GetParamString(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameN1).GetValueString() == "-1")
                            {
                                this.GetParamString(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameN1).SetValue(1);
                            }

                            /* Restore "FreqSettings" parameters for Lane1.CH2 from the backup */
                            if (this.GetParamList(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameBackUp) != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameBackUp));
                            }

                            /* Save Backup from Lane1.I2 */
                            ParamList backupLane1CH2NRZ = SaveFreqSettingBackup(
                                this.GetParamList(ParameterId.MultiLane.Lane1.CH2.ActiveCDR.NameMegasamples));

                            /* Restore Backup from Lane1.I2 to Lane1.CH2 */
                            ParamList frequencyListLane1CH2NRZ = this.GetParamList(
                                ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameFreqSettingList);
                            if (frequencyListLane1CH2NRZ != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane1.CH2.ActiveCDR.NameMegasamples));
                                RestoreFreqSettingBackup(backupLane1CH2NRZ, frequencyListLane1CH2NRZ);
                            }

                            /* Restore "FreqSettings" parameters for Lane0.CH1 from the backup */
                            if (this.GetParamList(ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameBackUp) != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameBackUp));
                            }

                            /* Save Backup from Lane0.I1 */
                            ParamList backupLane0CH1NRZ = SaveFreqSettingBackup(
                                this.GetParamList(ParameterId.MultiLane.Lane0.CH1.ActiveCDR.NameMegasamples));

                            /* Restore Backup from Lane0.I1 to Lane0.CH1 */
                            ParamList frequencyListLane0CH1NRZ = this.GetParamList(
                                ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameFreqSettingList);
                            if (frequencyListLane0CH1NRZ != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane0.CH1.ActiveCDR.NameMegasamples));
                                RestoreFreqSettingBackup(backupLane0CH1NRZ, frequencyListLane0CH1NRZ);
                            }

                            /* Change Advanced Panel */
                            UpdateAdvancedPanel(false, true);
                        }
                        else
                        {
                            if (p.IsPrevSelected(0) == false)
                            {
                                return;
                            }

                            /* It should be changed to 0 regardless of the current value. */
                            this.GetParamString(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameN1).SetValue(0);

                            /* Restore "FreqSettings" parameters for Lane1.CH2 from the backup */
                            if (this.GetParamList(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameBackUp) != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameBackUp));
                            }

                            /* Save Backup from Lane1.CH2 */
                            SaveFreqSettingBackup(this.GetParamList(ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameBackUp));

                            /* Restore Backup from Lane1.I2 to Lane1.CH2 */
                            ParamList backupLane1I2 = this.GetParamList(
                                ParameterId.MultiLane.Lane1.ActiveCDR.NameBackUp);
                            ParamList frequencyListLane1CH2NRZ = this.GetParamList(
                                ParameterId.MultiLane.Lane1.CH2.NrzActiveCDR.NameFreqSettingList);

                            if (frequencyListLane1CH2NRZ != null && backupLane1I2 != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane1.CH2.ActiveCDR.NameMegasamples));
                                RestoreFreqSettingBackup(backupLane1I2, frequencyListLane1CH2NRZ);
                            }

                            /* Restore "FreqSettings" parameters for Lane0.CH1 from the backup */
                            if (this.GetParamList(ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameBackUp) != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameBackUp));
                            }

                            /* Save Backup from Lane0.CH1 */
                            SaveFreqSettingBackup(this.GetParamList(ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameBackUp));

                            /* Restore Backup from Lane0.I1 to Lane0.CH1 */
                            ParamList backupLane0I1 = this.GetParamList(ParameterId.MultiLane.Lane0.ActiveCDR.NameBackUp);
                            ParamList frequencyListLane0CH1NRZ = this.GetParamList(
                                ParameterId.MultiLane.Lane0.CH1.NrzActiveCDR.NameFreqSettingList);

                            if (frequencyListLane0CH1NRZ != null && backupLane0I1 != null)
                            {
                                Model_CmnFreqSetting.UpdatePeakValue(
                                    this.GetParamList(ParameterId.MultiLane.Lane0.CH1.ActiveCDR.NameMegasamples));
                                RestoreFreqSettingBackup(backupLane0I1, frequencyListLane0CH1NRZ);
                            }

                            /* Change Advanced Panel */
                            UpdateAdvancedPanel();
                        }
                    });
            Add(cylatroAutoSearchOnOff);

            ParamEnum cylatroResultTpye = new ParamEnum("CylatroMeasTypeSelect", 0);
            cylatroResultTpye.AddItem("NRZ", "NRZ");
            cylatroResultTpye.AddItem("PAM4", "PAM4");
            Add(cylatroResultTpye);

            ParamEnum cylatroTestSequenceOnOff = new ParamEnum("CylatroTestSequenceOnOff", 0);
            cylatroTestSequenceOnOff.AddItem("OFF", "0");
            cylatroTestSequenceOnOff.AddItem("ON", "1");
            cylatroTestSequenceOnOff.SetDependentParamChanged(
                (p) =>
                    {
                        if (this.GetParamEnum(ParameterId.MultiLane.DisplayOtherResult.Name).IsSelected(1))
                        {
                            base.GetParamEnum(ParameterId.MultiLane.DisplayOtherResultPage.Name).SetEnable(true);
                        }
                        else
                        {
                            base.GetParamEnum(ParameterId.MultiLane.DisplayOtherResultPage.Name).SetEnable(false);
                        }
                    });
            Add(cylatroTestSequenceOnOff);

            ParamEnum operationRefClock = new ParamEnum("OperationRefClock", 0);
            operationRefClock.AddItem("Common Clocked");
            operationRefClock.AddItem("Data Clocked");
            Add(operationRefClock);

            ParamEnum inputClockSelection = new ParamEnum("InputClockSelection", 2);
            inputClockSelection.AddItem(
                "Recovered Clock", "REC");
            inputClockSelection.AddItem(
                "External Clock", "EXT");
            inputClockSelection.AddItem(
                "Clock and Data Recovery", "CDR");

            if (licensed || licensed2)
            {
                inputClockSelection.SetScpiSetCommandFormat(
                    ParamBase.ScpiCmdType.SystemDefine,
                    ParamBase.ModType.Ed,
                    ":INP:CLOC:SEL");
            }

            inputClockSelection.SetScpiSetCommandCondition(
                (commandString) => (
                Models.GetCurrentScpiMode() == "PCIT" ||
                Models.GetCurrentScpiMode() == "USBT") ? false : true);

            if (Models.GetCurrentScpiMode() == "PCIT" ||
                Models.GetCurrentScpiMode() == "USBT")
            {
                inputClockSelection.SetIgnoreDecode(true);
            }

            Add(inputClockSelection);

            ParamEnum cylatroJudgeTarget = new ParamEnum("CylatroJudgeTarget", 0);
            cylatroJudgeTarget.AddItem("Symbol", "SYMB");
            cylatroJudgeTarget.AddItem("Bit", "BIT");
            cylatroJudgeTarget.AddItem("MSB", "MSB");
            cylatroJudgeTarget.AddItem("LSB", "LSB");
            cylatroJudgeTarget.SetDependentParamChanged(
                (p) =>
                    {
                        if (GetParamEnum(ParameterId.MultiLane.CylatroJudgeTarget.Name).IsSelected(3))
                        {
                            base.GetParamEnum(ParameterId.MultiLane.AdvanceResultType.NamePam4).SetSelect(1);
                            base.GetParamEnum(ParameterId.MultiLane.AdvanceResultType.NamePam4).SetEnable(false);

                            base.GetParamEnum(ParameterId.MultiLane.ResultType.NamePam4).SetEnable(false);
                        }
                        else
                        {
                            base.GetParamEnum(ParameterId.MultiLane.AdvanceResultType.NamePam4).SetEnable(true);

                            base.GetParamEnum(ParameterId.MultiLane.ResultType.NamePam4).SetEnable(true);
                        }
                    });
            Add(cylatroJudgeTarget);

            ParamEnum edInputClockPreset = new ParamEnum("EDInputClockPreset", 0);
            edInputClockPreset.AddItem("Variable", "\"Variable\"");

            if (licensed || licensed2)
            {
                ParamEnum inputClockSelectionParam = base.GetParamEnum("InputClockSelection");

                if (inputClockSelectionParam.ToString() != "1")
                {
                    edInputClockPreset.SetScpiSetCommandFormat(
                        ParamBase.ScpiCmdType.ValueAppend,
                        ParamBase.ModType.Ed,
                        ":INP:CLOC:REC");
                }
            }

            edInputClockPreset.SetDependentParamChanged(
                (p) => { ChangeClockPhasePresetValue(); });
            edInputClockPreset.SetScpiSetCommandCondition(
                (commandString) => (
                    GetParamEnum(
                        ParameterId.MultiLane.EDInputClockPreset.Name).GetValueString() !=
                      ConstEdInputClockPreset.Variable) ? true : false);

            Add(edInputClockPreset);

            ParamDouble inputClockRate = new ParamDouble("InputClockRate", 2.5, 64.2, 0.1, 6, 1e-06);
            inputClockRate.SetSyncEnabled(false);
            if (licensed || licensed2)
            {
                inputClockRate.SetScpiSetCommandFormat(
                    ParamBase.ScpiCmdType.SystemDefine,
                    ParamBase.ModType.Ed,
                    ":INP:CLOC:CRFR");
            }
            inputClockRate.SetDependentParamChanged(
                (pea) =>
                {
                    GetParamDouble(ParameterId.MultiLane.PpgOutputBitrateSelectBase.NameNrz).
                           SetValue(inputClockRate.GetValue());
                });
            inputClockRate.SetScpiSetCommandCondition(
                (commandString) =>
                {
                    ParamEnum paramEnum = GetParamEnum(ParameterId.MultiLane.InputClockSelection.Name);
                    if (paramEnum == null || paramEnum.GetValue() == "1")
                    {
                        return true;
                    }

                    return false;
                });

            Add(inputClockRate);

            ParamEnum edLoopBandWidthDivideRatio = new ParamEnum("EDLoopBandWidthDivideRatio", 0);
            edLoopBandWidthDivideRatio.AddItem(
                "Jitter Tolerance", "JTOL");

            if (licensed || licensed2)
            {
                edLoopBandWidthDivideRatio.SetScpiSetCommandFormat(
                    ParamBase.ScpiCmdType.ValueAppend,
                    ParamBase.ModType.Ed,
                    ":INP:CLOC:LBW");
            }
            edLoopBandWidthDivideRatio.SetDependentParamChanged(
                (p) =>
                    {
                        if (p.IsSelected(0))
                        {
                            this.GetParamDouble(ParameterId.MultiLane.EDLoopBandwidthDivideRatio.Name).SetValue(169.8);
                            this.GetParamDouble(ParameterId.MultiLane.EDLoopBandwidthDivideRatio.Name).
                                SetScpiSetCommandCondition((commandString) => (false));

                            explainLabel.Text = "(f = Bitrate / divide ratio (169.8))";
                        }
                        else
                        {
                            explainLabel.Text = string.Empty;
                            this.GetParamDouble(ParameterId.MultiLane.EDLoopBandwidthDivideRatio.Name).
                                SetScpiSetCommandCondition((commandString) => (true));
                        }
                    });

            edLoopBandWidthDivideRatio.SetScpiSetCommandCondition(
                (commandString) => (
                    Models.IsLicensed(ParameterId.MultiLane.InputClockSelection.MyLicense) &&
                    Models.GetCurrentScpiMode() != "PCIT" &&
                    Models.GetCurrentScpiMode() != "USBT") ? true : false);
            Add(edLoopBandWidthDivideRatio);

            ParamEnum cylatroMeasureBerInput = new ParamEnum("MeasBerInput", 1);
            cylatroMeasureBerInput.AddItem("Single", "SING");
            cylatroMeasureBerInput.AddItem("Diff 50", "DIF50");
            cylatroMeasureBerInput.AddItem("Diff 100", "DIF100");
            cylatroMeasureBerInput.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ed,
                ":INP:DATA:INT");
            Add(cylatroMeasureBerInput);

            ParamEnum cylatroMeasureBerInputDiff = new ParamEnum("MeasBerInputDiff", 2);
            cylatroMeasureBerInputDiff.AddItem(
                "Independent", "IND");
            cylatroMeasureBerInputDiff.AddItem(
                "Tracking", "TRAC");
            cylatroMeasureBerInputDiff.AddItem(
                "Alternate", "ALT");
            cylatroMeasureBerInputDiff.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Ed,
                ":INP:DATA:DIFF");
            Add(cylatroMeasureBerInputDiff);

            ParamLong cylatroMeasureCh2Phase = new ParamLong("MeasBerPhase", 0L, 1000L, -1000L, 2L);
            Add(cylatroMeasureCh2Phase);

            ParamEnum gatingMode = new ParamEnum("GatingMode", 1);
            gatingMode.AddItem("Repeat", "REPeat");
            gatingMode.AddItem("Single", "SING");
            gatingMode.AddItem("Untimed", "UNTimed");
            Add(gatingMode);

            ParamEnum gatingCycle = new ParamEnum("GatingCycle", 0);
            gatingCycle.AddItem("TIME", "TIME");
            gatingCycle.AddItem("Clock", "CLOC");
            gatingCycle.AddItem("Error", "ERR");
            gatingCycle.AddItem("Block", "BLOC");
            Add(gatingCycle);

            ParamEnum cylatroDirectionSearch = new ParamEnum("CylatroDirectionSearch", 4);
            cylatroDirectionSearch.AddItem("Binary", "BIN");
            cylatroDirectionSearch.AddItem("Downwards Linear", "DLIN");
            cylatroDirectionSearch.AddItem("Downwards Log", "DLOG");
            cylatroDirectionSearch.AddItem("Upwards Linear", "ULIN");
            cylatroDirectionSearch.AddItem("Upwards Log", "ULOG");
            cylatroDirectionSearch.AddItem("Binary+Linear", "BINL");
            cylatroDirectionSearch.SetDependentParamChanged(
                (p) =>
                    {
                        if (p.GetValue() == "2" || p.GetValue() == "4")
                        {
                            GetParamEnum(
                                ParameterId.MultiLane.CylatroStepResolution.NameCylatro).SetSelect(
                                    ConstResolutionMenu.FineValue);
                        }
                        else
                        {
                            GetParamEnum(
                                ParameterId.MultiLane.CylatroStepResolution.NameCylatro).SetSelect(
                                    ConstResolutionMenu.MinValue);
                        }
                    });
            Add(cylatroDirectionSearch);

            ParamEnum cylatroDirectionSearchForEstimate = new ParamEnum("CylatroDirectionSearchForEstimate", 2);
            cylatroDirectionSearchForEstimate.AddItem("Binary", "BIN");
            cylatroDirectionSearchForEstimate.AddItem("Downwards Linear", "DLIN");
            cylatroDirectionSearchForEstimate.AddItem("Upwards Linear", "ULIN");
            cylatroDirectionSearchForEstimate.SetDependentParamChanged(
                (p) =>
                    {
                        if (p.GetValue() == ConstDirection.DownwardsLinearValue ||
                            p.GetValue() == ConstDirection.UpwardsLinearValue)
                        {
                            GetParamEnum(
                                ParameterId.MultiLane.CylatroStepResolution.NameCylatro)
                            .SetSelect(ConstResolutionMenu.FineValue);
                        }
                        else
                        {
                            GetParamEnum(
                                ParameterId.MultiLane.CylatroStepResolution.NameCylatro)
                            .SetSelect(ConstResolutionMenu.MinValue);
                        }
                    });
            Add(cylatroDirectionSearchForEstimate);

            ParamEnum cylatroDetectionUnit = new ParamEnum("CylatroDetectionUnit", 1);
            cylatroDetectionUnit.AddItem("Error Rate", "RATE");
            cylatroDetectionUnit.AddItem("Error Count", "COUN");
            cylatroDetectionUnit.AddItem("Estimate", "EST");
            cylatroDetectionUnit.AddItem("Uncorrectable CW (Rate)", "CWRA");
            cylatroDetectionUnit.AddItem("Uncorrectable CW (Count)", "CWCO");
            cylatroDetectionUnit.SetDependentParamChanged(
                (p) =>
                    {
                        if (cylatroDetectionUnit.GetValueString() != ConstTestType.Errors &&
                            (Models.IsLicensed("L_APAM") ||
                            Models.IsLicensed("L_MDPA")))
                        {
                            GetParamEnum(
                                ParameterId.MultiLane.CylatroDirectionSearchForEstimate.NameCylatro).
                                SetSelect(ConstDirection.DownwardsLinearValue);
                        }

                        if (!Models.IsLicensed("L_CYLATRO"))
                        {
                            return;
                        }

                        if (cylatroDetectionUnit.GetValueString() == ConstTestType.Rate ||
                             cylatroDetectionUnit.GetValueString() == ConstTestType.CwRate)
                        {
                            DoLinkageBerChange();
                        }
                    });
            Add(cylatroDetectionUnit);

            ParamEnum cylatroThresholdBer = new ParamEnum("CylatroThresholdBer", 9);
            cylatroThresholdBer.AddItem("1.0E-3", "3");
            cylatroThresholdBer.AddItem("1.0E-4", "4");
            cylatroThresholdBer.AddItem("1.0E-5", "5");
            cylatroThresholdBer.AddItem("1.0E-6", "6");
            cylatroThresholdBer.AddItem("1.0E-7", "7");
            cylatroThresholdBer.AddItem("1.0E-8", "8");
            cylatroThresholdBer.AddItem("1.0E-9", "9");
            cylatroThresholdBer.AddItem("1.0E-10", "10");
            cylatroThresholdBer.AddItem("1.0E-11", "11");
            cylatroThresholdBer.AddItem("1.0E-12", "12");
            cylatroThresholdBer.SetDependentParamChanged(
                (p) =>
                    {
                        if (!Models.IsLicensed("L_CYLATRO"))
                        {
                            return;
                        }

                        if (cylatroDetectionUnit.GetValueString() == ConstTestType.Rate ||
                            cylatroDetectionUnit.GetValueString() == ConstTestType.CwRate)
                        {
                            DoLinkageBerChange();
                        }
                    });
            Add(cylatroThresholdBer);

            ParamNum cylatroMeasureErrors = new ParamNum("CylatroErrorCount", 2d, 1e+07, 0d, 0, 1d);
            Add(cylatroMeasureErrors);

            ParamEnum highlightErrorDisplay = new ParamEnum("CylatroHighlightErrorDisplay", 1);
            highlightErrorDisplay.AddItem("OFF", "0");
            highlightErrorDisplay.AddItem("ON", "1");
            Add(highlightErrorDisplay);

            ParamEnum pam4GraphUpperDisplay = new ParamEnum("CylatroPAMGraphUpperDisplay", 1);
            pam4GraphUpperDisplay.AddItem("OFF", "0");
            pam4GraphUpperDisplay.AddItem("ON", "1");
            Add(pam4GraphUpperDisplay);

            ParamEnum pam4GraphMiddleDisplay = new ParamEnum("CylatroPAMGraphMiddleDisplay", 1);
            pam4GraphMiddleDisplay.AddItem("OFF", "0");
            pam4GraphMiddleDisplay.AddItem("ON", "1");
            Add(pam4GraphMiddleDisplay);

            ParamEnum pam4GraphLowerDisplay = new ParamEnum("CylatroPAMGraphLowerDisplay", 1);
            pam4GraphLowerDisplay.AddItem("OFF", "0");
            pam4GraphLowerDisplay.AddItem("ON", "1");
            Add(pam4GraphLowerDisplay);

            ParamEnum pam4GraphTotalDisplay = new ParamEnum("CylatroPAMGraphTotalDisplay", 1);
            pam4GraphTotalDisplay.AddItem("OFF", "0");
            pam4GraphTotalDisplay.AddItem("ON", "1");
            Add(pam4GraphTotalDisplay);

            ParamDouble cylatroHighlightErrorBase = new ParamDouble("CylatroHighlightErrorBase", 1d, 9.9, 1d, 1, 0.1);
            Add(cylatroHighlightErrorBase);

            ParamULong cylatroHighlightErrorRate = new ParamULong("CylatroHighlightErrorRate", 15ul, 20ul, 9ul, 1ul);
            Add(cylatroHighlightErrorRate);

            ParamEnum cylatroStepResolution = new ParamEnum("CylatroStepResolution", 0);
            cylatroStepResolution.AddItem("Minimum", "MIN");
            cylatroStepResolution.AddItem("Fine", "FINE");
            cylatroStepResolution.AddItem("Normal", "NORM");
            cylatroStepResolution.AddItem("Coarse", "COAR");
            Add(cylatroStepResolution);

            ParamDouble cylatroBinSjStepResHigh = new ParamDouble("CylatroBinStepResHigh", 0.002, 1d, 0.001, 3, 0.001);
            Add(cylatroBinSjStepResHigh);

            ParamDouble cylatroBinSjStepResMid = new ParamDouble("CylatroBinStepResMid", 0.02, 16d, 0.001, 3, 0.001);
            Add(cylatroBinSjStepResMid);

            ParamDouble cylatroBinSjStepResLow = new ParamDouble("CylatroBinStepResLow", 0.2, 200d, 0.001, 3, 0.001);
            Add(cylatroBinSjStepResLow);

            ParamDouble cylatroBinSjStepResVlow = new ParamDouble("CylatroBinStepResVlow", 0.2, 2000d, 0.001, 3, 0.001);
            Add(cylatroBinSjStepResVlow);

            ParamDouble cylatroLinSjStepHigh = new ParamDouble("CylatroLinStepHigh", 0.01, 1d, 0.001, 3, 0.001);
            cylatroLinSjStepHigh.SetDependentParamChanged(
                (pea) =>
                    {
                        ParamDouble stepMid = GetParamDouble("CylatroLinStepMid");
                        if (stepMid.GetValueDouble() < cylatroLinSjStepHigh.GetValueDouble())
                        {
                            stepMid.SetValue(cylatroLinSjStepHigh.GetValueDouble());
                        }
                    });
            Add(cylatroLinSjStepHigh);

            ParamDouble cylatroLinSjStepMid = new ParamDouble("CylatroLinStepMid", 0.1, 16d, 0.001, 3, 0.001);
            cylatroLinSjStepMid.SetDependentParamChanged(
                (pea) =>
                    {
                        ParamDouble stepLow = GetParamDouble("CylatroLinStepLow");
                        if (cylatroLinSjStepMid.GetValueDouble() < cylatroLinSjStepHigh.GetValueDouble())
                        {
                            cylatroLinSjStepHigh.SetValue(cylatroLinSjStepMid.GetValueDouble());
                        }
                        if (stepLow.GetValueDouble() < cylatroLinSjStepMid.GetValueDouble())
                        {
                            stepLow.SetValue(cylatroLinSjStepMid.GetValueDouble());
                        }
                    });
            Add(cylatroLinSjStepMid);

            ParamDouble cylatroLinSjStepLow = new ParamDouble("CylatroLinStepLow", 1d, 200d, 0.001, 3, 0.001);
            cylatroLinSjStepLow.SetDependentParamChanged(
                 (pea) =>
                     {
                         ParamDouble stepVlow = GetParamDouble("CylatroLinStepVlow");
                         if (cylatroLinSjStepLow.GetValueDouble() < cylatroLinSjStepMid.GetValueDouble())
                         {
                             cylatroLinSjStepMid.SetValue(cylatroLinSjStepLow.GetValueDouble());
                         }
                         if (stepVlow.GetValueDouble() < cylatroLinSjStepLow.GetValueDouble())
                         {
                             stepVlow.SetValue(cylatroLinSjStepLow.GetValueDouble());
                         }
                     });
            Add(cylatroLinSjStepLow);

            ParamDouble cylatroLinSjStepVlow = new ParamDouble("CylatroLinStepVlow", 1d, 2000d, 0.001, 3, 0.001);
            cylatroLinSjStepVlow.SetDependentParamChanged(
                (pea) =>
                    {
                        if (cylatroLinSjStepVlow.GetValueDouble() < cylatroLinSjStepLow.GetValueDouble())
                        {
                            cylatroLinSjStepLow.SetValue(cylatroLinSjStepVlow.GetValueDouble());
                        }
                    });
            Add(cylatroLinSjStepVlow);

            ParamDouble cylatroLogSjStepHigh = new ParamDouble("CylatroLogStepHigh", 0.2, 1d, 0.01, 2, 0.01);
            Add(cylatroLogSjStepHigh);

            ParamDouble cylatroLogSjStepMid = new ParamDouble("CylatroLogStepMid", 0.2, 1d, 0.01, 2, 0.01);
            Add(cylatroLogSjStepMid);

            ParamDouble cylatroLogSjStepLow = new ParamDouble("CylatroLogStepLow", 0.2, 1d, 0.01, 2, 0.01);
            Add(cylatroLogSjStepLow);

            ParamDouble cylatroLogSjStepVlow = new ParamDouble("CylatroLogStepVlow", 0.2, 1d, 0.01, 2, 0.01);
            Add(cylatroLogSjStepVlow);

            ParamEnum jitterInputPpg = new ParamEnum("JitterInputPpg", 1);
            jitterInputPpg.AddItem("OFF");
            jitterInputPpg.AddItem("ON");
            jitterInputPpg.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":OUTP:DATA:JINP");
            jitterInputPpg.SetScpiSetCommandCondition(
                (commandString) => (
                GetParamString(ParameterId.MultiLane.OutputUnit.Name).GetValueString() == "UI" ||
                GetParamEnum(
                ParameterId.MultiLane.ModulationType.Name).GetValueString() ==
                ConstNrzPam4.Pam4) ? true : false);
            jitterInputPpg.SetScpiQueryCommandCondition(
                (commandString) => (
                GetParamString(ParameterId.MultiLane.OutputUnit.Name).GetValueString() == "UI" ||
                GetParamEnum(
                ParameterId.MultiLane.ModulationType.Name).GetValueString() ==
                ConstNrzPam4.Pam4) ? true : false);
            jitterInputPpg.SetScpiCommandExceptionFilter(
                (commandId, ex) =>
                {
                    if (ex is SqaScpiTimeOutException)
                    {
                        return ErrorFilterType.WarningAndStop;
                    }
                    return ErrorFilterType.Error;
                });
            jitterInputPpg.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("OUT_JITTERINPUT"));
            Add(jitterInputPpg);

            ParamEnum cylatroTableSort = new ParamEnum("CylatroTableSort", 1);
            cylatroTableSort.AddItem("From lower Freq. side", "LOW");
            cylatroTableSort.AddItem("From higher Freq. side", "HIGH");
            Add(cylatroTableSort);

            switch (Models.GetCurrentScpiMode())
            {
                case "PCI":
                case "PCIT":
                    m_DEFAULT_MASKFILE = @"\Mask\PCIe_CC.mask";
                    break;
                case "USB":
                case "USBT":
                    m_DEFAULT_MASKFILE = @"\Mask\USB3.0-5G.mask";
                    break;
            }

            Param_CylatroTable paramType = new Param_CylatroTable("CylatroTable");
            paramType.Sortable(0);
            paramType.SortDescendingOrder(true);
            paramType.SetDependentParamChanged(
                (p) =>
                {
                    Update_UUI();
                });

            _InitFreqList(paramType);
            Add(paramType);

            Param_CylatroResultData paramType2 = new Param_CylatroResultData("CylatroResultData");
            paramType2.Sortable(0);
            paramType2.SortDescendingOrder(false);
            paramType2.SetDependentParamChanged(
                (p) =>
                {
                    Update_UUI();
                });
            Add(paramType2);

            Param_CylatroDetailData paramType3 = new Param_CylatroDetailData("CylatroDetailData");
            Add(paramType3);

            Param_CylatroDetailTable paramType4 = new Param_CylatroDetailTable("CylatroDetailTable");
            paramType4.SetDependentParamChanged(
                (p) =>
                {
                    Update_UUI();
                });
            Add(paramType4);

            ParamEnum cylatroResultType = new ParamEnum("CylatroDetectionUnitBackup", 0);
            cylatroResultType.AddItem("Error Rate", "RATE");
            cylatroResultType.AddItem("Error Count", "COUN");
            cylatroResultType.AddItem("Estimate", "EST");
            cylatroResultType.AddItem("Uncorrectable CW (Rate)", "CWRA");
            cylatroResultType.AddItem("Uncorrectable CW (Count)", "CWCO");
            Add(cylatroResultType);

            ParamEnum cylatroMeasureBer = new ParamEnum("CylatroThresholdBerBackup", 9);
            cylatroMeasureBer.AddItem("1.0E-3", "3");
            cylatroMeasureBer.AddItem("1.0E-4", "4");
            cylatroMeasureBer.AddItem("1.0E-5", "5");
            cylatroMeasureBer.AddItem("1.0E-6", "6");
            cylatroMeasureBer.AddItem("1.0E-7", "7");
            cylatroMeasureBer.AddItem("1.0E-8", "8");
            cylatroMeasureBer.AddItem("1.0E-9", "9");
            cylatroMeasureBer.AddItem("1.0E-10", "10");
            cylatroMeasureBer.AddItem("1.0E-11", "11");
            cylatroMeasureBer.AddItem("1.0E-12", "12");
            Add(cylatroMeasureBer);

            ParamNum cylatroErrorCountBackup = new ParamNum("CylatroErrorCountBackup", 2d, 1e+07, 0d, 0, 1d);
            Add(cylatroErrorCountBackup);

            string dummyTitle = ModelFileUtil.GetTitle(Models.ExePath() + m_DEFAULT_MASKFILE);
            ParamString maskTitle = new ParamString("MaskTitle", dummyTitle);
            Add(maskTitle);

            ParamString confMP1800A = new ParamString("ConfMP1800A", string.Empty);
            confMP1800A.SetIgnoreInitialize(true);
            Add(confMP1800A);

            Param_CalcMaskDataList paramType5 = new Param_CalcMaskDataList("Lst_MaskDataTable");
            paramType5.SetMaxElmNum(20);

            List<List<string>> dataList = new List<List<string>>();
            List<string> dataLine_set = new List<string>();
            dataLine_set.Add("10");
            dataLine_set.Add("0.001");
            dataLine_set.Add("0.001");
            dataLine_set.Add("0.001");
            dataList.Add(dataLine_set);

            paramType5.SetDefaultList(dataList);
            _InitFreqList(paramType5);
            Add(paramType5);

            /* Setup tester limit default values */
            Param_CalcTesterLimitList testerLimitTable = new Param_CalcTesterLimitList("Lst_TesterLimitTable");
            testerLimitTable.RemoveAllItems();
            testerLimitTable.AddItem("10", "2000.000");
            testerLimitTable.AddItem("7500", "2000.000");
            testerLimitTable.AddItem("1000000", "15.000");
            testerLimitTable.AddItem("1000000", "10.000");
            testerLimitTable.AddItem("10000000", "1.000");
            testerLimitTable.AddItem("250000000", "1.000");
            testerLimitTable.SetMaxElmNum(8);

            List<List<string>> calcTesterLimitDefaultList = new List<List<string>>();
            for (int listcount = 0; listcount < testerLimitTable.GetItemsSize(); listcount++)
            {
                List<string> lineList = testerLimitTable.GetListItem(listcount);
                calcTesterLimitDefaultList.Add(lineList);
            }

            testerLimitTable.SetDefaultList(calcTesterLimitDefaultList);

            ParamBase.ParamChanged param = new ParamBase.ParamChanged(
                 (pt) =>
                 {
                     if (this.GetParamList(
                         ParameterId.CalcTesterLimit.NameCalcTesterLimitTable).
                         GetValueString().GetHashCode() !=
                         calcTesterLimitDefaultList.GetHashCode())
                     {
                         this.GetParamEnum(
                             ParameterId.CalcTesterLimit.NameCalcJudgeMethodSeting).
                             SetSelect("MinmaxMargin");
                     }
                 });

            testerLimitTable.SetDependentParamChanged(param);
            Add(testerLimitTable);
   
            ParamList paramList = new ParamList("Lst_ActiveMeasurementLine");
            paramList.SetIgnoreDecode(true);
            paramList.AddElementString("Freq", true, string.Empty, 18);
            paramList.AddElementString("MeasUI", true, string.Empty, 9);
            Add(paramList);

            Param_CalcTotalBERList paramList2 = new Param_CalcTotalBERList("Lst_TotalBERList");
            paramList2.SetIgnoreDecode(true);
            Add(paramList2);

            ParamDouble paramLimit1 = new ParamDouble("CylatroUpperRatio", 2d, 1000d, 1d, 3, 0.001);
            Add(paramLimit1);

            ParamDouble paramLimit2 = new ParamDouble("CylatroLowerRatio", 1d, 1d, 0.001, 3, 0.001);
            Add(paramLimit2);

            ParamEnum paramEnum2 = new ParamEnum("UsbGateOutSel", 0);
            paramEnum2.AddItem("USB Test Adapter", "SELS");
            paramEnum2.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Common,
                ":OUTPut:SYNC:GATing:SOURce");
            paramEnum2.SetScpiSetCommandCondition(
                (commandString) =>
                {
                    if (GetParamEnum(ParameterId.MultiLane.GatingMode.NameEd).GetValueString() == ConstGatingMode.UntimedValue)
                    {
                        return true;
                    }
                    return false;
                });
            Add(paramEnum2);

            ParamEnum noiseMod = new ParamEnum("NoiseMod", 0);
            noiseMod.AddItem("0");
            noiseMod.AddItem("1");
            Add(noiseMod);

            ParamEnum paramEnum5 = new ParamEnum("ExtNoise", 0);
            paramEnum5.AddItem("OFF", "0");
            paramEnum5.AddItem("ON", "1");
            paramEnum5.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:EXT:ENAB");
            Add(paramEnum5);

            ParamEnum paramEnum6 = new ParamEnum("CMNoise", 0);
            paramEnum6.AddItem("OFF", "0");
            paramEnum6.AddItem("ON", "1");
            paramEnum6.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:CMN:ENAB");
            Add(paramEnum6);

            ParamEnum paramEnum12 = new ParamEnum("CMPresets", 0);
            paramEnum12.AddItem("Manual", "MAN");
            paramEnum12.AddItem("TBT3", "TBT3");
            paramEnum12.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:CMN:PRES");
            Add(paramEnum12);

            ParamDouble paramType8 = new ParamDouble("CMAmplitude", 10d, 250d, 10d, 0, 1d);
            paramType8.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:CMN:AMPL");
            Add(paramType8);

            ParamDouble paramType9 = new ParamDouble("CMFrequencyL", 100d, 1000d, 100d, 0, 1d);
            paramType9.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:CMN:FREQ");
            Add(paramType9);

            ParamDouble paramType10 = new ParamDouble("CMFrequencyH", 1d, 6d, 1d, 2, 0.01);
            paramType10.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:CMN:FREQ");
            Add(paramType10);

            ParamEnum paramEnum13 = new ParamEnum("CMBand", 0);
            paramEnum13.AddItem("Low", "LOW");
            paramEnum13.AddItem("High", "HIGH");
            paramEnum13.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:CMN:BAND");
            Add(paramEnum13);

            ParamEnum paramEnum14 = new ParamEnum("DMNoise", 0);
            paramEnum14.AddItem("OFF", "0");
            paramEnum14.AddItem("ON", "1");
            paramEnum14.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:DMN:ENAB");
            Add(paramEnum14);

            ParamEnum paramEnum15 = new ParamEnum("DMPresets", 0);
            paramEnum15.AddItem("Manual", "MAN");
            paramEnum15.AddItem("PCIe3", "PCI_EX3");
            paramEnum15.AddItem("PCIe4", "PCI_EX4");
            paramEnum15.AddItem("PCIe5", "PCI_EX5");
            paramEnum15.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:DMN:PRES");
            Add(paramEnum15);

            ParamDouble paramType12 = new ParamDouble("DMAmplitude", 4d, 200d, 4d, 0, 1d);
            paramType12.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:DMN:AMPL");
            Add(paramType12);

            ParamDouble paramType13 = new ParamDouble("DMFrequency", 2d, 10d, 2d, 2, 0.01);
            paramType13.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:DMN:FREQ");
            Add(paramType13);

            ParamEnum paramEnum21 = new ParamEnum("WhiteNoise", 0);
            paramEnum21.AddItem("OFF", "0");
            paramEnum21.AddItem("ON", "1");
            paramEnum21.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:WHN:ENAB");
            Add(paramEnum21);

            ParamDouble paramType15 = new ParamDouble("WNAmplitude", 0.2, 25d, 0.2, 1, 0.1);
            paramType15.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.Standard,
                ParamBase.ModType.Noise,
                ":SOUR:WHN:AMPL");
            Add(paramType15);

            ParamULong jtolStepVlow = new ParamULong("CylatroSJStepVlow", 1ul, 20ul, 1ul, 1ul);
            Add(jtolStepVlow);

            ParamULong jtolStepLow = new ParamULong("CylatroSJStepLow", 1ul, 20ul, 1ul, 1ul);
            Add(jtolStepLow);

            ParamULong jtolStepMid = new ParamULong("CylatroSJStepMid", 1ul, 20ul, 1ul, 1ul);
            Add(jtolStepMid);

            ParamULong jtolStepHigh = new ParamULong("CylatroSJStepHigh", 1ul, 20ul, 1ul, 1ul);
            Add(jtolStepHigh);

            ParamDouble jtolDelay = new ParamDouble("CylatroSJWaitingTimer", 0.1, 1d, 0.1, 1, 0.1);
            Add(jtolDelay);

            ParamEnum jtolZero = new ParamEnum("CylatroSJToZero", 0);
            jtolZero.AddItem("OFF", "0");
            jtolZero.AddItem("ON", "1");
            Add(jtolZero);

            ParamEnum jtolFirst = new ParamEnum("CylatroSJFirstvalue", 0);
            jtolFirst.AddItem("OFF", "0");
            jtolFirst.AddItem("ON", "1");
            Add(jtolFirst);

            /* Slot-Auto search Enable/Disable Transaction */
            this.AddTransaction(
                new TransactionLogic(this, "CheckAutoSearchSlotEnable")
                {
                    Logic = (t) =>
                    {
                        //disable the auto search menu in the case of using Slot 2 or Higher
                        if ((int)this.GetParamNatural(
                            ParameterId.MeasuredMachine.MyMachine.Name).GetValue() <= 2)
                        {
                            return TaskResult.Success;
                        }

                        if (this.GetParamEnum(
                            ParameterId.MultiLane.CylatroAutoSearchOnOff.Name).GetValue() ==
                            ConstAutoSearch.OffValue)
                        {
                            return TaskResult.Success;
                        }

                        this.GetParamEnum(
                            ParameterId.MultiLane.CylatroAutoSearchOnOff.Name).SetSelect(ConstAutoSearch.Off);

                        ErrorRecord errorRecord = new ErrorRecord(
                            this,
                            ErrorLevel.Normal,
                            null,
                            null,
                            ErrorContents.AutoSearchDisableInSlot2);
                        base.Record(errorRecord);
                        return TaskResult.Warning;
                    }
                });

            /* Query System Condition */
            this.AddTransaction(
                new TransactionLogic(this, "QuerySystemConditionParameter")
                {
                    Logic = (t) =>
                    {
                        if (t.TaskRunningMode == TaskRunningMode.Remote)
                        {
                            return TaskResult.Success;
                        }

                        ParamList mdsList;
                        mdsList = this.GetParamList(ParameterId.Cmn.ModFilter.MydsList);

                        ParamString mydsties;
                        mydsties = this.GetParamString(ParameterId.Cmn.MydsPathType.Name);

                        string mydsPathType = this.GetParamString(ParameterId.Cmn.MydsPathType.Name).GetValueString();
                        string pathSelected = Models.SearchMachineSetting<string>(this, MachineParam.MYDS_PATH);

                        if (mydsties.GetValueString() == pathSelected)
                        {
                            return TaskResult.Success;
                        }
                        mydsties.SetValue(pathSelected);

                        ModelList.MyDS = Try2Connect(out bool isOnlineMyDS);

                        if (isOnlineMyDS == false)
                        {
                            return TaskResult.Success;
                        }

                        mdsList.SetValue(ModelList.MyDS);

                        string measuredMachine = Models.SearchMachineSetting<string>(this, MachineParam.MEASURED_INSTRUMENT);

                        string currentModeId = Models.SearchMachineSetting<string>(this, MachineParam.SCPI_MODE);
                        string catOption;
                        Model_SetSqa.Model_CmnFreqSetting.RequestMachinePlatform(
                            out catOption, currentModeId, measuredMachine, ModelList.MyDS.GetValueString().Split(','));

                        if (this.GetParamEnum(ParameterId.FuncMode.UserFilter.ModApp.Name).GetValueString() == ConstModApp.Digital)
                        {
                            this.GetParamString(ParameterId.Cmn.MyMachineArray.NameMachineArray).SetValue(
                                this.GetParamString(ParameterId.Cmn.MyMachineCatDecoded.Name).GetValueString());

                            if (this.GetParamString(ParameterId.Cmn.MyMachineCatDecoded.Name).GetValueString().Contains(measuredMachine))
                            {
#if ELLEVAN_SIMULATION
#else
                                this.GetParamString(ParameterId.Cmn.MyMachineAnalyzed.Name).ForceSetValue(catOption);
#endif
                            }
                            else if (this.GetParamString(ParameterId.Cmn.MyMachineCatDecoded.Name).GetValueString().Contains(this.GetParamString(ParameterId.Cmn.MyMachineAnalyzed.Name).GetValueString()))
                            {
                                /* Would not change the MyMachineAnalyzed value */
                            }
                            else
                            {
                                ModelsConfig.ConfigErrorCode errorCode = ModelsConfig.ConfigErrorCode.EC_Config_Unknown_Error;
                                Exception exception = null;
                                var config = ModelsConfig.Instance.LoadConfig(ModelList.MyDS.ToString(), out errorCode, out exception);
                                this.GetParamString(ParameterId.Cmn.MyMachineAnalyzed.Name).ForceSetValue(
                                    Model_PowerModule.Configure(this, this.GetParamString(ParameterId.Cmn.MyMachineArray.NameMachineArray).GetValueString(), ref config));
                            }
                        }

                        if (mydsPathType == Framework.Config.MachineParam.MYDS_WSP_PATH)
                        {
                            string catFull = this.GetParamString(ParameterId.Cmn.MyMachineCatDecoded.Name).GetValueString();
                            this.GetParamString(ParameterId.Cmn.MyMachineIdCatFull.Name).ForceSetValue(catFull);
                        }
                        else
                        {
                            this.GetParamString(ParameterId.Cmn.MyMachineIdCatFull.Name).ForceSetValue(mdsList.GetValueString());
                        }

                        return TaskResult.Success;
                    }
                });

            /* Query Fixed Jitter Parameter */
            this.AddTransaction(
                new TransactionLogic(this, "QueryFixedJitterParameter")
                {
                    Logic = (t) =>
                    {
                        if (t.TaskRunningMode == TaskRunningMode.Remote)
                        {
                            return TaskResult.Success;
                        }

                        if (this.GetParamString(
                            ParameterId.MultiLane.OutputUnit.NameCylatro).GetValueString() == ConstMeasUnit.UI)
                        {
                            ParamString unitLabel = this.GetParamString(
                                ParameterId.MultiLane.OutputUnitLabel.NameCylatro);

                            if (unitLabel.GetValueString() == ConstMeasUnit.UILabel)
                            {
                                return TaskResult.Success;
                            }

                            unitLabel.SetValue(ConstMeasUnit.UILabel);

                            this.GetParamString(ParameterId.MultiLane.OutputUnit.NameCylatro).SetValue(ConstMeasUnit.UI);

                            return TaskResult.Success;
                        }

                        string outputUnitLabelValueString = this.GetParamString(
                            ParameterId.MultiLane.OutputUnitLabel.NameCylatro).GetValueString();
                        string bitrateRate = Convert.ToString(SetSqaAccess.SaveToParamFromFetchMeasure(
                            this.GetParamDouble(
                            ParameterId.MultiLane.OutputBitrateMonitor.NameCylatro)));
                        outputUnitLabelValueString = ConstMeasUnit.Label.Replace(
                            ConstMeasUnit.BitrateKeyContents, bitrateRate);

                        this.GetParamString(ParameterId.MultiLane.OutputUnitLabel.Name).
                            ForceSetValue(outputUnitLabelValueString);
                        this.GetParamString(ParameterId.MultiLane.OutputUnit.Name).SetValue(ConstMeasUnit.Ps);
                        return TaskResult.Success;
                    }
                });

            /* Update Cylatro Table Limit From Ratio Parameter */
            this.AddTransaction(
                new TransactionLogic(this, "UpdateCylatroTableLimitFromRatioParameter")
                {
                    Logic = (t) =>
                    {
                        if (t.TaskRunningMode == TaskRunningMode.Remote)
                        {
                            return TaskResult.Success;
                        }

                        /* get up ratio */
                        string upRateStrVal = this.GetParamDouble(
                            ParameterId.MultiLane.CylatroUpperRatio.Name).GetValueString();
                        int upRateIntVal = (int)Math.Round(Convert.ToDouble(upRateStrVal) * 100.0);

                        /* get low ratio */
                        string lowRateStrVal = this.GetParamDouble(
                            ParameterId.MultiLane.CylatroLowerRatio.Name).GetValueString();
                        int lowRateIntVal = (int)Math.Round(Convert.ToDouble(lowRateStrVal) * 100.0);

                        /* get jtol table */
                        ParamList jtolTable = this.GetParamList(ParameterId.MeasResult.CylatroTable.Name);

                        for (int lineCount = 0; lineCount < jtolTable.GetItemsSize(); ++lineCount)
                        {
                            List<string> lineData = jtolTable.GetListItem(lineCount);
                            long baseFreq = Convert.ToInt64(RemoverUtil.GetRemovedComma(lineData[ConstTable.ElementFreq]));

                            /* calc upper value */
                            long maxHz = (baseFreq * upRateIntVal + 50) / 100;

                            /* calc lower value */
                            long limit = (baseFreq * lowRateIntVal + 50) / 100;
                            lineData[ConstTable.ElementTesterLimit] = Convert.ToString(limit);
                            jtolTable.UpdateItems(lineData);
                        }

                        /* Just to update 'Association' -> 'Sort by Association' -> 'Sort by Freq' */
                        jtolTable.UpdateItems(jtolTable.GetListItem(0));
                        return TaskResult.Success;
                    }
                });

            /* Query Noise Condition */
            this.AddTransaction(
                new TransactionLogic(this, "QueryNoiseConditionParameter")
                {
                    Logic = (t) =>
                    {
                        if (t.TaskRunningMode == TaskRunningMode.Remote)
                        {
                            return TaskResult.Success;
                        }

                        this.GetParamEnum(ParameterId.Option.ExtNoise.NameExtNoise).SendAndWait();
                        string getextonoffstatus = this.GetParamEnum(ParameterId.Option.ExtNoise.NameExtNoise).GetValue();
                        if (getextonoffstatus == ConstOnOff.OffExtNoiseValue)
                        {
                            return TaskResult.Success;
                        }
                        this.GetParamEnum(ParameterId.Option.NoiseMod.NameExtNoise).SendAndWait();
                        this.GetParamEnum(ParameterId.Option.CMNoise.NameExtNoise).SendAndWait();
                        this.GetParamEnum(ParameterId.Option.CMPresets.NameExtNoise).SendAndWait();
                        this.GetParamDouble(ParameterId.Option.CMAmplitude.NameExtNoise).SendAndWait();
                        this.GetParamDouble(ParameterId.Option.CMFrequencyL.NameExtNoise).SendAndWait();
                        this.GetParamDouble(ParameterId.Option.CMFrequencyH.NameExtNoise).SendAndWait();
                        this.GetParamEnum(ParameterId.Option.CMBand.NameExtNoise).SendAndWait();
                        this.GetParamEnum(ParameterId.Option.DMNoise.NameExtNoise).SendAndWait();
                        this.GetParamEnum(ParameterId.Option.DMPresets.NameExtNoise).SendAndWait();
                        this.GetParamDouble(ParameterId.Option.DMAmplitude.NameExtNoise).SendAndWait();
                        this.GetParamDouble(ParameterId.Option.DMFrequency.NameExtNoise).SendAndWait();
                        this.GetParamEnum(ParameterId.Option.WhiteNoise.NameExtNoise).SendAndWait();
                        this.GetParamDouble(ParameterId.Option.WNAmplitude.NameExtNoise).SendAndWait();
                        this.GetParamEnum(ParameterId.Option.UsbGateOutSel.NameExtNoise).SendAndWait();
                        return TaskResult.Success;
                    }
                });

            ParamEnum targetBer = new ParamEnum("TargetBer", 9);
            targetBer.AddItem("1.0E-3", "3");
            targetBer.AddItem("1.0E-4", "4");
            targetBer.AddItem("1.0E-5", "5");
            targetBer.AddItem("1.0E-6", "6");
            targetBer.AddItem("1.0E-7", "7");
            targetBer.AddItem("1.0E-8", "8");
            targetBer.AddItem("1.0E-9", "9");
            targetBer.AddItem("1.0E-10", "10");
            targetBer.AddItem("1.0E-11", "11");
            targetBer.AddItem("1.0E-12", "12");
            Add(targetBer);

            ParamNum numOfErrors = new ParamNum("NumOfErrors", 0d, 1e+07, 0d, 0, 1d);
            Add(numOfErrors);

            ParamDouble confidenceLevelViewer = new ParamDouble("ConfidenceLevelViewer", 0d, 100d, 0d, 3, 0.001);
            confidenceLevelViewer.SetEnable(false);
            confidenceLevelViewer.SetDependentParamChanged(
                (p) =>
                {
                    Update_UUI();
                });
            Add(confidenceLevelViewer);

            ParamEnum selectLane = new ParamEnum("SelectLane", 0);
            selectLane.AddItem("Lane 0", "0");
            selectLane.AddItem("Lane 1", "1");
            selectLane.SetSelfDependentParamChanged(
                (paramValue) =>
                    {
                        StopAllTask();
                        int selectedLane = Convert.ToInt32(selectLane.GetValueString());

                        this.GetParamNatural(ParameterId.FuncMode.SingleMachine.
                            ModNumber.NameReadOnlyPpg).SetSelect(selectedLane);

                        this.GetParamNatural(ParameterId.FuncMode.SingleMachine.
                            ModNumber.NameReadOnlyEd) ?.SetSelect(selectedLane);

                        this.GetParamNatural(ParameterId.FuncMode.SingleMachine.
                            ModNumber.NameReadOnlyI1) ?.SetSelect(selectedLane);

                        this.GetParamNatural(ParameterId.FuncMode.SingleMachine.
                            ModNumber.NameReadOnlyI2) ?.SetSelect(selectedLane);

                        /* Just to update 'Association' -> 'Sort by Association' -> 'Sort by Freq' */
                        GetParamList(ParameterId.MeasResult.CylatroTable.NameCylatro).UpdateItems(
                            GetParamList(ParameterId.MeasResult.CylatroTable.Name).GetListItem(0));

                        Update_UUI();
                    });
            Add(selectLane);

            ParamEnum selectLaneBackup = new ParamEnum("SelectLaneBackup", 0);
            selectLaneBackup.AddItem("Lane 0", "0");
            selectLaneBackup.AddItem("Lane 1", "1");
            Add(selectLaneBackup);

            ParamEnum gatingCalculation = new ParamEnum("GatingCalculation", 0);
            gatingCalculation.SetSyncEnabled(false);
            gatingCalculation.AddItem("Progressive", "PROG");
            gatingCalculation.AddItem("Immediate", "IMM");
            gatingCalculation.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I1,
                ":DISP:RES:EAL:CALC");
            /* for SQA access rw command */
            gatingCalculation.SetDirectModuleAccess(
                ParamBase.ModType.I1,
                new DirectModuleAccess_Int("MEASUREMENT_GATING_CALCULATION"));
            Add(gatingCalculation);

            ParamULong paramVeeSwitchType = new ParamULong("PCIeLinkVeeSwitchEnable", 0ul, 1ul, 0ul, 1ul);
            paramVeeSwitchType.SetSyncEnabled(false);
            paramVeeSwitchType.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":EMPH:PRES:SWIT:ENAB");
            paramVeeSwitchType.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("PCI_VEE_SWITCH_ENABLE"));

            Add(paramVeeSwitchType);

            ParamDouble paramCtleAmplitude = new ParamDouble("CtleAmplitude", 0d, 0d, -12d, 1, 0.1);
            paramCtleAmplitude.SetSyncEnabled(false);
            paramCtleAmplitude.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":INP:DATA:EQU:AMPL");
            paramCtleAmplitude.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Real("INPUT_DATA_CTLE_EQU_AMP", 1));
            Add(paramCtleAmplitude);

            ParamDouble paramEdI1CtleAmplitude = new ParamDouble("EdI1CtleAmplitude", 0d, 0d, -12d, 1, 0.1);
            paramEdI1CtleAmplitude.SetSyncEnabled(false);
            paramEdI1CtleAmplitude.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I1,
                ":INP:DATA:EQU:AMPL");
            paramEdI1CtleAmplitude.SetDirectModuleAccess(
                ParamBase.ModType.I1,
                new DirectModuleAccess_Real("INPUT_DATA_CTLE_EQU_AMP", 1));
            Add(paramEdI1CtleAmplitude);

            ParamEnum paramCtleEqualizerSetting = new ParamEnum("CtleEqualizerSetting", 0);
            paramCtleEqualizerSetting.SetSyncEnabled(false);
            paramCtleEqualizerSetting.AddItem("OFF", "OFF");
            paramCtleEqualizerSetting.AddItem("5GHz", "5GH");
            paramCtleEqualizerSetting.AddItem("10GHz", "10GH");
            paramCtleEqualizerSetting.AddItem("15GHz", "15GH");
            paramCtleEqualizerSetting.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":INP:DATA:EQU:SET");
            paramCtleEqualizerSetting.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("INPUT_DATA_CTLE_EQU_SETTING"));
            Add(paramCtleEqualizerSetting);

            ParamULong paramPam4SymbolSyncMode = new ParamULong("PAM4SymbolSyncMode", 0ul, 1ul, 0ul, 1ul);
            paramPam4SymbolSyncMode.SetSyncEnabled(false);
            paramPam4SymbolSyncMode.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":INP:DIAG");
            paramPam4SymbolSyncMode.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PAM4ED_SYMBOL_SYNC_MODE"));
            Add(paramPam4SymbolSyncMode);

            ParamULong paramGthTransceiverReset = new ParamULong("GthTransceiverReset", 0ul, 1ul, 0ul, 1ul);
            paramGthTransceiverReset.SetSyncEnabled(false);
            paramGthTransceiverReset.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":INP:GTH:TRAN:SET");
            paramGthTransceiverReset.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("INPUT_GTH_TRANSCEIVER_RESET_SW"));
            Add(paramGthTransceiverReset);

            ParamULong paramTapControlCLEnable = new ParamULong("PCIeTapControlCLEnable", 0ul, 1ul, 0ul, 1ul);
            paramTapControlCLEnable.SetSyncEnabled(false);
            paramTapControlCLEnable.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":LEQ:TAP:CTRL:ENAB");
            paramTapControlCLEnable.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("PCI_TAP_CTRL_CLOCKLOSS_ENABLE"));
            Add(paramTapControlCLEnable);

            ParamULong paramInputDataSkpRemove = new ParamULong("PCIeInputDataSkpRemove", 0ul, 1ul, 0ul, 1ul);
            paramInputDataSkpRemove.SetSyncEnabled(false);
            paramInputDataSkpRemove.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":LTR:LINK:SKP:REM");
            paramInputDataSkpRemove.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_LNK_INDATA_SEL"));
            Add(paramInputDataSkpRemove);

            ParamULong paramInhibitManual = new ParamULong("PCIeInhibitManualEnable", 0ul, 3ul, 0ul, 1ul);
            paramInhibitManual.SetSyncEnabled(false);
            paramInhibitManual.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SENS:INH:MAN:ENAB");
            paramInhibitManual.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_INHIBIT_MANUAL_ENABLE"));
            Add(paramInhibitManual);

            ParamEnum paramEdPpgGatingCycle = new ParamEnum(
                ParameterId.MultiLane.EdGatingCycle.NameEdPpg, 0);
            paramEdPpgGatingCycle.SetSyncEnabled(false);
            paramEdPpgGatingCycle.AddItem("Repeat", "REP");
            paramEdPpgGatingCycle.AddItem("Single", "SING");
            paramEdPpgGatingCycle.AddItem(
                "Untimed", "UNT");
            paramEdPpgGatingCycle.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SENS:MEAS:EAL:MODE");
            paramEdPpgGatingCycle.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("MEASUREMENT_GATING_CYCLE"));
            Add(paramEdPpgGatingCycle);

            ParamEnum paramCh2NaturalGatingCycle = new ParamEnum(
                ParameterId.MultiLane.EdGatingCycle.NameI1, 0);
            paramCh2NaturalGatingCycle.SetSyncEnabled(false);
            paramCh2NaturalGatingCycle.AddItem("Repeat", "REP");
            paramCh2NaturalGatingCycle.AddItem("Single", "SING");
            paramCh2NaturalGatingCycle.AddItem(
                "Untimed", "UNT");
            paramCh2NaturalGatingCycle.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I1,
                ":SENS:MEAS:EAL:MODE");
            paramCh2NaturalGatingCycle.SetDirectModuleAccess(
                ParamBase.ModType.I1,
                new DirectModuleAccess_Int("MEASUREMENT_GATING_CYCLE"));
            Add(paramCh2NaturalGatingCycle);

            ParamEnum paramCh1NaturalGatingCycle = new ParamEnum(
                ParameterId.MultiLane.EdGatingCycle.NameI2, 0);
            paramCh1NaturalGatingCycle.SetSyncEnabled(false);
            paramCh1NaturalGatingCycle.AddItem("Repeat", "REP");
            paramCh1NaturalGatingCycle.AddItem("Single", "SING");
            paramCh1NaturalGatingCycle.AddItem(
                "Untimed", "UNT");
            paramCh1NaturalGatingCycle.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I2,
                ":SENS:MEAS:EAL:MODE");
            paramCh1NaturalGatingCycle.SetDirectModuleAccess(
                ParamBase.ModType.I2,
                new DirectModuleAccess_Int("MEASUREMENT_GATING_CYCLE"));
            Add(paramCh1NaturalGatingCycle);

            ParamEnum paramEdPpgGatingUnit = new ParamEnum(
                ParameterId.MultiLane.EdGatingUnit.NameEdPpg, 0);
            paramEdPpgGatingUnit.SetSyncEnabled(false);
            paramEdPpgGatingUnit.AddItem("TIME", "TIME");
            paramEdPpgGatingUnit.AddItem("Clock", "CLOC");
            paramEdPpgGatingUnit.AddItem("Error", "ERR");
            paramEdPpgGatingUnit.AddItem("Block", "BLOC");
            paramEdPpgGatingUnit.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SENS:MEAS:EAL:UNIT");
            paramEdPpgGatingUnit.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("MEASUREMENT_GATING_UNIT"));
            Add(paramEdPpgGatingUnit);

            ParamEnum paramCh2NaturalGatingUnit = new ParamEnum(
                ParameterId.MultiLane.EdGatingUnit.NameI1, 0);
            paramCh2NaturalGatingUnit.SetSyncEnabled(false);
            paramCh2NaturalGatingUnit.AddItem("TIME", "TIME");
            paramCh2NaturalGatingUnit.AddItem("Clock", "CLOC");
            paramCh2NaturalGatingUnit.AddItem("Error", "ERR");
            paramCh2NaturalGatingUnit.AddItem("Block", "BLOC");
            paramCh2NaturalGatingUnit.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I1,
                ":SENS:MEAS:EAL:UNIT");
            paramCh2NaturalGatingUnit.SetDirectModuleAccess(
                ParamBase.ModType.I1,
                new DirectModuleAccess_Int("MEASUREMENT_GATING_UNIT"));
            Add(paramCh2NaturalGatingUnit);

            ParamEnum pramCh1NaturalGatingUnit = new ParamEnum(
                ParameterId.MultiLane.EdGatingUnit.NameI2, 0);
            pramCh1NaturalGatingUnit.SetSyncEnabled(false);
            pramCh1NaturalGatingUnit.AddItem("TIME", "TIME");
            pramCh1NaturalGatingUnit.AddItem("Clock", "CLOC");
            pramCh1NaturalGatingUnit.AddItem("Error", "ERR");
            pramCh1NaturalGatingUnit.AddItem("Block", "BLOC");
            pramCh1NaturalGatingUnit.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I2,
                ":SENS:MEAS:EAL:UNIT");
            pramCh1NaturalGatingUnit.SetDirectModuleAccess(
                ParamBase.ModType.I2,
                new DirectModuleAccess_Int("MEASUREMENT_GATING_UNIT"));
            Add(pramCh1NaturalGatingUnit);

            ParamString paramPatternTypePrbsLengthPpg = new ParamString("EdPatternLengthPRBS", "15");
            paramPatternTypePrbsLengthPpg.SetSyncEnabled(false);
            paramPatternTypePrbsLengthPpg.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SENSe:PATTern:PRBS:LENGth");
            List<string> edPrbsLengthList = new List<string> { "7",
                "9", "10",
                "11", "13",
                "15", "20",
                "23", "31" };

            paramPatternTypePrbsLengthPpg.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int(
                    "PATTERN_PRBS_LENGTH",
                    (value) => edPrbsLengthList.IndexOf(value),
                    (value) => edPrbsLengthList[(int)value]));
            Add(paramPatternTypePrbsLengthPpg);

            ParamULong anotherpAutoSync = new ParamULong("EdAutoSync", 0ul, 1ul, 0ul, 1ul);
            anotherpAutoSync.SetSyncEnabled(false);
            anotherpAutoSync.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SENS:PATT:SYNC:ASYN");
            anotherpAutoSync.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("MEASUREMENT_AUTOSYNC_AUTOSYNC"));
            Add(anotherpAutoSync);

            //EdTestPattern
            ParamEnum paramEdTestPatternSiht = new ParamEnum("EdTestPattern", 0);
            paramEdTestPatternSiht.SetSyncEnabled(false);
            List<string> edPattTypeList = new List<string>
                {
                    "PRBS", "ZSUB",
                    "DATA", "MIXD",
                    "PAM4", "HSSB"
                };
            paramEdTestPatternSiht.AddItem("PRBS", edPattTypeList[0]);
            paramEdTestPatternSiht.AddItem("Zerosub", edPattTypeList[1]);
            paramEdTestPatternSiht.AddItem("Data", edPattTypeList[2]);
            paramEdTestPatternSiht.AddItem("Mixed", edPattTypeList[3]);
            paramEdTestPatternSiht.AddItem("PAM4", edPattTypeList[4]);
            paramEdTestPatternSiht.AddItem("HSSB", edPattTypeList[5]);
            paramEdTestPatternSiht.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SENS:PATT:TYPE");
            paramEdTestPatternSiht.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int(
                    "PATTERN_TESTPATTERN",
                    null,
                    (value) => edPattTypeList[(int)value]));
            Add(paramEdTestPatternSiht);

            //PpgTestPattern
            ParamEnum paramPpgTestPatternSiht = new ParamEnum("PpgTestPattern", 0);
            paramPpgTestPatternSiht.SetSyncEnabled(false);
            List<string> ppgPattTypeList = new List<string>
                {
                    "PRBS", "ZSUB",
                    "DATA", "MIXD",
                    "PAM4", "SEQ"
                };
            paramPpgTestPatternSiht.AddItem("PRBS", ppgPattTypeList[0]);
            paramPpgTestPatternSiht.AddItem("Zerosub", ppgPattTypeList[1]);
            paramPpgTestPatternSiht.AddItem("Data", ppgPattTypeList[2]);
            paramPpgTestPatternSiht.AddItem("Mixed", ppgPattTypeList[3]);
            paramPpgTestPatternSiht.AddItem("PAM4", ppgPattTypeList[4]);
            paramPpgTestPatternSiht.AddItem("SEQ", ppgPattTypeList[5]);
            paramPpgTestPatternSiht.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":SOUR:PATT:TYPE");
            paramPpgTestPatternSiht.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int(
                    "PTN_PATTERN",
                    null,
                    (value) => ppgPattTypeList[(int)value]));
            Add(paramPpgTestPatternSiht);

            //EmphasisOnOff
            ParamEnum emphasisOnOff = new ParamEnum("EmphasisOnOff", 0);
            emphasisOnOff.SetSyncEnabled(false);
            emphasisOnOff.AddItem("OFF", "0");
            emphasisOnOff.AddItem("ON", "1");
            emphasisOnOff.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":SOUR:EMPH:ENAB");
            emphasisOnOff.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("EMP_EMPHASIS_ONOFF"));
            Add(emphasisOnOff);

            ParamULong paramEdErrorAdd = new ParamULong("ErrorSingle", 0ul, 1ul, 0ul, 1ul);
            paramEdErrorAdd.SetSyncEnabled(false);
            paramEdErrorAdd.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":SOUR:PATT:EADD:SING");
            paramEdErrorAdd.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("ERR_SINGLE"));
            Add(paramEdErrorAdd);

            ParamString paramPatternPrbsLengthPpg = new ParamString("PpgPatternLengthPRBS", "15");
            paramPatternPrbsLengthPpg.SetSyncEnabled(false);
            paramPatternPrbsLengthPpg.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":SOURce:PATTern:PRBS:LENGth");
            List<string> ppgPrbsLengthList = new List<string> { "7",
                "9", "10",
                "11", "13",
                "15", "20",
                "23", "31" };

            paramPatternPrbsLengthPpg.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int(
                    "PTN_PRBS_LEN",
                    (value) => ppgPrbsLengthList.IndexOf(value),
                    (value) => ppgPrbsLengthList[(int)value]));
            Add(paramPatternPrbsLengthPpg);

            ParamULong ppgPCIeBlockReset = new ParamULong("EdPCIeBlockReset", 0ul, 1ul, 0ul, 1ul);
            ppgPCIeBlockReset.SetSyncEnabled(false);
            ppgPCIeBlockReset.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:BLOC:RES");
            ppgPCIeBlockReset.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_BLCK_RST"));
            Add(ppgPCIeBlockReset);

            ParamULong paramPpgPCIeBlockReset = new ParamULong("PpgPCIeBlockReset", 0ul, 1ul, 0ul, 1ul);
            paramPpgPCIeBlockReset.SetSyncEnabled(false);
            paramPpgPCIeBlockReset.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":SYST:BLOC:RES");
            paramPpgPCIeBlockReset.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Int("PCI_BLCK_RST"));
            Add(paramPpgPCIeBlockReset);

            ParamULong paramPCIeSystCDRAccess = new ParamULong("PCIeSystCDRAccess", 1ul, 1ul, 0ul, 1ul);
            paramPCIeSystCDRAccess.SetSyncEnabled(false);
            paramPCIeSystCDRAccess.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:CDR:ACC");
            paramPCIeSystCDRAccess.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_CDR_PCIE_SEL"));
            Add(paramPCIeSystCDRAccess);

            ParamULong paramSystClockControl = new ParamULong("PCIeSyst1_32ClockAutoControl", 1ul, 1ul, 0ul, 1ul);
            paramSystClockControl.SetSyncEnabled(false);
            paramSystClockControl.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:CLOC:AUT");
            paramSystClockControl.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_1_32CLK_AUTOCTRL"));
            Add(paramSystClockControl);

            ParamULong paramSystClockFilter = new ParamULong("PCIeSyst1_32ClockIQFilter", 1ul, 1ul, 0ul, 1ul);
            paramSystClockFilter.SetSyncEnabled(false);
            paramSystClockFilter.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:CLOC:IQF");
            paramSystClockFilter.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_1_32CLK_IQFILTER"));
            Add(paramSystClockFilter);

            ParamULong paramSscModSetSelect = new ParamULong("PCIeSystA02ClockModSetSelect", 1ul, 1ul, 0ul, 1ul);
            paramSscModSetSelect.SetSyncEnabled(false);
            paramSscModSetSelect.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:CLOC:MSET");
            paramSscModSetSelect.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_A02CLK_MOD_SET_SEL"));
            Add(paramSscModSetSelect);

            ParamULong paramSscDelayPhaseSelect = new ParamULong("PCIeSystA02DelayPhaseSelect", 1ul, 1ul, 0ul, 1ul);
            paramSscDelayPhaseSelect.SetSyncEnabled(false);
            paramSscDelayPhaseSelect.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:CLOC:PSET");
            paramSscDelayPhaseSelect.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_A02CLK_DELAY_PHASE_SEL"));
            Add(paramSscDelayPhaseSelect);

            ParamULong paramGthAccess = new ParamULong("PCIeSystGTHAccess", 1ul, 1ul, 0ul, 1ul);
            paramGthAccess.SetSyncEnabled(false);
            paramGthAccess.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:GTH:ACC");
            paramGthAccess.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_GTH_PCIE_SEL"));
            Add(paramGthAccess);

            ParamULong paramSpeedAccess = new ParamULong("PCIeSystSpeedAccess", 1ul, 1ul, 0ul, 1ul);
            paramSpeedAccess.SetSyncEnabled(false);
            paramSpeedAccess.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:SPE:ACC");
            paramSpeedAccess.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_SPEED_ACCESS"));
            Add(paramSpeedAccess);

            ParamULong paramVcoAccess = new ParamULong("PCIeSystVCOAccess", 1ul, 1ul, 0ul, 1ul);
            paramVcoAccess.SetSyncEnabled(false);
            paramVcoAccess.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SYST:VCO:ACC");
            paramVcoAccess.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("PCI_VCO_PCIE_SEL"));
            Add(paramVcoAccess);

            ParamString paramGatingCycleTime = new ParamString(
                ParameterId.MultiLane.EdGatingCycleTime.NameEdPpg,
                "0,0,0,1");
            paramGatingCycleTime.SetSyncEnabled(false);
            paramGatingCycleTime.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":SENS:MEAS:EAL:PER");
            paramGatingCycleTime.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int(
                    "MEASUREMENT_GATING_CYCLETIME",
                    (value) =>
                    {
                        var fields = value.Split(',');
                        return Convert.ToInt64(fields[3]);
                    },
                    (value) =>
                    {
                        Int64 result = Convert.ToInt64(value);
                        return Convert.ToString(result);
                    }));
            Add(paramGatingCycleTime);

            ParamString paramCh2GatingCycleTime = new ParamString(
                ParameterId.MultiLane.EdGatingCycleTime.NameI1,
                "0,0,0,1");

            paramCh2GatingCycleTime.SetSyncEnabled(false);

            paramCh2GatingCycleTime.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I1,
                ":SENS:MEAS:EAL:PER");

            paramCh2GatingCycleTime.SetDirectModuleAccess(
                ParamBase.ModType.I1,
                new DirectModuleAccess_Int(
                    "MEASUREMENT_GATING_CYCLETIME",
                    (value) =>
                    {
                        var fields = value.Split(',');
                        return Convert.ToInt64(fields[3]);
                    },
                    (value) =>
                    {
                        Int64 result = Convert.ToInt64(value);
                        return Convert.ToString(result);
                    }));
            Add(paramCh2GatingCycleTime);

            ParamString parami2GatingCycleTime = new ParamString(
                ParameterId.MultiLane.EdGatingCycleTime.NameI2,
                "0,0,0,1");
            parami2GatingCycleTime.SetSyncEnabled(false);
            parami2GatingCycleTime.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.I2,
                ":SENS:MEAS:EAL:PER");
            parami2GatingCycleTime.SetDirectModuleAccess(
                ParamBase.ModType.I2,
                new DirectModuleAccess_Int(
                    "MEASUREMENT_GATING_CYCLETIME",
                    (value) =>
                    {
                        var fields = value.Split(',');
                        return Convert.ToInt64(fields[3]);
                    },
                    (value) =>
                    {
                        Int64 result = Convert.ToInt64(value);
                        return Convert.ToString(result);
                    }));
            Add(parami2GatingCycleTime);

            ParamDouble paramOutputDataAmplitude = new ParamDouble("OutputDataAmplitude", 0.5, 0.8, 0.07, 3, 0.002);
            paramOutputDataAmplitude.SetSyncEnabled(false);
            paramOutputDataAmplitude.SetScpiSetCommandArgFormat(
                (value) =>
                {
                    return Convert.ToString(Math.Round(Convert.ToDouble(value), 3));
                });

            paramOutputDataAmplitude.SetScpiQueryCommandArg("DATA");

            paramOutputDataAmplitude.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ppg,
                ":OUTP:DATA:AMPL");
            paramOutputDataAmplitude.SetDirectModuleAccess(
                ParamBase.ModType.Ppg,
                new DirectModuleAccess_Real("OUT_DAMPLITUDE", 3));
            Add(paramOutputDataAmplitude);

            ParamLong paramClockDelay = new ParamLong("EdClockDelay", 0L, 1000L, -1000L, 1L);
            paramClockDelay.SetSyncEnabled(false);
            paramClockDelay.SetScpiSetCommandArgFormat(
                (value) =>
                {
                    return Convert.ToString(Math.Round(Convert.ToDouble(value), 0));
                });
            paramClockDelay.SetScpiQueryCommandArg("UI");
            paramClockDelay.SetScpiSetCommandFormat(
                ParamBase.ScpiCmdType.SystemDefine,
                ParamBase.ModType.Ed,
                ":INP:CLOC:DEL");
            paramClockDelay.SetDirectModuleAccess(
                ParamBase.ModType.Ed,
                new DirectModuleAccess_Int("INPUT_CLOCK_CLOCKPHASE_UI"));
            Add(paramClockDelay);

            AddReferencedParams();
        }
    }
}
