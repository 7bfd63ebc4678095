/*
 * Selects which memory figure a scan reports; values double as editor list indices.
 */
namespace Sysavik.NetViewer.Plugins.Memory
{
  public enum MemoryMeasure
  {
    Free = 0,
    Used = 1,
    FreeInPercentage = 2,
    UsedInPercentage = 3,
  }
}
