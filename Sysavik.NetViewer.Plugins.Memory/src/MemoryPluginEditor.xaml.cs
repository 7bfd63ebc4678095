/*
 * WPF control for editing the memory measure. Init copies the measure from the options into a list
 * control, and Apply writes it back along with the matching unit. The enum maps straight to
 * SelectedIndex, so the XAML item order must follow MemoryMeasure's numeric values.
 */
using System.Windows.Controls;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.Memory
{
  public partial class MemoryPluginEditor : UserControl, IPluginEditor
  {
    public MemoryPluginEditor() => this.InitializeComponent();

    public void Init(ScannerOptions options)
    {
      MemoryOptions memoryOptions = (MemoryOptions) options;
      this.MemoryMeasure = memoryOptions.MemoryMeasure;
    }

    public void Apply(ScannerOptions options)
    {
      MemoryOptions memoryOptions = (MemoryOptions) options;
      MemoryMeasure memoryMeasure = this.MemoryMeasure;
      memoryOptions.MemoryMeasure = memoryMeasure;
      // Percentage measures switch the unit to Percent; others use KBytes, matching the
      // scanner's output.
      memoryOptions.Unit = memoryMeasure == MemoryMeasure.FreeInPercentage || memoryMeasure == MemoryMeasure.UsedInPercentage ? MeasurementUnit.Percent : MeasurementUnit.KBytes;
    }

    public MemoryMeasure MemoryMeasure
    {
      // With nothing selected, SelectedIndex is -1, which casts to an undefined MemoryMeasure that
      // MemoryOptions saves as empty and reloads as Free.
      get => (MemoryMeasure) this.edMemoryMeasure.SelectedIndex;
      set => this.edMemoryMeasure.SelectedIndex = (int) value;
    }
  }
}
