namespace Sysavik.NetViewer.Plugins.Ext
{
    partial class ExternalPluginEditor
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
            if (disposing && (components != null))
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
            this.lbFile = new System.Windows.Forms.Label();
            this.edFile = new System.Windows.Forms.TextBox();
            this.edArguments = new System.Windows.Forms.TextBox();
            this.lbArguments = new System.Windows.Forms.Label();
            this.cbInactiveByExitCode = new System.Windows.Forms.CheckBox();
            this.edInactiveMinExitCode = new System.Windows.Forms.NumericUpDown();
            this.lbInactiveMaxExitCode = new System.Windows.Forms.Label();
            this.edInactiveMaxExitCode = new System.Windows.Forms.NumericUpDown();
            this.cbExtractValue = new System.Windows.Forms.CheckBox();
            this.lbValuePrefix = new System.Windows.Forms.Label();
            this.edValuePrefix = new System.Windows.Forms.TextBox();
            this.btFile = new System.Windows.Forms.Button();
            this.lbEncoding = new System.Windows.Forms.Label();
            this.edEncoding = new System.Windows.Forms.ComboBox();
            this.edRegEx = new System.Windows.Forms.TextBox();
            this.lbRegEx = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMinExitCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMaxExitCode)).BeginInit();
            this.SuspendLayout();
            // 
            // lbFile
            // 
            this.lbFile.AutoSize = true;
            this.lbFile.Location = new System.Drawing.Point(0, 6);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(26, 13);
            this.lbFile.TabIndex = 0;
            this.lbFile.Text = "File:";
            // 
            // edFile
            // 
            this.edFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edFile.Location = new System.Drawing.Point(118, 3);
            this.edFile.Name = "edFile";
            this.edFile.Size = new System.Drawing.Size(287, 20);
            this.edFile.TabIndex = 1;
            // 
            // edArguments
            // 
            this.edArguments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edArguments.Location = new System.Drawing.Point(118, 31);
            this.edArguments.Name = "edArguments";
            this.edArguments.Size = new System.Drawing.Size(320, 20);
            this.edArguments.TabIndex = 4;
            // 
            // lbArguments
            // 
            this.lbArguments.AutoSize = true;
            this.lbArguments.Location = new System.Drawing.Point(0, 34);
            this.lbArguments.Name = "lbArguments";
            this.lbArguments.Size = new System.Drawing.Size(60, 13);
            this.lbArguments.TabIndex = 3;
            this.lbArguments.Text = "Arguments:";
            // 
            // cbInactiveByExitCode
            // 
            this.cbInactiveByExitCode.AutoSize = true;
            this.cbInactiveByExitCode.Location = new System.Drawing.Point(3, 61);
            this.cbInactiveByExitCode.Name = "cbInactiveByExitCode";
            this.cbInactiveByExitCode.Size = new System.Drawing.Size(147, 17);
            this.cbInactiveByExitCode.TabIndex = 5;
            this.cbInactiveByExitCode.Text = "Inactive, if exit code from:";
            this.cbInactiveByExitCode.UseVisualStyleBackColor = true;
            this.cbInactiveByExitCode.CheckedChanged += new System.EventHandler(this.cbInactiveByExitCode_CheckedChanged);
            // 
            // edInactiveMinExitCode
            // 
            this.edInactiveMinExitCode.Location = new System.Drawing.Point(118, 82);
            this.edInactiveMinExitCode.Name = "edInactiveMinExitCode";
            this.edInactiveMinExitCode.Size = new System.Drawing.Size(110, 20);
            this.edInactiveMinExitCode.TabIndex = 6;
            // 
            // lbInactiveMaxExitCode
            // 
            this.lbInactiveMaxExitCode.AutoSize = true;
            this.lbInactiveMaxExitCode.Location = new System.Drawing.Point(240, 84);
            this.lbInactiveMaxExitCode.Name = "lbInactiveMaxExitCode";
            this.lbInactiveMaxExitCode.Size = new System.Drawing.Size(19, 13);
            this.lbInactiveMaxExitCode.TabIndex = 7;
            this.lbInactiveMaxExitCode.Text = "to:";
            // 
            // edInactiveMaxExitCode
            // 
            this.edInactiveMaxExitCode.Location = new System.Drawing.Point(265, 82);
            this.edInactiveMaxExitCode.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.edInactiveMaxExitCode.Minimum = new decimal(new int[] {
            -727379968,
            232,
            0,
            -2147483648});
            this.edInactiveMaxExitCode.Name = "edInactiveMaxExitCode";
            this.edInactiveMaxExitCode.Size = new System.Drawing.Size(110, 20);
            this.edInactiveMaxExitCode.TabIndex = 8;
            // 
            // cbExtractValue
            // 
            this.cbExtractValue.AutoSize = true;
            this.cbExtractValue.Location = new System.Drawing.Point(3, 112);
            this.cbExtractValue.Name = "cbExtractValue";
            this.cbExtractValue.Size = new System.Drawing.Size(175, 17);
            this.cbExtractValue.TabIndex = 9;
            this.cbExtractValue.Text = "Get numeric value from console";
            this.cbExtractValue.UseVisualStyleBackColor = true;
            this.cbExtractValue.CheckedChanged += new System.EventHandler(this.cbExtractValue_CheckedChanged);
            // 
            // lbValuePrefix
            // 
            this.lbValuePrefix.AutoSize = true;
            this.lbValuePrefix.Location = new System.Drawing.Point(18, 136);
            this.lbValuePrefix.Name = "lbValuePrefix";
            this.lbValuePrefix.Size = new System.Drawing.Size(59, 13);
            this.lbValuePrefix.TabIndex = 10;
            this.lbValuePrefix.Text = "Text prefix:";
            // 
            // edValuePrefix
            // 
            this.edValuePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edValuePrefix.Location = new System.Drawing.Point(118, 133);
            this.edValuePrefix.Name = "edValuePrefix";
            this.edValuePrefix.Size = new System.Drawing.Size(320, 20);
            this.edValuePrefix.TabIndex = 11;
            // 
            // btFile
            // 
            this.btFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btFile.Image = global::Sysavik.NetViewer.Plugins.Ext.Properties.Resources.open;
            this.btFile.Location = new System.Drawing.Point(411, 1);
            this.btFile.Name = "btFile";
            this.btFile.Size = new System.Drawing.Size(27, 24);
            this.btFile.TabIndex = 2;
            this.btFile.UseVisualStyleBackColor = true;
            this.btFile.Click += new System.EventHandler(this.btFile_Click);
            // 
            // lbEncoding
            // 
            this.lbEncoding.AutoSize = true;
            this.lbEncoding.Location = new System.Drawing.Point(18, 192);
            this.lbEncoding.Name = "lbEncoding";
            this.lbEncoding.Size = new System.Drawing.Size(55, 13);
            this.lbEncoding.TabIndex = 14;
            this.lbEncoding.Text = "Encoding:";
            // 
            // edEncoding
            // 
            this.edEncoding.FormattingEnabled = true;
            this.edEncoding.Items.AddRange(new object[] {
            "CP866",
            "Windows-1251",
            "ASCII",
            "UTF-7",
            "UTF-8",
            "UTF-16",
            "UTF-32"});
            this.edEncoding.Location = new System.Drawing.Point(118, 189);
            this.edEncoding.Name = "edEncoding";
            this.edEncoding.Size = new System.Drawing.Size(110, 21);
            this.edEncoding.TabIndex = 15;
            // 
            // edRegEx
            // 
            this.edRegEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edRegEx.Location = new System.Drawing.Point(118, 161);
            this.edRegEx.Name = "edRegEx";
            this.edRegEx.Size = new System.Drawing.Size(320, 20);
            this.edRegEx.TabIndex = 13;
            // 
            // lbRegEx
            // 
            this.lbRegEx.AutoSize = true;
            this.lbRegEx.Location = new System.Drawing.Point(18, 164);
            this.lbRegEx.Name = "lbRegEx";
            this.lbRegEx.Size = new System.Drawing.Size(42, 13);
            this.lbRegEx.TabIndex = 12;
            this.lbRegEx.Text = "RegEx:";
            // 
            // ExternalPluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edRegEx);
            this.Controls.Add(this.lbRegEx);
            this.Controls.Add(this.edEncoding);
            this.Controls.Add(this.lbEncoding);
            this.Controls.Add(this.btFile);
            this.Controls.Add(this.edValuePrefix);
            this.Controls.Add(this.lbValuePrefix);
            this.Controls.Add(this.cbExtractValue);
            this.Controls.Add(this.edInactiveMaxExitCode);
            this.Controls.Add(this.lbInactiveMaxExitCode);
            this.Controls.Add(this.edInactiveMinExitCode);
            this.Controls.Add(this.cbInactiveByExitCode);
            this.Controls.Add(this.edArguments);
            this.Controls.Add(this.lbArguments);
            this.Controls.Add(this.edFile);
            this.Controls.Add(this.lbFile);
            this.Name = "ExternalPluginEditor";
            this.Size = new System.Drawing.Size(441, 213);
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMinExitCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMaxExitCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbFile;
        private System.Windows.Forms.TextBox edFile;
        private System.Windows.Forms.TextBox edArguments;
        private System.Windows.Forms.Label lbArguments;
        private System.Windows.Forms.CheckBox cbInactiveByExitCode;
        private System.Windows.Forms.NumericUpDown edInactiveMinExitCode;
        private System.Windows.Forms.Label lbInactiveMaxExitCode;
        private System.Windows.Forms.NumericUpDown edInactiveMaxExitCode;
        private System.Windows.Forms.CheckBox cbExtractValue;
        private System.Windows.Forms.Label lbValuePrefix;
        private System.Windows.Forms.TextBox edValuePrefix;
        private System.Windows.Forms.Button btFile;
        private System.Windows.Forms.Label lbEncoding;
        private System.Windows.Forms.ComboBox edEncoding;
        private System.Windows.Forms.TextBox edRegEx;
        private System.Windows.Forms.Label lbRegEx;
    }
}
