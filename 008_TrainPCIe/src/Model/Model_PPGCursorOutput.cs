using System;
using Framework;
using Framework.Param;

namespace TrainPCIe.Model
{
    /// <summary>
    /// PPG transmitter equalization of the BER dialog ("TrainPCIePPGCursorOutput"): a preset, a
    /// cursor pair (C-1, C+1) picked in the cursor matrix, or user preshoot/de-emphasis. Cursors
    /// are counted in steps of the full swing ("FullSwing" of the "TrainPCIe" model); the
    /// coefficients, preshoot, de-emphasis and boost follow from them.
    /// </summary>
    class Model_PPGCursorOutput : ModelBase
    {
        /// <summary>
        /// Cursor matrix: row C-1 = 0..6 holds C+1 = 0..(8 - C-1), 42 cells numbered row by row.
        /// </summary>
        private const int MaxCursorSum = 8;
        private const int MaxCMinus1 = 6;

        /// <summary>
        /// True while the cursor number is being written from outside, so the matrix's change
        /// event does not write it back.
        /// </summary>
        public bool ChangingCursorNumber { get; set; }

        /// <summary>
        /// Linear calibration from the computed preshoot and de-emphasis to the PPG settings
        /// (setting = value * slope + intercept); no calibration by default.
        /// </summary>
        public double CoefficientCalibrate_PS_Slope { get; set; } = 1.0;
        public double CoefficientCalibrate_PS_Intercept { get; set; } = 0.0;
        public double CoefficientCalibrate_DE_Slope { get; set; } = 1.0;
        public double CoefficientCalibrate_DE_Intercept { get; set; } = 0.0;

        public Model_PPGCursorOutput(string key)
            : base(true, SyncType.Off, key)
        {
            foreach (string name in new[] { "SetupMethod", "SetupMethodLinkSeq" })
            {
                Add(new ParamEnum(name, 0).AddItem("Preset", "0").AddItem("Cursor", "1").AddItem("User", "2"));
            }
            foreach (string name in new[] { "PresetNumber", "PresetNumberLinkSeq" })
            {
                ParamEnum preset = new ParamEnum(name, 7);
                Model_TrainPCIe._addItemForPreset0to10(preset);
                Add(preset);
            }
            ParamBase cursorNumber = new ParamULong("CursorNumber", 0, 41, 0, 1);
            cursorNumber.SetSelfDependentParamChanged((pb, t) => SetCursorFromNumber(int.Parse(t)));
            Add(cursorNumber);
            Add(new ParamULong("CursorNumberLinkSeq", 0, 41, 0, 1));
            ParamBase cMinus1 = new ParamLong("CMinus1", 0, MaxCMinus1, 0, 1);
            cMinus1.SetSelfDependentParamChanged((pb, t) => UpdateCursorResults());
            Add(cMinus1);
            ParamBase cPlus1 = new ParamLong("CPlus1", 0, MaxCursorSum, 0, 1);
            cPlus1.SetSelfDependentParamChanged((pb, t) => UpdateCursorResults());
            Add(cPlus1);
            foreach (string name in new[] { "C0", "CMinus1Coefficient_Cursor", "C0Coefficient_Cursor", "CPlus1Coefficient_Cursor",
                "PS_Cursor", "DE_Cursor", "Boost_Cursor", "CMinus1Coefficient_CursorSetting", "C0Coefficient_CursorSetting",
                "CPlus1Coefficient_CursorSetting", "EmphasisOverRangeMessage" })
            {
                Add(new ParamString(name, "-------"));
            }

            // The PPG takes preshoot and de-emphasis in dB: the cursor's calibrated settings in
            // cursor setup, the user's in user setup.
            Add(EmphasisSetting(new ParamDouble("PS_CursorSetting", 0.0, 10.0, 0.0, 1, 0.1), ":SOUR:EMPH:PRE:CURS1", "1"));
            Add(EmphasisSetting(new ParamDouble("DE_CursorSetting", 0.0, 0.0, -20.0, 1, 0.1), ":SOUR:EMPH:POST:CURS1", "1"));
            Add(EmphasisSetting(new ParamDouble("PS_User", 0.0, 10.0, 0.0, 1, 0.1), ":SOUR:EMPH:PRE:CURS1", "2"));
            Add(EmphasisSetting(new ParamDouble("DE_User", 0.0, 0.0, -20.0, 1, 0.1), ":SOUR:EMPH:POST:CURS1", "2"));

            Add(new ParamEnum("EmphasisHardSwitchSelect", 1).AddItem("Hardware", "0").AddItem("Software", "1"));
            Add(new ParamEnum("AmplitudeAlarm", 0).AddItem("OFF", "0").AddItem("ON", "1")
                .SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Q_ONLY, ParamBase.ModType.PPG, ":SOUR:EMPH:EAL"));

            UpdateCursorResults();
        }

        private ParamBase EmphasisSetting(ParamBase param, string command, string setupMethod)
        {
            param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Normal, ParamBase.ModType.PPG, command);
            param.SetScpiSetCommandCondition((pb, moduleElement) => GetParamEnum("SetupMethod").ToString() == setupMethod);
            return param;
        }

        /// <summary>
        /// The C-1/C+1 pair of a cursor matrix cell.
        /// </summary>
        public static Model_TrainPCIe.FullSwingCursors GetCursorIndex(int cursorNumber)
        {
            for (int cMinus1 = 0; cMinus1 <= MaxCMinus1; cMinus1++)
            {
                int cells = MaxCursorSum - cMinus1 + 1;
                if (cursorNumber < cells)
                {
                    return new Model_TrainPCIe.FullSwingCursors() { CMinus1 = cMinus1, CPlus1 = cursorNumber };
                }
                cursorNumber -= cells;
            }
            throw new ArgumentOutOfRangeException("cursorNumber");
        }

        /// <summary>
        /// The cell of a C-1/C+1 pair, or -1 outside the matrix.
        /// </summary>
        public static int GetCursorNumber(int cMinus1, int cPlus1)
        {
            if (cMinus1 < 0 || cMinus1 > MaxCMinus1 || cPlus1 < 0 || cMinus1 + cPlus1 > MaxCursorSum)
            {
                return -1;
            }
            int number = cPlus1;
            for (int row = 0; row < cMinus1; row++)
            {
                number += MaxCursorSum - row + 1;
            }
            return number;
        }

        // Levels of the waveform, from the coefficient magnitudes (c0 = 1 - c-1 - c+1):
        // full swing 1, preshoot level c0 + c-1 - c+1, steady level c0 - c-1 - c+1,
        // de-emphasized level c0 - c-1 + c+1.
        public static double CalculatePS(double cMinus1, double cPlus1)
        {
            double c0 = 1 - cMinus1 - cPlus1;
            return 20 * Math.Log10((c0 + cMinus1 - cPlus1) / (c0 - cMinus1 - cPlus1));
        }

        public static double CalculateDE(double cMinus1, double cPlus1)
        {
            double c0 = 1 - cMinus1 - cPlus1;
            return 20 * Math.Log10((c0 - cMinus1 - cPlus1) / (c0 - cMinus1 + cPlus1));
        }

        public static double CalculateBoost(double cMinus1, double cPlus1)
        {
            return 20 * Math.Log10(1 / (1 - 2 * cMinus1 - 2 * cPlus1));
        }

        private void SetCursorFromNumber(int cursorNumber)
        {
            Model_TrainPCIe.FullSwingCursors cursors = GetCursorIndex(cursorNumber);
            GetParam("CMinus1").SetText(cursors.CMinus1.ToString());
            GetParam("CPlus1").SetText(cursors.CPlus1.ToString());
        }

        /// <summary>
        /// Recomputes C0, the coefficients, preshoot, de-emphasis and boost from C-1 and C+1, and
        /// follows with the cursor number.
        /// </summary>
        private void UpdateCursorResults()
        {
            int fs = (int)Models.GetParamNum("TrainPCIe", "FullSwing").GetValue();
            int cMinus1 = (int)GetParamNum("CMinus1").GetValue();
            int cPlus1 = (int)GetParamNum("CPlus1").GetValue();
            double m = (double)cMinus1 / fs;
            double p = (double)cPlus1 / fs;
            GetParam("C0").SetText((fs - cMinus1 - cPlus1).ToString());
            foreach (string suffix in new[] { "_Cursor", "_CursorSetting" })
            {
                GetParam("CMinus1Coefficient" + suffix).SetText(m.ToString("0.0000"));
                GetParam("C0Coefficient" + suffix).SetText((1 - m - p).ToString("0.0000"));
                GetParam("CPlus1Coefficient" + suffix).SetText(p.ToString("0.0000"));
            }
            double ps = CalculatePS(m, p);
            double de = CalculateDE(m, p);
            GetParam("PS_Cursor").SetText(ps.ToString("0.0"));
            GetParam("DE_Cursor").SetText(de.ToString("0.0"));
            GetParam("Boost_Cursor").SetText(CalculateBoost(m, p).ToString("0.0"));
            ParamNum psSetting = GetParamNum("PS_CursorSetting");
            ParamNum deSetting = GetParamNum("DE_CursorSetting");
            psSetting.SetValue(psSetting.RoundTo(ps * CoefficientCalibrate_PS_Slope + CoefficientCalibrate_PS_Intercept));
            deSetting.SetValue(deSetting.RoundTo(de * CoefficientCalibrate_DE_Slope + CoefficientCalibrate_DE_Intercept));

            int number = GetCursorNumber(cMinus1, cPlus1);
            if (!ChangingCursorNumber && number >= 0 && GetParam("CursorNumber").ToString() != number.ToString())
            {
                ChangingCursorNumber = true;
                GetParam("CursorNumber").SetText(number.ToString());
                ChangingCursorNumber = false;
            }
        }
    }
}
