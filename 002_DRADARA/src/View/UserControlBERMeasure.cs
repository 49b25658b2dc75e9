/*
 * Constructs the panel through the designer layout; disposal runs only once.
 */
using System.Windows.Forms;

namespace DRADARA.View {
    public partial class UserControlBERMeasure : UserControl {
        /// <summary>
        /// Set after the first Dispose, so later Dispose calls skip cleanup.
        /// </summary>
        private bool _isdisposed;

        public UserControlBERMeasure() {
            InitializeComponent();
        }
    }
}
