using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sysavik.NetViewer.Plugins.WMI {
    public partial class DriveFreeSpacePluginEditor {

        private IContainer components = null;
        private CheckBox cbDrives;
        private TextBox edDrives;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            cbDrives = new System.Windows.Forms.CheckBox();
            edDrives = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cbDrives
            // 
            this.cbDrives.AutoSize = true;
            this.cbDrives.Location = new System.Drawing.Point(3, 3);
            this.cbDrives.Name = "cbDrives";
            this.cbDrives.Size = new System.Drawing.Size(253, 17);
            this.cbDrives.TabIndex = 24;
            this.cbDrives.Text = "Gather information only from the following drives:";
            this.cbDrives.UseVisualStyleBackColor = true;
            this.cbDrives.CheckedChanged += new System.EventHandler(this.cbDrives_CheckedChanged);
            // 
            // edDrives
            //
            this.edDrives.Enabled = false;
            this.edDrives.Location = new System.Drawing.Point(118, 26);
            this.edDrives.Name = "edDrives";
            this.edDrives.Size = new System.Drawing.Size(320, 20);
            this.edDrives.TabIndex = 25;
            this.edDrives.Text = "C: D:";
            // 
            // DriveFreeSpacePluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edDrives);
            this.Controls.Add(this.cbDrives);
            this.Name = "DriveFreeSpacePluginEditor";
            this.Size = new System.Drawing.Size(441, 49);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
