/*
 * Connects a WinForms NumericUpDown to the numeric edit logic of BaseNumberEditHandler. A private
 * adaptor forwards the value, the change event, decimal places, range and increment to the
 * control, and Control exposes the same NumericUpDown.
 */
using System;
using System.Windows.Forms;
using Framework.SqaAccess.Parameter;
namespace Framework.SqaAccess.ParameterHandler {
	public class NumericHandler : BaseNumberEditHandler {
		public readonly NumericUpDown UpDown;
		public NumericHandler(string key, NumericUpDown updown) : base(key, new NumericUpDownAdaptor(updown)) {
			UpDown = updown;
			showPlaceHolder();
			Conts.NumberEditor.Attach(UpDown);
		}
		public override Control Control { get { return UpDown; } }
		void showPlaceHolder() {
		}
		class NumericUpDownAdaptor : INumberEditable {
			public readonly NumericUpDown UpDown;
			public NumericUpDownAdaptor(NumericUpDown updown) {
				UpDown = updown;
			}
			public decimal Value {
				get { return UpDown.Value; }
				set { UpDown.Value = value; }
			}
			public event EventHandler ValueChanged {
				add { UpDown.ValueChanged += value; }
				remove { UpDown.ValueChanged -= value; }
			}
			public void SetDecimalPlaces(int value) {
				UpDown.DecimalPlaces = value;
			}
			/// <summary>
			/// NumericUpDown clamps its Value into the range as Minimum and Maximum change, and its
			/// Value setter throws ArgumentOutOfRangeException outside Minimum..Maximum, so
			/// setNumberInfo applying the range before the value matters.
			/// </summary>
			public void SetRange(decimal minimum, decimal maximum) {
				UpDown.Minimum = minimum;
				UpDown.Maximum = maximum;
			}
			public void SetIncrement(decimal value) {
				UpDown.Increment = value;
			}
		}
	}
}
