/*
 * Shows the invoices of one month and year, read from a per-month XML file, in a grid filtered by
 * Active/Deleted, Unpaid/Paid and search text. Each row has buttons to open a print preview,
 * toggle the paid flag, and delete or restore. Every change is written straight back to that
 * month's file. The full list for the month is kept in invoiceDetails, and each filtered list
 * holds the same objects, so a change made through a grid row also changes the list that gets
 * saved. The constructor must load the configuration and the four dropdowns before
 * LoadInvoiceData, because loading reads the dropdown values.
 */
using BrisaLix.Common;
using BrisaLix.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace BrisaLix
{
    public partial class InvoiceListForm : Form
    {
        /// <summary>
        /// Every invoice in the month file that is loaded now, whatever its flags. The grid shows a
        /// filtered subset of it, which GetFilteredList builds again after each change.
        /// </summary>
        List<InvoiceDetail> invoiceDetails;
        AppConfiguration appConfiguration;

        /// <summary>
        /// If no configuration file exists, the grid, dropdowns and data are skipped, but the
        /// resize handler is still attached.
        /// </summary>
        public InvoiceListForm()
        {
            InitializeComponent();
            if (LoadConfigurations())
            {
                InitializeDataGridView();
                LoadStatusDropdown();
                LoadPaidDropdown();
                LoadYearDropdown();
                LoadMonthDropdown();
                LoadInvoiceData();
            }
            this.Resize += new EventHandler(InvoiceListForm_Resize);
        }

        /// <summary>
        /// Any missing or unreadable boolean element becomes false, so a file with neither element
        /// still counts as loaded. Returns false only when the configuration file does not exist.
        /// </summary>
        private bool LoadConfigurations()
        {
            if (File.Exists(FilePathManager.ConfigurationsFilePath))
            {
                var configurationsElement = XElement.Load(FilePathManager.ConfigurationsFilePath);

                appConfiguration = new AppConfiguration
                {
                    PrintOrientation = bool.TryParse(configurationsElement.Element("PrintOrientation")?.Value, out var printOrientation) && printOrientation,
                    IncludeTermsDefaultRate = bool.TryParse(configurationsElement.Element("IncludeTermsDefaultRate")?.Value, out var includeTermsDefaultRate) && includeTermsDefaultRate,
                };

                if (appConfiguration == null)
                {
                    MessageBox.Show("Configurations not found. Please set the configuration before viewing the bills.");
                    return false;
                }

                return true;
            }

            MessageBox.Show("Configurations not found. Please set the configuration before viewing the bills.");
            return false;
        }

        private void InvoiceListForm_Resize(object sender, EventArgs e)
        {
            AdjustControlsOnResize();
        }

        /// <summary>
        /// Fits the grid and controls to the client area. With the starting 809x505 size and the
        /// designer heights (20 for the text box, 21 for each combo box), the grid becomes 789 wide
        /// and 505-20-21-21-21-60 = 362 tall, and the inputs become 404 wide. The grid keeps its
        /// location; only its size changes.
        /// </summary>
        private void AdjustControlsOnResize()
        {
            int newWidth = this.ClientSize.Width;
            int newHeight = this.ClientSize.Height;

            int dataGridNewWidth = newWidth - 20;
            int dataGridNewHeight = newHeight - txtSearch.Size.Height - cbMonth.Height - cbYear.Height - cbStatus.Height - 60;

            dataGridView.Size = new Size(dataGridNewWidth, dataGridNewHeight);

            int newControlWidth = (int)(newWidth * 0.5);
            txtSearch.Size = new Size(newControlWidth, txtSearch.Height);
            cbMonth.Size = new Size(newControlWidth, cbMonth.Height);
            cbYear.Size = new Size(newControlWidth, cbYear.Height);
            cbStatus.Size = new Size(newControlWidth, cbStatus.Height);
            cbPaid.Size = new Size(newControlWidth, cbPaid.Height);

            // The progress bar goes 5 pixels below the grid's new bottom, so it moves with the
            // grid's height.
            progressBar.Location = new Point(10, dataGridView.Bottom + 5);
            progressBar.Size = new Size(dataGridNewWidth, 10);
        }

        /// <summary>
        /// Reads the file chosen by the month and year dropdowns into invoiceDetails and binds the
        /// filtered view. When no file exists for that month, it binds an empty list, so a later
        /// save writes an empty file or one holding only that month's records.
        /// </summary>
        private void LoadInvoiceData()
        {
            string monthWiseInvoiceFilePath = GetMonthWiseInvoiceFilePath();

            if (File.Exists(monthWiseInvoiceFilePath))
            {
                var serializer = new XmlSerializer(typeof(List<InvoiceDetail>));
                using (var fileStream = new FileStream(monthWiseInvoiceFilePath, FileMode.Open))
                {
                    invoiceDetails = (List<InvoiceDetail>)serializer.Deserialize(fileStream);
                    var isDeleted = (bool)cbStatus.SelectedValue;
                    var isPaid = (bool)cbPaid.SelectedValue;

                    dataGridView.DataSource = GetFilteredList(txtSearch.Text, isDeleted, isPaid);

                    // AutoGenerateColumns is off, so only these four columns, plus the button
                    // columns, get data from the bound objects.
                    dataGridView.Columns["JobNo"].DataPropertyName = "JobNo";
                    dataGridView.Columns["BillToName"].DataPropertyName = "BillToName";
                    dataGridView.Columns["BillToAddress"].DataPropertyName = "BillToAddress";
                    // The Amount column shows Balance when IncludeTermsDefaultRate is set, and
                    // Total otherwise. Searching still matches only Total.
                    dataGridView.Columns["Amount"].DataPropertyName = appConfiguration.IncludeTermsDefaultRate ? "Balance" : "Total";
                }
            }
            else
            {
                invoiceDetails = new List<InvoiceDetail>();
                dataGridView.DataSource = invoiceDetails;
            }
        }

        /// <summary>
        /// Builds the month file path from the invoices base file name, the year and the month
        /// number, with no zero padding. A base name B with year Y and month 3 gives B_Y_3.xml in
        /// the data directory. Saving uses the same path, so it follows the dropdowns as they are
        /// when it runs.
        /// </summary>
        private string GetMonthWiseInvoiceFilePath()
        {
            int selectedMonthValue = (int)cbMonth.SelectedValue;
            int selectedYear = (int)cbYear.SelectedValue;

            string xmlFilePath = Path.Combine(FilePathManager.DirectoryFilePath, Path.GetFileNameWithoutExtension(FilePathConstant.InvoicesFileName));

            return $"{xmlFilePath}_{selectedYear}_{selectedMonthValue}.xml";
        }

        /// <summary>
        /// Lists the months by name for the current culture, with month numbers 1 to 12 as values.
        /// </summary>
        private void LoadMonthDropdown()
        {
            var monthDict = GetMonthDictionary();
            cbMonth.DataSource = new BindingSource(monthDict, null);
            cbMonth.DisplayMember = "Key";
            cbMonth.ValueMember = "Value";

            var currentMonth = DateTime.Now.Month;
            // Takes the dictionary's entries to be in insertion order, with January at index 0, so
            // month M is at index M-1.
            cbMonth.SelectedIndex = currentMonth - 1;
            // The handler is attached after the first selection is made, so setting up the
            // dropdown does not start a load before the other dropdowns exist.
            cbMonth.SelectedIndexChanged += cbMonth_SelectedIndexChanged;
        }

        private void LoadStatusDropdown()
        {
            cbStatus.Items.Clear();

            // The value of each entry is the IsDeleted flag that rows must match, so "Active"
            // shows rows that are not deleted.
            var statusDict = new Dictionary<string, bool>
            {
                { "Active", false },
                { "Deleted", true }
            };

            cbStatus.DataSource = new BindingSource(statusDict, null);
            cbStatus.DisplayMember = "Key";
            cbStatus.ValueMember = "Value";
            cbStatus.SelectedIndex = 0;
            cbStatus.SelectedIndexChanged += cbStatus_SelectedIndexChanged;
        }

        private void LoadPaidDropdown()
        {
            cbPaid.Items.Clear();

            // The value of each entry is the IsPaid flag that rows must match.
            var paidDict = new Dictionary<string, bool>
            {
                { "Unpaid", false },
                { "Paid", true }
            };

            cbPaid.DataSource = new BindingSource(paidDict, null);
            cbPaid.DisplayMember = "Key";
            cbPaid.ValueMember = "Value";
            cbPaid.SelectedIndex = 0;
            cbPaid.SelectedIndexChanged += cbPaid_SelectedIndexChanged;
        }

        private void LoadYearDropdown()
        {
            var years = GetYearsList();

            // The list holds 41 years, from 20 before to 20 after the current year. Choosing the
            // current year selects index 20.
            cbYear.DataSource = years;

            cbYear.SelectedItem = DateTime.Now.Year;
            cbYear.SelectedIndexChanged += cbYear_SelectedIndexChanged;
        }

        private List<int> GetYearsList()
        {
            var yearsList = new List<int>();
            int currentYear = DateTime.Now.Year;
            for (int year = currentYear - 20; year <= currentYear + 20; year++)
            {
                yearsList.Add(year);
            }
            return yearsList;
        }
        /// <summary>
        /// Adds four read-only data columns keyed by the names that LoadInvoiceData maps, then
        /// three button columns. The cell click handler finds these by name: View, PaidUnpaid and
        /// DeleteRestore.
        /// </summary>
        private void InitializeDataGridView()
        {
            dataGridView.Columns.Add("JobNo", "JobNo");
            dataGridView.Columns.Add("BillToName", "Name");
            dataGridView.Columns.Add("BillToAddress", "Address");
            dataGridView.Columns.Add("Amount", "Amount");

            dataGridView.Columns["JobNo"].ReadOnly = true;
            dataGridView.Columns["BillToName"].ReadOnly = true;
            dataGridView.Columns["BillToAddress"].ReadOnly = true;
            dataGridView.Columns["Amount"].ReadOnly = true;

            var viewButtonColumn = new DataGridViewButtonColumn
            {
                HeaderText = "View",
                Name = "View",
                Text = "View",
                UseColumnTextForButtonValue = true
            };
            dataGridView.Columns.Add(viewButtonColumn);

            var markPaidButtonColumn = new DataGridViewButtonColumn
            {
                HeaderText = "Paid",
                Name = "PaidUnpaid",
                Text = "Paid",
                UseColumnTextForButtonValue = true
            };
            dataGridView.Columns.Add(markPaidButtonColumn);

            var deleteButtonColumn = new DataGridViewButtonColumn
            {
                HeaderText = "Delete",
                Name = "DeleteRestore",
                Text = "Delete",
                UseColumnTextForButtonValue = true
            };
            dataGridView.Columns.Add(deleteButtonColumn);

            dataGridView.CellClick += DataGridView_CellClick;

            txtSearch.TextChanged += TxtSearch_TextChanged;
            dataGridView.AutoGenerateColumns = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.DataBindingComplete += dataGridView_DataBindingComplete;
        }
        /// <summary>
        /// Gives fixed shares of the grid width that add up to 100%. With a width of 776, the
        /// columns get 77, 155, 310, 77, 46, 54 and 54.
        /// </summary>
        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if(dataGridView.Columns.Contains("JobNo"))
                dataGridView.Columns["JobNo"].Width = (int)(dataGridView.Width * 0.1);
            if (dataGridView.Columns.Contains("BillToName"))
                dataGridView.Columns["BillToName"].Width = (int)(dataGridView.Width * 0.2);
            if (dataGridView.Columns.Contains("BillToAddress"))
                dataGridView.Columns["BillToAddress"].Width = (int)(dataGridView.Width * 0.4);
            if (dataGridView.Columns.Contains("Amount"))
                dataGridView.Columns["Amount"].Width = (int)(dataGridView.Width * 0.1);

            if (dataGridView.Columns.Contains("View"))
                dataGridView.Columns["View"].Width = (int)(dataGridView.Width * 0.06);
            if (dataGridView.Columns.Contains("PaidUnpaid"))
                dataGridView.Columns["PaidUnpaid"].Width = (int)(dataGridView.Width * 0.07);
            if (dataGridView.Columns.Contains("DeleteRestore"))
                dataGridView.Columns["DeleteRestore"].Width = (int)(dataGridView.Width * 0.07);
        }

        /// <summary>
        /// Handles clicks on the button columns. Each flag change asks for confirmation first,
        /// saves the whole month file, and then filters the grid again, so a row whose flag changed
        /// leaves the current view. For example, marking a row paid in the Unpaid view makes it
        /// disappear. Header clicks, with a row index of -1, are ignored. Any exception is shown in
        /// a message box.
        /// </summary>
        private async void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // This is the same object that is held in invoiceDetails, so setting its flag
                    // changes what SaveInvoiceData writes.
                    var selectedInvoice = dataGridView.Rows[e.RowIndex].DataBoundItem as InvoiceDetail;

                    if (selectedInvoice != null)
                    {
                        if (e.ColumnIndex == dataGridView.Columns["DeleteRestore"].Index || e.ColumnIndex == dataGridView.Columns["PaidUnpaid"].Index)
                        {
                            // The progress bar stays visible while the confirmation dialog is
                            // open, and it is hidden afterwards whether the user answers Yes or
                            // No.
                            progressBar.Visible = true;
                            bool operationPerformed = false;

                            if (e.ColumnIndex == dataGridView.Columns["DeleteRestore"].Index)
                            {
                                // Each row in the Deleted view has IsDeleted set, so this branch
                                // restores it, which matches the "Restore" button text set by the
                                // status handler.
                                if (selectedInvoice.IsDeleted)
                                {
                                    var result = MessageBox.Show("Are you sure you want to restore this invoice?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (result == DialogResult.Yes)
                                    {
                                        RestoreInvoice(selectedInvoice);
                                        operationPerformed = true;
                                    }
                                }
                                else
                                {
                                    var result = MessageBox.Show("Are you sure you want to delete this invoice?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (result == DialogResult.Yes)
                                    {
                                        DeleteInvoice(selectedInvoice);
                                        operationPerformed = true;
                                    }
                                }
                            }
                            else
                            {
                                if (selectedInvoice.IsPaid)
                                {
                                    var result = MessageBox.Show("Are you sure you want to mark this invoice as unpaid?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (result == DialogResult.Yes)
                                    {
                                        UnPaidInvoice(selectedInvoice);
                                        operationPerformed = true;
                                    }
                                }
                                else
                                {
                                    var result = MessageBox.Show("Are you sure you want to mark this invoice as paid?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (result == DialogResult.Yes)
                                    {
                                        PaidInvoice(selectedInvoice);
                                        operationPerformed = true;
                                    }
                                }
                            }

                            if (operationPerformed)
                            {
                                var isDeleted = (bool)cbStatus.SelectedValue;
                                var isPaid = (bool)cbPaid.SelectedValue;

                                dataGridView.DataSource = GetFilteredList(txtSearch.Text, isDeleted, isPaid);
                            }

                            progressBar.Visible = false;
                        }
                        else if (e.ColumnIndex == dataGridView.Columns["View"].Index)
                        {
                            progressBar.Visible = true;
                            // The generated HTML depends on the PrintOrientation setting.
                            string html = new HtmlManager().GenerateHtml(selectedInvoice, appConfiguration.PrintOrientation);
                            webBrowser.DocumentText = html;

                            // Setting DocumentText loads the page asynchronously. The pause gives
                            // the browser time to render it before the print preview opens, and
                            // because of the await the form stays responsive meanwhile.
                            await Task.Delay(500);
                            webBrowser.ShowPrintPreviewDialog();
                            progressBar.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeleteInvoice(InvoiceDetail selectedInvoice)
        {
            selectedInvoice.IsDeleted = true;
            SaveInvoiceData();
        }

        private void RestoreInvoice(InvoiceDetail selectedInvoice)
        {
            selectedInvoice.IsDeleted = false;
            SaveInvoiceData();
        }

        private void PaidInvoice(InvoiceDetail selectedInvoice)
        {
            selectedInvoice.IsPaid = true;
            SaveInvoiceData();
        }

        private void UnPaidInvoice(InvoiceDetail selectedInvoice)
        {
            selectedInvoice.IsPaid = false;
            SaveInvoiceData();
        }

        /// <summary>
        /// Replaces the month file with the full invoiceDetails list, not the filtered view, so
        /// rows hidden by the filters are kept. A failure is reported in a message box and is not
        /// passed on to the caller.
        /// </summary>
        private void SaveInvoiceData()
        {
            try
            {
                string monthWiseInvoiceFilePath = GetMonthWiseInvoiceFilePath();
                var serializer = new XmlSerializer(typeof(List<InvoiceDetail>));
                using (var fileStream = new FileStream(monthWiseInvoiceFilePath, FileMode.Create))
                {
                    serializer.Serialize(fileStream, invoiceDetails);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred while saving data: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Filters the month's list again on every keystroke; the file is not read again.
        /// </summary>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            var isDeleted = (bool)cbStatus.SelectedValue;
            var isPaid = (bool)cbPaid.SelectedValue;
            dataGridView.DataSource = GetFilteredList(txtSearch.Text, isDeleted, isPaid);
        }

        /// <summary>
        /// FindAll returns a new list that holds the same invoice objects. Binding that new list
        /// makes the grid show the new subset.
        /// </summary>
        private List<InvoiceDetail> GetFilteredList(string text, bool isDeleted, bool isPaid)
        {
            // Empty text filters only by the two flags. Otherwise matching is case-insensitive on
            // the text fields, and Total is matched as stored.
            if (!string.IsNullOrEmpty(text))
            {
                var searchText = text.ToLower();
                return invoiceDetails.FindAll(i =>
                    i.IsDeleted == isDeleted && i.IsPaid == isPaid && (
                        i.JobNo.ToLower().Contains(searchText) ||
                        i.BillToName.ToLower().Contains(searchText) ||
                        i.BillToAddress.ToLower().Contains(searchText) ||
                        i.Total.Contains(searchText)
                    )
                );
            }
            else
            {
                return invoiceDetails.FindAll(i =>
                    i.IsDeleted == isDeleted &&
                    i.IsPaid == isPaid
                );
            }
        }
        /// <summary>
        /// Each month name is a key, so the combo box shows names and gives back the month number.
        /// </summary>
        private Dictionary<string, int> GetMonthDictionary()
        {
            var months = new Dictionary<string, int>();
            for (int i = 1; i <= 12; i++)
            {
                string monthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i);
                months.Add(monthName, i);
            }
            return months;
        }

        /// <summary>
        /// Changing the month or the year reads a different file and replaces invoiceDetails.
        /// </summary>
        private void cbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadInvoiceData();
        }

        private void cbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadInvoiceData();
        }

        /// <summary>
        /// Relabels the delete button to match the view: rows shown under Deleted can only be
        /// restored. Then the rows are filtered again with both flags.
        /// </summary>
        private void cbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isDeleted = (bool)cbStatus.SelectedValue;
            var isPaid = (bool)cbPaid.SelectedValue;
            var headerText = !isDeleted ? "Delete" : "Restore";

            dataGridView.Columns["DeleteRestore"].HeaderText = headerText;
            (dataGridView.Columns["DeleteRestore"] as DataGridViewButtonColumn).Text = headerText;
            dataGridView.DataSource = GetFilteredList(txtSearch.Text, isDeleted, isPaid);
            dataGridView.Refresh();
        }
        /// <summary>
        /// Relabels the paid button to match the view: rows shown under Paid can only be marked
        /// unpaid. Then the rows are filtered again with both flags.
        /// </summary>
        private void cbPaid_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isPaid = (bool)cbPaid.SelectedValue;
            var isDeleted = (bool)cbStatus.SelectedValue;
            var headerText = !isPaid ? "Paid" : "Unpaid";

            dataGridView.Columns["PaidUnpaid"].HeaderText = headerText;
            (dataGridView.Columns["PaidUnpaid"] as DataGridViewButtonColumn).Text = headerText;
            dataGridView.DataSource = GetFilteredList(txtSearch.Text, isDeleted, isPaid);
            dataGridView.Refresh();
        }
    }
}
