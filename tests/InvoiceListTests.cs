/*
 * Writes monthly invoice files with XmlSerializer, opens InvoiceListForm and checks which invoices
 * its grid lists under each filter, year and configuration. It also checks that the Paid, Delete
 * and Restore cells write their flags back to the current month file, which is read back directly.
 * The confirmations are answered from a list of DialogResults, and the second test shows they are
 * used in the order the boxes appear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrisaLix.Models;
using Xunit;

namespace BrisaLix.Tests
{
    public class InvoiceListTests
    {
        /// <summary>
        /// Captured once, so the file written and the file read back use the same year and month
        /// even if the tests run across a month boundary.
        /// </summary>
        private static readonly DateTime Now = DateTime.Now;

        /// <summary>
        /// Every invoice has Total 100 and Balance 90, so the Amount column shows which of the two
        /// the form displays.
        /// </summary>
        private static InvoiceDetail Invoice(string jobNo, string name, bool isPaid = false, bool isDeleted = false) =>
            new InvoiceDetail { JobNo = jobNo, BillToName = name, BillToAddress = name + " Address", Total = "100", Balance = "90", IsPaid = isPaid, IsDeleted = isDeleted };

        private static void WriteMonth(int year, params InvoiceDetail[] invoices)
        {
            using (var writer = new StreamWriter(DataFiles.MonthFile(year, Now.Month)))
            {
                new XmlSerializer(typeof(List<InvoiceDetail>)).Serialize(writer, invoices.ToList());
            }
        }

        private static List<InvoiceDetail> ReadMonth()
        {
            using (var reader = new StreamReader(DataFiles.MonthFile(Now.Year, Now.Month)))
            {
                return (List<InvoiceDetail>)new XmlSerializer(typeof(List<InvoiceDetail>)).Deserialize(reader);
            }
        }

        private static void Reset(bool includeTerms)
        {
            DataFiles.Reset(DataFiles.Configuration(includeTerms));
            // The file order J-1 to J-4 fixes the indexes that ReadMonth checks: J-2 is paid, J-3
            // is deleted, and J-1 and J-4 are open.
            WriteMonth(Now.Year, Invoice("J-1", "Acme"), Invoice("J-2", "Beta", isPaid: true), Invoice("J-3", "Gamma", isDeleted: true), Invoice("J-4", "Delta"));
            // The previous year's file uses the same month, so picking that year in cbYear lists
            // J-9.
            WriteMonth(Now.Year - 1, Invoice("J-9", "Echo"));
        }

        private static string[] Rows(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["JobNo"].Value + "|" + r.Cells["Amount"].Value).ToArray();

        [Fact]
        public void FiltersAndMonthPickTheInvoicesShown()
        {
            Ui.OnUiThread(() =>
            {
                Reset(true);
                using (var form = new InvoiceListForm())
                {
                    form.Show();
                    var grid = Ui.Find<DataGridView>(form, "dataGridView");
                    // The default filters list unpaid, undeleted invoices, J-1 and J-4. With terms
                    // configured, the Amount column shows Balance, 90.
                    Assert.Equal(new[] { "J-1|90", "J-4|90" }, Rows(grid));
                    // Setting Text re-filters the grid at once, and "DELTA" matches the bill-to
                    // name Delta regardless of case.
                    Ui.Find<TextBox>(form, "txtSearch").Text = "DELTA";
                    Assert.Equal(new[] { "J-4|90" }, Rows(grid));
                    Ui.Find<TextBox>(form, "txtSearch").Text = "";
                    // Index 1 of cbPaid lists paid invoices and index 1 of cbStatus lists deleted
                    // ones. Each box is set back to 0 before the next filter is tried.
                    Ui.Find<ComboBox>(form, "cbPaid").SelectedIndex = 1;
                    Assert.Equal(new[] { "J-2|90" }, Rows(grid));
                    Ui.Find<ComboBox>(form, "cbPaid").SelectedIndex = 0;
                    Ui.Find<ComboBox>(form, "cbStatus").SelectedIndex = 1;
                    Assert.Equal(new[] { "J-3|90" }, Rows(grid));
                    Ui.Find<ComboBox>(form, "cbStatus").SelectedIndex = 0;
                    Ui.Find<ComboBox>(form, "cbYear").SelectedItem = Now.Year - 1;
                    Assert.Equal(new[] { "J-9|90" }, Rows(grid));
                }

                Reset(false);
                using (var form = new InvoiceListForm())
                {
                    form.Show();
                    // Without terms, the same invoices show Total, 100.
                    Assert.Equal(new[] { "J-1|100", "J-4|100" }, Rows(Ui.Find<DataGridView>(form, "dataGridView")));
                }
            });
        }

        [Fact]
        public void PaidDeleteAndRestoreAreSavedToTheMonthFile()
        {
            Ui.OnUiThread(() =>
            {
                Reset(false);
                // The first Paid click is declined with No, and the next three confirmations are
                // accepted.
                using (var boxes = new MessageBoxes(DialogResult.No, DialogResult.Yes, DialogResult.Yes, DialogResult.Yes))
                using (var form = new InvoiceListForm())
                {
                    form.Show();
                    var grid = Ui.Find<DataGridView>(form, "dataGridView");
                    Ui.ClickCell(grid, "OnCellClick", "Paid", 0);
                    Assert.False(ReadMonth()[0].IsPaid);
                    Assert.Equal(new[] { "J-1|100", "J-4|100" }, Rows(grid));

                    // Once J-1 is paid it drops out of the unpaid view, so row 0 becomes J-4,
                    // which the Delete click then marks at file index 3.
                    Ui.ClickCell(grid, "OnCellClick", "Paid", 0);
                    Assert.True(ReadMonth()[0].IsPaid);
                    Assert.Equal(new[] { "J-4|100" }, Rows(grid));

                    Ui.ClickCell(grid, "OnCellClick", "Delete", 0);
                    Assert.True(ReadMonth()[3].IsDeleted);
                    Assert.Empty(Rows(grid));
                    Ui.Find<ComboBox>(form, "cbStatus").SelectedIndex = 1;
                    // The deleted view holds J-3 and the just-deleted J-4, so Restore on row 1
                    // brings J-4 back.
                    Assert.Equal(new[] { "J-3|100", "J-4|100" }, Rows(grid));
                    Ui.ClickCell(grid, "OnCellClick", "Restore", 1);
                    Assert.False(ReadMonth()[3].IsDeleted);

                    Assert.Equal(new[]
                    {
                        "Confirmation: Are you sure you want to mark this invoice as paid?",
                        "Confirmation: Are you sure you want to mark this invoice as paid?",
                        "Confirmation: Are you sure you want to delete this invoice?",
                        "Confirmation: Are you sure you want to restore this invoice?",
                    }, boxes.Texts);
                }
            });
        }

        [Fact]
        public void ViewReportsThatThePreviewCannotOpen()
        {
            Ui.OnUiThread(() =>
            {
                Reset(false);
                using (var boxes = new MessageBoxes())
                using (var form = new InvoiceListForm())
                {
                    form.Show();
                    Ui.ClickCell(Ui.Find<DataGridView>(form, "dataGridView"), "OnCellClick", "View", 0);
                    // Viewing fails with the default NotImplementedException message, which is
                    // shown in an Error box. The test waits through Ui.PumpUntil until that one
                    // box has been recorded.
                    Ui.PumpUntil(() => boxes.Texts.Count == 1);
                    Assert.Equal("Error: An error occurred: The method or operation is not implemented.", boxes.Texts[0]);
                }
            });
        }
    }
}
