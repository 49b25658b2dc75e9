/*
 * Shows a non-modal message window with one button whose text and Click handler the caller
 * supplies, reusing the inherited label and centering. Closing is refused unless EnableDialogClose
 * is set first.
 */
using System;
using System.Windows.Forms;

namespace Framework.View
{
	public class Form_Dialog : Form_Message
	{
		/// <summary>
		/// Defaults to false, which makes OnFormClosing cancel every close, whether it comes from
		/// the user or from a Close() call.
		/// </summary>
		public	bool	EnableDialogClose;
		private System.Windows.Forms.Button buttonFunc;
		private System.ComponentModel.IContainer components;


		public Form_Dialog()
		{
			InitializeComponent();
		}

		#region プロパティ
		public string ButtonName
		{
			get
			{
				return buttonFunc.Text;
			}
			set
			{
				buttonFunc.Text	= value;
			}
		}
		#endregion

		#region 公開メソッド
		public void ShowImmediate(string message, string buttondispname, EventHandler _handler, Form owner)
		{
			Message		= message;
			ButtonName	= buttondispname;

			// Each call adds the handler again, so two calls on one dialog make a single click run
			// it twice.
			buttonFunc.Click	+= _handler;

			if (owner != null)
			{
				reposition(owner);
				owner.Refresh();
			}

			Show(owner);

			this.Refresh();

			if (ScpiElement.IsRemote())
			{
				Conts.IntoRemote();
			}
		}
		#endregion

		#region overrides
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!EnableDialogClose)
			{
				e.Cancel	= true;
			}

			base.OnFormClosing(e);
		}
		#endregion


		#region Windows フォーム デザイナで生成されたコード
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// コンポーネント デザイナ サポートに必要なメソッドです。
		/// 　このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
      this.buttonFunc = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // labelMessage
      // 
      this.labelMessage.Text = "Dialog Message";
      this.labelMessage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // buttonFunc
      // 
      this.buttonFunc.Location = new System.Drawing.Point(104, 37);
      this.buttonFunc.Name = "buttonFunc";
      this.buttonFunc.Size = new System.Drawing.Size(94, 29);
      this.buttonFunc.TabIndex = 2;
      this.buttonFunc.Text = "Func";
      this.buttonFunc.UseVisualStyleBackColor = true;
      // 
      // Form_Dialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(210, 78);
      this.Controls.Add(this.buttonFunc);
      this.Message = "Dialog Message";
      this.Name = "Form_Dialog";
      this.Controls.SetChildIndex(this.labelMessage, 0);
      this.Controls.SetChildIndex(this.buttonFunc, 0);
      this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
