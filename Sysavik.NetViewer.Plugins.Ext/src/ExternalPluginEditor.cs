/*
 * Shows an ExternalOptions instance in WinForms controls and writes edits back. Init copies each
 * option into its control and then syncs which controls are enabled, and Apply copies the controls
 * back, trimming text. The browse button resolves the stored program path against the
 * application's directory for the open dialog. It stores the picked file relative to that
 * directory when the file lies inside it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.Ext
{
    public partial class ExternalPluginEditor : UserControl, IPluginEditor
    {
        public ExternalPluginEditor()
        {
            InitializeComponent();
        }

        #region Implementation of IPluginEditor

        /// <summary>
        /// Initialize controls with plugin data
        /// </summary>
        /// <param name="options"></param>
        public void Init(ScannerOptions options)
        {
            ExternalOptions eo = (ExternalOptions)options;
            edFile.Text = eo.File;
            edArguments.Text = eo.Arguments;
            cbInactiveByExitCode.Checked = eo.InactiveByExitCode;
            // The range is widened before Value is set because NumericUpDown throws when Value
            // falls outside Minimum..Maximum, so a stored exit code of -1 would fail against a
            // minimum of 0. The full int range also keeps the decimal-to-int casts in Apply in
            // range.
            edInactiveMinExitCode.Minimum = int.MinValue;
            edInactiveMinExitCode.Maximum = int.MaxValue;
            edInactiveMinExitCode.Value = eo.InactiveMinExitCode;
            edInactiveMaxExitCode.Minimum = int.MinValue;
            edInactiveMaxExitCode.Maximum = int.MaxValue;
            edInactiveMaxExitCode.Value = eo.InactiveMaxExitCode;
            cbExtractValue.Checked = eo.ExtractValue;
            edValuePrefix.Text = eo.ValuePrefix;
            edRegEx.Text = eo.Regex;
            edEncoding.Text = eo.Encoding;
            // Setting Checked to the value it already has raises no CheckedChanged, so this call
            // is needed to bring the enabled state in line for boxes that did not change.
            UpdateState();
        }

        /// <summary>
        /// Apply plugin with new data from controls
        /// </summary>
        /// <param name="options"></param>
        public void Apply(ScannerOptions options)
        {
            ExternalOptions eo = (ExternalOptions)options;
            eo.File = edFile.Text.Trim();
            eo.Arguments = edArguments.Text.Trim();
            eo.InactiveByExitCode = cbInactiveByExitCode.Checked;
            eo.InactiveMinExitCode = (int)edInactiveMinExitCode.Value;
            eo.InactiveMaxExitCode = (int)edInactiveMaxExitCode.Value;
            eo.ExtractValue = cbExtractValue.Checked;
            eo.ValuePrefix = edValuePrefix.Text.Trim();
            eo.Regex = edRegEx.Text.Trim();
            // The encoding box accepts free text, so a name outside its list is stored as typed
            // and is only checked when the scanner looks it up.
            eo.Encoding = edEncoding.Text.Trim();
        }

        #endregion

        private void btFile_Click(object sender, EventArgs e)
        {
            string fileName = edFile.Text;
            string baseDir = Path.GetDirectoryName(Application.ExecutablePath);
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.CheckFileExists = true;
                dlg.Filter = "Executable Files (*.exe; *.bat; *.cmd)|*.exe;*.bat;*.cmd|All Files (*.*)|*.*";
                dlg.Multiselect = false;
                dlg.Title = "Choose File";
                dlg.RestoreDirectory = true;
                dlg.DefaultExt = "*.exe";
                if (!string.IsNullOrEmpty(fileName))
                {
                    string fullFileName = ExternalPluginUtils.GetFullFileName(baseDir, fileName);
                    dlg.InitialDirectory = Path.GetDirectoryName(fullFileName);
                    dlg.FileName = fullFileName;
                }
                else if (!string.IsNullOrEmpty(baseDir))
                    dlg.InitialDirectory = baseDir;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // A file under the application directory is stored relative to it: with the
                    // directory C:\App, picking C:\App\tools\chk.exe stores tools\chk.exe, while
                    // files elsewhere keep their full path.
                    fileName = ExternalPluginUtils.GetRelationFileName(baseDir, dlg.FileName);
                    edFile.Text = fileName;
                }
            }
        }

        private void cbInactiveByExitCode_CheckedChanged(object sender, EventArgs e)
        {
            UpdateState();
            // Focus moves to the first range field only when it can take it, which means the box
            // is checked and the panel is shown.
            if (edInactiveMinExitCode.Enabled && edInactiveMinExitCode.Visible)
                edInactiveMinExitCode.Focus();
        }

        private void cbExtractValue_CheckedChanged(object sender, EventArgs e)
        {
            UpdateState();
            if (edValuePrefix.Enabled && edValuePrefix.Visible)
                edValuePrefix.Focus();
        }

        private void UpdateState()
        {
            edInactiveMinExitCode.Enabled = cbInactiveByExitCode.Checked;
            lbInactiveMaxExitCode.Enabled = cbInactiveByExitCode.Checked;
            edInactiveMaxExitCode.Enabled = cbInactiveByExitCode.Checked;
            lbValuePrefix.Enabled = cbExtractValue.Checked;
            edValuePrefix.Enabled = cbExtractValue.Checked;
            lbRegEx.Enabled = cbExtractValue.Checked;
            edRegEx.Enabled = cbExtractValue.Checked;
            edEncoding.Enabled = cbExtractValue.Checked;
        }
    }
}
