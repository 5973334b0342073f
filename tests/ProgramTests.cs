/*
 * Each test starts the whole program on the shared UI thread and acts on its main window once the
 * About child reports no valid licence. Values are copied into locals inside the callback because
 * the assertions only run after RunProgram has closed the window and returned. MessageBoxes
 * answers any dialog that opens and records it as "caption: text".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrisaLix.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartChecksTheLicenceAndDisablesTheFormMenu()
        {
            Ui.OnUiThread(() =>
            {
                string licenseText = null;
                // It starts true, and licenseText starts null, so both assertions fail if the
                // callback never runs.
                bool formMenuEnabled = true;
                Ui.RunProgram(main =>
                {
                    var about = main.MdiChildren.Single(f => f.Name == "AboutUsForm");
                    licenseText = Ui.Find<Label>(about, "labelLicenseInfo").Text;
                    formMenuEnabled = main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Form").Enabled;
                });
                Assert.Equal("License Expiry Date: No valid license found.", licenseText);
                Assert.False(formMenuEnabled);
            });
        }

        [Fact]
        public void ApplyLicenseRefusesBadKeysAndTheServerRefusesAWellFormedOne()
        {
            Ui.OnUiThread(() =>
            {
                var texts = new List<string>();
                Ui.RunProgram(main =>
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var about = main.MdiChildren.Single(f => f.Name == "AboutUsForm");
                        var keyBox = Ui.Find<TextBox>(about, "licenseKeyTextBox");
                        var apply = Ui.Find<Button>(about, "applyLicenseButton");
                        // The captured texts follow the order of these keys: blank, containing a
                        // semicolon, then well-formed.
                        foreach (var key in new[] { " ", "ABCD;1234", "ABCD-1234" })
                        {
                            keyBox.Text = key;
                            apply.PerformClick();
                        }
                        // The click handlers may finish asynchronously, so this pumps messages
                        // until all three boxes have been answered.
                        Ui.PumpUntil(() => boxes.Texts.Count == 3);
                        // This keeps the list reference; Dispose only stops the timer, so the list
                        // stays filled.
                        texts = boxes.Texts;
                    }
                });
                Assert.Equal(new[]
                {
                    "Invalid License: Please enter a valid license key.",
                    "Invalid License: Invalid characters in the license key. Please enter a valid license key.",
                    "License Application Failed: Failed to apply the license. Please check the provided license key.",
                }, texts);
            });
        }

        [Fact]
        public void ASecondStartSaysAnotherInstanceIsRunning()
        {
            Ui.OnUiThread(() =>
            {
                var texts = new List<string>();
                Ui.RunProgram(main =>
                {
                    using (var boxes = new MessageBoxes())
                    {
                        // The first instance still holds the single-instance mutex here, so this
                        // second start should show exactly one box.
                        AppDomain.CurrentDomain.ExecuteAssembly(typeof(InvoiceForm).Assembly.Location);
                        texts = boxes.Texts;
                    }
                });
                Assert.Equal(new[] { "Application Running: Another instance of the application is already running." }, texts);
            });
        }
    }
}
