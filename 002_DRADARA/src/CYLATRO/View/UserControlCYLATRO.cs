/*
 * Base WinForms user control whose constructor applies fixed layout defaults (992x539 size, zero
 * margin, no automatic scaling), and whose Dispose releases the component container once before
 * delegating to the base control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYLATRO.View
{
    /// <summary>
    /// BaseClass for UserControls
    /// </summary>
    public class UserControlCYLATRO : UserControl
    {
        private IContainer components = null;
        private bool _isdisposed = false;

        /// <summary>
        /// Base Constructor 
        /// </summary>
        public UserControlCYLATRO()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls return without doing anything.
            if (!_isdisposed)
            {
                // Wird der Aufruf		explizit durchgeführt?
                if (disposing)
                {
                    // Bereinigungscode für verwaltete Ressourcen.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
                // Set only after base cleanup has finished.
                _isdisposed = true;
            }
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlCYLATRO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserControlCYLATRO";
            this.Size = new System.Drawing.Size(992, 539);
            this.ResumeLayout(false);
        }

    }
}
