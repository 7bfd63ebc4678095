using System.IO;
using System.Linq;
using Sysavik.NetViewer.Example;
using Sysavik.NetViewer.Plugins.API;
using Sysavik.NetViewer.Plugins.WMI;
using System.Windows.Forms;
using Xunit;

namespace Sysavik.NetViewer.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Each plugin's options, loaded from a file of values that differ from their defaults
        /// and saved again, write the same values back.
        /// </summary>
        [Theory]
        [InlineData("External", "File=/bin/true|Arguments=-n %HOST%|InactiveByExitCode=True|InactiveMinExitCode=2|InactiveMaxExitCode=5|ExtractValue=True|ValuePrefix=t:|Regex=(\\d+)|Encoding=ASCII")]
        [InlineData("SSH", "Port=2222|PrivateKeyFile=/k|KeyPassPhrase=p|Command=uptime\n\tfree|ExtractValue=True|ValuePrefix=v:|Encoding=ASCII|Regex=(\\d+)|Multiplier=0.5|InactiveByValue=True|InactiveMinValue=-3|InactiveMaxValue=9|Unit=KBytes")]
        [InlineData("WMI", "Namespace=root\\cimv2|Query=select Size from Win32_Volume|InactiveByValue=True|InactiveMinValue=1|InactiveMaxValue=2|Regex=x|Store=Delta|Unit=GBytes")]
        [InlineData("DriveFreeSpace", "Drives=C:;D:|Unit=GBytes")]
        [InlineData("Memory", "MemoryMeasure=UsedInPercentage|Unit=Percent")]
        [InlineData("CPU", "Period=PerSecond")]
        [InlineData("PowerShell", "Script=Get-Date\n\tGet-Host|Property=Count|UseSSL=True|Authentication=Basic|Regex=(\\d+)")]
        [InlineData("Service", "ServiceName=ssh")]
        public void SavedOptionsLoadBackUnchanged(string pluginName, string lines)
        {
            var expected = ("Timeout=7|CheckCount=4|CheckDelay=100|" + lines).Split('|');
            var path = Host.TempFile(pluginName + ".roundtrip", string.Join("\n", expected) + "\n");
            var plugin = Program.Plugins.Single(p => p.Name == pluginName);
            var file = new OptionsFile(path);
            file.Save(plugin.LoadOptions(file));
            var saved = File.ReadAllText(path);
            foreach (var line in expected)
                Assert.Contains(line + "\n", saved);
        }

        /// <summary>
        /// The shared editors map their combo lists onto Unit and Measure.
        /// </summary>
        [Fact]
        public void WmiEditorsKeepUnitAndMeasure()
        {
            var plugin = new WmiPlugin();
            var path = Host.TempFile("wmi.editors", "Unit=MSec\nStore=Speed\n");
            var options = Program.LoadOptions(plugin, new OptionsFile(path), false);
            var editors = plugin.GetEditors().ToList();
            using (var form = new EditorForm(plugin, editors, options))
            {
                var unitBox = editors.OfType<MeasurementUnitPluginEditor>().Single().Controls.OfType<ComboBox>().Single();
                Assert.Equal("Milliseconds (ms)", unitBox.Text);
                options.Unit = MeasurementUnit.None;
                options.Measure = MeasureType.Current;
                form.Apply(options);
            }
            Assert.Equal(MeasurementUnit.MSec, options.Unit);
            Assert.Equal(MeasureType.Speed, options.Measure);
        }
    }
}
