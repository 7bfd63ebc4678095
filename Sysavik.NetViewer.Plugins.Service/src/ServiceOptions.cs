namespace Sysavik.NetViewer.Plugins.Service
{
    using Sysavik.NetViewer.Plugins.API;

    /// <summary>
    /// Defines options used to perform service monitoring.
    /// </summary>
    public class ServiceOptions : ScannerOptions
    {
        /// <summary>
        /// Gets or sets service name to scan.
        /// </summary>
        public string ServiceName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the default unit of measurements.
        /// </summary>
        public override MeasurementUnit DefaultUnit
        {
            get { return MeasurementUnit.None; }
        }

        /// <summary>
        /// Gets the default scanner operation.
        /// </summary>
        protected override ScannerOperation DefaultOperation
        {
            get { return ScannerOperation.StringMatch; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceOptions"/> class.
        /// </summary>
        /// <param name="loader">An option loader.</param>
        public ServiceOptions(IOptionsLoader loader)
            : base(loader)
        {
            // A missing entry loads as an empty string, so ServiceName is not null after loading.
            ServiceName = loader.GetStringDef("ServiceName", string.Empty);
        }

        /// <summary>
        /// Called to save current options to the storage.
        /// </summary>
        /// <param name="writer">An options writer.</param>
        public override void Save(IOptionsWriter writer)
        {
            base.Save(writer);

            // An empty name is never written, and loading it back yields the same empty default.
            if (!string.IsNullOrEmpty(ServiceName))
            {
                writer.SetString("ServiceName", ServiceName);
            }
        }
    }
}
