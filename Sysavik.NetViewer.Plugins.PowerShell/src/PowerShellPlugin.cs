/*
 * Registers the PowerShell scanner with the host: it supplies the plugin name, builds its options
 * from storage, creates a scanner for each address and offers two editor pages.
 */
using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.PowerShell
{
    public class PowerShellPlugin : Plugin
    {
        public override string Name
        {
            get { return "PowerShell"; }
        }

        public override ScannerOptions LoadOptions(IOptionsLoader loader)
        {
            return new PowerShellOptions(loader);
        }

        /// <summary>
        /// The options must come from LoadOptions, since the cast fails for any other options type.
        /// </summary>
        public override Scanner CreateScanner(string address, Account account, ScannerOptions options, ScanCompletedCallback callback, object userObject)
        {
            return new PowerShellScanner(address, account, (PowerShellOptions)options, callback, userObject);
        }

        public override IEnumerable<IPluginEditor> GetEditors()
        {
            yield return new PowerShellPluginEditor();
            yield return new GeneralPluginEditor();
        }

        /// <summary>
        /// Login is required because remote runs pass the account's user name and password.
        /// </summary>
        public override bool IsLoginRequired
        {
            get { return true; }
        }
    }
}
