/*
 * Registers the SSH check with the host. It names the check, builds its options from a loader,
 * creates an SshScanner for each scan and supplies, in order, the editors used to change the
 * settings.
 */
using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.SSH
{
    public class SshPlugin : Plugin
    {
        public SshPlugin()
        { }

        public override string Name
        {
            get { return "SSH"; }
        }

        public override ScannerOptions LoadOptions(IOptionsLoader loader)
        {
            return new SshOptions(loader);
        }

        /// <summary>
        /// The cast needs options made by LoadOptions; any other ScannerOptions type throws
        /// InvalidCastException.
        /// </summary>
        public override Scanner CreateScanner(string address, Account account, ScannerOptions options, ScanCompletedCallback callback, object userObject)
        {
            return new SshScanner(address, account, (SshOptions)options, callback, userObject);
        }

        public override IEnumerable<IPluginEditor> GetEditors()
        {
            yield return new SshPluginEditor();
            yield return new ValuePluginEditor();
            yield return new GeneralPluginEditor();
        }

        /// <summary>
        /// Scans always sign in with the account's user.
        /// </summary>
        public override bool IsLoginRequired
        {
            get { return true; }
        }
    }
}
