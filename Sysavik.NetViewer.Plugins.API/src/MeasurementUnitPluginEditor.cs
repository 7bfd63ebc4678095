/*
 * A WinForms control that edits the measurement unit in ScannerOptions through a drop-down list.
 * Init selects the list entry whose index equals the option's numeric value, and Apply casts the
 * selected index back, so the item order must match the MeasurementUnit enum values.
 */
namespace Sysavik.NetViewer.Plugins.API {
    using System.ComponentModel;
    using System.Windows.Forms;

    public class MeasurementUnitPluginEditor : UserControl, IPluginEditor {
        private IContainer components;
        public Label lbMeasurementUnit;
        private ComboBox edMeasurementUnit;

        public MeasurementUnitPluginEditor() {
            InitializeComponent();
        }

        public void Init(ScannerOptions options) {
            // A value beyond the list's range makes the ComboBox SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            edMeasurementUnit.SelectedIndex = (int) options.MeasurementUnit;
        }

        public void Apply(ScannerOptions options) {
            options.MeasurementUnit = this.MeasurementUnit;
        }

        public MeasurementUnit MeasurementUnit {
            // With nothing selected the index is -1, which becomes (MeasurementUnit)(-1).
            get { return (MeasurementUnit) (edMeasurementUnit.SelectedIndex); }
            set { edMeasurementUnit.SelectedIndex = (int) value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lbMeasurementUnit = new Label();
            this.edMeasurementUnit = new ComboBox();
            this.SuspendLayout();
            // 
            // lbMeasurementUnit
            // 
            this.lbMeasurementUnit.AutoSize = true;
            this.lbMeasurementUnit.Location = new System.Drawing.Point(0, 6);
            this.lbMeasurementUnit.Name = "lbMeasurementUnit";
            this.lbMeasurementUnit.Size = new System.Drawing.Size(94, 13);
            this.lbMeasurementUnit.TabIndex = 2;
            this.lbMeasurementUnit.Text = "Measurement unit:";
            // 
            // edMeasurementUnit
            // 
            this.edMeasurementUnit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.edMeasurementUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.edMeasurementUnit.FormattingEnabled = true;
            this.edMeasurementUnit.Items.AddRange(new object[] {
                "<None>",
                "Pieces (ps)",
                "Bits (b)",
                "KBits (Kb)",
                "MBits (Mb)",
                "GBits (Gb)",
                "Bytes (B)",
                "KBytes (KB)",
                "MBytes (MB)",
                "GBytes (GB)",
                "Bits per second (bps)",
                "KBits per second (Kbps)",
                "MBits per second (Mbps) ",
                "GBits per second (Gbps)",
                "Bytes per second (Bps)",
                "KBytes per second (KBps)",
                "MBytes per second (MBps)",
                "GBytes per second (GBps)",
                "Hertz (Hz)",
                "KHertz (KHz)",
                "MHertz (MHz)",
                "GHertz (GHz)",
                "Celsius degree (°C)",
                "1/10 Celsius degree (°C)",
                "Fahrenheit degree (°F)",
                "1/10 Fahrenheit degree (°F)",
                "Nanometers (nm)",
                "Micrometers (mkm)",
                "Millimeters (mm)",
                "Centimeters (sm)",
                "Decimeters (dm)",
                "Meters (m)",
                "Kilometres (Km)",
                "mAmpers (mA)",
                "Ampers (A)",
                "mVolts (mV)",
                "Volts (V)",
                "Wats (W)",
                "KWatts (KW)",
                "MWatts (MW)",
                "GWatts (GW)",
                "Nanoseconds (ns)",
                "Microseconds (mks)",
                "Milliseconds (ms)",
                "10 milliseconds (*10 ms)",
                "Seconds (sec)",
                "Minutes (min)",
                "Hours (h)",
                "Days (d)",
                "Percents (%)",
                "1/10 percents (%)"});
            this.edMeasurementUnit.Location = new System.Drawing.Point(118, 3);
            this.edMeasurementUnit.Name = "edMeasurementUnit";
            this.edMeasurementUnit.Size = new System.Drawing.Size(320, 21);
            this.edMeasurementUnit.TabIndex = 4;
            // 
            // MeasurementUnitPluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.edMeasurementUnit);
            this.Controls.Add(this.lbMeasurementUnit);
            this.Name = "MeasurementUnitPluginEditor";
            this.Size = new System.Drawing.Size(441, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
