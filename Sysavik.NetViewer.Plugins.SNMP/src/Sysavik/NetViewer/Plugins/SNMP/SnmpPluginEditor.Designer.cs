namespace Sysavik.NetViewer.Plugins.SNMP
{
    partial class SnmpPluginEditor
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
            this.lbVersion = new System.Windows.Forms.Label();
            this.edVersion = new System.Windows.Forms.ComboBox();
            this.lbCommunity = new System.Windows.Forms.Label();
            this.edCommunity = new System.Windows.Forms.TextBox();
            this.lbUserName = new System.Windows.Forms.Label();
            this.edUserName = new System.Windows.Forms.TextBox();
            this.lbAuthentication = new System.Windows.Forms.Label();
            this.edAuthentication = new System.Windows.Forms.ComboBox();
            this.lbAuthPassword = new System.Windows.Forms.Label();
            this.edAuthPassword = new System.Windows.Forms.TextBox();
            this.lbPrivacy = new System.Windows.Forms.Label();
            this.edPrivacy = new System.Windows.Forms.ComboBox();
            this.lbPrivacyPassword = new System.Windows.Forms.Label();
            this.edPrivacyPassword = new System.Windows.Forms.TextBox();
            this.lbOid = new System.Windows.Forms.Label();
            this.edOid = new System.Windows.Forms.TextBox();
            this.btMibBrowser = new System.Windows.Forms.Button();
            this.lbRegEx = new System.Windows.Forms.Label();
            this.edRegEx = new System.Windows.Forms.TextBox();
            this.cbInactive = new System.Windows.Forms.CheckBox();
            this.edInactiveMin = new System.Windows.Forms.NumericUpDown();
            this.lbInactiveMax = new System.Windows.Forms.Label();
            this.edInactiveMax = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMax)).BeginInit();
            this.SuspendLayout();
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Location = new System.Drawing.Point(0, 6);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(45, 13);
            this.lbVersion.TabIndex = 0;
            this.lbVersion.Text = "Version:";
            // 
            // edVersion
            // 
            this.edVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edVersion.FormattingEnabled = true;
            this.edVersion.Items.AddRange(new object[] {
            "SNMPv1",
            "SNMPv2c",
            "SNMPv3"});
            this.edVersion.Location = new System.Drawing.Point(118, 3);
            this.edVersion.Name = "edVersion";
            this.edVersion.Size = new System.Drawing.Size(110, 21);
            this.edVersion.TabIndex = 1;
            this.edVersion.SelectedIndexChanged += new System.EventHandler(this.edChoice_SelectedIndexChanged);
            // 
            // lbCommunity
            // 
            this.lbCommunity.AutoSize = true;
            this.lbCommunity.Location = new System.Drawing.Point(0, 34);
            this.lbCommunity.Name = "lbCommunity";
            this.lbCommunity.Size = new System.Drawing.Size(61, 13);
            this.lbCommunity.TabIndex = 2;
            this.lbCommunity.Text = "Community:";
            // 
            // edCommunity
            // 
            this.edCommunity.Location = new System.Drawing.Point(118, 31);
            this.edCommunity.Name = "edCommunity";
            this.edCommunity.Size = new System.Drawing.Size(110, 20);
            this.edCommunity.TabIndex = 3;
            // 
            // lbUserName
            // 
            this.lbUserName.AutoSize = true;
            this.lbUserName.Location = new System.Drawing.Point(0, 62);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(61, 13);
            this.lbUserName.TabIndex = 4;
            this.lbUserName.Text = "User name:";
            // 
            // edUserName
            // 
            this.edUserName.Location = new System.Drawing.Point(118, 59);
            this.edUserName.Name = "edUserName";
            this.edUserName.Size = new System.Drawing.Size(110, 20);
            this.edUserName.TabIndex = 5;
            // 
            // lbAuthentication
            // 
            this.lbAuthentication.AutoSize = true;
            this.lbAuthentication.Location = new System.Drawing.Point(0, 90);
            this.lbAuthentication.Name = "lbAuthentication";
            this.lbAuthentication.Size = new System.Drawing.Size(78, 13);
            this.lbAuthentication.TabIndex = 6;
            this.lbAuthentication.Text = "Authentication:";
            // 
            // edAuthentication
            // 
            this.edAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edAuthentication.FormattingEnabled = true;
            this.edAuthentication.Items.AddRange(new object[] {
            "None",
            "MD5",
            "SHA1"});
            this.edAuthentication.Location = new System.Drawing.Point(118, 87);
            this.edAuthentication.Name = "edAuthentication";
            this.edAuthentication.Size = new System.Drawing.Size(110, 21);
            this.edAuthentication.TabIndex = 7;
            this.edAuthentication.SelectedIndexChanged += new System.EventHandler(this.edChoice_SelectedIndexChanged);
            // 
            // lbAuthPassword
            // 
            this.lbAuthPassword.AutoSize = true;
            this.lbAuthPassword.Location = new System.Drawing.Point(240, 90);
            this.lbAuthPassword.Name = "lbAuthPassword";
            this.lbAuthPassword.Size = new System.Drawing.Size(56, 13);
            this.lbAuthPassword.TabIndex = 8;
            this.lbAuthPassword.Text = "Password:";
            // 
            // edAuthPassword
            // 
            this.edAuthPassword.Location = new System.Drawing.Point(300, 87);
            this.edAuthPassword.Name = "edAuthPassword";
            this.edAuthPassword.PasswordChar = '*';
            this.edAuthPassword.Size = new System.Drawing.Size(138, 20);
            this.edAuthPassword.TabIndex = 9;
            // 
            // lbPrivacy
            // 
            this.lbPrivacy.AutoSize = true;
            this.lbPrivacy.Location = new System.Drawing.Point(0, 118);
            this.lbPrivacy.Name = "lbPrivacy";
            this.lbPrivacy.Size = new System.Drawing.Size(45, 13);
            this.lbPrivacy.TabIndex = 10;
            this.lbPrivacy.Text = "Privacy:";
            // 
            // edPrivacy
            // 
            this.edPrivacy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edPrivacy.FormattingEnabled = true;
            this.edPrivacy.Items.AddRange(new object[] {
            "None",
            "DES",
            "AES128",
            "AES192",
            "AES256",
            "TripleDES"});
            this.edPrivacy.Location = new System.Drawing.Point(118, 115);
            this.edPrivacy.Name = "edPrivacy";
            this.edPrivacy.Size = new System.Drawing.Size(110, 21);
            this.edPrivacy.TabIndex = 11;
            this.edPrivacy.SelectedIndexChanged += new System.EventHandler(this.edChoice_SelectedIndexChanged);
            // 
            // lbPrivacyPassword
            // 
            this.lbPrivacyPassword.AutoSize = true;
            this.lbPrivacyPassword.Location = new System.Drawing.Point(240, 118);
            this.lbPrivacyPassword.Name = "lbPrivacyPassword";
            this.lbPrivacyPassword.Size = new System.Drawing.Size(56, 13);
            this.lbPrivacyPassword.TabIndex = 12;
            this.lbPrivacyPassword.Text = "Password:";
            // 
            // edPrivacyPassword
            // 
            this.edPrivacyPassword.Location = new System.Drawing.Point(300, 115);
            this.edPrivacyPassword.Name = "edPrivacyPassword";
            this.edPrivacyPassword.PasswordChar = '*';
            this.edPrivacyPassword.Size = new System.Drawing.Size(138, 20);
            this.edPrivacyPassword.TabIndex = 13;
            // 
            // lbOid
            // 
            this.lbOid.AutoSize = true;
            this.lbOid.Location = new System.Drawing.Point(0, 146);
            this.lbOid.Name = "lbOid";
            this.lbOid.Size = new System.Drawing.Size(29, 13);
            this.lbOid.TabIndex = 14;
            this.lbOid.Text = "OID:";
            // 
            // edOid
            // 
            this.edOid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edOid.Location = new System.Drawing.Point(118, 143);
            this.edOid.Name = "edOid";
            this.edOid.Size = new System.Drawing.Size(286, 20);
            this.edOid.TabIndex = 15;
            // 
            // btMibBrowser
            // 
            this.btMibBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btMibBrowser.Location = new System.Drawing.Point(410, 141);
            this.btMibBrowser.Name = "btMibBrowser";
            this.btMibBrowser.Size = new System.Drawing.Size(28, 25);
            this.btMibBrowser.TabIndex = 16;
            this.btMibBrowser.Text = "...";
            this.btMibBrowser.UseVisualStyleBackColor = true;
            this.btMibBrowser.Click += new System.EventHandler(this.btMibBrowser_Click);
            // 
            // lbRegEx
            // 
            this.lbRegEx.AutoSize = true;
            this.lbRegEx.Location = new System.Drawing.Point(0, 174);
            this.lbRegEx.Name = "lbRegEx";
            this.lbRegEx.Size = new System.Drawing.Size(42, 13);
            this.lbRegEx.TabIndex = 17;
            this.lbRegEx.Text = "RegEx:";
            // 
            // edRegEx
            // 
            this.edRegEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edRegEx.Location = new System.Drawing.Point(118, 171);
            this.edRegEx.Name = "edRegEx";
            this.edRegEx.Size = new System.Drawing.Size(320, 20);
            this.edRegEx.TabIndex = 18;
            // 
            // cbInactive
            // 
            this.cbInactive.AutoSize = true;
            this.cbInactive.Location = new System.Drawing.Point(3, 199);
            this.cbInactive.Name = "cbInactive";
            this.cbInactive.Size = new System.Drawing.Size(134, 17);
            this.cbInactive.TabIndex = 19;
            this.cbInactive.Text = "Inactive, if value from:";
            this.cbInactive.UseVisualStyleBackColor = true;
            this.cbInactive.CheckedChanged += new System.EventHandler(this.cbInactive_CheckedChanged);
            // 
            // edInactiveMin
            // 
            this.edInactiveMin.Enabled = false;
            this.edInactiveMin.Location = new System.Drawing.Point(118, 218);
            this.edInactiveMin.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.edInactiveMin.Minimum = new decimal(new int[] {
            -727379968,
            232,
            0,
            -2147483648});
            this.edInactiveMin.Name = "edInactiveMin";
            this.edInactiveMin.Size = new System.Drawing.Size(110, 20);
            this.edInactiveMin.TabIndex = 20;
            // 
            // lbInactiveMax
            // 
            this.lbInactiveMax.AutoSize = true;
            this.lbInactiveMax.Location = new System.Drawing.Point(240, 220);
            this.lbInactiveMax.Name = "lbInactiveMax";
            this.lbInactiveMax.Size = new System.Drawing.Size(19, 13);
            this.lbInactiveMax.TabIndex = 21;
            this.lbInactiveMax.Text = "to:";
            // 
            // edInactiveMax
            // 
            this.edInactiveMax.Enabled = false;
            this.edInactiveMax.Location = new System.Drawing.Point(265, 218);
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
            this.edInactiveMax.TabIndex = 22;
            // 
            // SnmpPluginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edInactiveMax);
            this.Controls.Add(this.lbInactiveMax);
            this.Controls.Add(this.edInactiveMin);
            this.Controls.Add(this.cbInactive);
            this.Controls.Add(this.edRegEx);
            this.Controls.Add(this.lbRegEx);
            this.Controls.Add(this.btMibBrowser);
            this.Controls.Add(this.edOid);
            this.Controls.Add(this.lbOid);
            this.Controls.Add(this.edPrivacyPassword);
            this.Controls.Add(this.lbPrivacyPassword);
            this.Controls.Add(this.edPrivacy);
            this.Controls.Add(this.lbPrivacy);
            this.Controls.Add(this.edAuthPassword);
            this.Controls.Add(this.lbAuthPassword);
            this.Controls.Add(this.edAuthentication);
            this.Controls.Add(this.lbAuthentication);
            this.Controls.Add(this.edUserName);
            this.Controls.Add(this.lbUserName);
            this.Controls.Add(this.edCommunity);
            this.Controls.Add(this.lbCommunity);
            this.Controls.Add(this.edVersion);
            this.Controls.Add(this.lbVersion);
            this.Name = "SnmpPluginEditor";
            this.Size = new System.Drawing.Size(441, 241);
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInactiveMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.ComboBox edVersion;
        private System.Windows.Forms.Label lbCommunity;
        private System.Windows.Forms.TextBox edCommunity;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.TextBox edUserName;
        private System.Windows.Forms.Label lbAuthentication;
        private System.Windows.Forms.ComboBox edAuthentication;
        private System.Windows.Forms.Label lbAuthPassword;
        private System.Windows.Forms.TextBox edAuthPassword;
        private System.Windows.Forms.Label lbPrivacy;
        private System.Windows.Forms.ComboBox edPrivacy;
        private System.Windows.Forms.Label lbPrivacyPassword;
        private System.Windows.Forms.TextBox edPrivacyPassword;
        private System.Windows.Forms.Label lbOid;
        private System.Windows.Forms.TextBox edOid;
        private System.Windows.Forms.Button btMibBrowser;
        private System.Windows.Forms.Label lbRegEx;
        private System.Windows.Forms.TextBox edRegEx;
        private System.Windows.Forms.CheckBox cbInactive;
        private System.Windows.Forms.NumericUpDown edInactiveMin;
        private System.Windows.Forms.Label lbInactiveMax;
        private System.Windows.Forms.NumericUpDown edInactiveMax;
    }
}
