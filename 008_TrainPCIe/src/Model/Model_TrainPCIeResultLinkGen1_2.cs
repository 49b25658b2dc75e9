/*
 * Builds a model of four text fields and one enumerated lock field for link results. Each field
 * starts at the "-------" placeholder, gets a SCPI command string and is registered with the base
 * model through Add. The constructor does all the work.
 */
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
    /// Model_TrainPCIeResultLinkGen1_2 クラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen1_2 : ModelBase
    {
        /// <summary>
        /// 本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="key">Remoteで特定するキー</param>
        public Model_TrainPCIeResultLinkGen1_2(string key)
            : base(true, SyncType.None, key)
        {
            // One local is reused for each text field. Each line creates the field, gives it the
            // system control background colour, sets its SCPI command and adds it, so each field's
            // settings are kept on its own line.
            ParamString param;
            // パラメータの初期化
            // パラメータの生成と値セット/取得対象の登録
            param = new ParamString("TxSkpCntGen1_2", "-------"); param.SetBackgroundColor(System.Drawing.SystemColors.Control); param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Native, ":LTR:TRAN:SKPC:GEN1_2"); Add(param);
            param = new ParamString("RxSkpCntGen1_2", "-------"); param.SetBackgroundColor(System.Drawing.SystemColors.Control); param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LTR:RECV:SKPC:GEN1_2"); Add(param);
            param = new ParamString("ErrCntSymbol", "-------"); param.SetBackgroundColor(System.Drawing.SystemColors.Control); param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LTR:ERRC:SYMB"); Add(param);
            param = new ParamString("ErrCntCRD", "-------"); param.SetBackgroundColor(System.Drawing.SystemColors.Control); param.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LTR:ERRC:CRD"); Add(param);

            ParamEnum paramEnum = new ParamEnum("SymbolLock", 2, true);
            paramEnum.AddItem("Unlocked", "0");
            paramEnum.AddItem("Locked", "1");
            // Here the placeholder gets its own value "2". The 2 passed to the constructor above
            // matches its zero-based position after Unlocked and Locked.
            paramEnum.AddItem("-------", "2");
            paramEnum.SetScpiSetCommandFormat(ScpiCmdType.Common, ModType.Infiniium, ":LTR:LINK:SBLK"); Add(paramEnum);
        }
    }
}
