/*
 * Builds a model of modified training set results: one enumerated usage field with eight coded
 * choices and a placeholder, plus three text fields that start at "-------" with the control
 * background colour. Names, SCPI commands and CorbaKeys come from TrainPCIeParameter.LinkSkpGen5,
 * and each field gets a direct module query for the Infiniium module type. The usage field
 * converts its raw uint with uintFunc to plain decimal, matching its item values "0" to "7". The
 * text fields use uintFunc2ndHex so each value appears in both decimal and hexadecimal.
 */
using System;
using System.Drawing;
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
    /// Model_TrainPCIeResultLinkSkpGen5Mts クラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkSkpGen5Mts : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkSkpGen5Mts(string key)
            : base(true, SyncType.None, key)
        {
            // DirectModuleAccess制御方法 X.Value(uint型) に対する関数
            Func<uint, string> uintFunc = (uint value) => { return ((int)value).ToString(); };
            // Produces decimal text followed by an eight-digit lowercase hex form in parentheses
            // with an h suffix; for example, 255 gives "255(000000ffh)". Because of the cast to
            // int, 4294967295 gives "-1(ffffffffh)" in an unchecked context: the decimal part
            // turns negative while the hex part still shows all eight digits of the same bits.
            Func<uint, string> uintFunc2ndHex = (uint value) => { return ((int)value).ToString() + "(" + ((int)value).ToString("x8") + "h)"; };

            // The usage enumeration lists eight coded values "0" to "7", five of them labelled
            // Reserved. The 8 passed to its constructor is the position of the "-------"
            // placeholder added after them.
            ParamEnum param;
            // Each text field line reassigns this local and adds the field, and the braced block
            // after it attaches the hex-formatting direct query to that same field, so a block
            // must stay right after its field. The first block targets param instead, because it
            // follows the enumeration.
            ParamString paramString;
            //パラメータの初期化
            //パラメータの生成と値セット/取得対象の登録
            {param = new ParamEnum(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSUsage.Name, 8,true);} param.AddItem("PCIe Protocol Only","0"); param.AddItem("PCIe Protocol only with vendor defined Training Set Messages","1"); param.AddItem("Alternate Protocol Negotiation","2"); param.AddItem("Reserved","3"); param.AddItem("Reserved","4"); param.AddItem("Reserved","5"); param.AddItem("Reserved","6"); param.AddItem("Reserved","7"); param.AddItem("-------"); {param.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkSkpGen5.RxModifiedTSUsage.RemoteComannd);} Add(param);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSUsage.CorbaKey, null, uintFunc); directModuleAccess.StripDataIF = true;param.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
            {paramString = new ParamString(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation1.Name, "-------");} {paramString.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation1.RemoteComannd);} paramString.SetBackgroundColor(System.Drawing.SystemColors.Control); Add(paramString);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation1.CorbaKey, null, uintFunc2ndHex); directModuleAccess.StripDataIF = true;paramString.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
            {paramString = new ParamString(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation2.Name, "-------");} {paramString.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation2.RemoteComannd);} paramString.SetBackgroundColor(System.Drawing.SystemColors.Control); Add(paramString);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen5.RxModifiedTSInformation2.CorbaKey, null, uintFunc2ndHex); directModuleAccess.StripDataIF = true;paramString.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
            {paramString = new ParamString(TrainPCIeParameter.LinkSkpGen5.RxModifiedVenderID.Name, "-------");} {paramString.SetScpiSetCommandFormat(ScpiCmdType.Common,ModType.Infiniium,TrainPCIeParameter.LinkSkpGen5.RxModifiedVenderID.RemoteComannd);} paramString.SetBackgroundColor(System.Drawing.SystemColors.Control); Add(paramString);
            {DirectModuleAccess_XItem directModuleAccess = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen5.RxModifiedVenderID.CorbaKey, null, uintFunc2ndHex); directModuleAccess.StripDataIF = true;paramString.SetDirectModuleQuery(ModType.Infiniium, directModuleAccess);}
        }
    }
}
