/*
 * Builds two enumerated fields: a phase 0 status (Incomplete "0", Complete "1", placeholder) and a
 * resolved preset list P0 to P10 with a placeholder. Each field is named and bound to a SCPI
 * command and CorbaKey from TrainPCIeParameter.LinkGen5. Each also gets a direct module query for
 * the Infiniium module type that converts the raw uint to decimal text through uintFunc. Unlike
 * the Gen3 and Gen4 root models, no returned-preset field or query condition is registered here.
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
    /// Model_TrainPCIeResultLinkGen5Root クラス
    /// ・Root Tx Preset
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen5Root : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkGen5Root(string key)
            : base(true, SyncType.None, key)
        {
            // DirectModuleAccess制御方法 X.Value(uint型) に対する関数
            Func<uint, string> uintFunc = (uint value) => { return ((int)value).ToString(); };

            // Each field line reassigns this local and adds it, and the braced block right after
            // attaches the direct query to that same field, so the two lines must move together.
            // The 2 and 11 passed to the constructors are the positions of each field's
            // placeholder.
            ParamEnum param;
            //パラメータの初期化
            //パラメータの生成と値セット/取得対象の登録
            {param = new ParamEnum(TrainPCIeParameter.LinkGen5.LeqSuccessPh0Gen5Root.Name, 2,true);} param.AddItem("Incomplete","0"); param.AddItem("Complete","1"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkGen5.LeqSuccessPh0Gen5Root.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkGen5.LeqSuccessPh0Gen5Root.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
            {param = new ParamEnum(TrainPCIeParameter.LinkGen5.DUTResolvedTxUpPresetGen5.Name, 11,true);} param.AddItem("P0","P0"); param.AddItem("P1","P1"); param.AddItem("P2","P2"); param.AddItem("P3","P3"); param.AddItem("P4","P4"); param.AddItem("P5","P5"); param.AddItem("P6","P6"); param.AddItem("P7","P7"); param.AddItem("P8","P8"); param.AddItem("P9","P9"); param.AddItem("P10","P10"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkGen5.DUTResolvedTxUpPresetGen5.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkGen5.DUTResolvedTxUpPresetGen5.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
        }
    }
}
