/*
 * Fills a single-select list with one row per plug-in (title, version) and preselects the first
 * row. StartPlugIn asks Models to start the plug-in at that index. If the start succeeds, it shows
 * the main view and hides the selector. If Models throws, the selector stays open and the label
 * shows the plug-in title with the exception message.
 */
using System;
using System.Windows.Forms;

namespace Framework.View
{
    /// <summary>
    /// Lists the plug-ins with title and version; Start starts the selected one. A refused start
    /// shows its reason below the list.
    /// </summary>
    public class Form_Selector : Form
    {
        public ListView listViewPlugIn;
        public Button buttonStart;
        public Label labelMessage;

        public Form_Selector()
        {
            this.InitializeComponent();
            // Row k holds the plug-in at index k, so a selected row index can go straight to
            // StartPlugIn.
            for (int i = 0; i < Models.GetPlugInCount(); i++)
            {
                this.listViewPlugIn.Items.Add(new ListViewItem(new String[] { Models.GetPlugInTitle(i), Models.GetPlugInVersion(i) }));
            }
            if (this.listViewPlugIn.Items.Count > 0)
            {
                this.listViewPlugIn.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Starts the plug-in at index i, as the Start button does. Returns false when it was
        /// refused; the reason is then shown in labelMessage.
        /// </summary>
        public bool StartPlugIn(int i)
        {
            // Cleared first so the reason from an earlier refused start does not stay after a
            // later start succeeds.
            this.labelMessage.Text = "";
            try
            {
                Models.StartPlugIn(i);
            }
            catch (Exception e)
            {
                this.labelMessage.Text = Models.GetPlugInTitle(i) + ": " + e.Message;
                return false;
            }
            Conts.ShowMainView();
            Conts.HideSelectorView();
            return true;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (this.listViewPlugIn.SelectedIndices.Count > 0)
            {
                this.StartPlugIn(this.listViewPlugIn.SelectedIndices[0]);
            }
        }

        private void InitializeComponent()
        {
            this.listViewPlugIn = new ListView();
            this.buttonStart = new Button();
            this.labelMessage = new Label();
            this.SuspendLayout();
            // 
            // listViewPlugIn
            // 
            this.listViewPlugIn.Columns.Add("Plug-in", 300);
            this.listViewPlugIn.Columns.Add("Version", 100);
            this.listViewPlugIn.FullRowSelect = true;
            this.listViewPlugIn.HideSelection = false;
            this.listViewPlugIn.MultiSelect = false;
            this.listViewPlugIn.View = System.Windows.Forms.View.Details;
            this.listViewPlugIn.Location = new System.Drawing.Point(12, 12);
            this.listViewPlugIn.Size = new System.Drawing.Size(420, 160);
            // 
            // buttonStart
            // 
            this.buttonStart.Text = "Start";
            this.buttonStart.Location = new System.Drawing.Point(342, 180);
            this.buttonStart.Size = new System.Drawing.Size(90, 28);
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 180);
            this.labelMessage.Size = new System.Drawing.Size(320, 44);
            // 
            // Form_Selector
            // 
            this.ClientSize = new System.Drawing.Size(444, 230);
            this.Controls.Add(this.listViewPlugIn);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Plug-in Selector";
            this.ResumeLayout(false);
        }
    }
}
