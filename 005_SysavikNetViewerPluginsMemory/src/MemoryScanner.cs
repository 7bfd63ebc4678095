using System;
using System.Collections.Generic;
using System.Text;
using Sysavik.NetViewer.Plugins.API;
using Sysavik.NetViewer.Plugins.WMI;

namespace Sysavik.NetViewer.Plugins.Memory
{
  /// <summary>
  /// Reads free and total physical memory from WMI and reports one chosen measure plus a text
  /// summary of all three figures.
  /// </summary>
  public class MemoryScanner : AbstractWmiScanner
  {
    public MemoryScanner(
      string address,
      Login login,
      MemoryOptions options,
      ScanCompletedCallback callback,
      object userObject)
      : base(address, login, (Dictionary<string, string>) null, (ScannerOptions) options, callback, userObject)
    {
    }

    protected override string Namespace => "root\\cimv2";

    protected override string Query => "SELECT FreePhysicalMemory, TotalVisibleMemorySize FROM Win32_OperatingSystem";

    protected override string GetDetails(List<string> props, List<object> values)
    {
      StringBuilder stringBuilder = new StringBuilder();
      // values arrive in query column order: index 0 is FreePhysicalMemory, index 1 is
      // TotalVisibleMemorySize, both in kilobytes.
      long int64_1 = Convert.ToInt64(values[0]);
      long int64_2 = Convert.ToInt64(values[1]);
      long int64_3 = int64_2 - int64_1;
      // The list is reused as output and after this holds exactly one number, the selected
      // measure.
      values.Clear();
      switch (((MemoryOptions) this.Options).MemoryMeasure)
      {
        case MemoryMeasure.Used:
          values.Add((object) int64_3);
          break;
        case MemoryMeasure.FreeInPercentage:
          // Integer division truncates, e.g. 3000 free of 8000 total gives 37, not 37.5; a zero
          // total reports 0% free.
          long num1 = int64_2 > 0L ? 100L * int64_1 / int64_2 : 0L;
          values.Add((object) num1);
          break;
        case MemoryMeasure.UsedInPercentage:
          // A zero total reports 100% used, so free and used percentages still add up to 100.
          long num2 = int64_2 > 0L ? 100L * int64_3 / int64_2 : 100L;
          values.Add((object) num2);
          break;
        // Free and any unknown measure report free kilobytes.
        default:
          values.Add((object) int64_1);
          break;
      }
      if (stringBuilder.Length > 0)
        stringBuilder.Append('\n');
      stringBuilder.Append("Free: ");
      stringBuilder.Append(int64_1);
      stringBuilder.Append(" KB.\n");
      stringBuilder.Append("Used: ");
      stringBuilder.Append(int64_3);
      stringBuilder.Append(" KB.\n");
      stringBuilder.Append("Total: ");
      stringBuilder.Append(int64_2);
      stringBuilder.Append(" KB.");
      return stringBuilder.ToString();
    }
  }
}
