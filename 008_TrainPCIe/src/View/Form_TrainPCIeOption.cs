using System.Windows.Forms;

//-----------------------------------------------------------------------------
/// <summary>
/// PPGソフト TrainPCIe パーソナル設定.
/// </summary>
//-----------------------------------------------------------------------------
namespace TrainPCIe.View {
    /// <summary>
    /// PPGソフト TrainPCIe パーソナル設定フォーム.
    /// </summary>
    /// <remarks>
    /// 作成日　：　2017/9/1<br>
    /// 更新日　：　2022/4/28<br>
    /// </remarks>
    public partial class Form_TrainPCIeOption : Form {

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// 作成日　：　2017/9/1<br>
        /// </remarks>
        public Form_TrainPCIeOption() {
            InitializeComponent();
            
            // Runs after InitializeComponent, which gives these controls their own designer
            // positions; moving them here makes each set of alternates share one spot, so
            // whichever is shown appears in the same place.
            this.comboBoxLoopbackMethodGen5.Location = this.comboBoxLoopbackMethod.Location;
            // Chained assignment: the Gen5 and Gen4 CTLE boxes both take the Gen3 box's location.
            this.numericUpDownCTLEValueGen5.Location = this.numericUpDownCTLEValueGen4.Location = this.numericUpDownCTLEValueGen3.Location;
            this.comboBoxSynthSscDeviation.Location = this.numericUpDownJitterSscDeviation.Location;
           
        }
        
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。<br>
        /// </summary>
        /// <param name="disposing">managed resourcesを破棄する場合はtrue、破棄しない場合はfalse。</param>
        /// <remarks>
        /// 作成日　：　2017/9/1<br>
        /// 更新日　：　2017/9/1<br>
        /// </remarks>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
