namespace Sysavik.NetViewer.Plugins.SSH
{
    partial class SshPluginEditor
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.lbCommands = new System.Windows.Forms.Label();
			this.edCommands = new System.Windows.Forms.TextBox();
			this.lbValuePrefix = new System.Windows.Forms.Label();
			this.edValuePrefix = new System.Windows.Forms.TextBox();
			this.lbEncoding = new System.Windows.Forms.Label();
			this.edEncoding = new System.Windows.Forms.ComboBox();
			this.edMeasure = new System.Windows.Forms.ComboBox();
			this.lbMeasure = new System.Windows.Forms.Label();
			this.edPort = new System.Windows.Forms.NumericUpDown();
			this.lbPort = new System.Windows.Forms.Label();
			this.edAuthentication = new System.Windows.Forms.ComboBox();
			this.lbAuthentication = new System.Windows.Forms.Label();
		    this.edPrivateKeyFile = new System.Windows.Forms.TextBox();
		    this.lbPrivateKeyFile = new System.Windows.Forms.Label();
		    this.btFile = new System.Windows.Forms.Button();
		    this.edKeyPassPhrase = new System.Windows.Forms.TextBox();
		    this.lbKeyPassPhrase = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.edPort)).BeginInit();
			this.SuspendLayout();
			// 
			// lbCommands
			// 
			this.lbCommands.AutoSize = true;
			this.lbCommands.Location = new System.Drawing.Point(0, 119);
			this.lbCommands.Name = "lbCommands";
			this.lbCommands.Size = new System.Drawing.Size(62, 13);
			this.lbCommands.TabIndex = 0;
			this.lbCommands.Text = "Commands:";
			// 
			// edCommands
			// 
			this.edCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.edCommands.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.edCommands.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.edCommands.Location = new System.Drawing.Point(118, 116);
			this.edCommands.Multiline = true;
			this.edCommands.Name = "edCommands";
			this.edCommands.Size = new System.Drawing.Size(320, 48);
			this.edCommands.TabIndex = 1;
			// 
			// lbValuePrefix
			// 
			this.lbValuePrefix.AutoSize = true;
			this.lbValuePrefix.Location = new System.Drawing.Point(0, 204);
			this.lbValuePrefix.Name = "lbValuePrefix";
			this.lbValuePrefix.Size = new System.Drawing.Size(59, 13);
			this.lbValuePrefix.TabIndex = 11;
			this.lbValuePrefix.Text = "Text prefix:";
			// 
			// edValuePrefix
			// 
			this.edValuePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.edValuePrefix.Location = new System.Drawing.Point(118, 201);
			this.edValuePrefix.Name = "edValuePrefix";
			this.edValuePrefix.Size = new System.Drawing.Size(320, 20);
			this.edValuePrefix.TabIndex = 12;
			// 
			// lbEncoding
			// 
			this.lbEncoding.AutoSize = true;
			this.lbEncoding.Location = new System.Drawing.Point(0, 232);
			this.lbEncoding.Name = "lbEncoding";
			this.lbEncoding.Size = new System.Drawing.Size(55, 13);
			this.lbEncoding.TabIndex = 13;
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
			this.edEncoding.Location = new System.Drawing.Point(118, 229);
			this.edEncoding.Name = "edEncoding";
			this.edEncoding.Size = new System.Drawing.Size(110, 21);
			this.edEncoding.TabIndex = 14;
			// 
			// edMeasure
			// 
			this.edMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.edMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.edMeasure.FormattingEnabled = true;
			this.edMeasure.Items.AddRange(new object[] {
            "Execution duration",
            "Value from console text"});
			this.edMeasure.Location = new System.Drawing.Point(118, 172);
			this.edMeasure.Name = "edMeasure";
			this.edMeasure.Size = new System.Drawing.Size(320, 21);
			this.edMeasure.TabIndex = 10;
			// 
			// lbMeasure
			// 
			this.lbMeasure.AutoSize = true;
			this.lbMeasure.Location = new System.Drawing.Point(0, 175);
			this.lbMeasure.Name = "lbMeasure";
			this.lbMeasure.Size = new System.Drawing.Size(51, 13);
			this.lbMeasure.TabIndex = 9;
			this.lbMeasure.Text = "&Measure:";
			// 
			// edPort
			// 
			this.edPort.Location = new System.Drawing.Point(118, 3);
			this.edPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.edPort.Name = "edPort";
			this.edPort.Size = new System.Drawing.Size(110, 20);
			this.edPort.TabIndex = 16;
			// 
			// lbPort
			// 
			this.lbPort.AutoSize = true;
			this.lbPort.Location = new System.Drawing.Point(0, 5);
			this.lbPort.Name = "lbPort";
			this.lbPort.Size = new System.Drawing.Size(29, 13);
			this.lbPort.TabIndex = 15;
			this.lbPort.Text = "Port:";
			// 
			// edAuthentication
			// 
			this.edAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.edAuthentication.FormattingEnabled = true;
			this.edAuthentication.Items.AddRange(new object[] {
            "Password",
            "Public key"});
			this.edAuthentication.Location = new System.Drawing.Point(118, 31);
			this.edAuthentication.Name = "edAuthentication";
			this.edAuthentication.Size = new System.Drawing.Size(110, 21);
			this.edAuthentication.TabIndex = 18;
			// 
			// lbAuthentication
			// 
			this.lbAuthentication.AutoSize = true;
			this.lbAuthentication.Location = new System.Drawing.Point(0, 34);
			this.lbAuthentication.Name = "lbAuthentication";
			this.lbAuthentication.Size = new System.Drawing.Size(78, 13);
			this.lbAuthentication.TabIndex = 17;
			this.lbAuthentication.Text = "Authentication:";
			// 
			// edPrivateKeyFile
			// 
			this.edPrivateKeyFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.edPrivateKeyFile.Location = new System.Drawing.Point(118, 60);
			this.edPrivateKeyFile.Name = "edPrivateKeyFile";
			this.edPrivateKeyFile.Size = new System.Drawing.Size(286, 20);
			this.edPrivateKeyFile.TabIndex = 20;
			// 
			// lbPrivateKeyFile
			// 
			this.lbPrivateKeyFile.AutoSize = true;
			this.lbPrivateKeyFile.Location = new System.Drawing.Point(0, 63);
			this.lbPrivateKeyFile.Name = "lbPrivateKeyFile";
			this.lbPrivateKeyFile.Size = new System.Drawing.Size(79, 13);
			this.lbPrivateKeyFile.TabIndex = 19;
			this.lbPrivateKeyFile.Text = "Private key file:";
			// 
			// btFile
			// 
			this.btFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btFile.Location = new System.Drawing.Point(410, 57);
			this.btFile.Name = "btFile";
			this.btFile.Size = new System.Drawing.Size(28, 25);
			this.btFile.TabIndex = 21;
			this.btFile.Text = "...";
			this.btFile.UseVisualStyleBackColor = true;
			this.btFile.Click += new System.EventHandler(this.btFile_Click);
			// 
			// edKeyPassPhrase
			// 
			this.edKeyPassPhrase.Location = new System.Drawing.Point(118, 88);
			this.edKeyPassPhrase.Name = "edKeyPassPhrase";
			this.edKeyPassPhrase.PasswordChar = '*';
			this.edKeyPassPhrase.Size = new System.Drawing.Size(110, 20);
			this.edKeyPassPhrase.TabIndex = 23;
			// 
			// lbKeyPassPhrase
			// 
			this.lbKeyPassPhrase.AutoSize = true;
			this.lbKeyPassPhrase.Location = new System.Drawing.Point(0, 90);
			this.lbKeyPassPhrase.Name = "lbKeyPassPhrase";
			this.lbKeyPassPhrase.Size = new System.Drawing.Size(85, 13);
			this.lbKeyPassPhrase.TabIndex = 22;
			this.lbKeyPassPhrase.Text = "Key passphrase:";
			// 
			// SshPluginEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.edKeyPassPhrase);
		    this.Controls.Add(this.lbKeyPassPhrase);
		    this.Controls.Add(this.btFile);
		    this.Controls.Add(this.edPrivateKeyFile);
		    this.Controls.Add(this.lbPrivateKeyFile);
		    this.Controls.Add(this.edAuthentication);
		    this.Controls.Add(this.lbAuthentication);
			this.Controls.Add(this.edPort);
			this.Controls.Add(this.lbPort);
			this.Controls.Add(this.edMeasure);
			this.Controls.Add(this.lbMeasure);
			this.Controls.Add(this.edEncoding);
			this.Controls.Add(this.lbEncoding);
			this.Controls.Add(this.edValuePrefix);
			this.Controls.Add(this.lbValuePrefix);
			this.Controls.Add(this.edCommands);
			this.Controls.Add(this.lbCommands);
			this.Name = "SshPluginEditor";
			this.Size = new System.Drawing.Size(441, 253);
			((System.ComponentModel.ISupportInitialize)(this.edPort)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lbCommands;
        private System.Windows.Forms.TextBox edCommands;
        private System.Windows.Forms.Label lbValuePrefix;
        private System.Windows.Forms.TextBox edValuePrefix;
        private System.Windows.Forms.Label lbEncoding;
        private System.Windows.Forms.ComboBox edEncoding;
        private System.Windows.Forms.ComboBox edMeasure;
        private System.Windows.Forms.Label lbMeasure;
        private System.Windows.Forms.NumericUpDown edPort;
        private System.Windows.Forms.Label lbPort;
		private System.Windows.Forms.ComboBox edAuthentication;
		private System.Windows.Forms.Label lbAuthentication;
		private System.Windows.Forms.TextBox edPrivateKeyFile;
		private System.Windows.Forms.Label lbPrivateKeyFile;
		private System.Windows.Forms.Button btFile;
		private System.Windows.Forms.TextBox edKeyPassPhrase;
		private System.Windows.Forms.Label lbKeyPassPhrase;
	}
} // namespace Sysavik.NetViewer.Plugins.SSH
