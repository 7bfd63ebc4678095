using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;
using System.Security.Permissions;

namespace Sysavik.NetViewer.Plugins.Ext
{
    /// <summary>
    /// External executable.
    /// </summary>
    public class ExternalPlugin : Plugin
    {
        #region Overrides

        /// <summary>
        /// Name of plugin
        /// </summary>
        public override string Name
        {
            get
            {
                return "External";
            }
        }

        /// <summary>
        /// Specializing: it is required to implement it to save and load plugin specified configuration
        /// </summary>
        /// <param name="loader"></param>
        /// <returns></returns>
        public override ScannerOptions LoadOptions(IOptionsLoader loader)
        {
            // CreateScanner and the editor cast options to ExternalOptions, so this must return
            // that type or those casts throw InvalidCastException.
            return new ExternalOptions(loader);
        }

        /// <summary>
        /// Specializing: it is required to implement it to create plugin scanner instance
        /// </summary>
        /// <param name="address"></param>
        /// <param name="account"></param>
        /// <param name="options"></param>
        /// <param name="userObject"></param>
        /// <returns></returns>
        public override Scanner CreateScanner(string address, Account account, ScannerOptions options, ScanCompletedCallback callback, object userObject)
        {
            // The options passed in must be the ExternalOptions built by LoadOptions.
            return new ExternalScanner(address, (ExternalOptions)options, callback, userObject);
        }

        /// <summary>
        /// Specializing: optional - to provide to user plugin specified editor.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IPluginEditor> GetEditors()
        {
            // Editors are produced lazily in this order: the plugin-specific settings first, then
            // the general ones.
            yield return new ExternalPluginEditor();
            yield return new GeneralPluginEditor();
        }

        #endregion
    }
}
