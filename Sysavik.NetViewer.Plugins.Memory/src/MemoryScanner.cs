/*
 * Measures physical memory over WMI by reading free and total memory, both in kilobytes, from
 * Win32_OperatingSystem. GetDetails computes free, used and total, stores the figure for the
 * chosen measure in measuredValue and returns a text summary. DecodeValue only hands out what
 * GetDetails last stored.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using Sysavik.NetViewer.Plugins.API;
using Sysavik.NetViewer.Plugins.WMI;

namespace Sysavik.NetViewer.Plugins.Memory
{
  public class MemoryScanner : AbstractWmiScanner
  {
    private long measuredValue;

    public MemoryScanner(
      string address,
      Account login,
      MemoryOptions options,
      ScanCompletedCallback callback,
      object userObject)
      : base(address, login, options, callback, userObject)
    {
    }

    protected override string Namespace => "root\\cimv2";

    protected override string Query => "SELECT FreePhysicalMemory, TotalVisibleMemorySize FROM Win32_OperatingSystem";

    protected override string GetDetails(List<PropertyData> values)
    {
      StringBuilder stringBuilder = new StringBuilder();
      // The code reads index 0 as free and index 1 as total, matching the order of the columns in
      // the SELECT.
      long free = Convert.ToInt64(values[0].Value);
      long total = Convert.ToInt64(values[1].Value);
      long used = total - free;
      // The selected measure is kept for DecodeValue, which reports it as the only number.
      switch (((MemoryOptions) this.Options).MemoryMeasure)
      {
        case MemoryMeasure.Used:
          this.measuredValue = used;
          break;
        case MemoryMeasure.FreeInPercentage:
          // Integer division truncates, so 300000 free of 800000 total gives 30000000 / 800000 =
          // 37. A zero total reports 0 percent free.
          this.measuredValue = total > 0L ? 100L * free / total : 0L;
          break;
        case MemoryMeasure.UsedInPercentage:
          // A zero total reports 100 percent used, the counterpart of the 0 percent free case
          // above.
          this.measuredValue = total > 0L ? 100L * used / total : 100L;
          break;
        default:
          this.measuredValue = free;
          break;
      }
      if (stringBuilder.Length > 0)
        stringBuilder.Append('\n');
      stringBuilder.Append("Free: ");
      stringBuilder.Append(free);
      stringBuilder.Append(" KB.\n");
      stringBuilder.Append("Used: ");
      stringBuilder.Append(used);
      stringBuilder.Append(" KB.\n");
      stringBuilder.Append("Total: ");
      stringBuilder.Append(total);
      stringBuilder.Append(" KB.");
      return stringBuilder.ToString();
    }

    protected override bool DecodeValue(PropertyData prop, out long longValue)
    {
      longValue = this.measuredValue;
      // Only the FreePhysicalMemory property reports success, so the stored measure is reported
      // once rather than once per queried column.
      return prop.Name == "FreePhysicalMemory";
    }
  }
}
