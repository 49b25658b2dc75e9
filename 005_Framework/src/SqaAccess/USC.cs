/*
 * USC packs a unit, slot, channel and data-interface number into one 32-bit value, one byte each
 * from the high byte down. It converts implicitly to and from uint, so it can serve as a
 * dictionary key or be compared with raw numbers. Fixed values mark the empty and system USCs and
 * the test USCs, which use unit 64 and up. USC, DynamicUsc and DataIfChanger all implement
 * IUSCProvider through Value. USC returns itself, DynamicUsc holds a replaceable value, and
 * DataIfChanger rebuilds its value from another provider on each read, swapping in its own data
 * interface.
 */
using System.Collections.Generic;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Equality and hashing use only Number, so two USCs built from the same four fields are
    /// interchangeable as keys.
    /// </summary>
    public struct USC : IUSCProvider
    {
        public uint Number;

        public USC(uint number)
        {
            Number = number;
        }

        /// <summary>
        /// Channel defaults to 1 and data interface to 0; each argument keeps only its low byte, as
        /// in Encode.
        /// </summary>
        public USC(int unit_no, int slot_no, int ch_no = 1, int dataif = 0)
        {
            Number = Encode(unit_no, slot_no, ch_no, dataif);
        }

        /// <summary>
        /// Satisfies IUSCProvider by returning a copy of itself.
        /// </summary>
        public USC Value { get { return this; } }

        public static implicit operator uint(USC usc)
        {
            return usc.Number;
        }

        public static implicit operator USC(uint number)
        {
            return new USC(number);
        }
        /// <summary>
        /// Only Empty (0) counts as invalid; System, with every bit set, is valid.
        /// </summary>
        public bool IsValid { get { return IsValidUsc(Number); } }

        public static bool IsValidUsc(uint number)
        {
            return number != Empty.Number;
        }
        public enum TestUscType
        {
            AutoTest = 64,
            Combination = 65,
            Grouping = 66,
            GlobalDelay = 67
        }
        public enum AutoTestType
        {
            AutoSearch = 0,
            AutoAdjust = 1,
            EyeMargin = 2,
            EyeContour = 3,
            Bathtub = 4,
            PamBer = 6

        }
        /// <summary>
        /// The type number becomes the unit byte and the other bytes are zero, e.g. Combination
        /// gives 65&lt;&lt;24 = 0x41000000.
        /// </summary>
        public static USC MakeTestUsc(TestUscType type)
        {
            return new USC((int)type, 0, 0, 0);
        }
        /// <summary>
        /// Uses unit 64 with the autotest type in the slot byte, e.g. EyeMargin gives 0x40020000.
        /// AutoSearch (0x40000000) therefore equals MakeTestUsc(TestUscType.AutoTest).
        /// </summary>
        public static USC MakeAutoTestUSC(AutoTestType autotest)
        {
            return new USC(64, (int)autotest, 0, 0);
        }


        /// <summary>
        /// Each field setter re-encodes all four fields from their current values. As USC is a
        /// struct, only the variable the setter is called on changes, never copies of it.
        /// </summary>
        public int UnitNo
        {
            get
            {
                return UnitNoOf(Number);
            }
            set
            {
                SetValue(value, SlotNo, ChNo, DataIf);
            }
        }

        public int SlotNo
        {
            get
            {
                return SlotNoOf(Number);
            }
            set
            {
                SetValue(UnitNo, value, ChNo, DataIf);
            }
        }

        public int ChNo
        {
            get
            {
                return ChNoOf(Number);
            }
            set
            {
                SetValue(UnitNo, SlotNo, value, DataIf);
            }
        }

        public int DataIf
        {
            get
            {
                return DataIfOf(Number);
            }
            set
            {
                SetValue(UnitNo, SlotNo, ChNo, value);
            }
        }

        /// <summary>
        /// Same unit, slot and channel with the data interface cleared, e.g. 0x01020103 gives
        /// 0x01020100.
        /// </summary>
        public uint BaseValue
        {
            get { return Encode(UnitNo, SlotNo, ChNo, 0); }
        }

        /// <summary>
        /// Empty stays Empty instead of gaining a data interface, so an unset source can't become a
        /// seemingly valid USC.
        /// </summary>
        public USC ChangeDataIF(int dataif)
        {
            if (!IsValid) return Empty;
            return new USC(UnitNo, SlotNo, ChNo, dataif);
        }

        public void SetValue(int unit_no, int slot_no, int ch_no = 1, int dataif = 0)
        {
            Number = Encode(unit_no, slot_no, ch_no, dataif);
        }

        /// <summary>
        /// Each part is masked to 8 bits before shifting, so values above 255 wrap, e.g. slot 258
        /// encodes as slot 2. Encode(1, 2, 1, 3) gives 0x01020103.
        /// </summary>
        public static uint Encode(int unit_no, int slot_no, int ch_no = 1, int dataif = 0)
        {
            return (uint)((unit_no & 0xFF) << 24 | (slot_no & 0xFF) << 16 | (ch_no & 0xFF) << 8 | (dataif & 0xFF));
        }

        public static int UnitNoOf(uint usc)
        {
            return (int)(usc >> 24) & 0xFF;
        }

        public static int SlotNoOf(uint usc)
        {
            return (int)(usc >> 16) & 0xFF;
        }

        public static int ChNoOf(uint usc)
        {
            return (int)(usc >> 8) & 0xFF;
        }

        public static int DataIfOf(uint usc)
        {
            return (int)(usc >> 0) & 0xFF;
        }

        /// <summary>
        /// Inverse of Encode for parts in 0..255.
        /// </summary>
        public static void Decode(uint usc, out int unit_no, out int slot_no, out int ch_no, out int dataif)
        {
            unit_no = UnitNoOf(usc);
            slot_no = SlotNoOf(usc);
            ch_no = ChNoOf(usc);
            dataif = DataIfOf(usc);
        }

        public static void Decode(uint number, out int unit_no, out int slot_no, out int ch_no)
        {
            int dataif;
            Decode(number, out unit_no, out slot_no, out ch_no, out dataif);
        }

        /// <summary>
        /// These static fields are read while the type initializes; SpecialUSCs below relies on
        /// them already holding their values.
        /// </summary>
        public static USC Empty = new USC(0);
        public static USC System = new USC(0xFFFFFFFF);

        public static USC CombinationSetting = MakeTestUsc(TestUscType.Combination);
        public static USC GroupSetting = MakeTestUsc(TestUscType.Grouping);
        public static USC GlobalDelay = MakeTestUsc(TestUscType.GlobalDelay);
        public static USC AutoSearch = MakeAutoTestUSC(AutoTestType.AutoSearch);
        public static USC AutoAdjust = MakeAutoTestUSC(AutoTestType.AutoAdjust);
        public static USC EyeMargin = MakeAutoTestUSC(AutoTestType.EyeMargin);
        public static USC EyeContour = MakeAutoTestUSC(AutoTestType.EyeContour);
        public static USC Bathtub = MakeAutoTestUSC(AutoTestType.Bathtub);
        public static USC PamBer = MakeAutoTestUSC(AutoTestType.PamBer);

        /// <summary>
        /// Must stay after the fields it lists, because static initializers run in text order.
        /// Placed earlier, those fields would all still be 0, and the second Add of key 0 would
        /// throw during type initialization. Keys arrive through the implicit uint conversion.
        /// </summary>
        public static Dictionary<uint, string> SpecialUSCs = new Dictionary<uint, string>()
        {
            {Empty, "Empty"},
            {System, "System"},
            {AutoSearch, "AutoSearch"},
            {AutoAdjust, "AutoAdjust"},
            {EyeMargin, "EyeMargin"},
            {EyeContour, "EyeContour"},
            {Bathtub, "Bathtub"},
            {PamBer, "PamBer"},
            { CombinationSetting, "Combination" },
            { GroupSetting, "Grouping" },
            {GlobalDelay, "GlobalDelay" }
        };

        /// <summary>
        /// With use_special, special values come back by name. Otherwise base_format gets unit and
        /// slot as {0} and {1}, with no channel, and dataif_format is appended only for a non-zero
        /// data interface.
        /// </summary>
        public string Format(string base_format, string dataif_format, bool use_special = true)
        {
            if (use_special && SpecialUSCs.ContainsKey(Number))
            {
                return SpecialUSCs[Number];
            }
            string result = string.Format(base_format, UnitNo, SlotNo);
            if (DataIf != 0)
            {
                result += string.Format(dataif_format, DataIf);
            }
            return result;
        }

        public override string ToString()
        {
            // E.g. 0x01020103 gives "Unit1:Slot2-Data3", 0x01020100 gives "Unit1:Slot2" and 0
            // gives "Empty".
            return Format("Unit{0}:Slot{1}", "-Data{0}");
        }

        public override int GetHashCode()
        {
            return Number.GetHashCode();
        }

        public bool Equals(USC other)
        {
            return Number == other.Number;
        }

        /// <summary>
        /// Accepts a boxed USC, or a boxed uint compared against Number; any other type falls to
        /// ValueType.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() == typeof(USC))
            {
                return Equals((USC)obj);
            }
            else if (obj.GetType() == typeof(uint))
            {
                return Number == (uint)obj;
            }
            return base.Equals(obj);
        }


    }

    /// <summary>
    /// Mutable IUSCProvider: anything holding this object sees a new USC as soon as Value is set.
    /// </summary>
    public class DynamicUsc : IUSCProvider
    {
        public DynamicUsc(USC value)
        {
            Value = value;
        }

        public DynamicUsc(int unit_no, int slot_no, int ch_no = 1, int dataif = 0)
            : this(new USC(unit_no, slot_no, ch_no, dataif))
        {
        }

        public USC Value { get; set; }
    }

    public class DataIfChanger : IUSCProvider
    {
        /// <summary>
        /// initial_dataif defaults to 1, the same number as ChangableInterface.IOut.
        /// </summary>
        public DataIfChanger(IUSCProvider source, int initial_dataif = 1)
        {
            Source = source;
            DataIf = initial_dataif;
        }

        /// <summary>
        /// The interfaces of a module by role: the whole module (data interface 0), the data
        /// output, and the state interface.
        /// </summary>
        public enum ChangableInterface
        {
            IGlobal = 0,
            IOut = 1,
            IState = 2,
        }

        public DataIfChanger(IUSCProvider source, ChangableInterface changable)
            : this(source, (int)changable)
        {
        }

        public int DataIf { get; set; }
        public IUSCProvider Source { get; private set; }

        /// <summary>
        /// Computed on every read, so a change to the source or to DataIf shows at once. E.g.
        /// source 0x01020100 with DataIf 2 yields 0x01020102, and an Empty source yields Empty.
        /// </summary>
        public USC Value
        {
            get
            {
                return Source.Value.ChangeDataIF(DataIf);
            }
        }

        /// <summary>
        /// The source's base value (data interface 0), turned back into a USC through the implicit
        /// conversion; DataIf plays no part.
        /// </summary>
        public USC BaseValue
        {
            get
            {
                return (USC)(Source.Value.BaseValue);
            }
        }
    }
}
