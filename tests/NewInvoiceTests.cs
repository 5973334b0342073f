/*
 * Fills NewInvoiceForm through its controls, then checks the saved month file, the invoice-count
 * file, the computed totals and the boxes shown along the way. Save, save-and-print and
 * save-and-email all end in the same save-more question: Yes keeps the form open with the next job
 * number, and No closes it. Other tests call HtmlManager.GenerateHtml directly and send mail to a
 * local aiosmtpd server, reading the PDF attachment back with pdftotext. The last tests press keys
 * and leave text boxes through protected Control methods to check input filtering and formatting,
 * including under a German culture.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using BrisaLix.Common;
using BrisaLix.Models;
using Xunit;

namespace BrisaLix.Tests
{
    public class NewInvoiceTests
    {
        /// <summary>
        /// Adds a blank row and fills only Item, Quantity and Rate. The form works out Amount and
        /// the totals: for example, 3 × 40 plus 1 × 50 gives the subtotal 170.
        /// </summary>
        private static void AddItem(Form form, string item, string quantity, string rate)
        {
            var grid = Ui.Find<DataGridView>(form, "dgvItemFields");
            var row = grid.Rows[grid.Rows.Add()];
            row.Cells["Item"].Value = item;
            row.Cells["Quantity"].Value = quantity;
            row.Cells["Rate"].Value = rate;
        }

        /// <summary>
        /// Single makes the test fail unless the month file holds exactly one invoice.
        /// </summary>
        private static XElement SavedInvoice() =>
            XElement.Load(DataFiles.MonthFile(DateTime.Now.Year, DateTime.Now.Month)).Elements("InvoiceDetail").Single();

        /// <summary>
        /// The expected text of the box shown after each successful save in these tests.
        /// </summary>
        private const string SaveMore = "Save More Invoices: Invoice saved successfully. Do you want to save more invoices?";

        [Fact]
        public void SaveWritesTheMonthFileAndRaisesTheJobNumber()
        {
            Ui.OnUiThread(() =>
            {
                // After one save the count file holds 1, and the job number moves from INV-1 to
                // INV-2.
                DataFiles.Reset(DataFiles.Configuration(false), DataFiles.Companies("Acme"), DataFiles.Items);
                using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.Yes))
                using (var form = new NewInvoiceForm())
                {
                    form.Show();
                    Assert.Equal("INV-1", Ui.Find<TextBox>(form, "txtJobNo").Text);
                    // Index 1 selects Acme, and choosing it fills in the company's address.
                    Ui.Find<ComboBox>(form, "cbBillTo").SelectedIndex = 1;
                    Assert.Equal("Acme Address", Ui.Find<TextBox>(form, "txtBillToAddress").Text);
                    AddItem(form, "Service", "3", "40");
                    AddItem(form, "Parts", "1", "50");
                    Assert.Equal("170", Ui.Find<TextBox>(form, "txtSubTotal").Text);
                    // With the first Yes, deleting row 1 (Parts, 50) drops the subtotal from 170
                    // to 120. The saved Total and the lone item's Amount are both 120 = 3 × 40.
                    Ui.ClickCell(Ui.Find<DataGridView>(form, "dgvItemFields"), "OnCellContentClick", "Delete", 1);
                    Assert.Equal("120", Ui.Find<TextBox>(form, "txtSubTotal").Text);

                    Ui.Find<Button>(form, "btnSave").PerformClick();

                    Assert.Equal(new[] { "Confirmation: Are you sure you want to delete this record?", SaveMore }, boxes.Texts);
                    var invoice = SavedInvoice();
                    Assert.Equal("120", invoice.Element("Total").Value);
                    Assert.Equal("INV-1", invoice.Element("JobNo").Value);
                    Assert.Equal("Acme", invoice.Element("BillToName").Value);
                    var item = invoice.Element("InvoiceItems").Element("InvoiceItem");
                    Assert.Equal(new[] { "Service", "3", "40", "120" }, new[] { "Item", "Quantity", "Rate", "Amount" }.Select(n => item.Element(n).Value));
                    Assert.Equal("1", XElement.Load(FilePathManager.InvoiceCountFilePath).Value);
                    Assert.Equal("INV-2", Ui.Find<TextBox>(form, "txtJobNo").Text);
                }
            });
        }

        [Fact]
        public void TermsModeBalanceAddsTaxAndShippingAndMustNotBeNegative()
        {
            Ui.OnUiThread(() =>
            {
                // Here Discount is an amount, not a percentage. 1 × 5 less 10 is -5, tax at 5% is
                // -0.25, and adding the 2.50 shipping gives the -2.75 balance that Save refuses.
                DataFiles.Reset(DataFiles.Configuration(true, "1000", "<Discount>10</Discount><TaxRate>5</TaxRate><Shipping>2.50</Shipping>"),
                    DataFiles.Companies("Acme"), DataFiles.Items);
                using (var boxes = new MessageBoxes(DialogResult.OK, DialogResult.No))
                using (var form = new NewInvoiceForm())
                {
                    form.Show();
                    Assert.Equal("1001", Ui.Find<TextBox>(form, "txtJobNo").Text);
                    Ui.Find<ComboBox>(form, "cbBillTo").SelectedIndex = 1;
                    AddItem(form, "Service", "1", "5");
                    Ui.Find<Button>(form, "btnSave").PerformClick();
                    Assert.Equal("-2.75", Ui.Find<TextBox>(form, "txtBalance").Text);

                    var grid = Ui.Find<DataGridView>(form, "dgvItemFields");
                    // Editing the cells recalculates without a button. 4 × 25 = 100, less 10 is
                    // 90.00, tax at 5% is 4.50, and adding 2.50 gives 97.00, all shown with two
                    // decimals in terms mode.
                    grid.Rows[0].Cells["Quantity"].Value = "4";
                    grid.Rows[0].Cells["Rate"].Value = "25";
                    Assert.Equal(new[] { "90.00", "4.50", "97.00" }, new[] { "txtSubTotalLessDiscount", "txtTotalTax", "txtBalance" }.Select(n => Ui.Find<TextBox>(form, n).Text));
                    // This save passes, and answering No to the save-more question closes and
                    // disposes the form.
                    Ui.Find<Button>(form, "btnSave").PerformClick();

                    Assert.Equal(new[] { "Validation Error: Balance amount should be equal to or greater than 0.", SaveMore }, boxes.Texts);
                    Assert.Equal("97.00", SavedInvoice().Element("Balance").Value);
                    Assert.True(form.IsDisposed);
                }
            });
        }

        [Fact]
        public void SaveRefusesAnInvoiceWithoutCompanyItemsOrRate()
        {
            Ui.OnUiThread(() =>
            {
                DataFiles.Reset(DataFiles.Configuration(false), DataFiles.Companies("Acme"), DataFiles.Items);
                using (var boxes = new MessageBoxes())
                using (var form = new NewInvoiceForm())
                {
                    form.Show();
                    var save = Ui.Find<Button>(form, "btnSave");
                    // Each click stops at the first missing piece: no bill-to company, then no
                    // items, then an item without a rate. Nothing is written, and Save stays
                    // enabled.
                    save.PerformClick();
                    Ui.Find<ComboBox>(form, "cbBillTo").SelectedIndex = 1;
                    save.PerformClick();
                    AddItem(form, "Service", "2", null);
                    save.PerformClick();

                    Assert.Equal(new[]
                    {
                        "Validation Error: Please select the bill to company.",
                        "Validation Error: Please add at least one item to the grid.",
                        "Validation Error: Please enter values for 'Item,' 'Quantity,' and 'Rate' for all items in the grid.",
                    }, boxes.Texts);
                    Assert.False(File.Exists(DataFiles.MonthFile(DateTime.Now.Year, DateTime.Now.Month)));
                    Assert.True(save.Enabled);
                }
            });
        }

        [Fact]
        public void SavePrintSavesTheInvoiceWhenThePreviewCannotOpen()
        {
            Ui.OnUiThread(() =>
            {
                DataFiles.Reset(DataFiles.Configuration(false), DataFiles.Companies("Acme"), DataFiles.Items);
                using (var boxes = new MessageBoxes(DialogResult.OK, DialogResult.No))
                using (var form = new NewInvoiceForm())
                {
                    form.Show();
                    Ui.Find<ComboBox>(form, "cbBillTo").SelectedIndex = 1;
                    AddItem(form, "Parts", "2", "15");

                    // Printing fails with the default NotImplementedException message, yet the
                    // invoice is still saved with Total 30 = 2 × 15. The test waits until both
                    // boxes are recorded.
                    Ui.Find<Button>(form, "btnSavePrint").PerformClick();
                    Ui.PumpUntil(() => boxes.Texts.Count == 2);

                    Assert.Equal("Print Error: Error printing the invoice: The method or operation is not implemented.", boxes.Texts[0]);
                    Assert.Equal(SaveMore, boxes.Texts[1]);
                    Assert.Equal("30", SavedInvoice().Element("Total").Value);
                }
            });
        }

        [Fact]
        public void PrintPageHasTwoCopiesSideBySideOrOneAboveTheOther()
        {
            // Built in memory, with no form or data files. Balance 97.00 differs from Total 100,
            // so the Balance Due cell is seen to carry the balance.
            var invoice = new InvoiceDetail { BillToName = "Acme", IncludeTermsDefaultRate = true, Total = "100", Balance = "97.00" };
            invoice.InvoiceItems.Add(new InvoiceItem { Item = "Service", Quantity = "4", Rate = "25", Amount = "100" });
            var manager = new HtmlManager();

            // Both layouts print the invoice twice, so the item cell and the Balance Due row each
            // appear exactly two times.
            foreach (var html in new[] { manager.GenerateHtml(invoice, true), manager.GenerateHtml(invoice, false) })
            {
                Assert.Equal(2, Regex.Matches(html, ">Service</td>").Count);
                Assert.Equal(2, Regex.Matches(html, "Balance Due</strong></td><td[^>]*>[^<]*97.00</td>").Count);
            }
            // Side by side: both copies in one row, split by a 50px gap cell; else a spacer row between them.
            Assert.Contains("<td width=\"50px\"></td>", manager.GenerateHtml(invoice, true));
            Assert.DoesNotContain("<td width=\"50px\"></td>", manager.GenerateHtml(invoice, false));
            Assert.Contains("<tr><td style=\"height: 10px;\"></td></tr>", manager.GenerateHtml(invoice, false));
        }

        [Fact]
        public void SaveEmailMailsTheInvoiceAsAPdf()
        {
            int port = FreePort();
            // Creates the mailbox under a unique temp folder. aiosmtpd's Mailbox handler stores
            // each message in Maildir form, which needs the tmp, new and cur folders.
            string mailbox = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "brisalix-mail-" + Guid.NewGuid().ToString("N"))).FullName;
            foreach (var folder in new[] { "tmp", "new", "cur" })
            {
                Directory.CreateDirectory(Path.Combine(mailbox, folder));
            }
            // -n keeps aiosmtpd from changing its user, -l sets the listen address and -c names
            // the handler class, whose argument is the mailbox path.
            using (var smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:{port} -c aiosmtpd.handlers.Mailbox {mailbox}") { UseShellExecute = false }))
            {
                try
                {
                    // Waits for the server to accept connections before the form sends, so the
                    // send doesn't meet a server that is still starting.
                    WaitForPort(port);
                    Ui.OnUiThread(() =>
                    {
                        // Points the mail settings at the local server, without SSL and with an
                        // empty password.
                        DataFiles.Reset(DataFiles.Configuration(false), DataFiles.Companies("Acme"), DataFiles.Items,
                            ("EmailConfigurationData.xml", $"<EmailConfiguration><EmailServer>127.0.0.1</EmailServer><Port>{port}</Port><Username>billing@example.com</Username>" +
                             "<Password></Password><UseSsl>false</UseSsl><To>accounts@example.com</To><Subject>Your invoice</Subject><Body>Attached.</Body></EmailConfiguration>"));
                        using (var boxes = new MessageBoxes(DialogResult.OK, DialogResult.No))
                        using (var form = new NewInvoiceForm())
                        {
                            form.Show();
                            Ui.Find<ComboBox>(form, "cbBillTo").SelectedIndex = 1;
                            AddItem(form, "Service", "1", "75");

                            Ui.Find<Button>(form, "btnSaveEmail").PerformClick();

                            Assert.Equal(new[] { "Email Sent: Email sent successfully.", SaveMore }, boxes.Texts);
                            Assert.Equal("75", SavedInvoice().Element("Total").Value);
                        }
                    });

                    // The one delivered message lands in new, and its To and Subject headers come
                    // from the configuration.
                    string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single());
                    Assert.Matches("(?m)^To: accounts@example.com", mail);
                    Assert.Matches("(?m)^Subject: Your invoice", mail);
                    // Finds the part named attachment.pdf, skips its headers up to the first blank
                    // line and captures the base64 lines that follow. FromBase64String ignores the
                    // line breaks.
                    var attachment = Regex.Match(mail, @"name=""?attachment\.pdf""?[\s\S]*?\r?\n\r?\n([A-Za-z0-9+/=\r\n]+)");
                    byte[] pdf = Convert.FromBase64String(attachment.Groups[1].Value);
                    string pdfPath = Path.Combine(mailbox, "attachment.pdf");
                    File.WriteAllBytes(pdfPath, pdf);
                    // A PDF file starts with %PDF. Given - as its output, pdftotext prints the
                    // text, so the bill-to line can be checked.
                    Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
                    var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"{pdfPath} -") { UseShellExecute = false, RedirectStandardOutput = true });
                    Assert.Contains("Bill To: Acme", pdftotext.StandardOutput.ReadToEnd());
                }
                finally
                {
                    // Kill sits in finally so the server stops even when an assertion fails.
                    smtp.Kill();
                }
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick an unused loopback port, which is then released for the SMTP
            // server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitForPort(int port)
        {
            // Tries up to 100 connections 100 ms apart, about ten seconds in all. If none
            // succeeds, it returns without error.
            for (int attempt = 0; attempt < 100; attempt++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        private static bool Refused(TextBox box, char key)
        {
            // Calls the protected OnKeyPress so the box's KeyPress handlers run as they would for
            // a typed key. Handled set to true means the key was refused.
            var e = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            return e.Handled;
        }

        /// <summary>
        /// Calls the protected OnLeave, which raises the Leave handlers that reformat the value.
        /// </summary>
        private static void Leave(TextBox box) =>
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });

        [Fact]
        public void DecimalAndPercentageBoxesRefuseBadKeysAndNormaliseOnLeave()
        {
            Ui.OnUiThread(() =>
            {
                DataFiles.Reset(DataFiles.Configuration(true), DataFiles.Companies("Acme"), DataFiles.Items);
                using (var form = new NewInvoiceForm())
                {
                    form.Show();
                    var shipping = Ui.Find<TextBox>(form, "txtShipping");
                    shipping.Text = "12.5";
                    // With "12.5" in the box, a letter, a second dot and a minus sign are refused,
                    // while a digit and backspace pass.
                    Assert.True(Refused(shipping, 'a'));
                    Assert.True(Refused(shipping, '.'));
                    Assert.True(Refused(shipping, '-'));
                    Assert.False(Refused(shipping, '7'));
                    Assert.False(Refused(shipping, '\b'));
                    // Leaving the box pads "12.5" to two decimals, "12.50", while the eleven-digit
                    // value is left as typed.
                    Leave(shipping);
                    Assert.Equal("12.50", shipping.Text);
                    shipping.Text = "12345678901";
                    Leave(shipping);
                    Assert.Equal("12345678901", shipping.Text);

                    var taxRate = Ui.Find<TextBox>(form, "txtTaxRate");
                    taxRate.Text = "10";
                    taxRate.SelectionStart = 2;
                    // The tax rate is capped at 100. With the caret after "10", a '1' would give
                    // 101 and is refused, while a '0' gives 100 and passes.
                    Assert.True(Refused(taxRate, '1'));
                    Assert.False(Refused(taxRate, '0'));
                    Assert.True(Refused(taxRate, 'x'));
                    // The key lands at the caret, replacing any selection.
                    taxRate.Text = "10.5";
                    taxRate.SelectionStart = 2;
                    // A '5' at caret 2 of "10.5" would give "105.5", which is over 100.
                    Assert.True(Refused(taxRate, '5'));
                    taxRate.Text = "50";
                    taxRate.SelectAll();
                    // With all the text selected, '7' replaces "50", and the result, 7, is
                    // allowed.
                    Assert.False(Refused(taxRate, '7'));
                }
            });
        }

        [Fact]
        public void DecimalBoxesReadADotAsTheDecimalPointInACommaCulture()
        {
            Ui.OnUiThread(() =>
            {
                var culture = CultureInfo.CurrentCulture;
                // The de-DE culture uses a comma as its decimal separator. The test checks that
                // the boxes still take a dot as the decimal point.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    DataFiles.Reset(DataFiles.Configuration(true, "INV-", "<Shipping>2.50</Shipping>"), DataFiles.Companies("Acme"), DataFiles.Items);
                    using (var form = new NewInvoiceForm())
                    {
                        form.Show();
                        var shipping = Ui.Find<TextBox>(form, "txtShipping");
                        // Parsed with the de-DE culture, "2.50" would read as 250, but the box
                        // keeps 2.50.
                        Assert.Equal("2.50", shipping.Text);
                        shipping.Text = "12.5";
                        Leave(shipping);
                        Assert.Equal("12.50", shipping.Text);
                        // With no items, the balance is the shipping alone, 12.50. It is formatted
                        // in the current culture, so the expected text is built the same way.
                        Assert.Equal(12.5m.ToString("0.00"), Ui.Find<TextBox>(form, "txtBalance").Text);
                        var taxRate = Ui.Find<TextBox>(form, "txtTaxRate");
                        taxRate.Text = "10.";
                        taxRate.SelectionStart = 3;
                        // The dot counts as the decimal point, so "10.5" stays within 100 and the
                        // '5' passes.
                        Assert.False(Refused(taxRate, '5'));
                    }
                }
                finally
                {
                    // Restores the thread's culture so later code on this thread is not left in
                    // de-DE.
                    CultureInfo.CurrentCulture = culture;
                }
            });
        }
    }
}
