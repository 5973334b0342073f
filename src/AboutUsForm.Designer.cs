namespace BrisaLix
{
    partial class AboutUsForm
    {
        private System.Windows.Forms.Label labelLicenseInfo;
        private System.Windows.Forms.Label labelDaysLeft;
        private System.Windows.Forms.Label labelInstalledVersion;
        private System.Windows.Forms.LinkLabel linkLabelGetLicense;
        private System.Windows.Forms.Button applyLicenseButton;
        private System.Windows.Forms.TextBox licenseKeyTextBox;
        private System.Windows.Forms.Label labelMacAddress;
        private System.Windows.Forms.Label LicenseKeyLabel;
        private System.Windows.Forms.Label labelMachineName;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelOSVersion;
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutUsForm));
            this.labelLicenseInfo = new System.Windows.Forms.Label();
            this.labelDaysLeft = new System.Windows.Forms.Label();
            this.labelInstalledVersion = new System.Windows.Forms.Label();
            this.linkLabelGetLicense = new System.Windows.Forms.LinkLabel();
            this.applyLicenseButton = new System.Windows.Forms.Button();
            this.licenseKeyTextBox = new System.Windows.Forms.TextBox();
            this.labelMacAddress = new System.Windows.Forms.Label();
            this.LicenseKeyLabel = new System.Windows.Forms.Label();
            this.labelMachineName = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelOSVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelLicenseInfo
            // 
            this.labelLicenseInfo.AutoSize = true;
            this.labelLicenseInfo.Location = new System.Drawing.Point(12, 9);
            this.labelLicenseInfo.Name = "labelLicenseInfo";
            this.labelLicenseInfo.Size = new System.Drawing.Size(104, 13);
            this.labelLicenseInfo.TabIndex = 0;
            this.labelLicenseInfo.Text = "License Expiry Date:";
            // 
            // labelDaysLeft
            // 
            this.labelDaysLeft.AutoSize = true;
            this.labelDaysLeft.Location = new System.Drawing.Point(12, 34);
            this.labelDaysLeft.Name = "labelDaysLeft";
            this.labelDaysLeft.Size = new System.Drawing.Size(55, 13);
            this.labelDaysLeft.TabIndex = 1;
            this.labelDaysLeft.Text = "Days Left:";
            // 
            // labelInstalledVersion
            // 
            this.labelInstalledVersion.AutoSize = true;
            this.labelInstalledVersion.Location = new System.Drawing.Point(12, 59);
            this.labelInstalledVersion.Name = "labelInstalledVersion";
            this.labelInstalledVersion.Size = new System.Drawing.Size(87, 13);
            this.labelInstalledVersion.TabIndex = 2;
            this.labelInstalledVersion.Text = "Installed Version:";
            // 
            // linkLabelGetLicense
            // 
            this.linkLabelGetLicense.AutoSize = true;
            this.linkLabelGetLicense.Location = new System.Drawing.Point(12, 183);
            this.linkLabelGetLicense.Name = "linkLabelGetLicense";
            this.linkLabelGetLicense.Size = new System.Drawing.Size(98, 13);
            this.linkLabelGetLicense.TabIndex = 3;
            this.linkLabelGetLicense.TabStop = true;
            this.linkLabelGetLicense.Text = "Get a License Now";
            this.linkLabelGetLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGetLicense_LinkClicked);
            // 
            // applyLicenseButton
            // 
            this.applyLicenseButton.Location = new System.Drawing.Point(73, 235);
            this.applyLicenseButton.Name = "applyLicenseButton";
            this.applyLicenseButton.Size = new System.Drawing.Size(75, 23);
            this.applyLicenseButton.TabIndex = 6;
            this.applyLicenseButton.Text = "Apply License";
            this.applyLicenseButton.UseVisualStyleBackColor = true;
            this.applyLicenseButton.Click += new System.EventHandler(this.applyLicenseButton_Click);
            // 
            // licenseKeyTextBox
            // 
            this.licenseKeyTextBox.Location = new System.Drawing.Point(114, 209);
            this.licenseKeyTextBox.Name = "licenseKeyTextBox";
            this.licenseKeyTextBox.Size = new System.Drawing.Size(168, 20);
            this.licenseKeyTextBox.TabIndex = 5;
            this.licenseKeyTextBox.Visible = false;
            // 
            // labelMacAddress
            // 
            this.labelMacAddress.AutoSize = true;
            this.labelMacAddress.Location = new System.Drawing.Point(12, 84);
            this.labelMacAddress.Name = "labelMacAddress";
            this.labelMacAddress.Size = new System.Drawing.Size(85, 13);
            this.labelMacAddress.TabIndex = 7;
            this.labelMacAddress.Text = "System Address:";
            // 
            // LicenseKeyLabel
            // 
            this.LicenseKeyLabel.AutoSize = true;
            this.LicenseKeyLabel.Location = new System.Drawing.Point(12, 212);
            this.LicenseKeyLabel.Name = "LicenseKeyLabel";
            this.LicenseKeyLabel.Size = new System.Drawing.Size(96, 13);
            this.LicenseKeyLabel.TabIndex = 8;
            this.LicenseKeyLabel.Text = "Enter License Key:";
            // 
            // labelMachineName
            // 
            this.labelMachineName.AutoSize = true;
            this.labelMachineName.Location = new System.Drawing.Point(14, 108);
            this.labelMachineName.Name = "labelMachineName";
            this.labelMachineName.Size = new System.Drawing.Size(82, 13);
            this.labelMachineName.TabIndex = 9;
            this.labelMachineName.Text = "Machine Name:";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(14, 132);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(63, 13);
            this.labelUserName.TabIndex = 10;
            this.labelUserName.Text = "User Name:";
            // 
            // labelOSVersion
            // 
            this.labelOSVersion.AutoSize = true;
            this.labelOSVersion.Location = new System.Drawing.Point(14, 157);
            this.labelOSVersion.Name = "labelOSVersion";
            this.labelOSVersion.Size = new System.Drawing.Size(63, 13);
            this.labelOSVersion.TabIndex = 11;
            this.labelOSVersion.Text = "OS Version:";
            // 
            // AboutUsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 277);
            this.Controls.Add(this.labelOSVersion);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.labelMachineName);
            this.Controls.Add(this.LicenseKeyLabel);
            this.Controls.Add(this.labelMacAddress);
            this.Controls.Add(this.linkLabelGetLicense);
            this.Controls.Add(this.labelInstalledVersion);
            this.Controls.Add(this.labelDaysLeft);
            this.Controls.Add(this.labelLicenseInfo);
            this.Controls.Add(this.licenseKeyTextBox);
            this.Controls.Add(this.applyLicenseButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AboutUsForm";
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutUsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
