/*
 * Editor control for ValueOptions. Init copies the regex, unit, multiplier and inactive range into
 * the controls, and Apply copies them back. The checkbox enables or disables the range inputs, and
 * in wizard mode the control hides itself and collapses to zero height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sysavik.NetViewer.Plugins.API
{
	public class ValuePluginEditor : UserControl, IPluginEditor
	{
        private System.ComponentModel.IContainer components;
        public Label lbMeasurementUnit;
        private ComboBox edMeasurementUnit;
        public NumericUpDown edMultiplier;
        public Label lbMultiplier;
        private TextBox edRegEx;
        private Label lbRegEx;
        private NumericUpDown edInactiveMax;
        private Label lbInactiveMax;
        private NumericUpDown edInactiveMin;
        private CheckBox cbInactive;

		public ValuePluginEditor()
        {
            InitializeComponent();
		}

		public void Init(ScannerOptions options)
		{
            var opt = (ValueOptions) options;

            edRegEx.Text = opt.Regex;
            Unit = opt.Unit;
            
            // The range is widened before the value is assigned, because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside Minimum..Maximum.
            edMultiplier.Minimum = decimal.MinValue;
            edMultiplier.Maximum = decimal.MaxValue;
            Multiplier = opt.Multiplier;

            cbInactive.Checked = opt.InactiveByValue;
            // The range controls get the same treatment, so any stored long bound can be shown.
            edInactiveMin.Minimum = Int64.MinValue;
            edInactiveMin.Maximum = Int64.MaxValue;
            edInactiveMin.Value = opt.InactiveMinValue;
            edInactiveMax.Minimum = Int64.MinValue;
            edInactiveMax.Maximum = Int64.MaxValue;
            edInactiveMax.Value = opt.InactiveMaxValue;

			if (options.IsWizard)
			{
                this.Visible = false;
                this.Height = 0;
			}

            UpdateState();

            // The handler is attached only after the checkbox and enabled states are set, so
            // loading a checked value does not move focus.
            cbInactive.CheckedChanged += cbInactive_CheckedChanged;
		}

        public void Apply(ScannerOptions options)
		{
            var opt = (ValueOptions)options;

            // Surrounding spaces are trimmed, so an entry of only spaces is stored as an empty
            // regex and is then left out by ValueOptions.Save.
            opt.Regex = edRegEx.Text.Trim();
            opt.Unit = Unit;
            opt.Multiplier = Multiplier;
            opt.InactiveByValue = cbInactive.Checked;
            opt.InactiveMinValue = (long)edInactiveMin.Value;
            opt.InactiveMaxValue = (long)edInactiveMax.Value;
		}

		private void UpdateState()
		{
            edInactiveMin.Enabled = cbInactive.Checked;
            // Only the "to:" label is toggled, because the checkbox itself serves as the label for
            // the lower bound.
            lbInactiveMax.Enabled = cbInactive.Checked;
            edInactiveMax.Enabled = cbInactive.Checked;
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MeasurementUnit Unit
        {
            // The list position is cast directly to MeasurementUnit, so the drop-down items must
            // stay in the enum's numeric order.
            get { return (MeasurementUnit)edMeasurementUnit.SelectedIndex; }
            set { edMeasurementUnit.SelectedIndex = (int) value; }
        }

        public double Multiplier
        {
            get { return (double)edMultiplier.Value; }
            set { edMultiplier.Value = (decimal) value; }
        }

        void cbInactive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateState();
            // Focus moves to the lower bound only when the range has just been enabled and is
            // shown, so a hidden wizard-mode control never takes focus.
            if (edInactiveMin.Enabled && edInactiveMin.Visible)
                edInactiveMin.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbMeasurementUnit = new System.Windows.Forms.Label();
            this.edMeasurementUnit = new System.Windows.Forms.ComboBox();
            this.edMultiplier = new System.Windows.Forms.NumericUpDown();
            this.lbMultiplier = new System.Windows.Forms.Label();
            this.edRegEx = new System.Windows.Forms.TextBox();
            this.lbRegEx = new System.Windows.Forms.Label();
            this.edInactiveMax = new System.Windows.Forms.NumericUpDown();
            this.lbInactiveMax = new System.Windows.Forms.Label();
            this.edInactiveMin = new System.Windows.Forms.NumericUpDown();
            this.cbInactive = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.edMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMin)).BeginInit();
            this.SuspendLayout();
            // 
            // lbMeasurementUnit
            // 
            this.lbMeasurementUnit.AutoSize = true;
            this.lbMeasurementUnit.Location = new System.Drawing.Point(0, 34);
            this.lbMeasurementUnit.Name = "lbMeasurementUnit";
            this.lbMeasurementUnit.Size = new System.Drawing.Size(94, 13);
            this.lbMeasurementUnit.TabIndex = 2;
            this.lbMeasurementUnit.Text = "Measurement unit:";
            // 
            // edMeasurementUnit
            // 
            this.edMeasurementUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edMeasurementUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edMeasurementUnit.FormattingEnabled = true;
            this.edMeasurementUnit.Items.AddRange(new object[] {
            "<None>",
            "Piece (ps)",
            "Bit (b)",
            "KBit (Kb)",
            "MBit (Mb)",
            "GBit (Gb)",
            "Byte (B)",
            "KByte (KB)",
            "MByte (MB)",
            "GByte (GB)",
            "Bit per second (bps)",
            "KBit per second (Kbps)",
            "MBit per second (Mbps) ",
            "GBit per second (Gbps)",
            "Byte per second (Bps)",
            "KByte per second (KBps)",
            "MByte per second (MBps)",
            "GByte per second (GBps)",
            "Hertz (Hz)",
            "KHertz (KHz)",
            "MHertz (MHz)",
            "GHertz (GHz)",
            "Celsius degree (°C)",
            "1/10 Celsius degree (°C)",
            "Fahrenheit degree (°F)",
            "1/10 Fahrenheit degree (°F)",
            "Nanometer (nm)",
            "Micrometer (mkm)",
            "Millimeter (mm)",
            "Centimeter (sm)",
            "Decimeter (dm)",
            "Meter (m)",
            "Kilometer (Km)",
            "mAmper (mA)",
            "Amper (A)",
            "mVolt (mV)",
            "Volt (V)",
            "Wat (W)",
            "KWatt (KW)",
            "MWatt (MW)",
            "GWatt (GW)",
            "Nanosecond (ns)",
            "Microsecond (mks)",
            "Millisecond (ms)",
            "1/100 second (ms)",
            "Second (sec)",
            "Minute (min)",
            "Hour (h)",
            "Day (d)",
            "Percent (%)",
            "1/10 percent (%)"});
            this.edMeasurementUnit.Location = new System.Drawing.Point(118, 31);
            this.edMeasurementUnit.Name = "edMeasurementUnit";
            this.edMeasurementUnit.Size = new System.Drawing.Size(320, 21);
            this.edMeasurementUnit.TabIndex = 3;
            // 
            // edMultiplier
            // 
            this.edMultiplier.DecimalPlaces = 2;
            this.edMultiplier.Location = new System.Drawing.Point(118, 60);
            this.edMultiplier.Name = "edMultiplier";
            this.edMultiplier.Size = new System.Drawing.Size(110, 20);
            this.edMultiplier.TabIndex = 5;
            // 
            // lbMultiplier
            // 
            this.lbMultiplier.AutoSize = true;
            this.lbMultiplier.Location = new System.Drawing.Point(0, 62);
            this.lbMultiplier.Name = "lbMultiplier";
            this.lbMultiplier.Size = new System.Drawing.Size(51, 13);
            this.lbMultiplier.TabIndex = 4;
            this.lbMultiplier.Text = "Multiplier:";
            // 
            // edRegEx
            // 
            this.edRegEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edRegEx.Location = new System.Drawing.Point(118, 3);
            this.edRegEx.Name = "edRegEx";
            this.edRegEx.Size = new System.Drawing.Size(320, 20);
            this.edRegEx.TabIndex = 1;
            // 
            // lbRegEx
            // 
            this.lbRegEx.AutoSize = true;
            this.lbRegEx.Location = new System.Drawing.Point(0, 6);
            this.lbRegEx.Name = "lbRegEx";
            this.lbRegEx.Size = new System.Drawing.Size(42, 13);
            this.lbRegEx.TabIndex = 0;
            this.lbRegEx.Text = "RegEx:";
            // 
            // edInactiveMax
            // 
            this.edInactiveMax.Location = new System.Drawing.Point(263, 106);
            this.edInactiveMax.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.edInactiveMax.Minimum = new decimal(new int[] {
            -727379968,
            232,
            0,
            -2147483648});
            this.edInactiveMax.Name = "edInactiveMax";
            this.edInactiveMax.Size = new System.Drawing.Size(110, 20);
            this.edInactiveMax.TabIndex = 9;
            // 
            // lbInactiveMax
            // 
            this.lbInactiveMax.AutoSize = true;
            this.lbInactiveMax.Location = new System.Drawing.Point(238, 108);
            this.lbInactiveMax.Name = "lbInactiveMax";
            this.lbInactiveMax.Size = new System.Drawing.Size(19, 13);
            this.lbInactiveMax.TabIndex = 8;
            this.lbInactiveMax.Text = "to:";
            // 
            // edInactiveMin
            // 
            this.edInactiveMin.Location = new System.Drawing.Point(118, 106);
            this.edInactiveMin.Name = "edInactiveMin";
            this.edInactiveMin.Size = new System.Drawing.Size(110, 20);
            this.edInactiveMin.TabIndex = 7;
            // 
            // cbInactive
            // 
            this.cbInactive.AutoSize = true;
            this.cbInactive.Location = new System.Drawing.Point(3, 87);
            this.cbInactive.Name = "cbInactive";
            this.cbInactive.Size = new System.Drawing.Size(130, 17);
            this.cbInactive.TabIndex = 6;
            this.cbInactive.Text = "Inactive, if value from:";
            this.cbInactive.UseVisualStyleBackColor = true;
            // 
            // ValuePluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edRegEx);
            this.Controls.Add(this.lbRegEx);
            this.Controls.Add(this.edInactiveMax);
            this.Controls.Add(this.lbInactiveMax);
            this.Controls.Add(this.edInactiveMin);
            this.Controls.Add(this.cbInactive);
            this.Controls.Add(this.edMultiplier);
            this.Controls.Add(this.lbMultiplier);
            this.Controls.Add(this.edMeasurementUnit);
            this.Controls.Add(this.lbMeasurementUnit);
            this.Name = "ValuePluginEditor";
            this.Size = new System.Drawing.Size(441, 130);
            ((System.ComponentModel.ISupportInitialize)(this.edMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
