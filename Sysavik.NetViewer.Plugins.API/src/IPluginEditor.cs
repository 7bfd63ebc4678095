namespace Sysavik.NetViewer.Plugins.API
{
    /// <summary>
    /// Base interface for all settings dialogs of NetViewer's scanner plugins.
    /// </summary>
    public interface IPluginEditor
    {
        /// <summary>
        /// Initialize the state of editor with specified options
        /// </summary>
        /// <param name="options">options to display in editor</param>
        void Init(ScannerOptions options);

        /// <summary>
        /// Apply changes (if any were made by user) to the specified options
        /// </summary>
        /// <param name="options">options object to be changed</param>
        void Apply(ScannerOptions options);
    }
}
