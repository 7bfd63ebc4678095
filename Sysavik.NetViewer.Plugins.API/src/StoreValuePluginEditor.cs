/*
 * A WinForms control that chooses how a scanned value is stored: as the current value, as the
 * change since the previous value, or as its rate per second. Init selects the list entry by the
 * numeric Measure option, and Apply casts the selection through StoreValue to MeasureType, so the
 * list and both enums must share one order.
 */
namespace Sysavik.NetViewer.Plugins.API {
    using System.ComponentModel;
    using System.Windows.Forms;

    public class StoreValuePluginEditor : UserControl, IPluginEditor {
        private IContainer components;
        public Label lbMeasure;
        private ComboBox edMeasure;

        public StoreValuePluginEditor() {
            InitializeComponent();
        }

        public void Init(ScannerOptions options) {
            edMeasure.SelectedIndex = (int)options.Measure;
        }

        public void Apply(ScannerOptions options) {
            options.Measure = (MeasureType)StoreValue;
        }

        private StoreValue StoreValue {
            get { return (StoreValue) (edMeasure.SelectedIndex); }
            set { edMeasure.SelectedIndex = (int) value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lbMeasure = new Label();
            this.edMeasure = new ComboBox();
            this.SuspendLayout();
            // 
            // lbMeasure
            // 
            this.lbMeasure.AutoSize = true;
            this.lbMeasure.Location = new System.Drawing.Point(0, 6);
            this.lbMeasure.Name = "lbMeasure";
            this.lbMeasure.Size = new System.Drawing.Size(51, 13);
            this.lbMeasure.TabIndex = 2;
            this.lbMeasure.Text = "Measure:";
            // 
            // edMeasure
            // 
            this.edMeasure.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.edMeasure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.edMeasure.FormattingEnabled = true;
            this.edMeasure.Items.AddRange(new object[] {
                "Current value",
                "Difference between current and previous values",
                "Speed of value increase per secord"});
            this.edMeasure.Location = new System.Drawing.Point(118, 3);
            this.edMeasure.Name = "edMeasure";
            this.edMeasure.Size = new System.Drawing.Size(320, 21);
            this.edMeasure.TabIndex = 4;
            // 
            // StoreValuePluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.edMeasure);
            this.Controls.Add(this.lbMeasure);
            this.Name = "StoreValuePluginEditor";
            this.Size = new System.Drawing.Size(441, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Entries match the drop-down items by index, 0 to 2.
    /// </summary>
    public enum StoreValue {
        Current,
        Delta,
        Speed
    }
}
