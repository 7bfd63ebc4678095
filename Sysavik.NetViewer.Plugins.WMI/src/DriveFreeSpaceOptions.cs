/*
 * Holds the drive selection for the free-space scanner: the constructor reads "Drives" from the
 * loader, defaulting to empty, and Save writes it only when non-empty.
 */
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.WMI {
    public class DriveFreeSpaceOptions : ScannerOptions {

        public string Drives;

        public DriveFreeSpaceOptions(IOptionsLoader loader)
            : base(loader) {

            Drives = loader.GetStringDef("Drives", "");
        }

        public override void Save(IOptionsWriter writer) {
            base.Save(writer);
            if (!string.IsNullOrEmpty(Drives)) {
                writer.SetString("Drives", Drives);
            }
        }

        public override MeasurementUnit DefaultUnit {
            get {
                return MeasurementUnit.MBytes;
            }
        }
    }
}
