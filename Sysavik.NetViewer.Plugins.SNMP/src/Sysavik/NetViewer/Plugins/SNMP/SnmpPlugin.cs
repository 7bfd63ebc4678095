/*
 * Registers the SNMP scanner with the plugin host. It names the plugin, builds SnmpOptions from
 * stored settings, creates an SnmpScanner from those options, and lists the editors used to change
 * them.
 */
using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.SNMP
{
    public class SnmpPlugin : Plugin
    {
        #region Public properties
        public override string Name
        {
            get { return "SNMP"; }
        }

        public override ScannerOptions LoadOptions(IOptionsLoader loader)
        {
            return new SnmpOptions(loader);
        }

        public override Scanner CreateScanner(string address, Account account, ScannerOptions options, ScanCompletedCallback callback, object userObject)
        {
            // The options must be the SnmpOptions that LoadOptions produced; the cast throws for
            // any other ScannerOptions type.
            return new SnmpScanner(address, (SnmpOptions)options, callback, userObject);
        }

        public override IEnumerable<IPluginEditor> GetEditors()
        {
            // Editors are yielded lazily and in this fixed order.
            yield return new SnmpPluginEditor();
            yield return new StoreValuePluginEditor();
            yield return new MeasurementUnitPluginEditor();
            yield return new GeneralPluginEditor();
        }
        #endregion
    }
}
