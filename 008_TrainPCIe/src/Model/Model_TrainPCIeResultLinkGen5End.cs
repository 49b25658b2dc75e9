/*
 * Builds a model with one enumerated preset field listing P0 to P10 and a "-------" placeholder,
 * whose name, SCPI command and CorbaKey come from the TrainPCIeParameter.LinkGen5 entry. It also
 * attaches a direct module query for the Infiniium module type, which turns the raw uint into
 * decimal text through uintFunc.
 */
using System;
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
    /// Model_TrainPCIeResultLinkGen5End クラス
    /// ・EoLT Tx Preset
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen5End : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkGen5End(string key)
            : base(true, SyncType.None, key)
        {
            // DirectModuleAccess制御方法 X.Value(uint型) に対する関数
            Func<uint, string> uintFunc = (uint value) => { return ((int)value).ToString(); };

            // The 11 passed to the constructor is the placeholder's position after P0 to P10. The
            // direct query block on the next line configures whatever this local last held, so it
            // must stay right after the field's line.
            ParamEnum param;
            //パラメータの初期化
            //パラメータの生成と値セット/取得対象の登録
            {param = new ParamEnum(TrainPCIeParameter.LinkGen5.DUTResolvedTxDwnPresetGen5.Name, 11,true);} param.AddItem("P0","P0"); param.AddItem("P1","P1"); param.AddItem("P2","P2"); param.AddItem("P3","P3"); param.AddItem("P4","P4"); param.AddItem("P5","P5"); param.AddItem("P6","P6"); param.AddItem("P7","P7"); param.AddItem("P8","P8"); param.AddItem("P9","P9"); param.AddItem("P10","P10"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkGen5.DUTResolvedTxDwnPresetGen5.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkGen5.DUTResolvedTxDwnPresetGen5.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
        }
    }
}
