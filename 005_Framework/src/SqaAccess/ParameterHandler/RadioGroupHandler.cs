/*
 * Treats a set of radio buttons as one index-selectable parameter: each button is registered with
 * the long value it stands for, and checking a button raises SelectionChanged once. Enabled and
 * visible states are applied to every button because there is no single control to return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Framework.SqaAccess.ParameterHandler {
	public class RadioGroupHandler : BaseIndexSelectableHandler {
		public RadioGroupHandler(string key) : base(key, new RadioGroupAdaptor()) {
		}
		public void AddButton(RadioButton button, long value) {
			RadioGroup.AddButton(button, value);
		}
		RadioGroupAdaptor RadioGroup { get { return IndexSelectable as RadioGroupAdaptor; } }
		IEnumerable<RadioButton> Buttons { get { return RadioGroup.Buttons; } }
		public override Control Control { get { return null; } }
		public override void SetControlEnabled(bool enabled) {
			if (UseEnabled) {
				foreach (var button in Buttons) {
					button.Enabled = enabled;
				}
			}
		}
		public override void SetControlVisible(bool visible) {
			if (UseVisible) {
				foreach (var button in Buttons) {
					button.Visible = visible;
				}
			}
		}
		class RadioGroupAdaptor : IIndexSelectable {
			public void AddButton(RadioButton button, long value) {
				// Dictionary.Add throws ArgumentException if another button already has this
				// value. The value is also stored boxed in Tag so valueOf can read it back.
				m_Buttons.Add(value, button);
				button.Tag = value;
				button.CheckedChanged += onButtonCheckChanged;
			}
			/// <summary>
			/// A null button, meaning nothing is checked, yields 0, which cannot be told apart from
			/// a button worth 0; HasValue covers that case.
			/// </summary>
			long valueOf(RadioButton button) {
				if(button == null) return 0;
				return (long)button.Tag;
			}
			public IEnumerable<RadioButton> Buttons { get { return m_Buttons.Values; } }
			public RadioButton SelectedButton {
				get {
					return Buttons.FirstOrDefault(button => button.Checked);
				}
				set {
					foreach(var button in Buttons) {
						button.Checked = (button == value);
					}
				}
			}
			public bool HasValue { get { return SelectedButton != null; } }
			public long SelectedValue {
				get {
					return valueOf(SelectedButton);
				}
				// A value that matches no button leaves every button unchecked.
				set {
					foreach(var button in Buttons) {
						button.Checked = (valueOf(button) == value);
					}
				}
			}
			public event EventHandler SelectionChanged;
			void onButtonCheckChanged(object sender, EventArgs e) {
				RadioButton button = sender as RadioButton;
				// CheckedChanged fires both for the button being unchecked and for the one being
				// checked; reacting only to the checked one gives one notification per switch.
				if(button.Checked) {
					notifySelectionChanged();
				}
			}
			void notifySelectionChanged() {
				if(SelectionChanged != null) {
					EventArgs args = new EventArgs();
					SelectionChanged(this, args);
				}
			}
			Dictionary<long, RadioButton> m_Buttons = new Dictionary<long, RadioButton>();
		}
	}
}
