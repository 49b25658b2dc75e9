/*
 * Shows a small topmost, non-modal window with no control box, holding one docked label of text.
 * It is centered over an owner form and shifted by DisplayOffset, and Form_Dialog reuses this
 * centering.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Framework.View
{
	public class Form_Message : Form
	{
		private System.ComponentModel.IContainer components;
		public Label labelMessage;


		public Form_Message()
		{
			InitializeComponent();
			DisplayOffset	= new Point( 0, 0 );
		}

		#region プロパティ
		public string Message
		{
			get
			{
				return labelMessage.Text;
			}
			set
			{
				labelMessage.Text	= value;
			}
		}


		public Point DisplayOffset					{ get; set; }
		#endregion

		#region 公開メソッド
		public void ShowImmediate(string message, Form owner)
		{
			Message	= message;

			if (owner != null)
			{
				reposition(owner);
				owner.Refresh();
			}

			Show(owner);

			this.Refresh();
		}
		#endregion


		private void Form_Message_Shown(object sender, EventArgs e)
		{
			// Centers the form again once it is shown, using the Owner that Show(owner) set. With
			// no owner, the form keeps its Location because StartPosition is Manual.
			reposition(Owner);
		}

		#region 内部メソッド
		protected void reposition(Form owner)
		{
			if (owner != null)
			{
				// Centers with integer division, then adds the offset. For example, an owner at
				// Left 100 and Width 800 with this form 210 wide gives X = 100 + 590/2 = 395.
				Location	= new Point(
									owner.Left + (owner.Width  - this.Width)  / 2 + DisplayOffset.X,
									owner.Top  + (owner.Height - this.Height) / 2 + DisplayOffset.Y);
			}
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
      this.labelMessage = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelMessage
      // 
      this.labelMessage.BackColor = System.Drawing.SystemColors.Control;
      this.labelMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMessage.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMessage.Location = new System.Drawing.Point(0, 0);
      this.labelMessage.Name = "labelMessage";
      this.labelMessage.Size = new System.Drawing.Size(210, 78);
      this.labelMessage.TabIndex = 1;
      this.labelMessage.Text = "Connecting...";
      this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // Form_Message
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.CausesValidation = false;
      this.ClientSize = new System.Drawing.Size(210, 78);
      this.ControlBox = false;
      this.Controls.Add(this.labelMessage);
      this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Form_Message";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.TopMost = true;
      this.Shown += new System.EventHandler(this.Form_Message_Shown);
      this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
