/*
 * Options for the CPU scanner. They add a sampling period, read from the "Period" string on load.
 * Save writes the period only when it is not the per-minute default, so a missing key loads back
 * as PerMinute.
 */
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.CPU
{
    public class CpuOptions : ScannerOptions
    {
        public CpuPeriod Period { get; set; }
        
        public override MeasurementUnit DefaultUnit => MeasurementUnit.Percent;
        protected override ScannerOperation DefaultOperation => ScannerOperation.MoreEqual;

        public CpuOptions(IOptionsLoader loader) : base(loader)
        {
            Period = CpuPeriodFromString(loader.GetStringDef("Period", ""));
        }

        public override void Save(IOptionsWriter writer)
        {
            base.Save(writer);
            if (Period != CpuPeriod.PerMinute)
            {
                writer.SetString("Period", "PerSecond");
            }
        }

        /// <summary>
        /// Any text other than exactly "PerSecond" gives PerMinute. That includes the empty default
        /// returned for a missing key.
        /// </summary>
        private static CpuPeriod CpuPeriodFromString(string s)
        {
            if (s == "PerSecond")
            {
                return CpuPeriod.PerSecond;
            }
            else
            {
                return CpuPeriod.PerMinute;
            }
        }
    }
}
