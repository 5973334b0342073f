using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BrisaLix.Common;
using Xunit;

namespace BrisaLix.Tests
{
    public class NewInvoiceTests
    {
        private static void AddItem(Form form, string item, string quantity, string rate)
        {
            var grid = Ui.Find<DataGridView>(form, "dgvItemFields");
            var row = grid.Rows[grid.Rows.Add()];
            row.Cells["Item"].Value = item;
            row.Cells["Quantity"].Value = quantity;
            row.Cells["Rate"].Value = rate;
        }

        private static XElement SavedInvoice() =>
            XElement.Load(DataFiles.MonthFile(DateTime.Now.Year, DateTime.Now.Month)).Elements("InvoiceDetail").Single();

        private const string SaveMore = "Save More Invoices: Invoice saved successfully. Do you want to save more invoices?";

        [Fact]
        public void SaveWritesTheMonthFileAndRaisesTheJobNumber()
        {
            Ui.OnUiThread(() =>
            {
                DataFiles.Reset(DataFiles.Configuration(false), DataFiles.Companies("Acme"), DataFiles.Items);
                using (var boxes = new MessageBoxes(DialogResult.Yes))
                using (var form = new NewInvoiceForm())
                {
                    form.Show();
                    Assert.Equal("INV-1", Ui.Find<TextBox>(form, "txtJobNo").Text);
                    Ui.Find<ComboBox>(form, "cbBillTo").SelectedIndex = 1;
                    Assert.Equal("Acme Address", Ui.Find<TextBox>(form, "txtBillToAddress").Text);
                    AddItem(form, "Service", "3", "40");
                    Assert.Equal("120", Ui.Find<TextBox>(form, "txtSubTotal").Text);

                    Ui.Find<Button>(form, "btnSave").PerformClick();

                    Assert.Equal(new[] { SaveMore }, boxes.Texts);
                    var invoice = SavedInvoice();
                    Assert.Equal("INV-1", invoice.Element("JobNo").Value);
                    Assert.Equal("Acme", invoice.Element("BillToName").Value);
                    var item = invoice.Element("InvoiceItems").Element("InvoiceItem");
                    Assert.Equal(new[] { "Service", "3", "40", "120" }, new[] { "Item", "Quantity", "Rate", "Amount" }.Select(n => item.Element(n).Value));
                    Assert.Equal("1", XElement.Load(FilePathManager.InvoiceCountFilePath).Value);
                    Assert.Equal("INV-2", Ui.Find<TextBox>(form, "txtJobNo").Text);
                }
            });
        }
    }
}
