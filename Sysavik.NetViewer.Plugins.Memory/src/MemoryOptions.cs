/*
 * Memory scanner settings that extend the shared scanner options with the chosen memory measure,
 * defaulting to kilobytes and the Compare operation. The measure is saved and loaded by name under
 * its own key.
 */
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.Memory
{
  public class MemoryOptions : ScannerOptions
  {
    public MemoryMeasure MemoryMeasure { get; set; }

    public override MeasurementUnit DefaultUnit => MeasurementUnit.KBytes;

    protected override ScannerOperation DefaultOperation => ScannerOperation.Compare;

    public MemoryOptions(IOptionsLoader loader)
      : base(loader)
    {
      // A missing key gives an empty string, which falls to the default case and loads as Free.
      this.MemoryMeasure = MemoryMeasureFromString(loader.GetStringDef(nameof (MemoryMeasure), ""));
    }

    public override void Save(IOptionsWriter writer)
    {
      base.Save(writer);
      writer.SetString(nameof (MemoryMeasure), MemoryMeasureToString(this.MemoryMeasure));
    }

    private static string MemoryMeasureToString(MemoryMeasure measure)
    {
      switch (measure)
      {
        case MemoryMeasure.Used:
          return "Used";
        case MemoryMeasure.FreeInPercentage:
          return "FreeInPercentage";
        case MemoryMeasure.UsedInPercentage:
          return "UsedInPercentage";
        // Free and any undefined value are written as an empty string, which
        // MemoryMeasureFromString reads back as Free.
        default:
          return "";
      }
    }

    private static MemoryMeasure MemoryMeasureFromString(string s)
    {
      switch (s)
      {
        case "Used":
          return MemoryMeasure.Used;
        case "FreeInPercentage":
          return MemoryMeasure.FreeInPercentage;
        case "UsedInPercentage":
          return MemoryMeasure.UsedInPercentage;
        default:
          return MemoryMeasure.Free;
      }
    }
  }
}
