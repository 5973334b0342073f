/*
 * Shows the installed version, machine details and license state, and lets the user enter a
 * license key when no usable license is found. The constructor captures the version and machine id
 * once and hides the entry controls. Load then fills the labels, awaits
 * LicenseManager.CheckLicenseAsync with that machine id, and reveals the entry controls for a
 * missing or expired license. The apply button checks the key locally and sends it with the same
 * machine id to LicenseManager.ApplyLicenseAsync; on success it shows the new expiry and hides the
 * entry controls again.
 */
using System;
using BrisaLix.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrisaLix.Models;
namespace BrisaLix
{
    public partial class AboutUsForm : Form
    {
        private string installedVersion;
        /// <summary>
        /// Read once in the constructor and reused by both the license check and the apply call, so
        /// both send the same id.
        /// </summary>
        private string machineId;

        public AboutUsForm()
        {
            InitializeComponent();
            installedVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            machineId = LicenseManager.GetMachineId();
            // The entry controls start hidden and appear only after Load decides that the license
            // is missing or expired.
            SetLicenseControlsVisibility(false);
        }
        /// <summary>
        /// Shows or hides the link, key box, key label and apply button together. It passes the
        /// opposite flag to an InvoiceForm MDI parent, so hiding the entry controls sends true to
        /// ManageMenuForInvalidLicense. Without an InvoiceForm parent, only the controls change.
        /// </summary>
        private void SetLicenseControlsVisibility(bool isVisible)
        {
            linkLabelGetLicense.Visible = isVisible;
            licenseKeyTextBox.Visible = isVisible;
            applyLicenseButton.Visible = isVisible;
            applyLicenseButton.Enabled = isVisible;
            LicenseKeyLabel.Visible = isVisible;

            // Access the parent InvoiceForm using MdiParent
            if (MdiParent is InvoiceForm invoiceForm)
            {
                // Call the method on the InvoiceForm to manage its Form menu
                invoiceForm.ManageMenuForInvalidLicense(!isVisible);
            }
        }
        private async void AboutUsForm_Load(object sender, EventArgs e)
        {
            labelInstalledVersion.Text = "Installed Version: " + installedVersion;
            labelMacAddress.Text = "Encrypted System Address: "  + machineId;
            
            labelMachineName.Text = "Machine Name: " + Environment.MachineName;

            labelUserName.Text = "User Name: " + Environment.UserName;

            labelOSVersion.Text = string.Format("OS Version: {0}", Environment.OSVersion);

            // The static labels are already filled before this await, so they show while the check
            // runs.
            var licenseInfo = await LicenseManager.CheckLicenseAsync(machineId);

            if (licenseInfo.IsValid)
            {
                // The cast truncates toward zero. An expiry 2.7 days ahead shows 2, and one 12
                // hours past gives -0.5, which becomes 0 and still takes the not-expired branch
                // below.
                int daysLeft = (int)(licenseInfo.ExpiryDate - DateTime.Now).TotalDays;

                if (daysLeft >= 0)
                {
                    labelLicenseInfo.Text = "License Expiry Date: " + licenseInfo.ExpiryDate.ToShortDateString();
                    labelDaysLeft.Text = string.Format("Days Left: {0}", daysLeft);
                }
                else
                {
                    labelLicenseInfo.Text = "License Expiry Date: License has expired.";
                    labelDaysLeft.Text = "Days Left: License has expired.";
                    // Do not hide controls or invalidate the form when license has expired
                    SetLicenseControlsVisibility(true);
                }
            }
            else
            {
                labelLicenseInfo.Text = "License Expiry Date: No valid license found.";
                labelDaysLeft.Text = "Days Left: No valid license found.";
                SetLicenseControlsVisibility(true);
            }
        }
        private void linkLabelGetLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.licensing-portal.example/getLicense");
        }

        private async void applyLicenseButton_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is caught first so it gets its own message. Otherwise
            // the character check below would reject a lone space with the less specific text.
            if (string.IsNullOrWhiteSpace(licenseKeyTextBox.Text))
            {
                MessageBox.Show("Please enter a valid license key.", "Invalid License", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Check for invalid characters in the license key
            if (ContainsInvalidCharacters(licenseKeyTextBox.Text))
            {
                MessageBox.Show("Invalid characters in the license key. Please enter a valid license key.", "Invalid License", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string enteredLicenseKey = licenseKeyTextBox.Text;

            var licenseInfo = await LicenseManager.ApplyLicenseAsync(enteredLicenseKey, machineId);

            if (licenseInfo.IsValid)
            {
                labelLicenseInfo.Text = "License Expiry Date: " + licenseInfo.ExpiryDate.ToShortDateString();
                labelDaysLeft.Text = string.Format("Days Left: {0}", (int)(licenseInfo.ExpiryDate - DateTime.Now).TotalDays);
                SetLicenseControlsVisibility(false);

                MessageBox.Show("License successfully applied.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Failed to apply the license. Please check the provided license key.", "License Application Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool ContainsInvalidCharacters(string input)
        {
            // Any key containing one of these characters is rejected, including space, tab, CR and
            // LF. Letters, digits, '-', '_', '.' and other unlisted characters pass, so
            // "ABCD-1234" is accepted and "ABCD 1234" is rejected.
            char[] invalidChars = { '<', '>', '@', '#', '%', '^', '&', '*', '(', ')', '+', '=', '{', '}', '[', ']', '|', '\\', ';', ':', '"', '\'', ',', '?', ' ', '\t', '\r', '\n' };

            return input.Any(c => invalidChars.Contains(c));
        }
    }
}
