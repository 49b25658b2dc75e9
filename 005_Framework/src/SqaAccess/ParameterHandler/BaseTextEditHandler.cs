/*
 * Binds a text editor to a string parameter: UpdateView applies the received max length and text.
 * Each text change made while events are not suppressed is sent at once through SendStringValue,
 * without the timer the number handler uses.
 */
using System;
using System.Windows.Forms;
namespace Framework.SqaAccess.ParameterHandler {
	public abstract class BaseTextEditHandler : BaseControlHandler {
		protected readonly ITextEditable TextEditable;
		public BaseTextEditHandler(string key, ITextEditable editable) : base(key) {
			TextEditable = editable;
			TextEditable.TextChanged += onTextChange;
		}
		public override void UpdateView(Parameter.Contents info) {
			if (info.String != null) {
				setStringInfo(info.String);
			}
		}
		void setStringInfo(Parameter.StringInfo info) {
			BeginChange();
			TextEditable.SetMaxLength(info.MaxLength);
			TextEditable.Text = info.Value;
			EndChange();
		}
		public string CurrentText {
			get { return TextEditable.Text; }
			set {
				BeginChange();
				TextEditable.Text = value;
				EndChange();
			}
		}
		/// <summary>
		/// Fires on every keystroke, so each edit sends the full current text.
		/// </summary>
		void onTextChange(object sender, EventArgs e) {
			if (SuppressEvents == false) {
				SendCurrentValue();
			}
		}
		public override void SendCurrentValue() {
			SendStringValue(CurrentText);
		}
	}
}
