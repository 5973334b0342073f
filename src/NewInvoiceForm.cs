/*
 * Builds and saves one invoice at a time. The user picks a bill-to company from an XML file,
 * enters item rows in the grid, and the form works out row amounts and totals; the Save buttons
 * then validate the form, append the invoice to a per-month XML file and store an incremented
 * invoice count. The print and email paths save first, then build HTML from the same on-screen
 * values and either show a print preview through the hidden WebBrowser or pass the HTML to
 * EmailManager. The configuration object, the count and the extra-fields flag are shared by most
 * methods, so the constructor must read the count before loading the configuration, because the
 * job number is derived from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using BrisaLix.Common;
using BrisaLix.Models;

namespace BrisaLix
{
    public partial class NewInvoiceForm : Form
    {
        /// <summary>
        /// Stays null unless the email configuration file exists; it is handed unchanged to
        /// EmailManager by the Save &amp; Email path.
        /// </summary>
        private EmailConfiguration emailConfiguration;
        /// <summary>
        /// Null when the configuration file is missing. GetCurrentInvoiceDetails and the print and
        /// email paths read it without a null check, so the constructor disables the save buttons
        /// whenever loading fails.
        /// </summary>
        private AppConfiguration appConfiguration;
        /// <summary>
        /// Number of invoices saved so far, kept in the invoice-count file. It feeds the job number
        /// (count + 1) and is incremented only after an invoice has been written.
        /// </summary>
        private int existingInvoiceCount;
        /// <summary>
        /// Chooses between the simple layout and the discount/tax/shipping layout, the extra
        /// totals, and which fields are saved. It is copied once in the constructor; the reload in
        /// ResetForm refreshes the text boxes but not this flag.
        /// </summary>
        private bool includeTermsDefaultRate;

        public NewInvoiceForm()
        {
            // Creates every designer control; all the steps below touch those controls, so this
            // must run first.
            InitializeComponent();
            // The grid columns must exist before any row or event handler refers to them by name.
            InitializeDataGridView();

            LoadBillToDropdown();
            // Must run before LoadConfigurations, which computes the job number from
            // existingInvoiceCount.
            GetInvoicesCount();

            if (LoadConfigurations())
            {
                // Email settings are loaded only when the main configuration loaded; otherwise
                // emailConfiguration stays null.
                LoadEmailConfiguration();
            }
            else
            {
                EnableSaveButtons(false);
            }

            // The null-conditional covers a missing configuration file, which leaves
            // appConfiguration null and the flag false.
            includeTermsDefaultRate = appConfiguration?.IncludeTermsDefaultRate ?? false;

            // Subscribed last, so the designer layout stays in place until the first Resize event.
            this.Resize += new System.EventHandler(NewInvoiceForm_Resize);
        }

        private void NewInvoiceForm_Resize(object sender, EventArgs e)
        {
            AdjustControlsOnResize();
        }

        /// <summary>
        /// Repositions controls for the current client size. Which layout it applies depends on
        /// includeTermsDefaultRate.
        /// </summary>
        private void AdjustControlsOnResize()
        {
            int newWidth = this.ClientSize.Width;
            int newHeight = this.ClientSize.Height;

            // Leaves a 20 px margin. For example, an 832 px client width gives an 812 px grid.
            int newDataGridViewWidth = newWidth - 20;

            if (includeTermsDefaultRate)
            {
                // In this layout the grid keeps its height, because the totals column and the
                // terms box sit below it.
                dgvItemFields.Size = new Size(newDataGridViewWidth, dgvItemFields.Height);

                // Right-aligns the totals boxes 30 px from the edge, with the labels directly to
                // their left. For example, width 832 with an 88 px box gives textBoxX 714 and
                // labelX 714 - 158 = 556; all the total labels share the 158 px width used here.
                int textBoxX = newWidth - txtSubTotal.Width - 30;
                int labelX = newWidth - txtSubTotal.Width - lblSubTotalLessDiscount.Width - 30;
                txtSubTotal.Location = new Point(textBoxX, txtSubTotal.Location.Y);
                lblSubTotal.Location = new Point(labelX, lblSubTotal.Location.Y);
                txtShipping.Location = new Point(textBoxX, txtShipping.Location.Y);
                lblShipping.Location = new Point(labelX, lblShipping.Location.Y);
                txtTaxRate.Location = new Point(textBoxX, txtTaxRate.Location.Y);
                lblTaxRate.Location = new Point(labelX, lblTaxRate.Location.Y);
                txtDiscount.Location = new Point(textBoxX, txtDiscount.Location.Y);
                lblDiscount.Location = new Point(labelX, lblDiscount.Location.Y);
                txtSubTotalLessDiscount.Location = new Point(textBoxX, txtSubTotalLessDiscount.Location.Y);
                lblSubTotalLessDiscount.Location = new Point(labelX, lblSubTotalLessDiscount.Location.Y);
                txtTotalTax.Location = new Point(textBoxX, txtTotalTax.Location.Y);
                lblTotalTax.Location = new Point(labelX, lblTotalTax.Location.Y);
                txtBalance.Location = new Point(textBoxX, txtBalance.Location.Y);
                lblBalance.Location = new Point(labelX, lblBalance.Location.Y);
                lblTaxRatePerct.Location = new Point(txtTaxRate.Right + 2, txtTaxRate.Location.Y);
                // The buttons follow the bottom of the terms box instead of the form height.
                btnSave.Location = new Point(btnSave.Location.X, txtTerms.Bottom + 2);
                btnSavePrint.Location = new Point(btnSavePrint.Location.X, txtTerms.Bottom + 2);
                btnSaveEmail.Location = new Point(btnSaveEmail.Location.X, txtTerms.Bottom + 2);
            }
            else
            {
                // The grid takes whatever height the fixed-size controls leave. With the designer
                // sizes and height 738: 738 - 21 - 64 - 64 - 16 - 38 - 20 - 50 = 465.
                int newDataGridViewHeight = newHeight - cbBillTo.Height - txtBillerAddress.Height - txtBillToAddress.Height - lblBiller.Height - btnSave.Height - txtSubTotal.Height - 50;
                dgvItemFields.Size = new Size(newDataGridViewWidth, newDataGridViewHeight);
                txtSubTotal.Location = new Point(newWidth - 130, newHeight - 70);
                lblSubTotal.Location = new Point(newWidth - txtSubTotal.Size.Width - lblSubTotal.Size.Width - 50, newHeight - 70);
                var centerPosition = 30;
                var buttonWidth = btnSave.Width;
                // The first button starts at 30% of the width, and the other two sit edge to edge
                // after it. For example, width 832 gives 249, then 335 and 421 for 86 px buttons.
                var xPosition = (int)(newWidth * centerPosition / 100.0);
                btnSave.Location = new Point(xPosition, newHeight - 50);
                btnSavePrint.Location = new Point(xPosition + buttonWidth, newHeight - 50);
                btnSaveEmail.Location = new Point(xPosition + (2 * buttonWidth), newHeight - 50);
            }

            // The logo is 120 px wide, so 130 from the right edge leaves a 10 px margin.
            pbLogo.Location = new Point(newWidth - 130, pbLogo.Location.Y);
        }

        /// <summary>
        /// Loads the saved invoice count from its XML file. When the file does not exist, it
        /// creates the file with 0, so the file always exists once the form is built.
        /// </summary>
        private void GetInvoicesCount()
        {
            if (File.Exists(FilePathManager.InvoiceCountFilePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(int));
                using (FileStream stream = new FileStream(FilePathManager.InvoiceCountFilePath, FileMode.Open))
                {
                    existingInvoiceCount = (int)serializer.Deserialize(stream);
                }
            }
            else
            {
                int count = 0;
                XmlSerializer serializer = new XmlSerializer(typeof(int));
                using (FileStream stream = new FileStream(FilePathManager.InvoiceCountFilePath, FileMode.Create))
                {
                    serializer.Serialize(stream, count);
                }
                existingInvoiceCount = count;
            }
        }

        private void InitializeDataGridView()
        {
            // The item column is a drop-down of names from the item file. Because ValueMember is
            // Name, the cell value is the name string that SaveInvoice checks and
            // GetCurrentInvoiceDetails stores.
            DataGridViewComboBoxColumn productColumn = new DataGridViewComboBoxColumn();
            productColumn.HeaderText = "Item Name";
            productColumn.Name = "Item";
            productColumn.DataSource = GetItemsList();
            productColumn.DisplayMember = "Name";
            productColumn.ValueMember = "Name";
            dgvItemFields.Columns.Add(productColumn);

            // These column names are the keys that validation, amount calculation and saving use
            // to look up cells.
            dgvItemFields.Columns.Add("Description", "Job Perform");
            dgvItemFields.Columns.Add("Quantity", "Quantity");
            dgvItemFields.Columns.Add("Rate", "Rate");
            dgvItemFields.Columns.Add("Amount", "Amount");
            // Amount is computed as Quantity × Rate in UpdateAmountForRow, so the user cannot edit
            // it.
            dgvItemFields.Columns["Amount"].ReadOnly = true;

            // The button column gets no Name, only header text; DgvItemFields_CellContentClick
            // therefore recognises it by HeaderText.
            DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
            buttonColumn.HeaderText = "Delete";
            buttonColumn.Text = "Delete";
            buttonColumn.UseColumnTextForButtonValue = true;
            dgvItemFields.Columns.Add(buttonColumn);

            dgvItemFields.AutoGenerateColumns = false;

            dgvItemFields.DataBindingComplete += DgvItemFields_DataBindingComplete;
            dgvItemFields.KeyDown += DgvItemFields_KeyDown;
            dgvItemFields.CellValidating += DgvItemFields_CellValidating;
            dgvItemFields.CellContentClick += DgvItemFields_CellContentClick;
            dgvItemFields.CellValueChanged += DgvItemFields_CellValueChanged;

            dgvItemFields.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Gives columns fixed shares of the grid width: 30% item, 40% description, 7.5% for each
        /// remaining column. For a 760 px grid that is 228, 304 and 57 px.
        /// </summary>
        private void DgvItemFields_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (dgvItemFields.Columns.Contains("Item")) dgvItemFields.Columns["Item"].Width = (int)(dgvItemFields.Width * 0.3);
            if (dgvItemFields.Columns.Contains("Description")) dgvItemFields.Columns["Description"].Width = (int)(dgvItemFields.Width * 0.4);
            if (dgvItemFields.Columns.Contains("Quantity")) dgvItemFields.Columns["Quantity"].Width = (int)(dgvItemFields.Width * 0.075);
            if (dgvItemFields.Columns.Contains("Rate")) dgvItemFields.Columns["Rate"].Width = (int)(dgvItemFields.Width * 0.075);
            if (dgvItemFields.Columns.Contains("Amount")) dgvItemFields.Columns["Amount"].Width = (int)(dgvItemFields.Width * 0.075);
            if (dgvItemFields.Columns.Contains("Delete")) dgvItemFields.Columns["Delete"].Width = (int)(dgvItemFields.Width * 0.075);
        }

        /// <summary>
        /// Handles Up/Down itself and clamps to the first and last row, so Up on row 0 stays on row
        /// 0. The last row counted can be the new-row placeholder.
        /// </summary>
        private void DgvItemFields_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                int currentRowIndex = dgvItemFields.CurrentCell.RowIndex;

                if (!dgvItemFields.IsCurrentCellInEditMode)
                {
                    int newRowIndex = e.KeyCode == Keys.Up ? Math.Max(0, currentRowIndex - 1) : Math.Min(dgvItemFields.Rows.Count - 1, currentRowIndex + 1);
                    dgvItemFields.CurrentCell = dgvItemFields.Rows[newRowIndex].Cells[dgvItemFields.CurrentCell.ColumnIndex];
                }

                // Marking the key handled stops the grid's own navigation, so in edit mode the
                // arrow keys do not change row at all.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only Quantity and Rate are checked. An empty cell is accepted, and UpdateAmountForRow
        /// treats it as 0.
        /// </summary>
        private void DgvItemFields_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == dgvItemFields.Columns["Quantity"].Index || e.ColumnIndex == dgvItemFields.Columns["Rate"].Index)
            {
                int parsedValue;

                if (string.IsNullOrEmpty(e.FormattedValue?.ToString()))
                {
                    parsedValue = 0;
                }
                else if (!int.TryParse(e.FormattedValue.ToString(), out parsedValue) || parsedValue < 0)
                {
                    e.Cancel = true;
                    MessageBox.Show("Please enter a valid non-negative integer.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void DgvItemFields_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writing Amount in UpdateAmountForRow raises this event again, but for the Amount
            // column, so the check stops it from recursing.
            if (e.ColumnIndex == dgvItemFields.Columns["Quantity"].Index || e.ColumnIndex == dgvItemFields.Columns["Rate"].Index)
            {
                UpdateAmountForRow(e.RowIndex);
                UpdateTotal();
            }
        }

        /// <summary>
        /// Computes the row amount in int arithmetic, for example 3 × 250 = 750. A blank or
        /// non-integer cell counts as 0.
        /// </summary>
        private void UpdateAmountForRow(int rowIndex)
        {
            int quantity = GetCellValueAsInt(rowIndex, "Quantity");
            int rate = GetCellValueAsInt(rowIndex, "Rate");

            int amount = quantity * rate;

            dgvItemFields.Rows[rowIndex].Cells["Amount"].Value = amount;
        }

        private void UpdateTotal()
        {
            // Adds up the Amount cells of every real row and skips the uncommitted new row. An
            // Amount that is missing or does not parse adds 0.
            decimal total = dgvItemFields.Rows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow)
                .Sum(row =>
                {
                    decimal.TryParse(row.Cells["Amount"].Value?.ToString(), out var amount);
                    return amount;
                });

            txtSubTotal.Text = total.ToString();
            if (includeTermsDefaultRate)
            {
                // Blank or unparsable discount, tax rate and shipping boxes count as 0. These are
                // parsed with the invariant culture, matching how LoadConfigurations formats the
                // defaults.
                _ = decimal.TryParse(txtDiscount.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out var discount);

                decimal totalLessDiscount = total - discount;

                _ = decimal.TryParse(txtTaxRate.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out var taxRatePer);
                // Tax is charged on the discounted amount. Subtotal 1000, discount 100, rate 5 and
                // shipping 20 give 900.00, 45.00 tax and a balance of 965.00.
                decimal totalTax = (totalLessDiscount * taxRatePer / 100);

                _ = decimal.TryParse(txtShipping.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out var shipping);

                // The balance goes negative when the discount exceeds the subtotal; SaveInvoice
                // refuses to save in that case.
                decimal balance = totalLessDiscount + totalTax + shipping;

                txtSubTotalLessDiscount.Text = totalLessDiscount.ToString("0.00");
                txtTotalTax.Text = totalTax.ToString("0.00");
                txtBalance.Text = balance.ToString("0.00");
            }
        }

        private int GetCellValueAsInt(int rowIndex, string columnName)
        {
            if (!int.TryParse(dgvItemFields.Rows[rowIndex].Cells[columnName].Value?.ToString(), out int result))
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Header clicks have RowIndex -1 and are ignored. Only the button column whose header
        /// reads Delete removes rows.
        /// </summary>
        private void DgvItemFields_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dgvItemFields.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                {
                    if (dgvItemFields.Columns[e.ColumnIndex].HeaderText == "Delete")
                    {
                        // The new-row placeholder cannot be removed, so clicking its button shows
                        // a message instead.
                        if (e.RowIndex < dgvItemFields.Rows.Count && e.RowIndex >= 0 && !dgvItemFields.Rows[e.RowIndex].IsNewRow)
                        {
                            DialogResult result = MessageBox.Show("Are you sure you want to delete this record?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                dgvItemFields.Rows.RemoveAt(e.RowIndex);
                                // Totals are recomputed because removing a row does not go through
                                // the Quantity/Rate change handler.
                                UpdateTotal();
                            }
                        }
                        else
                        {
                            MessageBox.Show("Please select a row to delete.", "No Row Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the bill-to list from the company XML file. Each CompanyField element needs Name
        /// and Address children, because .Value on a missing child throws NullReferenceException.
        /// </summary>
        private void LoadBillToDropdown()
        {
            if (File.Exists(FilePathManager.CompanyFieldFilePath))
            {
                XElement doc = XElement.Load(FilePathManager.CompanyFieldFilePath);
                var companyFields = doc.Elements("CompanyField")
                                        .Select(item => new CompanyField
                                        {
                                            Name = item.Element("Name").Value,
                                            Address = item.Element("Address").Value
                                        }).ToList();

                // The blank first entry means no company is chosen by default, and SaveInvoice
                // rejects an empty name.
                companyFields.Insert(0, new CompanyField { Name = "", Address = "" });

                if (companyFields != null)
                {
                    cbBillTo.DisplayMember = "Name";
                    cbBillTo.ValueMember = "Name";
                    cbBillTo.DataSource = companyFields;
                    // The handler is attached after DataSource is set, so the selection change
                    // caused by binding does not run it. When the file is missing, the list stays
                    // empty and SaveInvoice always rejects the form.
                    cbBillTo.SelectedValueChanged += new EventHandler(this.CbBillTo_SelectedValueChanged);
                }
            }
        }

        private void CbBillTo_SelectedValueChanged(object sender, EventArgs e)
        {
            string selectedCompanyName = cbBillTo.SelectedValue?.ToString();

            if (!string.IsNullOrEmpty(selectedCompanyName))
            {
                // Looks the company up by name in the bound list. If names repeat, the first match
                // supplies the address.
                var selectedCompany = ((List<CompanyField>)cbBillTo.DataSource).FirstOrDefault(c => c.Name == selectedCompanyName);

                txtBillToAddress.Text = selectedCompany?.Address ?? "";
            }
            else
            {
                txtBillToAddress.Text = "";
            }
        }

        /// <summary>
        /// Reads the item names for the grid's drop-down. A missing file yields an empty list, so
        /// the column offers no choices.
        /// </summary>
        private List<ItemField> GetItemsList()
        {
            List<ItemField> items = new List<ItemField>();
            if (File.Exists(FilePathManager.ItemFieldFilePath))
            {
                XElement doc = XElement.Load(FilePathManager.ItemFieldFilePath);
                items = doc.Elements("ItemField")
                                        .Select(item => new ItemField
                                        {
                                            Name = item.Element("Name").Value
                                        }).ToList();
            }
            return items;
        }

        /// <summary>
        /// Reads the configuration file into appConfiguration and fills the biller, logo, default
        /// rates and job number. It returns true only when the file exists, and the constructor
        /// uses that result to enable saving.
        /// </summary>
        private bool LoadConfigurations()
        {
            if (File.Exists(FilePathManager.ConfigurationsFilePath))
            {
                XElement doc = XElement.Load(FilePathManager.ConfigurationsFilePath);

                // A missing element becomes null. A boolean is true only when its text parses as
                // true. Decimal.Parse throws on a non-empty value that is not a number.
                appConfiguration = new AppConfiguration
                {
                    BillerName = doc.Element("BillerName")?.Value,
                    BillerAddress = doc.Element("BillerAddress")?.Value,
                    Currency = doc.Element("Currency")?.Value,
                    JobNoPrefix = doc.Element("JobNoPrefix")?.Value,
                    OwnerName = doc.Element("OwnerName")?.Value,
                    OwnerContactNo = doc.Element("OwnerContactNo")?.Value,
                    BillerContactNo = doc.Element("BillerContactNo")?.Value,
                    PrintOrientation = bool.TryParse(doc.Element("PrintOrientation")?.Value, out var orient) && orient,
                    IncludeTermsDefaultRate = bool.TryParse(doc.Element("IncludeTermsDefaultRate")?.Value, out var includeTermsDefaultRate) && includeTermsDefaultRate,
                    Discount = !string.IsNullOrEmpty(doc.Element("Discount")?.Value) ? decimal.Parse(doc.Element("Discount")?.Value, CultureInfo.InvariantCulture) : (decimal?)null,
                    TaxRate = !string.IsNullOrEmpty(doc.Element("TaxRate")?.Value) ? decimal.Parse(doc.Element("TaxRate")?.Value, CultureInfo.InvariantCulture) : (decimal?)null,
                    Shipping = !string.IsNullOrEmpty(doc.Element("Shipping")?.Value) ? decimal.Parse(doc.Element("Shipping")?.Value, CultureInfo.InvariantCulture) : (decimal?)null,
                    TermsInstructions = doc.Element("TermsInstructions")?.Value
                };

                if (appConfiguration != null)
                {
                    lblBiller.Text = appConfiguration.BillerName;
                    txtBillerAddress.Text = appConfiguration.BillerAddress;

                    if (File.Exists(FilePathManager.LogoFilePath))
                    {
                        // The image is copied into a new Bitmap so the one opened from the file
                        // can be disposed, and the logo file is not held open by the picture box.
                        using (var logoBitmap = new Bitmap(FilePathManager.LogoFilePath))
                        {
                            pbLogo.Image = new Bitmap(logoBitmap);
                        }
                    }

                    ShowHideTermsDefaultRateFields(appConfiguration.IncludeTermsDefaultRate);

                    if (appConfiguration.IncludeTermsDefaultRate)
                    {
                        txtTerms.Text = appConfiguration.TermsInstructions;
                        // Defaults are written as invariant "0.00" text, so 5 shows as "5.00" and
                        // parses back in UpdateTotal.
                        txtDiscount.Text = appConfiguration.Discount.HasValue ? appConfiguration.Discount.Value.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty;
                        txtTaxRate.Text = appConfiguration.TaxRate.HasValue ? appConfiguration.TaxRate.Value.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty;
                        txtShipping.Text = appConfiguration.Shipping.HasValue ? appConfiguration.Shipping.Value.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty;
                    }

                    // A numeric prefix is added to the count: prefix 1000 with 4 saved invoices
                    // gives 1005. Any other prefix is concatenated instead, so "INV-" gives
                    // "INV-5", and a null prefix gives just "5".
                    if (int.TryParse(appConfiguration.JobNoPrefix, out var jobno))
                    {
                        txtJobNo.Text = (jobno + existingInvoiceCount + 1).ToString();
                    }
                    else
                    {
                        txtJobNo.Text = appConfiguration.JobNoPrefix + (existingInvoiceCount + 1).ToString();
                    }

                    return true;
                }
                else
                {
                    ShowHideTermsDefaultRateFields(appConfiguration?.IncludeTermsDefaultRate ?? false);

                    MessageBox.Show("Configurations not found. Please set the configuration before saving the bills.");
                    return false;
                }
            }
            else
            {
                // Without a file appConfiguration is null on first load, so the extra fields are
                // hidden.
                ShowHideTermsDefaultRateFields(appConfiguration?.IncludeTermsDefaultRate ?? false);

                MessageBox.Show("Configurations not found. Please set the configuration before saving the bills.");
                return false;
            }
        }

        /// <summary>
        /// Validates the form, showing a message and returning false at the first failure. Only
        /// after every check passes does it write the invoice and advance the count.
        /// </summary>
        private bool SaveInvoice()
        {
            string selectedCompanyName = cbBillTo.SelectedValue?.ToString();
            if (string.IsNullOrEmpty(selectedCompanyName))
            {
                MessageBox.Show("Please select the bill to company.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (dpDate.Value == DateTime.MinValue)
            {
                MessageBox.Show("Please select a valid date before saving the invoice.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var dataRows = dgvItemFields.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow);
            // Only the uncommitted new row exists, so there is nothing to save.
            if (dataRows.Count() == 0)
            {
                MessageBox.Show("Please add at least one item to the grid.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (includeTermsDefaultRate)
            {
                // This runs only when the extra fields are shown, since only then is txtBalance
                // filled.
                if (!decimal.TryParse(txtBalance.Text, out var balance) || balance < 0)
                {
                    MessageBox.Show("Balance amount should be equal to or greater than 0.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Description may be blank, but every row needs an item, a quantity and a rate.
            var emptyFieldRows = dataRows.Where(row =>
                string.IsNullOrEmpty(row.Cells["Item"].Value?.ToString()) ||
                string.IsNullOrEmpty(row.Cells["Quantity"].Value?.ToString()) ||
                string.IsNullOrEmpty(row.Cells["Rate"].Value?.ToString()));

            if (emptyFieldRows.Any())
            {
                MessageBox.Show("Please enter values for 'Item,' 'Quantity,' and 'Rate' for all items in the grid.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            InvoiceDetail invoiceDetail = GetCurrentInvoiceDetails();
            string filePath = GetMonthWiseInvoiceFilePath();

            // The invoice is appended before the count is advanced. If the write throws, the count
            // stays as it was and the caller's catch closes the form.
            AppendInvoiceDetailToXml(invoiceDetail, filePath);
            existingInvoiceCount++;
            UpdateAndSaveInvoiceCount(existingInvoiceCount);

            return true;
        }

        /// <summary>
        /// Reads the whole list for the month file, adds one invoice and rewrites the file. The
        /// first invoice of a month creates the file.
        /// </summary>
        public void AppendInvoiceDetailToXml(InvoiceDetail invoiceDetail, string filePath)
        {
            List<InvoiceDetail> invoiceDetails = new List<InvoiceDetail>();

            if (File.Exists(filePath))
            {
                XmlSerializer existingSerializer = new XmlSerializer(typeof(List<InvoiceDetail>));
                using (FileStream existingStream = new FileStream(filePath, FileMode.Open))
                {
                    invoiceDetails = (List<InvoiceDetail>)existingSerializer.Deserialize(existingStream);
                }
            }

            invoiceDetails.Add(invoiceDetail);

            XmlSerializer serializer = new XmlSerializer(typeof(List<InvoiceDetail>));
            // StreamWriter replaces the old contents with the full list, which now includes the
            // new invoice.
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, invoiceDetails);
            }
        }

        /// <summary>
        /// Builds the monthly file name from the invoices file name without its extension, plus
        /// year and month. The month is not zero-padded, so a March date gives a name ending in
        /// _&lt;year&gt;_3.xml.
        /// </summary>
        private string GetMonthWiseInvoiceFilePath()
        {
            int month = dpDate.Value.Month;
            int year = dpDate.Value.Year;
            string fileName = Path.Combine(FilePathManager.DirectoryFilePath, Path.GetFileNameWithoutExtension(FilePathConstant.InvoicesFileName));

            return $@"{fileName}_{year}_{month}.xml";
        }

        private void UpdateAndSaveInvoiceCount(int newCount)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(int));
            // FileMode.Create truncates the file, so it holds only the latest count.
            using (FileStream stream = new FileStream(FilePathManager.InvoiceCountFilePath, FileMode.Create))
            {
                serializer.Serialize(stream, newCount);
            }
        }

        /// <summary>
        /// Takes a snapshot of the form as text: header values from the controls and configuration,
        /// one InvoiceItem per real grid row, and the totals. Print and email call it again after
        /// saving; SaveInvoice does not clear the form, so the rebuilt snapshot matches the saved
        /// one.
        /// </summary>
        private InvoiceDetail GetCurrentInvoiceDetails()
        {
            InvoiceDetail invoiceDetail = new InvoiceDetail
            {
                LogoFile = FilePathManager.LogoFilePath,
                BillerName = lblBiller.Text,
                BillerAddress = txtBillerAddress.Text,
                BillToName = cbBillTo.Text,
                BillToAddress = txtBillToAddress.Text,
                InvoiceDate = dpDate.Text,
                JobNo = txtJobNo.Text,
                BillerContactNo = appConfiguration.BillerContactNo,
                OwnerName = appConfiguration.EffectiveOwnerName,
                OwnerContactNo = appConfiguration.EffectiveOwnerContactNo,
                Currency = appConfiguration.Currency,
            };


            var dataRows = dgvItemFields.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow);
            foreach (DataGridViewRow row in dataRows)
            {
                var invoiceItem = new InvoiceItem
                {
                    Item = row.Cells["Item"].Value?.ToString(),
                    Description = row.Cells["Description"].Value?.ToString(),
                    Quantity = row.Cells["Quantity"].Value?.ToString(),
                    Rate = row.Cells["Rate"].Value?.ToString(),
                    Amount = row.Cells["Amount"].Value?.ToString()
                };

                invoiceDetail.InvoiceItems.Add(invoiceItem);
            }

            invoiceDetail.Total = txtSubTotal.Text;
            invoiceDetail.IncludeTermsDefaultRate = includeTermsDefaultRate;

            // With the extra fields hidden, these properties keep their InvoiceDetail defaults.
            if (includeTermsDefaultRate)
            {
                invoiceDetail.Discount = txtDiscount.Text;
                invoiceDetail.TotalLessDiscount = txtSubTotalLessDiscount.Text;
                invoiceDetail.TaxRate = txtTaxRate.Text;
                invoiceDetail.TotalTax = txtTotalTax.Text;
                invoiceDetail.Shipping = txtShipping.Text;
                invoiceDetail.Balance = txtBalance.Text;
                invoiceDetail.Terms = txtTerms.Text;
            }

            return invoiceDetail;
        }

        /// <summary>
        /// Prepares the form for another invoice. The reload at the end refills the biller, default
        /// rates and job number, and the job number now reflects the incremented count.
        /// </summary>
        private void ResetForm()
        {
            EnableSaveButtons(true);
            txtSubTotal.Text = string.Empty;

            if (includeTermsDefaultRate)
            {
                txtSubTotalLessDiscount.Text = string.Empty;
                txtTotalTax.Text = string.Empty;
                txtBalance.Text = string.Empty;
            }

            // Clearing the selection raises SelectedValueChanged with no value, which empties the
            // bill-to address.
            cbBillTo.SelectedIndex = -1;
            dgvItemFields.Rows.Clear();

            LoadConfigurations();
        }

        /// <summary>
        /// Called with no argument, it disables the buttons.
        /// </summary>
        private void EnableSaveButtons(bool isEnabled = false)
        {
            btnSave.Enabled = isEnabled;
            btnSaveEmail.Enabled = isEnabled;
            btnSavePrint.Enabled = isEnabled;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The buttons stay disabled while saving to block a second click. They are
                // re-enabled only when validation fails, because on success the prompt either
                // resets or closes the form.
                EnableSaveButtons(false);

                if (SaveInvoice())
                {
                    NewInvoicePrompt();
                }
                else
                {
                    EnableSaveButtons(true);
                }
            }
            catch (Exception ex)
            {
                // Any exception while saving, including malformed XML or file errors, ends with a
                // message and the form closing.
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseForm();
            }
        }

        /// <summary>
        /// An async void event handler: saving runs synchronously, then printing awaits a delay. If
        /// saving threw, the form has already been closed and isSaved is false, so nothing more
        /// runs.
        /// </summary>
        private async void btnSavePrint_Click(object sender, EventArgs e)
        {
            bool isSaved;

            try
            {
                EnableSaveButtons(false);

                isSaved = SaveInvoice();

                if (!isSaved)
                {
                    EnableSaveButtons(true);
                }
            }
            catch (Exception ex)
            {
                isSaved = false;
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseForm();
            }

            if (isSaved)
            {
                try
                {
                    var htmlManager = new HtmlManager();
                    var html = htmlManager.GenerateHtml(GetCurrentInvoiceDetails(), appConfiguration.PrintOrientation);

                    // Loads the invoice HTML into the hidden browser; the document is not ready
                    // immediately after the assignment.
                    webBrowser.DocumentText = html;

                    // Waits 500 ms to give the browser time to load the document before the
                    // preview opens.
                    await Task.Delay(500);

                    webBrowser.ShowPrintPreviewDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error printing the invoice: " + ex.Message, "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The invoice is already saved, so the prompt appears whether or not printing
                    // worked.
                    NewInvoicePrompt();
                }
            }
        }

        /// <summary>
        /// Same save sequence as printing. On success, the invoice HTML goes to EmailManager with
        /// the loaded email settings.
        /// </summary>
        private void btnSaveEmail_Click(object sender, EventArgs e)
        {
            var isSaved = false;

            try
            {
                EnableSaveButtons(false);

                isSaved = SaveInvoice();

                if (!isSaved)
                {
                    EnableSaveButtons(true);
                }
            }
            catch (Exception ex)
            {
                isSaved = false;
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseForm();
            }

            if (isSaved)
            {
                try
                {
                    var htmlManager = new HtmlManager();
                    var html = htmlManager.GenerateHtml(GetCurrentInvoiceDetails(), appConfiguration.PrintOrientation);
                    var emailMgr = new EmailManager(emailConfiguration, html);
                    emailMgr.SendEmail();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error while sending invoice on email: " + ex.Message, "Send Email Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // An email failure does not undo the save; the user is still offered another
                    // invoice.
                    NewInvoicePrompt();
                }
            }
        }

        /// <summary>
        /// Yes resets the form for the next invoice; No closes it.
        /// </summary>
        private void NewInvoicePrompt()
        {
            var result = MessageBox.Show("Invoice saved successfully. Do you want to save more invoices?", "Save More Invoices", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                ResetForm();
            }
            else
            {
                CloseForm();
            }
        }

        private void CloseForm()
        {
            EnableSaveButtons(true);
            Close();
        }

        /// <summary>
        /// A Port that is missing or unparsable becomes 0, and UseSsl is false unless the text
        /// parses as true. When the file is missing, the email button is hidden.
        /// </summary>
        private void LoadEmailConfiguration()
        {
            if (File.Exists(FilePathManager.EmailConfigurationFilePath))
            {
                XElement doc = XElement.Load(FilePathManager.EmailConfigurationFilePath);
                emailConfiguration = new EmailConfiguration
                {
                    EmailProvider = doc.Element("EmailProvider")?.Value,
                    EmailServer = doc.Element("EmailServer")?.Value,
                    Port = int.TryParse(doc.Element("Port")?.Value, out var port) ? port : 0,
                    Username = doc.Element("Username")?.Value,
                    Password = doc.Element("Password")?.Value,
                    UseSsl = bool.TryParse(doc.Element("UseSsl")?.Value, out var useSsl) && useSsl,
                    To = doc.Element("To")?.Value,
                    Subject = doc.Element("Subject")?.Value,
                    Body = doc.Element("Body")?.Value,
                };

                if (emailConfiguration == null)
                {
                    btnSaveEmail.Visible = false;
                }
            }
            else
            {
                btnSaveEmail.Visible = false;
            }
        }

        private void ShowHideTermsDefaultRateFields(bool isVisible)
        {
            txtShipping.Visible = isVisible;
            lblShipping.Visible = isVisible;
            txtTaxRate.Visible = isVisible;
            lblTaxRate.Visible = isVisible;
            txtDiscount.Visible = isVisible;
            lblDiscount.Visible = isVisible;
            txtTerms.Visible = isVisible;
            lblTerms.Visible = isVisible;
            txtSubTotalLessDiscount.Visible = isVisible;
            lblSubTotalLessDiscount.Visible = isVisible;
            txtTotalTax.Visible = isVisible;
            lblTotalTax.Visible = isVisible;
            txtBalance.Visible = isVisible;
            lblBalance.Visible = isVisible;
            lblTaxRatePerct.Visible = isVisible;
            // With the extra rows hidden the subtotal is the final amount, so its label reads
            // TOTAL.
            lblSubTotal.Text = isVisible ? "SUBTOTAL" : "TOTAL";
        }

        private void txtDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlsEventManager.txtDecimal_KeyPress(sender, e);
        }

        /// <summary>
        /// Runs the shared leave handling, then recalculates so edits to discount, tax rate or
        /// shipping reach the balance.
        /// </summary>
        private void txtDecimal_Leave(object sender, EventArgs e)
        {
            ControlsEventManager.txtDecimal_Leave(sender, e);
            UpdateTotal();
        }

        /// <summary>
        /// The tax rate box uses the percentage key filter; discount and shipping use the decimal
        /// filter.
        /// </summary>
        private void txtPercentage_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlsEventManager.txtPercentage_KeyPress(sender, e);
        }
    }
}
