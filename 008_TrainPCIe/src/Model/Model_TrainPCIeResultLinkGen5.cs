/*
 * Builds four enumerated status fields, one each for phases 3, 2 and 1 and one for all phases,
 * each with Incomplete ("0"), Complete ("1") and a "-------" placeholder. Names and SCPI commands
 * come from the TrainPCIeParameter.LinkGen5 entries rather than literals. Each field also gets a
 * direct module query for the Infiniium module type, built from the entry's CorbaKey and the local
 * uintFunc converter. Every field is therefore set up by two consecutive lines that must stay
 * together.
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
    /// Model_TrainPCIeResultLinkGen5 クラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen5 : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkGen5(string key)
            : base(true, SyncType.None, key)
        {
            // DirectModuleAccess制御方法 X.Value(uint型) に対する関数
            Func<uint, string> uintFunc = (uint value) => { return ((int)value).ToString(); };

            // Each line pair first reassigns this local and adds the new field, then its braced
            // block builds a DirectModuleAccess_XItem and attaches it to that same field, so
            // moving a block would attach it to the wrong field. The braces also let
            // directModuleAccess be declared again on every line. uintFunc casts the uint to int
            // and prints it in decimal, so 1 becomes "1", matching Complete's value. In an
            // unchecked context, 4294967295 prints as "-1".
            ParamEnum param;
            //パラメータの初期化
            //パラメータの生成と値セット/取得対象の登録
            {param = new ParamEnum(TrainPCIeParameter.LinkGen5.LeqSuccessPh3Gen5.Name, 2,true);} param.AddItem("Incomplete","0"); param.AddItem("Complete","1"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkGen5.LeqSuccessPh3Gen5.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkGen5.LeqSuccessPh3Gen5.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
            {param = new ParamEnum(TrainPCIeParameter.LinkGen5.LeqSuccessPh2Gen5.Name, 2,true);} param.AddItem("Incomplete","0"); param.AddItem("Complete","1"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkGen5.LeqSuccessPh2Gen5.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkGen5.LeqSuccessPh2Gen5.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
            {param = new ParamEnum(TrainPCIeParameter.LinkGen5.LeqSuccessPh1Gen5.Name, 2,true);} param.AddItem("Incomplete","0"); param.AddItem("Complete","1"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkGen5.LeqSuccessPh1Gen5.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkGen5.LeqSuccessPh1Gen5.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
            {param = new ParamEnum(TrainPCIeParameter.LinkGen5.LeqSuccessAllGen5.Name, 2,true);} param.AddItem("Incomplete","0"); param.AddItem("Complete","1"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkGen5.LeqSuccessAllGen5.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkGen5.LeqSuccessAllGen5.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
        }
    }
}
