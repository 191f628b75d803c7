using System;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    public partial class FormUpdating : Form
    {
        // True while the update runs; MainForm sets it false when the update ends.
        public bool bUpdateInProgress = true;

        public FormUpdating()
        {
            InitializeComponent();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormUpdating_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bUpdateInProgress)
            {
                e.Cancel = true;  // Don't close while the update runs
            }
        }
    }
}
