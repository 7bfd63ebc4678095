/*
 * Editor page that copies PowerShellOptions into form controls in Init and back into the options
 * in Apply. The authentication list index is cast directly to and from PowerShellAuth, and the
 * measure list decides whether a property name is kept. Selection changes call UpdateState, which
 * disables SSL for local runs and disables the property box when output text is measured.
 */
using System;
using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.PowerShell
{
    public partial class PowerShellPluginEditor : UserControl, IPluginEditor
    {
        public PowerShellPluginEditor()
        {
            InitializeComponent();
        }

        public void Init(ScannerOptions options)
        {
            var powerShellOptions = (PowerShellOptions)options;
            edScript.Text = powerShellOptions.Script;
			cbUseSSL.Checked = powerShellOptions.UseSSL;

			// Item order must match PowerShellAuth, since the selected index is used as the enum
			// value.
			edAuthentication.Items.Add("None (Local)");
			edAuthentication.Items.Add("Basic");
			edAuthentication.Items.Add("Credssp");
			edAuthentication.Items.Add("Digest");
			edAuthentication.Items.Add("Kerberos");
			edAuthentication.Items.Add("Negotiate");
			edAuthentication.Items.Add("NegotiateWithImplicitCredential");
			edAuthentication.SelectedIndex = (int)powerShellOptions.Authentication;

            if (!string.IsNullOrEmpty(powerShellOptions.Property))
            {
                // Index 1 is "Property value"; a stored property name selects it.
                edMeasure.SelectedIndex = 1;
                edProperty.Text = powerShellOptions.Property;
            }
            else
            {
                edMeasure.SelectedIndex = 0;
                edProperty.Text = "";
            }

            // Setting the authentication index above already ran UpdateState before the measure
            // list had a selection, so it runs again here.
            UpdateState();
        }

        public void Apply(ScannerOptions options)
        {
            var powerShellOptions = (PowerShellOptions)options;
            powerShellOptions.Script = edScript.Text;
			powerShellOptions.UseSSL = cbUseSSL.Checked;
			powerShellOptions.Authentication = (PowerShellAuth)edAuthentication.SelectedIndex;

            if (edMeasure.SelectedIndex != 0)
            {
                powerShellOptions.Property = edProperty.Text.Trim();
            }
            else
            {
                // An empty property makes the scanner use each result's text as the value.
                powerShellOptions.Property = "";
            }
        }

        private void edAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void edMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void UpdateState()
        {
			cbUseSSL.Enabled = edAuthentication.SelectedIndex != 0;
            edProperty.Enabled = edMeasure.SelectedIndex != 0;
            lbProperty.Enabled = edMeasure.SelectedIndex != 0;
        }
    }
}
