/*
 * Carries the cursor table for presets P0 to P10 and two one-time conversions that move settings
 * saved by this model into the per-generation models TrainPCIeSettingLinkGen3, Gen4 and Gen5.
 * _CM4958_0080_ConvertOldRxLEQParameters copies nine single preset settings into their Gen3, Gen4
 * and Gen5 counterparts, and the PresetHintRxTest marker keeps it from running twice.
 * _ConvertOldXMLFileParameters treats a SetCTLEValue of zero or below as a value to hand on to the
 * per-generation CTLE settings. It also brings TimeoutSelAtLpbk into line with s_dut_compliance.
 */
using System.Windows.Forms;
using Framework;
using Framework.Param;
using Framework.SqaAccess;
using Framework.ModuleElements;

namespace TrainPCIe.Model
{
    partial class Model_TrainPCIe : ModelBase
    {
        /// <summary>
        /// Three transmitter cursor values for one preset, with FS derived from them rather than
        /// stored.
        /// </summary>
        internal class FullSwingCursors
        {
            public int CMinus1 { get; set; }
            public int C0 { get; set; }
            public int CPlus1 { get; set; }
            /// <summary>
            /// FS reads as the sum of the three cursors; setting it leaves CMinus1 and CPlus1 alone
            /// and puts the remainder into C0, so with CMinus1 = 2 and CPlus1 = 5, setting FS to 24
            /// makes C0 17.
            /// </summary>
            public int FS { get { return (C0 + (CMinus1) + CPlus1); } set { C0 = (value - (CMinus1 + CPlus1)); } }
        }

        /// <summary>
        /// Indexed by preset number, as the trailing comments show; every entry sums to an FS of 24
        /// (P7: 2 + 17 + 5), so only the split between the cursors differs.
        /// </summary>
        internal static readonly Model_TrainPCIe.FullSwingCursors[] PCIeP0_P10CursorTable =
            new Model_TrainPCIe.FullSwingCursors[]
            {
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 0, C0 = 18, CPlus1 = 6},  //P0	
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 0, C0 = 20, CPlus1 = 4},  //P1
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 0, C0 = 19, CPlus1 = 5},  //P2
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 0, C0 = 21, CPlus1 = 3},  //P3
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 0, C0 = 24, CPlus1 = 0},  //P4
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 2, C0 = 22, CPlus1 = 0},  //P5
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 3, C0 = 21, CPlus1 = 0},  //P6
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 2, C0 = 17, CPlus1 = 5},  //P7
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 3, C0 = 18, CPlus1 = 3},  //P8
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 4, C0 = 20, CPlus1 = 0},  //P9
                new Model_TrainPCIe.FullSwingCursors(){CMinus1 = 0, C0 = 16, CPlus1 = 8}   //P10
            };

        /// <summary>
        /// Each Gen3, Gen4 and Gen5 setting gets the text of its same-named setting in this model.
        /// The per-generation models are reached through Framework.Models by model name and
        /// parameter key.
        /// </summary>
        private void _CM4958_0080_ConvertOldRxLEQParameters()
        {
            // A PresetHintRxTest text of "11" marks that the conversion has already run, so later
            // calls change nothing.
            if (GetParamEnum("PresetHintRxTest").ToString() == "11") return;

            // The marker is written before any copy, so a later call returns early even if a copy
            // below stops partway.
            GetParamEnum("PresetHintRxTest").SetText("11");

            // UsePresetRxLeq goes to the three odd-named per-generation keys as they stand, one
            // per generation.
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "UsrZacdldKaHhgFdi4").SetText(GetParamEnum("UsePresetRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "UsmJndvgqAiFljQen7").SetText(GetParamEnum("UsePresetRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "UsiVisrwdPrUnfGrc9").SetText(GetParamEnum("UsePresetRxLeq").ToString());

            // Each remaining group follows the same pattern: the Gen3, Gen4 and Gen5 keys are the
            // source key with the generation appended.
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "StartingPresetRxLeqGen3").SetText(GetParamEnum("StartingPresetRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "StartingPresetRxLeqGen4").SetText(GetParamEnum("StartingPresetRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "StartingPresetRxLeqGen5").SetText(GetParamEnum("StartingPresetRxLeq").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "PresetHintTxRxLeqGen3").SetText(GetParamEnum("PresetHintTxRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "PresetHintTxRxLeqGen4").SetText(GetParamEnum("PresetHintTxRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "PresetHintTxRxLeqGen5").SetText(GetParamEnum("PresetHintTxRxLeq").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "ChangePresetRxLeqGen3").SetText(GetParamEnum("ChangePresetRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "ChangePresetRxLeqGen4").SetText(GetParamEnum("ChangePresetRxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "ChangePresetRxLeqGen5").SetText(GetParamEnum("ChangePresetRxLeq").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "StartingPresetInitTxLeqGen3").SetText(GetParamEnum("StartingPresetInitTxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "StartingPresetInitTxLeqGen4").SetText(GetParamEnum("StartingPresetInitTxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "StartingPresetInitTxLeqGen5").SetText(GetParamEnum("StartingPresetInitTxLeq").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "PresetHintTxInitTxLeqGen3").SetText(GetParamEnum("PresetHintTxInitTxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "PresetHintTxInitTxLeqGen4").SetText(GetParamEnum("PresetHintTxInitTxLeq").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "PresetHintTxInitTxLeqGen5").SetText(GetParamEnum("PresetHintTxInitTxLeq").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "UsePresetTxLeqResponseGen3").SetText(GetParamEnum("UsePresetTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "UsePresetTxLeqResponseGen4").SetText(GetParamEnum("UsePresetTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "UsePresetTxLeqResponseGen5").SetText(GetParamEnum("UsePresetTxLeqResponse").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "StartingPresetTxLeqResponseGen3").SetText(GetParamEnum("StartingPresetTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "StartingPresetTxLeqResponseGen4").SetText(GetParamEnum("StartingPresetTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "StartingPresetTxLeqResponseGen5").SetText(GetParamEnum("StartingPresetTxLeqResponse").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "PresetHintTxTxLeqResponseGen3").SetText(GetParamEnum("PresetHintTxTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "PresetHintTxTxLeqResponseGen4").SetText(GetParamEnum("PresetHintTxTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "PresetHintTxTxLeqResponseGen5").SetText(GetParamEnum("PresetHintTxTxLeqResponse").ToString());

            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen3", "ChangePresetTxLeqResponseGen3").SetText(GetParamEnum("ChangePresetTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen4", "ChangePresetTxLeqResponseGen4").SetText(GetParamEnum("ChangePresetTxLeqResponse").ToString());
            Framework.Models.GetParamEnum("TrainPCIeSettingLinkGen5", "ChangePresetTxLeqResponseGen5").SetText(GetParamEnum("ChangePresetTxLeqResponse").ToString());
        }

        /// <summary>
        /// The CTLE step runs only when SetCTLEValue is zero or below, and it replaces that value,
        /// so a second call skips it. The TimeoutSelAtLpbk step writes only when the two texts
        /// differ.
        /// </summary>
        private void _ConvertOldXMLFileParameters()
        {
            // The value is read before SetCTLEValue is overwritten, so the per-generation models
            // receive the old value.
            double setCTLEValue = GetParamNum("SetCTLEValue").GetValue();
            if (setCTLEValue <= 0)
            {
                // For example, a stored 0 leaves this model with 1 while Gen3, Gen4 and Gen5 each
                // receive 0; a stored -2 hands them -2.
                GetParamNum("SetCTLEValue").SetValue(1);
                Framework.Models.GetParamNum("TrainPCIeSettingLinkGen3", "SetCTLEValueGen3").SetValue(setCTLEValue);
                Framework.Models.GetParamNum("TrainPCIeSettingLinkGen4", "SetCTLEValueGen4").SetValue(setCTLEValue);
                Framework.Models.GetParamNum("TrainPCIeSettingLinkGen5", "SetCTLEValueGen5").SetValue(setCTLEValue);
                // The SrisOnOff text is kept, blanked without dependency handling, then written
                // back through SetText. The same value thus arrives as a change and goes through
                // SetText's handling again.
                string sris = GetParamEnum("SrisOnOff").ToString();
                GetParamEnum("SrisOnOff").SetTextWithoutDependency("");
                GetParamEnum("SrisOnOff").SetText(sris);
            }

            // TimeoutSelAtLpbk takes the s_dut_compliance text, so both enums must accept the same
            // item texts.
            string enocessComplianceString = GetParamEnum("s_dut_compliance").ToString();
            string timeoutSelAtLpbkString = GetParamEnum("TimeoutSelAtLpbk").ToString();
            if (enocessComplianceString != timeoutSelAtLpbkString)
            {
                GetParamEnum("TimeoutSelAtLpbk").SetText(enocessComplianceString);
            }
        }

    }
}
