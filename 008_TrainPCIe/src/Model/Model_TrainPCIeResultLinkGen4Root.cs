/*
 * Builds a model of three enumerated fields: a phase 0 status with Incomplete ("0"), Complete
 * ("1") and a placeholder, a returned-preset list P0 to P15 and a resolved-preset list P0 to P10.
 * Each field is bound to a SCPI command for the Infiniium module type and added to the base model.
 * The returned-preset field alone gets a query condition from the static delegate at the end of
 * the class. That delegate tests the same two TrainPCIe parameters as the Gen3 root model's
 * checker.
 */
using System.Windows.Forms;

using ElleVan;

using Framework;
using Framework.ModuleElements;
using Framework.Param;
using static Framework.Param.ParamBase;
using Framework.SqaAccess;



namespace TrainPCIe.Model
{
    /// <summary>
    /// TrainPCIe
    /// Model_TrainPCIeResultLinkGen4Root クラス
    /// ・Root Tx Preset
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen4Root : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkGen4Root(string key)
            : base(true, SyncType.None, key)
        {
            ParamEnum param;
            // パラメータの初期化
            // パラメータの生成と値セット/取得対象の登録
            param = new ParamEnum("LeqSuccessPh0Gen4Root", 2, true);
            param.AddItem("Incomplete", "0");
            param.AddItem("Complete", "1");
            param.AddItem("-------");
            param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:SUCC:PHAS0:GEN4"); Add(param);

            // The 16 passed here is the position of the placeholder after P0 to P15. This differs
            // from the 11 used by the resolved-preset list below, which stops at P10.
            param = new ParamEnum("DUTReturnTxPresetGen4Root", 16, true);
            param.AddItem("P0", "P0");
            param.AddItem("P1", "P1");
            param.AddItem("P2", "P2");
            param.AddItem("P3", "P3");
            param.AddItem("P4", "P4");
            param.AddItem("P5", "P5");
            param.AddItem("P6", "P6");
            param.AddItem("P7", "P7");
            param.AddItem("P8", "P8");
            param.AddItem("P9", "P9");
            param.AddItem("P10", "P10");
            param.AddItem("P11", "P11");
            param.AddItem("P12", "P12");
            param.AddItem("P13", "P13");
            param.AddItem("P14", "P14");
            param.AddItem("P15", "P15");
            param.AddItem("-------");
            param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:RECV:TPR:ROOT:GEN4");
            // Sets this field's query condition to the checker below. A static field initializer
            // is assigned before the field is first read, so the delegate is already set when this
            // constructor passes it.
            param.SetScpiQueryCommandCondition(CheckConditionTrain32Gen4);
            Add(param);

            param = new ParamEnum("DUTResolvedTxUpPresetGen4", 11, true);
            param.AddItem("P0", "P0");
            param.AddItem("P1", "P1");
            param.AddItem("P2", "P2");
            param.AddItem("P3", "P3");
            param.AddItem("P4", "P4");
            param.AddItem("P5", "P5");
            param.AddItem("P6", "P6");
            param.AddItem("P7", "P7");
            param.AddItem("P8", "P8");
            param.AddItem("P9", "P9");
            param.AddItem("P10", "P10");
            param.AddItem("-------");
            param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:URES:TPR:GEN4"); Add(param);
        }

        /// <summary>
        /// Root Tx Presetを問い合わせるための条件
        /// </summary>
        /// <param name="pb">対象のパラメータ</param>
        /// <param name="moduleElement">ユーザーGUIの要素</param>
        /// <returns>条件を満たしていればtrue</returns>
        private static ParamBase.ScpiCommandConditionChecker CheckConditionTrain32Gen4 = (pb, moduleElement) =>
        {
            // True only if LinkLaneLinkLtssmUpstream's text is "1" and OperationBitratePpg's text
            // is "2" or "3". For example, "1" with "2" passes, but "1" with "4", or "0" with any
            // bitrate, fails. The bitrate is looked up only after the upstream test succeeds.
            return (Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString() == "1"
                    && (Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "2"
                       || Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString() == "3"));
        };
    }
}
