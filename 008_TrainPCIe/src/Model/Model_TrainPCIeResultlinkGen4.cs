/*
 * Builds a model of four PCIe Gen4 link-equalization status parameters: one for each of phases 1,
 * 2 and 3, and one for all phases. The model is created with register sync and the caller's key.
 * Each parameter is a three-item enum with the same layout, registered with the base model in the
 * order phase 3, 2, 1, then all.
 */
using Framework.Param;

namespace TrainPCIe.Model
{
    class Model_TrainPCIeResultLinkGen4 : Framework.ModelBase
    {
        public Model_TrainPCIeResultLinkGen4(string key)
            : base(true, SyncType.REG, key)
        {
            // One variable is reused, because each parameter is added to the base model before the
            // variable is reassigned.
            ParamEnum param;    // temporary saved parameter

            param = new ParamEnum("LeqSuccessPh3Gen4", 2, true);
            // Items "Incomplete" and "Complete" map to the strings "0" and "1".
            param.AddItem("Incomplete", "0");
            param.AddItem("Complete", "1");
            // The third item is given no value string, unlike the two status items above it.
            param.AddItem("-------");
            // The set command format is bound to module type MOD_A with the ONLY command type, and
            // its path differs per parameter only in the phase part.
            param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ONLY, ParamBase.ModType.MOD_A, ":LEQ:SUCC:PHAS3:GEN4");
            base.Add(param);

            param = new ParamEnum("LeqSuccessPh2Gen4", 2, true);
            param.AddItem("Incomplete", "0");
            param.AddItem("Complete", "1");
            param.AddItem("-------");
            param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ONLY, ParamBase.ModType.MOD_A, ":LEQ:SUCC:PHAS2:GEN4");
            base.Add(param);

            param = new ParamEnum("LeqSuccessPh1Gen4", 2, true);
            param.AddItem("Incomplete", "0");
            param.AddItem("Complete", "1");
            param.AddItem("-------");
            param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ONLY, ParamBase.ModType.MOD_A, ":LEQ:SUCC:PHAS1:GEN4");
            base.Add(param);

            param = new ParamEnum("LeqSuccessAllGen4", 2, true);
            param.AddItem("Incomplete", "0");
            param.AddItem("Complete", "1");
            param.AddItem("-------");
            param.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.ONLY, ParamBase.ModType.MOD_A, ":LEQ:SUCC:ALL:GEN4");
            base.Add(param);
        }
    }
}
