namespace Sysavik.NetViewer.Plugins.Service
{
    using Sysavik.NetViewer.Plugins.API;
    using System.Windows.Controls;

    /// <summary>
    /// Defines user interface for the <see cref="ServicePlugin"/>.
    /// </summary>
    public partial class ServicePluginEditor : UserControl, IPluginEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServicePluginEditor"/> class.
        /// </summary>
        public ServicePluginEditor()
        {
            InitializeComponent();
        }

        #region IPluginEditor implementation

        /// <summary>
        /// Initializes this control with options data.
        /// </summary>
        public void Init(ScannerOptions options)
        {
            // The cast needs ServiceOptions and throws for any other options type.
            ServiceOptions serviceOptions = (ServiceOptions)options;
            // A null name shows as an empty text box.
            edServiceName.Text = serviceOptions.ServiceName;
        }

        /// <summary>
        /// Copies input from this dialog to options.
        /// </summary>
        public void Apply(ScannerOptions options)
        {
            ServiceOptions serviceOptions = (ServiceOptions)options;
            // The text is stored exactly as typed, with no trimming, and an empty box clears the
            // name.
            serviceOptions.ServiceName = edServiceName.Text;
        }
        #endregion
    }
}
