/*
 * Holds the settings every scanner shares and moves them between storage and the editor. The
 * constructor reads them through IOptionsLoader, Save writes them through IOptionsWriter, and
 * GeneralPluginEditor shows and changes them in between. Save omits some values that match the
 * constructor's defaults, so an omitted key reads back as that default. Unit and Measure are
 * stored as enum names; parsing ignores case, and unreadable text falls back to the virtual
 * defaults.
 */
using System;

namespace Sysavik.NetViewer.Plugins.API
{
    /// <summary>
    /// Common options for scanners
    /// </summary>
    public class ScannerOptions
    {
        public ScannerOptions(IOptionsLoader loader)
        {
            // Storage keys differ from the property names ("Timeout", "CheckDelay", "Store"), and
            // Save must use the same keys or values are lost on reload.
            TimeoutSec = loader.GetIntDef("Timeout", 5);
            CheckCount = loader.GetIntDef("CheckCount", 3);
            CheckDelayMs = loader.GetIntDef("CheckDelay", 0);
            // An empty or unknown string fails Enum.TryParse and yields DefaultUnit. Numeric text
            // also parses, so "7" gives KBytes.
            Unit = UnitFromString(loader.GetStringDef("Unit", ""));
            Measure = MeasureFromString(loader.GetStringDef("Store", ""));
        }

        /// <summary>
        /// IsWizard is neither loaded nor saved; the caller sets it in memory so the editor hides
        /// the check rows.
        /// </summary>
        public bool IsWizard { get; set; }

        /// <summary>
        /// robot check timeout in seconds
        /// </summary>
        public int TimeoutSec { get; set; }

        /// <summary>
        /// the number of check attempts to make target state "Inactive"
        /// </summary>
        public int CheckCount { get; set; }

        /// <summary>
        /// the time delay between different runs of "robot" step,
        /// the fewer is the faster check completes
        /// </summary>
        public int CheckDelayMs { get; set; }

        /// <summary>
        /// Use measurement unit for measurement values
        /// </summary>
        public MeasurementUnit Unit { get; set; }

        [Obsolete("MeasurementUnit property is deprecated, please use Unit instead.")]
        public MeasurementUnit MeasurementUnit { get { return Unit; } set { Unit = value; } }

        /// <summary>
        /// This is called from the constructor through UnitFromString, so an override runs before
        /// the subclass constructor body and must not rely on subclass fields. The same holds for
        /// DefaultMeasure.
        /// </summary>
        public virtual MeasurementUnit DefaultUnit { get { return MeasurementUnit.None; } }

        /// <summary>
        /// Measure type
        /// </summary>
        public MeasureType Measure { get; set; }

        public virtual MeasureType DefaultMeasure { get { return MeasureType.Current; } }

        protected virtual ScannerOperation DefaultOperation { get { return ScannerOperation.Compare; } }

        /// <summary>
        /// Save general options to options writer
        /// </summary>
        /// <param name="writer">updater object</param>
        public virtual void Save(IOptionsWriter writer)
        {
            // Timeout is always written, so its stored value never depends on the loader default
            // of 5.
            writer.SetInt("Timeout", TimeoutSec);
            // A CheckCount of 3 is skipped because the loader default is also 3. Change both
            // together, or a saved 3 would reload as the new default.
            if (CheckCount != 3)
                writer.SetInt("CheckCount", CheckCount);
            // A zero or negative delay is not written and reads back as 0.
            if (CheckDelayMs > 0)
                writer.SetInt("CheckDelay", CheckDelayMs);
            // A subclass that overrides DefaultUnit changes which unit is left unsaved. For
            // example, if the default is Percent, a Percent unit is omitted and reloads as Percent
            // through the fallback.
            if (Unit != DefaultUnit)
            {
                string txt = UnitToString(Unit);
                writer.SetString("Unit", txt);
            }
            if (Measure != DefaultMeasure)
            {
                string txt = MeasureToString(Measure);
                writer.SetString("Store", txt);
            }
        }

        #region measurement type conversion functions

        private MeasurementUnit UnitFromString(string s)
        {
            MeasurementUnit unit;
            if (Enum.TryParse(s, true, out unit))
                return unit;
            else
                return DefaultUnit;
        }

        private string UnitToString(MeasurementUnit unit)
        {
            // This gives the member name, for example "KBytes" for value 7, which UnitFromString
            // parses back to the same value.
            return Enum.GetName(typeof(MeasurementUnit), unit);
        }

        private MeasureType MeasureFromString(string s)
        {
            MeasureType m;
            // The parse ignores case, so "delta" and "Delta" both give Delta. An empty string
            // gives DefaultMeasure.
            if (Enum.TryParse(s, true, out m))
                return m;
            else
                return DefaultMeasure;
        }

        private string MeasureToString(MeasureType measure)
        {
            return Enum.GetName(typeof(MeasureType), measure);
        }

        #endregion
    }

    /// <summary>
    /// Measurement unit type
    /// </summary>
    public enum MeasurementUnit
    {
        None = 0,
        Pieces = 1,
        Bits = 2,
        KBits = 3,
        MBits = 4,
        GBits = 5,
        Bytes = 6,
        KBytes = 7,
        MBytes = 8,
        GBytes = 9,
        BitsPerSec = 10,
        KBitsPerSec = 11,
        MBitsPerSec = 12,
        GBitsPerSec = 13,
        BytesPerSec = 14,
        KBytesPerSec = 15,
        MBytesPerSec = 16,
        GBytesPerSec = 17,
        Hz = 18,
        KHz = 19,
        MHz = 20,
        GHz = 21,
        Celsius = 22,
        TenthsCelsius = 23,
        Fahrenheit = 24,
        TenthsFahrenheit = 25,
        Nm = 26,
        Mkm = 27,
        Mm = 28,
        Sm = 29,
        Dm = 30,
        M = 31,
        Km = 32,
        mA = 33,
        A = 34,
        mV = 35,
        V = 36,
        W = 37,
        KW = 38,
        MW = 39,
        GW = 40,
        NSec = 41,
        MkSec = 42,
        MSec = 43,
        TenMSec = 44,
        Sec = 45,
        Min = 46,
        Hours = 47,
        Days = 48,
        Percent = 49,
        TenthsPercent = 50,
    }

    /// <summary>
    /// Measure type
    /// </summary>
    public enum MeasureType
    {
        /// <summary>
        /// Current is the base DefaultMeasure, so a Current measure is not written by Save.
        /// </summary>
        Current = 0,
        Delta = 1,
        Speed = 2
    }

    /// <summary>
    /// Scanner operation
    /// </summary>
    public enum ScannerOperation
    {
        /// <summary>
        /// Compare is what the base DefaultOperation returns.
        /// </summary>
        Compare,
        MoreEqual,
        StringMatch
    }
}
