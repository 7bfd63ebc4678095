/*
 * Sampling period choices. The numeric values also serve as the editor's list positions.
 */
namespace Sysavik.NetViewer.Plugins.CPU
{
    public enum CpuPeriod
    {
        PerMinute = 0,
        PerSecond = 1,
    }
}
