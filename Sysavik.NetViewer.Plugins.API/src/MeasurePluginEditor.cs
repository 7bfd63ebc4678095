/*
 * Settings control for the measure choice in ValueOptions. Init shows the stored value in a
 * drop-down, Apply writes the selection back, and in wizard mode the control hides itself and
 * collapses to zero height.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sysavik.NetViewer.Plugins.API
{
	public class MeasurePluginEditor : UserControl, IPluginEditor
	{
        private System.ComponentModel.IContainer components;
        private ComboBox edMeasure;
        public Label lbMeasure;

		public MeasurePluginEditor()
        {
            InitializeComponent();
		}

		public void Init(ScannerOptions options)
		{
            var opt = (ValueOptions) options;

            Measure = opt.Measure;
			
            if (options.IsWizard)
			{
                this.Visible = false;
                this.Height = 0;
			}
		}

        public void Apply(ScannerOptions options)
		{
            var opt = (ValueOptions)options;

            opt.Measure = Measure;     
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MeasureType Measure
        {
            // The list position is cast directly to MeasureType, so the three items must stay in
            // the enum's numeric order. A list with nothing selected yields -1.
            get { return (MeasureType)edMeasure.SelectedIndex; }
            set { edMeasure.SelectedIndex = (int)value; }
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
            this.edMeasure = new System.Windows.Forms.ComboBox();
            this.lbMeasure = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // edMeasure
            // 
            this.edMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edMeasure.FormattingEnabled = true;
            this.edMeasure.Items.AddRange(new object[] {
            "Current value",
            "Difference between current and previous values",
            "Speed of value increase per secord"});
            this.edMeasure.Location = new System.Drawing.Point(118, 3);
            this.edMeasure.Name = "edMeasure";
            this.edMeasure.Size = new System.Drawing.Size(320, 21);
            this.edMeasure.TabIndex = 1;
            // 
            // lbMeasure
            // 
            this.lbMeasure.AutoSize = true;
            this.lbMeasure.Location = new System.Drawing.Point(0, 6);
            this.lbMeasure.Name = "lbMeasure";
            this.lbMeasure.Size = new System.Drawing.Size(51, 13);
            this.lbMeasure.TabIndex = 0;
            this.lbMeasure.Text = "Measure:";
            // 
            // MeasurePluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edMeasure);
            this.Controls.Add(this.lbMeasure);
            this.Name = "MeasurePluginEditor";
            this.Size = new System.Drawing.Size(441, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
