/*
 * Data holders for parameter info (name and unit, visibility and enabled state, numeric, list,
 * string and binary contents), plus helpers that turn raw integers into decimals. Contents holds
 * one reference per kind, and ExtractIntValue reads from whichever numeric or list part is set.
 */
using System;
using System.Collections.Generic;
namespace Framework.SqaAccess.Parameter {
	public class ModuleAccessItem {
		public ModuleAccessItem(ushort code, uint value) {
			Code = code;
			Value = value;
		}
		public ushort Code { get; set; }
		public uint Value { get; set; }
	}
	public class ModuleAccessItemRequest {
		public ModuleAccessItemRequest(ushort code, int required_length) {
			Code = code;
			RequiredLength = required_length;
		}
		public ushort Code { get; set; }
		public int RequiredLength { get; set; }
	}
	public class ModuleAccessData {
		public ModuleAccessData(ushort code, byte[] data) {
			Code = code;
			Data = data;
		}
		public ushort Code { get; set; }
		public byte[] Data { get; set; }
	}
	public class BasicInfo {
		public string Name { get; set; }
		public string Unit { get; set; }
	}
	public class StateInfo {
		public bool Visible { get; set; }
		public bool Enabled { get; set; }
	}
	public class NumericInfo {
		public int Precision { get; set; }
		public decimal Value { get; set; }
		public decimal Minimum { get; set; }
		public decimal Maximum { get; set; }
		public decimal Increment { get; set; }
		/// <summary>
		/// When unsigned, the long's bits are read as ulong, so -1 becomes 18446744073709551615
		/// rather than -1.
		/// </summary>
		public static decimal IntValueToDecimal(bool is_signed, long value) {
			if (!is_signed) {
				return ((ulong)value);
			}
			return value;
		}
		/// <summary>
		/// Divides by ten once per decimal place: precision 2 and numerator 12345 give 123.45,
		/// while precision 0 or below leaves the numerator unchanged.
		/// </summary>
		public static decimal NumeratorToDecimal(int precision, long numerator) {
			decimal value = numerator;
			while (--precision >= 0) {
				value /= 10;
			}
			return value;
		}
	}
	public class ListItem {
		public ListItem(string name, int value) {
			Name = name;
			Value = value;
		}
		public string Name { get; set; }
		public int Value { get; set; }
	}
	/// <summary>
	/// The choices of a list parameter; SelectedIndex is -1 when no item has SelectedValue.
	/// </summary>
	public class ListInfo {
		public List<ListItem> Items { get; private set; } = new List<ListItem>();
		public int SelectedValue { get; set; }
		public int SelectedIndex { get; set; }
	}
	public class StringInfo {
		public string Value { get; set; }
		public int MaxLength { get; set; }
	}
	public class BinaryInfo {
		public byte[] Data { get; internal set; }
	}
	public class Contents {
		public NumericInfo Numeric { get; set; }
		public ListInfo List { get; set; }
		public StringInfo String { get; set; }
		public BinaryInfo Binary { get; set; }
		/// <summary>
		/// Numeric wins over List when both are set. The decimal-to-long cast drops the fraction,
		/// so 2.7 gives 2, and it throws OverflowException beyond the long range. With neither part
		/// set, default_value is returned.
		/// </summary>
		public long ExtractIntValue(long default_value = 0) {
			if (Numeric != null) {
				return (long)Numeric.Value;
			}
			if (List != null) {
				return List.SelectedValue;
			}
			return default_value;
		}
		/// <summary>
		/// True exactly when ExtractIntValue will not fall back to its default.
		/// </summary>
		public bool HasIntValue { get { return (Numeric != null || List != null); } }
	}
	public class ReceivedInfo {
		public USC Usc { get; set; }
		public string Key { get; set; }
		public BasicInfo Basic { get; set; }
		public StateInfo State { get; set; }
		public Contents Contents { get; set; }
	}
}
