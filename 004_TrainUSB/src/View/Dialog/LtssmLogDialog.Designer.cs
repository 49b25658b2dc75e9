using System.Drawing;
using System.Windows.Forms;
using static TrainUSB.View.Layout;

namespace TrainUSB.View.Dialog
{
    partial class LtssmLogDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // A table in details view with the columns of the log table of the same name.
        private ListView LogList(params string[] columns)
        {
            ListView list = Put(new ListView(), this, 8, 8, 784, 440);
            list.View = System.Windows.Forms.View.Details;
            list.FullRowSelect = true;
            list.GridLines = true;
            foreach (string column in columns)
            {
                list.Columns.Add(column, column.StartsWith("HEX") ? 200 : 100);
            }
            return list;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(800, 496);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "LtssmLogDialog";
            this.Text = "LTSSM Log";

            this.listViewLog_x1 = LogList("Time[ns]", "Delta Time[ns]", "State", "Speed[GT/s]", "HEX Dump");
            this.listViewLog_x2 = LogList("Time[ns]", "Delta Time[ns]", "State(Lane0)", "State(Lane1)", "Speed[GT/s]", "HEX Dump(Lane0)", "HEX Dump(Lane1)");
            this.listViewLog_x2.Visible = false;
            this.progressBarLtssmLog = Put(new ProgressBar(), this, 8, 462, 300, 20);
            this.progressBarLtssmLog.Visible = false;
            this.buttonExportCsv = Put(new Button(), this, 536, 458, 100, 28, "Export CSV...");
            this.buttonStop = Put(new Button(), this, 640, 458, 74, 28, "Stop");
            this.buttonStop.Enabled = false;
            this.buttonClose = Put(new Button(), this, 718, 458, 74, 28, "Close");
            this.ResumeLayout(false);
        }

        public ListView listViewLog_x1;
        public ListView listViewLog_x2;
        public ProgressBar progressBarLtssmLog;
        public Button buttonExportCsv;
        public Button buttonStop;
        public Button buttonClose;
    }
}
