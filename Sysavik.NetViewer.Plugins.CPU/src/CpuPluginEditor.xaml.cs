/*
 * WPF editor control that moves the CPU period between CpuOptions and the edPeriod selector. Init
 * copies the options into the control, and Apply writes the selection back.
 */
using Sysavik.NetViewer.Plugins.API;
using System.Windows.Controls;

namespace Sysavik.NetViewer.Plugins.CPU
{
    public partial class CpuPluginEditor : UserControl, IPluginEditor
    {
        public CpuPluginEditor()
        {
            InitializeComponent();
        }

        public void Init(ScannerOptions options)
        {
            var cpuOptions = (CpuOptions)options;
            Period = cpuOptions.Period;
        }

        public void Apply(ScannerOptions options)
        {
            ((CpuOptions)options).Period = this.Period;
        }

        /// <summary>
        /// Converts directly between enum value and selected index, so list position 0 must mean
        /// PerMinute and position 1 must mean PerSecond.
        /// </summary>
        public CpuPeriod Period
        {
            get
            {
                return (CpuPeriod)this.edPeriod.SelectedIndex;
            }
            set
            {
                this.edPeriod.SelectedIndex = (int)value;
            }
        }
    }
}
