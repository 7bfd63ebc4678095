namespace Sysavik.NetViewer.Plugins.PowerShell
{
    partial class PowerShellPluginEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.edAuthentication = new System.Windows.Forms.ComboBox();
            this.lbAuthentication = new System.Windows.Forms.Label();
            this.edScript = new System.Windows.Forms.TextBox();
            this.lbScript = new System.Windows.Forms.Label();
            this.cbUseSSL = new System.Windows.Forms.CheckBox();
            this.edMeasure = new System.Windows.Forms.ComboBox();
            this.lbMeasure = new System.Windows.Forms.Label();
            this.edProperty = new System.Windows.Forms.TextBox();
            this.lbProperty = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // edAuthentication
            // 
            this.edAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edAuthentication.FormattingEnabled = true;
            this.edAuthentication.Location = new System.Drawing.Point(118, 3);
            this.edAuthentication.Name = "edAuthentication";
            this.edAuthentication.Size = new System.Drawing.Size(202, 21);
            this.edAuthentication.TabIndex = 23;
            this.edAuthentication.SelectedIndexChanged += new System.EventHandler(this.edAuthentication_SelectedIndexChanged);
            // 
            // lbAuthentication
            // 
            this.lbAuthentication.AutoSize = true;
            this.lbAuthentication.Location = new System.Drawing.Point(0, 6);
            this.lbAuthentication.Name = "lbAuthentication";
            this.lbAuthentication.Size = new System.Drawing.Size(78, 13);
            this.lbAuthentication.TabIndex = 22;
            this.lbAuthentication.Text = "Authentication:";
            // 
            // edScript
            // 
            this.edScript.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edScript.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.edScript.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.edScript.Location = new System.Drawing.Point(118, 32);
            this.edScript.Multiline = true;
            this.edScript.Name = "edScript";
            this.edScript.Size = new System.Drawing.Size(320, 82);
            this.edScript.TabIndex = 24;
            // 
            // lbScript
            // 
            this.lbScript.AutoSize = true;
            this.lbScript.Location = new System.Drawing.Point(0, 35);
            this.lbScript.Name = "lbScript";
            this.lbScript.Size = new System.Drawing.Size(37, 13);
            this.lbScript.TabIndex = 28;
            this.lbScript.Text = "Script:";
            // 
            // cbUseSSL
            // 
            this.cbUseSSL.AutoSize = true;
            this.cbUseSSL.Location = new System.Drawing.Point(330, 6);
            this.cbUseSSL.Name = "cbUseSSL";
            this.cbUseSSL.Size = new System.Drawing.Size(68, 17);
            this.cbUseSSL.TabIndex = 29;
            this.cbUseSSL.Text = "Use SSL";
            this.cbUseSSL.UseVisualStyleBackColor = true;
            // 
            // edMeasure
            // 
            this.edMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edMeasure.FormattingEnabled = true;
            this.edMeasure.Items.AddRange(new object[] {
            "Value from output",
            "Property value"});
            this.edMeasure.Location = new System.Drawing.Point(118, 120);
            this.edMeasure.Name = "edMeasure";
            this.edMeasure.Size = new System.Drawing.Size(320, 21);
            this.edMeasure.TabIndex = 31;
            this.edMeasure.SelectedIndexChanged += new System.EventHandler(this.edMeasure_SelectedIndexChanged);
            // 
            // lbMeasure
            // 
            this.lbMeasure.AutoSize = true;
            this.lbMeasure.Location = new System.Drawing.Point(0, 123);
            this.lbMeasure.Name = "lbMeasure";
            this.lbMeasure.Size = new System.Drawing.Size(51, 13);
            this.lbMeasure.TabIndex = 30;
            this.lbMeasure.Text = "Measure:";
            // 
            // edProperty
            // 
            this.edProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edProperty.Location = new System.Drawing.Point(118, 147);
            this.edProperty.Name = "edProperty";
            this.edProperty.Size = new System.Drawing.Size(320, 20);
            this.edProperty.TabIndex = 33;
            // 
            // lbProperty
            // 
            this.lbProperty.AutoSize = true;
            this.lbProperty.Location = new System.Drawing.Point(0, 150);
            this.lbProperty.Name = "lbProperty";
            this.lbProperty.Size = new System.Drawing.Size(49, 13);
            this.lbProperty.TabIndex = 32;
            this.lbProperty.Text = "Property:";
            // 
            // PowerShellPluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edProperty);
            this.Controls.Add(this.lbProperty);
            this.Controls.Add(this.edMeasure);
            this.Controls.Add(this.lbMeasure);
            this.Controls.Add(this.cbUseSSL);
            this.Controls.Add(this.lbScript);
            this.Controls.Add(this.edScript);
            this.Controls.Add(this.edAuthentication);
            this.Controls.Add(this.lbAuthentication);
            this.Name = "PowerShellPluginEditor";
            this.Size = new System.Drawing.Size(441, 170);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox edAuthentication;
        private System.Windows.Forms.Label lbAuthentication;
        private System.Windows.Forms.TextBox edScript;
        private System.Windows.Forms.Label lbScript;
        private System.Windows.Forms.CheckBox cbUseSSL;
        private System.Windows.Forms.ComboBox edMeasure;
        private System.Windows.Forms.Label lbMeasure;
        private System.Windows.Forms.TextBox edProperty;
        private System.Windows.Forms.Label lbProperty;
    }
}
