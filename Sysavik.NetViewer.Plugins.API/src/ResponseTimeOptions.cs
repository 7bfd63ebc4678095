/*
 * Scanner options whose default measurement unit, exposed through DefaultUnit, is milliseconds.
 */
namespace Sysavik.NetViewer.Plugins.API
{
    public class ResponseTimeOptions : ScannerOptions
    {
        public ResponseTimeOptions(IOptionsLoader loader)
            : base(loader)
        {
        }

        public override MeasurementUnit DefaultUnit
        {
            get { return MeasurementUnit.MSec; }
        }
    }

}
