namespace Sysavik.NetViewer.Plugins.Service
{
    using Sysavik.NetViewer.Plugins.API;
    using System.Collections.Generic;

    /// <summary>
    /// Defines service plugin.
    /// </summary>
    public class ServicePlugin : Plugin
    {
        /// <summary>
        /// Gets the plugin name.
        /// </summary>
        public override string Name
        {
            get { return "Service"; }
        }

        /// <summary>
        /// Loads the options for the scanner.
        /// </summary>
        public override ScannerOptions LoadOptions(IOptionsLoader loader)
        {
            // CreateScanner and the editors cast options to ServiceOptions, so the loader must
            // create this type.
            return new ServiceOptions(loader);
        }

        /// <summary>
        /// Creates the scanner.
        /// </summary>
        public override Scanner CreateScanner(string address, Account login, ScannerOptions options, ScanCompletedCallback callback, object userObject)
        {
            return new ServiceScanner(address, login, (ServiceOptions)options, callback, userObject);
        }

        /// <summary>
        /// Gets the collection of editors.
        /// </summary>
        public override IEnumerable<IPluginEditor> GetEditors()
        {
            // The service editor is listed before the general one, which sets the order the
            // editors are returned in.
            yield return new ServicePluginEditor();
            yield return new GeneralPluginEditor();
        }


        /// <summary>
        /// Gets a value indicating whether login is required.
        /// </summary>
        public override bool IsLoginRequired
        {
            // The WMI query runs with the stored login, so a scan needs credentials.
            get { return true; }
        }
    }
}
