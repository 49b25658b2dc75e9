/*
 * Builds a model of four enumerated status fields, one each for equalization phases 3, 2 and 1 and
 * one for all phases. Each field offers Incomplete ("0"), Complete ("1") and a "-------"
 * placeholder. Each is bound to a SCPI command for the Infiniium module type and added to the base
 * model. The four blocks differ only in name and command, so the same local is reassigned and each
 * field is added before the next one is created.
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
    /// Model_TrainPCIeResultLinkGen3 クラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen3 : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkGen3(string key)
            : base(true, SyncType.None, key)
        {
            ParamEnum paramEnum;
            // パラメータの初期化
            // パラメータの生成と値セット/取得対象の登録
            paramEnum = new ParamEnum("LeqSuccessPh3Gen3", 2, true);
            paramEnum.AddItem("Incomplete", "0");
            paramEnum.AddItem("Complete", "1");
            // The placeholder is added with no value, unlike Incomplete and Complete. It sits at
            // position 2, the same number passed to the constructor above.
            paramEnum.AddItem("-------");
            paramEnum.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:SUCC:PHAS3:GEN3"); Add(paramEnum);

            paramEnum = new ParamEnum("LeqSuccessPh2Gen3", 2, true);
            paramEnum.AddItem("Incomplete", "0");
            paramEnum.AddItem("Complete", "1");
            paramEnum.AddItem("-------");
            paramEnum.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:SUCC:PHAS2:GEN3"); Add(paramEnum);

            paramEnum = new ParamEnum("LeqSuccessPh1Gen3", 2, true);
            paramEnum.AddItem("Incomplete", "0");
            paramEnum.AddItem("Complete", "1");
            paramEnum.AddItem("-------");
            paramEnum.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:SUCC:PHAS1:GEN3"); Add(paramEnum);

            paramEnum = new ParamEnum("LeqSuccessAllGen3", 2, true);
            paramEnum.AddItem("Incomplete", "0");
            paramEnum.AddItem("Complete", "1");
            paramEnum.AddItem("-------");
            paramEnum.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:SUCC:ALL:GEN3"); Add(paramEnum);
        }
    }
}
