/*
 * Specialises SkewAdjustControl without adding controls or behaviour: after the base constructor
 * has run, this constructor only creates an empty component container and switches to font-based
 * auto scaling.
 */
using System.Windows.Forms;

namespace AdjustPAM.View.SubControls.PPG2
{
    /// <summary>
    /// PPGにDCA-M3416iが接続されている場合に、configuratorからスキュー補正値を取得し調整する画面のコントロール
    /// </summary>
    public class SkewAdjustControlPPG2 : SkewAdjustControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SkewAdjustControlPPG2()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent always creates components, so this disposes that empty container
            // before the base control releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
