/*
 * Lays out the start lists and buttons in a strip along the top, with a two-column table below for
 * the rows the controller adds.
 */
using System.Windows.Forms;

namespace SeqUSB.View
{
    /// <summary>
    /// Sequence control of the USB link sequence: the start settings and buttons on top, below
    /// them one row for each link test setting, added by the controller.
    /// </summary>
    public class UserControlSeqUSB : UserControl
    {
        public ComboBox comboBoxSequenceStart;
        public ComboBox comboBoxSequenceStartSel;
        public Button buttonTransmit;
        public Button buttonStop;
        public Button buttonErrorAddition;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private TableLayoutPanel tableLayoutPanelParams;

        public UserControlSeqUSB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds a row with the parameter's name and its control.
        /// </summary>
        public void AddParamRow(string name, Control control)
        {
            // The label goes in before the control, so with two columns each call fills exactly
            // one row: label on the left, control on the right.
            tableLayoutPanelParams.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
            tableLayoutPanelParams.Controls.Add(control);
        }

        /// <summary>
        /// The table is added before the button strip, so the Top strip docks first and the Fill
        /// table takes the space that remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxSequenceStart = new ComboBox();
            this.comboBoxSequenceStartSel = new ComboBox();
            this.buttonTransmit = new Button();
            this.buttonStop = new Button();
            this.buttonErrorAddition = new Button();
            this.flowLayoutPanelButtons = new FlowLayoutPanel();
            this.tableLayoutPanelParams = new TableLayoutPanel();
            this.SuspendLayout();
            // flowLayoutPanelButtons
            this.flowLayoutPanelButtons.Dock = DockStyle.Top;
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.Controls.AddRange(new Control[] {
                this.comboBoxSequenceStart, this.comboBoxSequenceStartSel,
                this.buttonTransmit, this.buttonStop, this.buttonErrorAddition });
            // comboBoxSequenceStart
            this.comboBoxSequenceStart.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSequenceStart.Name = "comboBoxSequenceStart";
            // comboBoxSequenceStartSel
            this.comboBoxSequenceStartSel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSequenceStartSel.Name = "comboBoxSequenceStartSel";
            // buttonTransmit
            this.buttonTransmit.Name = "buttonTransmit";
            this.buttonTransmit.Text = "Transmit";
            // buttonStop
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Text = "Stop";
            // buttonErrorAddition
            this.buttonErrorAddition.Name = "buttonErrorAddition";
            this.buttonErrorAddition.Text = "Error Addition";
            this.buttonErrorAddition.AutoSize = true;
            // tableLayoutPanelParams
            this.tableLayoutPanelParams.Dock = DockStyle.Fill;
            this.tableLayoutPanelParams.AutoScroll = true;
            this.tableLayoutPanelParams.ColumnCount = 2;
            this.tableLayoutPanelParams.Name = "tableLayoutPanelParams";
            // UserControlSeqUSB
            this.Controls.Add(this.tableLayoutPanelParams);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.Name = "UserControlSeqUSB";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
