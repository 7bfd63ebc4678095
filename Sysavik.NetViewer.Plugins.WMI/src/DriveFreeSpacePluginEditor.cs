/*
 * Edits the drive selection: Init fills the controls from the options, Apply writes them back, and
 * the check box decides whether the text box can be edited.
 */
using System;
using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.WMI {
    public partial class DriveFreeSpacePluginEditor : UserControl, IPluginEditor {
        public DriveFreeSpacePluginEditor() {
            InitializeComponent();
        }

        public void Init(ScannerOptions options) {
            DriveFreeSpaceOptions o = (DriveFreeSpaceOptions)options;
            // An empty selection leaves the box unchecked and keeps the designer's default text in
            // the box as a suggestion.
            cbDrives.Checked = !string.IsNullOrEmpty(o.Drives);
            if (!string.IsNullOrEmpty(o.Drives)) {
                edDrives.Text = o.Drives;
            }
            UpdateState();
        }

        public void Apply(ScannerOptions options) {
            DriveFreeSpaceOptions o = (DriveFreeSpaceOptions)options;
            if (cbDrives.Checked) {
                o.Drives = edDrives.Text;
            } else {
                // Clearing the selection makes the scanner query every volume with DriveType 3 and
                // an assigned letter.
                o.Drives = "";
            }
        }

        private void UpdateState() {
            edDrives.Enabled = cbDrives.Checked;
        }

        private void cbDrives_CheckedChanged(object sender, EventArgs e) {
            UpdateState();
            if (edDrives.Visible && edDrives.Enabled) {
                edDrives.Focus();
            }
        }
    }
}
