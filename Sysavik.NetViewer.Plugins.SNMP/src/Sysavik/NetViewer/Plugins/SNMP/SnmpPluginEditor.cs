using System;
using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;
using Sysavik.NetViewer.Plugins.SNMP.Security;

namespace Sysavik.NetViewer.Plugins.SNMP
{
    public partial class SnmpPluginEditor : UserControl, IPluginEditor
    {
        /// <summary>
        /// The versions in the order of the designer's list.
        /// </summary>
        private static readonly SnmpVersion[] versions = { SnmpVersion.SNMPv1, SnmpVersion.SNMPv2, SnmpVersion.SNMPv3 };

        private IMibBrowser mibBrowser;

        public SnmpPluginEditor()
        {
            InitializeComponent();
        }

        #region Implementation of IPluginEditor

        /// <summary>
        /// The authentication and privacy lists follow the enums' order, so their values are the
        /// indexes.
        /// </summary>
        public void Init(ScannerOptions options)
        {
            SnmpOptions so = (SnmpOptions)options;
            mibBrowser = so.MibBrowser;
            edVersion.SelectedIndex = Array.IndexOf(versions, so.Version);
            edCommunity.Text = so.Community;
            edUserName.Text = so.UserName;
            edAuthentication.SelectedIndex = (int)so.Authentication;
            edAuthPassword.Text = so.AuthPassword;
            edPrivacy.SelectedIndex = (int)so.Privacy;
            edPrivacyPassword.Text = so.PrivacyPassword;
            edOid.Text = so.OidList[0];
            cbInactive.Checked = so.InactiveByValue;
            // The range is widened to the full long span before Value is set.
            edInactiveMin.Minimum = long.MinValue;
            edInactiveMin.Maximum = long.MaxValue;
            edInactiveMin.Value = so.InactiveMinValue;
            edInactiveMax.Minimum = long.MinValue;
            edInactiveMax.Maximum = long.MaxValue;
            edInactiveMax.Value = so.InactiveMaxValue;
            edRegEx.Text = so.Regex;

            // In wizard mode the inactive range and regex are hidden and the panel ends below the
            // OID.
            if (options.IsWizard)
            {
                cbInactive.Visible = false;
                edInactiveMin.Visible = false;
                lbInactiveMax.Visible = false;
                edInactiveMax.Visible = false;
                lbRegEx.Visible = false;
                edRegEx.Visible = false;
                Height = btMibBrowser.Bottom + edVersion.Top;
            }

            UpdateState();
        }

        public void Apply(ScannerOptions options)
        {
            SnmpOptions so = (SnmpOptions)options;
            so.Version = versions[edVersion.SelectedIndex];
            so.Community = edCommunity.Text.Trim();
            so.UserName = edUserName.Text.Trim();
            so.Authentication = (AuthenticationMethod)edAuthentication.SelectedIndex;
            so.AuthPassword = edAuthPassword.Text;
            so.Privacy = (PrivacyProtocol)edPrivacy.SelectedIndex;
            so.PrivacyPassword = edPrivacyPassword.Text;
            so.OidList[0] = edOid.Text.Trim();
            so.InactiveByValue = cbInactive.Checked;
            so.InactiveMinValue = (long)edInactiveMin.Value;
            so.InactiveMaxValue = (long)edInactiveMax.Value;
            so.Regex = edRegEx.Text.Trim();
        }

        #endregion

        /// <summary>
        /// Community for v1 and v2c; user and security for v3, privacy only with authentication
        /// (as the scanner uses it), each password with its method.
        /// </summary>
        private void UpdateState()
        {
            bool v3 = edVersion.SelectedIndex == 2;
            bool auth = v3 && edAuthentication.SelectedIndex > 0;
            bool privacy = auth && edPrivacy.SelectedIndex > 0;
            lbCommunity.Enabled = !v3;
            edCommunity.Enabled = !v3;
            lbUserName.Enabled = v3;
            edUserName.Enabled = v3;
            lbAuthentication.Enabled = v3;
            edAuthentication.Enabled = v3;
            lbAuthPassword.Enabled = auth;
            edAuthPassword.Enabled = auth;
            lbPrivacy.Enabled = auth;
            edPrivacy.Enabled = auth;
            lbPrivacyPassword.Enabled = privacy;
            edPrivacyPassword.Enabled = privacy;
            edInactiveMin.Enabled = cbInactive.Checked;
            lbInactiveMax.Enabled = cbInactive.Checked;
            edInactiveMax.Enabled = cbInactive.Checked;
        }

        private void edChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void cbInactive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateState();
            if (edInactiveMin.Enabled && edInactiveMin.Visible)
                edInactiveMin.Focus();
        }

        /// <summary>
        /// The OID is replaced only when the browser returns true.
        /// </summary>
        private void btMibBrowser_Click(object sender, EventArgs e)
        {
            OidInfo info = new OidInfo();
            info.OID = edOid.Text.Trim();
            if (mibBrowser.GetOidInfo(FindForm(), info))
                edOid.Text = info.OID;
            edOid.Focus();
        }
    }
}
