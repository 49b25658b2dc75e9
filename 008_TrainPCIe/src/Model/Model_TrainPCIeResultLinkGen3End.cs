/*
 * Builds a model with a single enumerated field listing presets P0 to P10, each using the same
 * string for text and value, plus a trailing "-------" placeholder. The field is tied to one SCPI
 * command for the Infiniium module type and added to the base model.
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
    /// Model_TrainPCIeResultLinkGen3End クラス
    /// ・EoLT Tx Preset
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen3End : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkGen3End(string key)
            : base(true, SyncType.None, key)
        {
            ParamEnum param;
            // パラメータの初期化
            // パラメータの生成と値セット/取得対象の登録
            param = new ParamEnum("DUTResolvedTxDwnPresetGen3", 11, true);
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
            // Eleven presets come before this placeholder, so it sits at position 11, which is the
            // number passed to the constructor.
            param.AddItem("-------");
            param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LEQ:DRES:TPR:GEN3"); Add(param);
        }
    }
}
