/*
 * Registers the drive free-space check with the host: it names the plugin, builds its options from
 * a loader, creates a scanner for one address and account, and offers the drive editor before the
 * general editor.
 */
using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.WMI {
    /// <summary>WMI plugin that reports drive free space.</summary>
    public class DriveFreeSpacePlugin : Plugin {

        public override string Name {
            get {
                return "DriveFreeSpace";
            }
        }

        public override ScannerOptions LoadOptions(IOptionsLoader loader) {
            return new DriveFreeSpaceOptions(loader);
        }

        public override Scanner CreateScanner(string address, Account account, ScannerOptions options, ScanCompletedCallback callback, object userObject) {
            // The cast needs options built by LoadOptions; any other ScannerOptions type throws
            // InvalidCastException.
            return new DriveFreeSpaceScanner(address, account, (DriveFreeSpaceOptions)options, callback, userObject);
        }

        public override IEnumerable<IPluginEditor> GetEditors() {
            yield return new DriveFreeSpacePluginEditor();
            yield return new GeneralPluginEditor();
        }

        /// <summary>Indicates that this plugin requires logging into target computer.</summary>
        public override bool IsLoginRequired {
            get {
                return true;
            }
        }

    }
}
