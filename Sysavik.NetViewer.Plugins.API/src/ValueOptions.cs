/*
 * Options for scanners that read a numeric value. The constructor loads a regex, a multiplier, a
 * unit and a value range used to mark the target inactive. Save writes each setting only when it
 * differs from its load default, so untouched settings stay out of storage and read back
 * unchanged.
 */
using System;


namespace Sysavik.NetViewer.Plugins.API
{
    public class ValueOptions : ScannerOptions
    {
        public ValueOptions(IOptionsLoader loader)
            : base(loader)
        {
            Regex = loader.GetStringDef("Regex", "");
            Multiplier = loader.GetDoubleDef("Multiplier", 1.0);
            // Some stored unit names have no MeasurementUnit member of their own. They map to a
            // base unit plus a fixed multiplier that overrides any stored Multiplier, so
            // "HundredNSec" becomes NSec with Multiplier 100. Any other name leaves Unit untouched
            // here.
            switch (loader.GetStringDef("Unit", ""))
            {
                case "TenNSec": Unit = MeasurementUnit.NSec; Multiplier = 10; break;
                case "HundredNSec": Unit = MeasurementUnit.NSec; Multiplier = 100; break;
                case "TenMkSec": Unit = MeasurementUnit.MkSec; Multiplier = 10; break;
                case "HundredMkSec": Unit = MeasurementUnit.MkSec; Multiplier = 100; break;
                case "HundredMSec": Unit = MeasurementUnit.MSec; Multiplier = 100; break;
            }
            InactiveByValue = loader.GetBoolDef("InactiveByValue", false);
            InactiveMinValue = loader.GetLongDef("InactiveMinValue", 0);
            InactiveMaxValue = loader.GetLongDef("InactiveMaxValue", 0);
        }

        public override void Save(IOptionsWriter writer)
        {
            base.Save(writer);
            if (!string.IsNullOrEmpty(Regex))
                writer.SetString("Regex", Regex);
            // A small tolerance is used, so a multiplier that reads back as 1.0 with rounding
            // noise still counts as the default and is not written.
            if (Math.Abs(Multiplier-1.0) > 0.0000000001)
                writer.SetDouble("Multiplier", Multiplier);
            if (InactiveByValue)
                writer.SetBool("InactiveByValue", InactiveByValue);
            // Zero is the load default for both bounds, so a zero bound is omitted and reads back
            // as 0.
            if (InactiveMinValue != 0)
                writer.SetLong("InactiveMinValue", InactiveMinValue);
            if(InactiveMaxValue != 0)
                writer.SetLong("InactiveMaxValue", InactiveMaxValue);
        }

        public string Regex { get; set; }
        public double Multiplier { get; set; }
        public bool InactiveByValue { get; set; }
        public long InactiveMinValue { get; set; }
        public long InactiveMaxValue { get; set; }
    }

}
