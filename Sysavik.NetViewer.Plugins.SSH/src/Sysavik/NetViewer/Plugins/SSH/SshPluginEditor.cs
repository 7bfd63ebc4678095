/*
 * Loads an SshOptions object into the editor's controls in Init and writes the controls back to it
 * in Apply. The authentication list (index 1 is "Public key") enables the key file, passphrase and
 * browse button. The measure list (index 1 is "Value from console text") enables the prefix and
 * encoding fields and the ValuePluginEditor that sits beside this control in the same parent.
 * Changing the measure also resets that editor's unit and multiplier.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;

#endregion

namespace Sysavik.NetViewer.Plugins.SSH
{
    public partial class SshPluginEditor : UserControl, IPluginEditor
    {
        // Adding options:
        // 1. Add on the ListView form new option.
        public SshPluginEditor()
        {
            InitializeComponent();
        }

        public void Init(ScannerOptions options)
        {
            // The cast throws InvalidCastException for any other ScannerOptions type; Apply casts
            // the same way.
            SshOptions sshOptions = (SshOptions)options;
            // 2. Display an option in dialog box.
            edPort.Value = sshOptions.Port;
            // A null or empty key path selects Password (index 0), and any other path selects
            // Public key (index 1).
            if (String.IsNullOrEmpty(sshOptions.PrivateKeyFile))
            {
                edAuthentication.SelectedIndex = 0;
            }
            else
            {
                edAuthentication.SelectedIndex = 1;
            }
            edPrivateKeyFile.Text = sshOptions.PrivateKeyFile;
            edKeyPassPhrase.Text = sshOptions.KeyPassPhrase;
            edCommands.Text = sshOptions.Command;
            // ExtractValue true maps to index 1, "Value from console text"; false maps to index 0,
            // "Execution duration".
            if (sshOptions.ExtractValue)
            {
                edMeasure.SelectedIndex = 1;
            }
            else
            {
                edMeasure.SelectedIndex = 0;
            }
            edValuePrefix.Text = sshOptions.ValuePrefix;
            edEncoding.Text = sshOptions.Encoding;

            // The handlers are attached only after the indices above are set, so loading the
            // options does not reset the sibling editor's unit and multiplier.
            edMeasure.SelectedIndexChanged += edMeasure_SelectedIndexChanged;
            edAuthentication.SelectedIndexChanged += EdAuthentication_SelectedIndexChanged;
            
            // This is called directly because no handler ran while the values were loaded.
            UpdateState();
        }

        private void EdAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateState();
            // Focus moves only when the key box is usable, which is when Public key was just
            // chosen.
            if (edPrivateKeyFile.Enabled && edPrivateKeyFile.Visible && edPrivateKeyFile.CanFocus)
                edPrivateKeyFile.Focus();
        }

        private void edMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (edMeasure.SelectedIndex == 0)
            {
                // Duration is reported in milliseconds, and an extracted console value has no
                // unit. In both cases the multiplier is reset to 1.0.
                ValuePluginEditor.Unit = MeasurementUnit.MSec;
            }
            else
            {
                ValuePluginEditor.Unit = MeasurementUnit.None;
            }

            ValuePluginEditor.Multiplier = 1.0;

            UpdateState();
        }

        private void UpdateState()
        {
            bool isPrivateKeyAuthentication = (edAuthentication.SelectedIndex == 1);

            lbPrivateKeyFile.Enabled = isPrivateKeyAuthentication;
            edPrivateKeyFile.Enabled = isPrivateKeyAuthentication;

            lbKeyPassPhrase.Enabled = isPrivateKeyAuthentication;
		    edKeyPassPhrase.Enabled = isPrivateKeyAuthentication;
		    
		    btFile.Enabled = isPrivateKeyAuthentication;
		    
            bool isValueMeasure = (edMeasure.SelectedIndex == 1);

            lbValuePrefix.Enabled = isValueMeasure;
            edValuePrefix.Enabled = isValueMeasure;

            lbEncoding.Enabled = isValueMeasure;
            edEncoding.Enabled = isValueMeasure;

            ValuePluginEditor.Enabled = isValueMeasure;

        }

        /// <summary>
        /// Each read scans Parent.Controls and returns the first ValuePluginEditor found, or null
        /// if there is none, so this needs a parent control.
        /// </summary>
        private ValuePluginEditor ValuePluginEditor
        {
            get
            {
                foreach (Control control in Parent.Controls)
                {
                    ValuePluginEditor editor = control as ValuePluginEditor;
                    if (editor != null)
                        return editor;
                }
                return null;
            }
        }

        public void Apply(ScannerOptions options)
        {
            SshOptions sshOptions = (SshOptions)options;
            // 3. Read options from a dialog box.
            sshOptions.Port = (int)edPort.Value;
            // The key file and passphrase are saved only in key mode, so password mode logs in with
            // the password and reopens the panel in password mode.
            bool isPrivateKeyAuthentication = (edAuthentication.SelectedIndex == 1);
            sshOptions.PrivateKeyFile = isPrivateKeyAuthentication ? edPrivateKeyFile.Text : "";
            sshOptions.KeyPassPhrase = isPrivateKeyAuthentication ? edKeyPassPhrase.Text : "";
            // Trimming removes only the leading and trailing whitespace of the whole block, so
            // line breaks between commands are kept.
            sshOptions.Command = edCommands.Text.Trim();
            sshOptions.ExtractValue = (edMeasure.SelectedIndex == 1);
            sshOptions.ValuePrefix = edValuePrefix.Text.Trim();
            sshOptions.Encoding = edEncoding.Text.Trim();
        }
        
        private void btFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.CheckFileExists = true;
				dlg.Multiselect = false;
				dlg.RestoreDirectory = true;

				// This holds the full file path despite its name. GetDirectoryName takes the
				// folder for InitialDirectory, and FileName preselects the file.
				string dir = edPrivateKeyFile.Text;
				if (!String.IsNullOrEmpty(dir))
				{
					dlg.InitialDirectory = System.IO.Path.GetDirectoryName(dir);
					dlg.FileName= dir;
				}

				// FindForm makes the containing form the dialog's owner. The path changes only
				// when the user confirms with OK.
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
					edPrivateKeyFile.Text = dlg.FileName;
			}
		}
    }
}
