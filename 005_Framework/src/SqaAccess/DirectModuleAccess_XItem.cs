/*
 * Supplies module item codes and uses them to access single 32-bit items. ModuleItemCode returns
 * one fixed code for any USC, while UscModuleItemCode derives the code from a base id and the
 * USC's DataIf. DirectModuleAccess_XItem asks its provider for the code on each call. It then
 * either writes a uint parsed from text, or reads a nullable item and formats it as text.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// 固定のモジュールアイテムコード
    /// </summary>
    public class ModuleItemCode : IModuleItemCodeProvider
    {
        public ModuleItemCode(ushort code)
        {
            Code = code;
        }

        public ushort Code { get; set; }

        public ushort GetCode(USC usc)
        {
            // The USC argument is ignored, so every caller gets the same code.
            return Code;
        }
    }

    /// <summary>
    /// USC
    /// </summary>
    public class UscModuleItemCode : IModuleItemCodeProvider
    {
        public UscModuleItemCode(uint base_id)
        {
            BaseID = base_id;
        }

        public uint BaseID { get; set; }

        public ushort GetCode(USC usc)
        {
            return GetModuleCode(BaseID, usc.DataIf);
        }

        /// <summary>
        /// Get Module Code.
        /// </summary>
        /// <param name="param_id"></param>
        /// <param name="data_if">0 is always 0, Other data_if+1 is both=0, NormalAsOut=1, ReceiverAsThrough=2. If no need data_if, must spec 0.</param>
        /// <returns></returns>
        public static ushort GetModuleCode(uint param_id, int data_if)
        {
            // When bit 28 is set, the id's low 16 bits are returned as they are if bits 12 to 15
            // are all zero or data_if is 0; for example, 0x10001234 with data_if 0 gives 0x1234.
            if ((param_id & 0x10000000) != 0) // P29=1
            {
                if (((param_id & 0x0000f000) == 0)
                    || (data_if == 0)) // スロットモジュール以外/データ入出力切替が使われていないなら
                {
                    return (ushort)param_id;
                }
            }

            {
                // Otherwise bits 12 to 15 are cleared, the value is cut to 16 bits and data_if is
                // placed in those bits. For example, 0x10001234 with data_if 2 gives 0x0234 |
                // 0x2000 = 0x2234, and 0x00003456 with data_if 0 gives 0x0456.
                var code = (ushort)(param_id & 0xffff0fff);
                code |= (ushort)(data_if << 12);
                return code;
            }
        }
    } // public class UscModuleItemCode : IModuleItemCodeProvider

    /// <summary>
    /// Set, Get ModuleItem to direct module access
    /// </summary>
    public class DirectModuleAccess_XItem : DirectModuleAccess
    {
        public DirectModuleAccess_XItem(
            IModuleItemCodeProvider code_provider,
            Func<string, uint> valueConverter4CorbaResItemGetValue = null,
            Func<uint, string> valueConverter4GuiValueDisplay = null)
        {
            CodeProvider = code_provider;
            // The default conversions are uint.Parse and uint.ToString, so on Send, text that is
            // negative or too large for 32 bits throws.
            ParamToValue = valueConverter4CorbaResItemGetValue ??
                (text => uint.Parse(text));
            ValueToParam = valueConverter4GuiValueDisplay ??
                (value => value.ToString());
        }

        public DirectModuleAccess_XItem(
            ushort code,
            Func<string, uint> valueConverter4CorbaResItemGetValue = null,
            Func<uint, string> valueConverter4GuiValueDisplay = null)
        : this(new ModuleItemCode(code), valueConverter4CorbaResItemGetValue, valueConverter4GuiValueDisplay)
        {
        }

        public IModuleItemCodeProvider CodeProvider { get; set; }
        public Func<string, uint> ParamToValue { get; set; }
        public Func<uint, string> ValueToParam { get; set; }

        public override bool Send(USC usc, string text)
        {
            var code = CodeProvider.GetCode(usc);
            var value = ParamToValue(text);
            return MP1900AClient.SetModuleItem(usc, code, value);
        }

        public override string Query(USC usc)
        {
            var code = CodeProvider.GetCode(usc);
            var value = MP1900AClient.ReadModuleItem(usc, code);
            // A null item from the client yields null; otherwise its value is formatted.
            if (value != null)
            {
                return ValueToParam(value.Value);
            }
            return null;
        }
    } // public class DirectModuleAccess_XItem : DirectModuleAccess
}
