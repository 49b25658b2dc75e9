/*
 * Builds four models of read-back parameters for a PCIe link-training result screen, with one
 * constructor per model and no state shared between them. For each value, a constructor creates a
 * string or enum parameter that starts out showing "-------" and registers its SCPI set-command
 * format under a module type. It then adds the parameter to the model and attaches a
 * DirectModuleAccess_XItem that fetches a raw uint by CorbaKey or ItemCode and turns it into
 * display text with a converter. Receive-side values mostly go under BsaGen and transmit-side
 * values under PattGen. The last model holds a preset choice whose enabled state follows a
 * parameter named in another model.
 */
using System;
using Framework;
using Framework.Param;
using Framework.SqaAccess;

namespace TrainPCIe.Model
{
    /// <summary>
    /// Model_TrainPCIeResultLinkSkpGen5モデルクラス
    /// TrainPCIeResultメニューで使用するPCIeAutoKのLink Layer Skip OS (Gen5 Codes)のモデルクラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkSkpGen5 : ModelBase
    {
        /// <summary>
        /// Passes the caller's key straight to ModelBase; every other argument is fixed. Parameters
        /// are added in this order: the equalisation-behaviour enum, the config placeholder enum,
        /// then four string read-backs.
        /// </summary>
        public Model_TrainPCIeResultLinkSkpGen5(string key)
            : base(true, SyncType.Undefined, key)
        {
            // 各ValueConvert使用時に共通で利用する処理
            // 符号付10進数文字列変換(DM-12800用)
            Func<uint, string> spValueConverterDecSignedIno12800 = value => unchecked((int)value).ToString();
            // Plain unsigned decimal, unlike the signed converter above. A raw 0xFFFFFFFE shows as
            // "4294967294" here but as "-2" through spValueConverterDecSignedIno12800. Within this
            // constructor only the parity-error read-back uses it.
            Func<uint, string> spValueConverterDec = value => value.ToString();
            // 16進数表示文字列変換
            Func<uint, string> spValueConverterHex = value => unchecked((int)value).ToString() + @"(" + unchecked((int)value).ToString("x8") + @"h)";

            // 各パラメタの作成とモデルへの追加、コマンドの登録、必要ならばダイレクトモジュールの登録
            FirmId firmWork;
            // Working variables reused by every block. Each block reassigns them only after the
            // previous parameter has been added and given its query object, so earlier parameters
            // keep their own instances.
            ParamEnum paramEnumWork;
            // Each block builds a fresh instance, because the key and the converter are
            // constructor arguments.
            DirectModuleAccess_XItem directModuleAccess_XItemWork;

            // "EQ Recv Request Info/RxEnhancedLinkBehaviorControl" に対応するパラメータ
            firmWork = TrainPCIeParameter.LinkSkpGen5.RxEnhancedLinkBehaviorControl;
            // The 4 equals the zero-based position of the "-------" item added last: Full EQ 0,
            // Bypass EQ 1, No EQ 2, Modified TS1/TS2 3, placeholder 4. If items are inserted, this
            // number has to move with the placeholder. The same pairing holds for BlockLock (3)
            // and the preset list (11) further down.
            paramEnumWork = new ParamEnum(firmWork.Name, 4, true);
            // Item values "0" to "3" are decimal text. The query below formats a raw 2 as "2", the
            // same text as the No EQ item's value.
            paramEnumWork.AddItem("Full EQ", "0");
            paramEnumWork.AddItem("Bypass EQ", "1");
            paramEnumWork.AddItem("No EQ", "2");
            paramEnumWork.AddItem("Modified TS1/TS2", "3");
            // The placeholder is added without a value, unlike the four coded items above it.
            paramEnumWork.AddItem("-------");
            // Registered under BsaGen, and the direct query at the end of this block uses the same
            // module type; every block in this file pairs the two this way.
            paramEnumWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, firmWork.RemoteComannd);
            this.Add(paramEnumWork);
            // Only the GUI-display converter is supplied; the converter for the CORBA result item
            // is left null. The lookup is by CorbaKey, as in the Gen3/4 skip model, not by
            // ItemCode as in the Gen4 model.
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(firmWork.CorbaKey, valueConverter4CorbaResItemGetValue:null, valueConverter4GuiValueDisplay:spValueConverterDecSignedIno12800);
            // StripDataIF is set on every CorbaKey-based query in this file and on none of the
            // ItemCode-based ones in the Gen4 model; keep that pairing when adding entries.
            directModuleAccess_XItemWork.StripDataIF = true;
            // The enum gets no background colour, unlike the string read-backs in this file.
            paramEnumWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxEnhancedLinkBehaviorControlConfig" に対応するパラメータ
            ParamEnum paramEnumWork2 = new ParamEnum("RxEnhancedLinkBehaviorControlConfig", 0);
            // Has a single item with value "0" and a second argument of 0, which is that item's
            // position. No SCPI command and no direct query are registered, so it only sits in the
            // model as a fixed placeholder entry.
            paramEnumWork2.AddItem("-------", "0");
            // Added between the behaviour-control enum and the precoding strings, which fixes its
            // position in the model's order.
            this.Add(paramEnumWork2);

            // "EQ Recv Request Info/RxPrecodingRequest" に対応するパラメータ
            firmWork = TrainPCIeParameter.LinkSkpGen5.RxPrecodingRequest;
            // String read-backs start with "-------" as their text. The FirmId entry supplies both
            // the parameter name and the SCPI command used on the next line.
            ParamString paramStringWork = new ParamString(firmWork.Name, "-------");
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, firmWork.RemoteComannd);
            // Every ParamString in this file gets the system Control colour; the enum parameters
            // never do.
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            this.Add(paramStringWork);
            // 16進数で表示, だがDM-12800において桁が2つ分多い値が返ってくるので符号付10進数として扱う
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(firmWork.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDecSignedIno12800);
            // Same StripDataIF setting as every other CorbaKey query here.
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxPrecodingData" に対応するパラメータ
            firmWork = TrainPCIeParameter.LinkSkpGen5.RxPrecodingData;
            // Same shape as the RxPrecodingRequest block; only the FirmId differs. The variable is
            // reassigned here only after the earlier string was added, so both stay in the model.
            paramStringWork = new ParamString(firmWork.Name, "-------");
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, firmWork.RemoteComannd);
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            this.Add(paramStringWork);
            // 16進数で表示, だがDM-12800において桁が2つ分多い値が返ってくるので符号付10進数として扱う
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(firmWork.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDecSignedIno12800);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxModifiedTS" に対応するパラメータ
            firmWork = TrainPCIeParameter.LinkSkpGen5.RxModifiedTS;
            // Same pattern for the modified-TS value, still on the receive side under BsaGen.
            paramStringWork = new ParamString(firmWork.Name, "-------");
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, firmWork.RemoteComannd);
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            this.Add(paramStringWork);
            // 16進数で表示, だがDM-12800において桁が2つ分多い値が返ってくるので符号付10進数として扱う
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(firmWork.CorbaKey, valueConverter4CorbaResItemGetValue:null, valueConverter4GuiValueDisplay:spValueConverterDecSignedIno12800);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxModifiedTSDataParityError" に対応するパラメータ
            firmWork = TrainPCIeParameter.LinkSkpGen5.RxModifiedTSDataParityError;
            // Last Gen5 read-back; this one counts errors rather than carrying a code.
            paramStringWork = new ParamString(firmWork.Name, "-------");
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, firmWork.RemoteComannd);
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            this.Add(paramStringWork);
            // Uses the unsigned converter, so a count of 0x80000000 shows as "2147483648" rather
            // than going negative as in the blocks above.
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(firmWork.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);
        }
    }

    /// <summary>
    /// Model_TrainPCIeResultLinkSkpGen4モデルクラス
    /// TrainPCIeResultメニューで使用するPCIeAutoKのLink Layer Skip OS (Gen4 Codes)のモデルクラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkSkpGen4 : ModelBase
    {
        /// <summary>
        /// Builds twelve string read-backs and no enums. The queries are keyed by ItemCode,
        /// StripDataIF is left unset, and every value is shown through the signed converter.
        /// Tx-prefixed entries are registered under PattGen and Rx-prefixed ones under BsaGen.
        /// </summary>
        public Model_TrainPCIeResultLinkSkpGen4(string key)
            : base(true, SyncType.Undefined, key)
        {
            // 各ValueConvert使用時に共通で利用する処理
            Func<uint, string> spValueConverterDec = value => unchecked((int)value).ToString();

            // 各パラメタの作成とモデルへの追加、コマンドの登録、必要ならばダイレクトモジュールの登録
            ParamString paramStringWork;
            // Reused in every block; a new instance is created each time, so no two parameters
            // share one.
            DirectModuleAccess_XItem directModuleAccess_XItemWork;

            // "EQ TX Request Info/TxControlSkpCntGen4" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.TxControlSkpCntGen4.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // TxControlSkpCntGen4 is a transmit value, so both its SCPI format and its query use
            // PattGen.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, TrainPCIeParameter.LinkSkpGen4.TxControlSkpCntGen4.RemoteComannd);
            this.Add(paramStringWork);
            // This constructor's spValueConverterDec reinterprets the bits as int, unlike the
            // unsigned converter of the same name in the Gen5 model. A count above int.MaxValue
            // therefore appears negative; for example, 0xFFFFFFFF shows "-1".
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.TxControlSkpCntGen4.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            // Same module type as the SCPI registration two lines up.
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxControlSkpCntGen4" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.RxControlSkpCntGen4.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Receive-side counter, so it goes under BsaGen.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen4.RxControlSkpCntGen4.RemoteComannd);
            this.Add(paramStringWork);
            // Looked up by ItemCode rather than CorbaKey, and without StripDataIF, as are all
            // entries in this model.
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.RxControlSkpCntGen4.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxMarginCrcCnt" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.RxMarginCrcCnt.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Receive-side margining entries from here to RxMarginReceiverNumber all use BsaGen.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen4.RxMarginCrcCnt.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.RxMarginCrcCnt.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxMarginParityCnt" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.RxMarginParityCnt.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Parity counter read-back; it follows the same path as the CRC counter above.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen4.RxMarginParityCnt.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.RxMarginParityCnt.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxMarginType" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.RxMarginType.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Type and usage-model values are still shown as signed decimal text, not as named
            // choices, because this model uses ParamString only.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen4.RxMarginType.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.RxMarginType.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxMarginUsageModel" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.RxMarginUsageModel.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen4.RxMarginUsageModel.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.RxMarginUsageModel.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxMarginPayload" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.RxMarginPayload.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Payload shown as a signed decimal; a payload with the top bit set displays negative.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen4.RxMarginPayload.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.RxMarginPayload.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxMarginReceiverNumber" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.RxMarginReceiverNumber.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Last receive-side entry; the blocks after it switch to PattGen.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen4.RxMarginReceiverNumber.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.RxMarginReceiverNumber.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ TX Request Info/TxMarginType" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.TxMarginType.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // TxMarginType switches back to PattGen. The Tx/Rx split follows the name prefix, not
            // the position in this list.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, TrainPCIeParameter.LinkSkpGen4.TxMarginType.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.TxMarginType.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);

            // "EQ TX Request Info/TxMarginUsageModel" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.TxMarginUsageModel.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Same PattGen pairing as the other transmit margining entries.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, TrainPCIeParameter.LinkSkpGen4.TxMarginUsageModel.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.TxMarginUsageModel.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);

            // "EQ TX Request Info/TxMarginPayload" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.TxMarginPayload.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Signed display as with every entry in this constructor.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, TrainPCIeParameter.LinkSkpGen4.TxMarginPayload.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.TxMarginPayload.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);

            // "EQ TX Request Info/TxMarginReceiverNumber" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen4.TxMarginReceiverNumber.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Final entry, transmit side; the SCPI format and the query both name PattGen.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, TrainPCIeParameter.LinkSkpGen4.TxMarginReceiverNumber.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen4.TxMarginReceiverNumber.ItemCode, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);
        }
    }

    /// <summary>
    /// Model_TrainPCIeResultLinkSkpGen34モデルクラス
    /// TrainPCIeResultメニューで使用するPCIeAutoKのLink Layer Skip OS (Gen3/4 Codes)のモデルクラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkSkpGen3_4 : ModelBase
    {
        /// <summary>
        /// Builds nine parameters: eight string read-backs and one BlockLock enum. All queries are
        /// keyed by CorbaKey with StripDataIF set and use the signed converter. Tx-prefixed values
        /// go under PattGen and the rest under BsaGen.
        /// </summary>
        public Model_TrainPCIeResultLinkSkpGen3_4(string key)
            : base(true, SyncType.Undefined, key)
        {
            // 各ValueConvert使用時に共通で利用する処理
            Func<uint, string> spValueConverterDec = value => unchecked((int)value).ToString();

            // 各パラメタの作成とモデルへの追加、コマンドの登録、必要ならばダイレクトモジュールの登録
            ParamString paramStringWork;
            DirectModuleAccess_XItem directModuleAccess_XItemWork;

            // "EQ Recv Request Info/TxSkpCntGen3_4" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen3_4.TxSkpCntGen3_4.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Registered under PattGen, as are the other Tx-prefixed entries in this model.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, TrainPCIeParameter.LinkSkpGen3_4.TxSkpCntGen3_4.RemoteComannd);
            this.Add(paramStringWork);
            // Signed converter: a raw 0xFFFFFFFE displays as "-2".
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen3_4.TxSkpCntGen3_4.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/TxDcbalanceCnt" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen3_4.TxDcbalanceCnt.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Transmit DC-balance counter, also under PattGen for both the command and the query.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, TrainPCIeParameter.LinkSkpGen3_4.TxDcbalanceCnt.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen3_4.TxDcbalanceCnt.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxSkpCntGen3_4" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen3_4.RxSkpCntGen3_4.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // First receive-side entry in this model, so it switches to BsaGen.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen3_4.RxSkpCntGen3_4.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen3_4.RxSkpCntGen3_4.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxDcbalanceCnt" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen3_4.RxDcbalanceCnt.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen3_4.RxDcbalanceCnt.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen3_4.RxDcbalanceCnt.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/ErrCntParity" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen3_4.ErrCntParity.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            // Error counters stay on the receive side under BsaGen.
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen3_4.ErrCntParity.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen3_4.ErrCntParity.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/ErrCntSyncHeader" に対応するパラメータ
            paramStringWork = new ParamString(TrainPCIeParameter.LinkSkpGen3_4.ErrCntSyncHeader.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen3_4.ErrCntSyncHeader.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen3_4.ErrCntSyncHeader.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/BlockLock" に対応するパラメータ
            ParamEnum paramEnumWork = new ParamEnum(TrainPCIeParameter.LinkSkpGen3_4.BlockLock.Name, 3, true);
            // Values are decimal text; the signed converter formats a raw 1 as "1", the same text
            // as Aligned's value.
            paramEnumWork.AddItem("Unaligned", "0");
            paramEnumWork.AddItem("Aligned", "1");
            paramEnumWork.AddItem("Locked", "2");
            // Placeholder added without a value, as in the Gen5 enum.
            paramEnumWork.AddItem("-------");
            paramEnumWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, TrainPCIeParameter.LinkSkpGen3_4.BlockLock.RemoteComannd);
            this.Add(paramEnumWork);
            // Read like the strings, by CorbaKey with StripDataIF. The enum itself gets no
            // background colour.
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(TrainPCIeParameter.LinkSkpGen3_4.BlockLock.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramEnumWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ Recv Request Info/RxEIEOSCounter" に対応するパラメータ
            FirmId firmWork = TrainPCIeParameter.LinkSkpGen3_4.RxEIEOSCounter;
            paramStringWork = new ParamString(firmWork.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, firmWork.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(firmWork.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.BsaGen, directModuleAccess_XItemWork);

            // "EQ TX Request Info/TxEIEOSCounter" に対応するパラメータ
            firmWork = TrainPCIeParameter.LinkSkpGen3_4.TxEIEOSCounter;
            // Transmit counterpart of the receive counter above, so it uses PattGen for both
            // calls.
            paramStringWork = new ParamString(firmWork.Name, "-------");
            paramStringWork.SetBackgroundColor(System.Drawing.SystemColors.Control);
            paramStringWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.PattGen, firmWork.RemoteComannd);
            this.Add(paramStringWork);
            directModuleAccess_XItemWork = new DirectModuleAccess_XItem(firmWork.CorbaKey, valueConverter4CorbaResItemGetValue: null, valueConverter4GuiValueDisplay: spValueConverterDec);
            directModuleAccess_XItemWork.StripDataIF = true;
            // Last parameter of this model.
            paramStringWork.SetDirectModuleQuery(ParamBase.ModType.PattGen, directModuleAccess_XItemWork);
        }
    }

    /// <summary>
    /// Model_TrainPCIeResultLinkGen34モデルクラス
    /// TrainPCIeResultメニューで使用するPCIeAutoKのLink Layer (Gen3/4 Codes)のモデルクラス
    /// </summary>
    internal class Model_TrainPCIeResultLinkGen3_4 : ModelBase
    {
        /// <summary>
        /// Holds a single enum of eleven presets, P0 to P10, plus a placeholder. It uses a literal
        /// SCPI command instead of a FirmId entry and has no direct query. Its enabled state is
        /// driven by a callback that listens for a parameter named in another model.
        /// </summary>
        public Model_TrainPCIeResultLinkGen3_4(string key)
            : base(true, SyncType.Undefined, key)
        {
            // 各パラメタの作成とモデルへの追加、コマンドの登録、必要ならばダイレクトモジュールの登録
            ParamEnum paramEnumWork;

            // "LEQ/DUTReturnTxPresetLeqPh2_3" に対応するパラメータ
            paramEnumWork = new ParamEnum("DUTReturnTxPresetLeqPh2_3", 11, true);
            // Item values repeat the display text ("P0"), unlike the numeric codes used by the
            // other enums in this file.
            paramEnumWork.AddItem("P0", "P0");
            paramEnumWork.AddItem("P1", "P1");
            paramEnumWork.AddItem("P2", "P2");
            paramEnumWork.AddItem("P3", "P3");
            paramEnumWork.AddItem("P4", "P4");
            paramEnumWork.AddItem("P5", "P5");
            paramEnumWork.AddItem("P6", "P6");
            paramEnumWork.AddItem("P7", "P7");
            paramEnumWork.AddItem("P8", "P8");
            paramEnumWork.AddItem("P9", "P9");
            paramEnumWork.AddItem("P10", "P10");
            paramEnumWork.AddItem("-------");
            // The command string is a literal here rather than coming from TrainPCIeParameter, so
            // renaming it means editing this line.
            paramEnumWork.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Common, ParamBase.ModType.BsaGen, ":LEQ:RECV:PRPH2:GEN3_4");
            // The callback receives this parameter plus the source model name, key and new text.
            // It acts only on one source and returns false for every other.
            paramEnumWork.SetDependentParamChanged(
                //上位パラメータが変化したときに呼ばれる
                    (param, modelName, keyName, newText) =>
                    {
                        // Both names are compared with exact, case-sensitive string equality. If
                        // either is renamed elsewhere, this branch never runs and the enabled
                        // state stops changing.
                        if (modelName == "TrainPCIeResultLinkCommonRoot" && keyName == "RxUsePreset")
                        {
                            // Only the text "0" disables; any other text enables it, including "1"
                            // or an empty string. For example, RxUsePreset changing to "1" calls
                            // SetEnable(true).
                            param.SetEnable(newText != "0");
                            return true;
                        }
                        return false;
                    });
            // This enum is the model's only parameter.
            this.Add(paramEnumWork);
        }
    }
}
