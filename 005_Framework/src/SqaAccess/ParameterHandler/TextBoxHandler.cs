/*
 * Connects a WinForms TextBox to the text edit logic of BaseTextEditHandler through a private
 * adaptor that forwards text, max length and TextChanged to the box. The constructor fills the box
 * with PlaceHolderText, which stays until UpdateView receives string contents.
 */
using System;
using System.Windows.Forms;
namespace Framework.SqaAccess.ParameterHandler {
	public class TextBoxHandler : BaseTextEditHandler {
		public TextBox TextBox;
		public TextBoxHandler(string key, TextBox textbox) : base(key, new TextBoxAdaptor(textbox)) {
			TextBox = textbox;
			showPlaceHolder();
		}
		public override Control Control { get { return TextBox; } }
		void showPlaceHolder() {
			BeginChange();
			TextBox.Text = PlaceHolderText;
			EndChange();
		}
		class TextBoxAdaptor : ITextEditable {
			public readonly TextBox TextBox;
			public TextBoxAdaptor(TextBox textbox) {
				TextBox = textbox;
			}
			public string Text {
				get { return TextBox.Text; }
				set { TextBox.Text = value; }
			}
			public void SetMaxLength(int value) {
				TextBox.MaxLength = value;
			}
			public event EventHandler TextChanged {
				add { TextBox.TextChanged += value; }
				remove { TextBox.TextChanged -= value; }
			}
		}
	}
}
