/*
 * Reuses the inherited Tx control unchanged except for its name and scaling mode; its designer
 * code suspends the inherited emphasis panel's layout while applying them.
 */
namespace AdjustPAM.View.SubControls.PPG3
{
    /// <summary>
    /// PPGにDCA-M3416iを接続(LXT)した場合のTx調整画面
    /// </summary>
    public class TxControlPPG3 : TxContorol
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TxControlPPG3()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // This class never assigns the private container, so only the base disposal does any
            // work.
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
            this.panelEmphasis.SuspendLayout();
            this.SuspendLayout();
            // 
            // TxControlPPG3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "TxControlPPG3";
            this.panelEmphasis.ResumeLayout(false);
            this.panelEmphasis.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
