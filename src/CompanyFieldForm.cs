/*
 * Keeps a list of company names and addresses that is saved to the XML file at
 * FilePathManager.CompanyFieldFilePath and shown in a grid bound to that list. The constructor
 * builds the grid columns, then loads the file and binds it. Every add, grid update or delete
 * changes the in-memory list, rebinds the grid and then rewrites the whole file. Names stay unique
 * ignoring case, both when adding from the text boxes and when saving an edited grid row.
 */
using BrisaLix.Common;
using BrisaLix.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BrisaLix
{
    public partial class CompanyFieldForm : Form
    {
        /// <summary>
        /// The grid binding and SaveDataToXml both read this list, and LoadDataFromXml replaces it
        /// with a newly built list.
        /// </summary>
        private List<CompanyField> CompanyFields = new List<CompanyField>();

        public CompanyFieldForm()
        {
            InitializeComponent();
            // Must run before LoadDataFromXml. UpdateDataGridView indexes Columns["Name"] and
            // Columns["Address"], which would be null, and throw, if the columns were not yet
            // added.
            InitializeDataGridView();
            dgvCompanyFields.CellContentClick += new DataGridViewCellEventHandler(dgvCompanyFields_CellContentClick);
            LoadDataFromXml();
            this.Resize += new EventHandler(CompanyFieldForm_Resize);
        }

        /// <summary>
        /// The two text columns are tied to the CompanyField properties only through the
        /// DataPropertyName that UpdateDataGridView sets on them.
        /// </summary>
        private void InitializeDataGridView()
        {
            dgvCompanyFields.Columns.Add("Name", "Company Name");
            dgvCompanyFields.Columns.Add("Address", "Company Address");

            // The click handler tells the button columns apart by HeaderText. Any header text
            // change must be mirrored there.
            DataGridViewButtonColumn updateColumn = new DataGridViewButtonColumn();
            updateColumn.Name = "Update";
            updateColumn.HeaderText = "Update";
            updateColumn.Text = "Update";
            updateColumn.UseColumnTextForButtonValue = true;
            dgvCompanyFields.Columns.Add(updateColumn);

            DataGridViewButtonColumn deleteColumn = new DataGridViewButtonColumn();
            deleteColumn.Name = "Delete";
            deleteColumn.HeaderText = "Delete";
            deleteColumn.Text = "Delete";
            deleteColumn.UseColumnTextForButtonValue = true;
            dgvCompanyFields.Columns.Add(deleteColumn);

            // With this false, binding does not add its own columns for the CompanyField
            // properties next to these four.
            dgvCompanyFields.AutoGenerateColumns = false;
            dgvCompanyFields.DataBindingComplete += DgvCompanyFields_DataBindingComplete;
            dgvCompanyFields.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        }
        /// <summary>
        /// Widths are truncated fractions of the current grid width. At the designer width of 318
        /// this gives Name 95, Address 159, Update 47 and Delete 47 pixels. Each column is looked
        /// up by Name, so renaming a column skips its width without error.
        /// </summary>
        private void DgvCompanyFields_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Adjust column widths when the data binding is completed
            if (dgvCompanyFields.Columns.Contains("Name"))
                dgvCompanyFields.Columns["Name"].Width = (int)(dgvCompanyFields.Width * 0.30); // 30% width for Name column

            if (dgvCompanyFields.Columns.Contains("Address"))
                dgvCompanyFields.Columns["Address"].Width = (int)(dgvCompanyFields.Width * 0.50); // 50% width for Address column

            if (dgvCompanyFields.Columns.Contains("Update"))
                dgvCompanyFields.Columns["Update"].Width = (int)(dgvCompanyFields.Width * 0.15); // 15% width for Update column

            if (dgvCompanyFields.Columns.Contains("Delete"))
                dgvCompanyFields.Columns["Delete"].Width = (int)(dgvCompanyFields.Width * 0.15); // 15% width for Delete column
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string companyName = txtName.Text;
            string companyAddress = txtAddress.Text;

            // IsNullOrEmpty only rejects empty text, so a name or address made only of spaces
            // passes.
            if (string.IsNullOrEmpty(companyName) || string.IsNullOrEmpty(companyAddress))
            {
                MessageBox.Show("Please enter both Company name and address.");
                return;
            }

            // Passing null excludes no company, so the new name is compared against every stored
            // one.
            if (IsCompanyNameExists(companyName, null))
            {
                MessageBox.Show("Company name already exists. Please choose a different name.");
                return;
            }

            CompanyField companyField = new CompanyField
            {
                Name = companyName,
                Address = companyAddress
            };
            this.CompanyFields.Add(companyField);
            UpdateDataGridView();
            SaveDataToXml();
            ClearTextBoxes();
        }

        private void LoadDataFromXml()
        {
            // If there is no file yet, the list stays empty and the grid stays unbound until the
            // first save.
            if (File.Exists(FilePathManager.CompanyFieldFilePath))
            {
                XElement xmlData = XElement.Load(FilePathManager.CompanyFieldFilePath);
                // Each CompanyField element needs Name and Address children; Element returns null
                // for a missing one, and reading Value then throws. Other element names under the
                // root are ignored.
                this.CompanyFields = xmlData.Elements("CompanyField")
                    .Select(item => new CompanyField
                    {
                        Name = item.Element("Name").Value,
                        Address = item.Element("Address").Value
                    }).ToList();
                UpdateDataGridView();
            }
        }

        private void UpdateDataGridView()
        {
            // Clearing DataSource first makes the next assignment a real change, so the grid
            // rebuilds its rows from the list, which raises no change notifications of its own.
            dgvCompanyFields.DataSource = null;
            dgvCompanyFields.DataSource = this.CompanyFields;
            dgvCompanyFields.Columns["Name"].DataPropertyName = "Name";
            dgvCompanyFields.Columns["Address"].DataPropertyName = "Address";
            
        }

        private void SaveDataToXml()
        {
            // Writes one CompanyField element per list item under a CompanyFields root, using the
            // element names LoadDataFromXml reads back. Save replaces the whole file each time.
            XElement xmlData = new XElement("CompanyFields",
                this.CompanyFields.Select(Company => new XElement("CompanyField",
                    new XElement("Name", Company.Name),
                    new XElement("Address", Company.Address)
                    ))
                );

            xmlData.Save(FilePathManager.CompanyFieldFilePath);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearTextBoxes();
        }

        private void dgvCompanyFields_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click; the column type check keeps clicks on the text
            // cells out of the button logic.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dgvCompanyFields.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                {
                    if (dgvCompanyFields.Columns[e.ColumnIndex].HeaderText == "Update")
                    {
                        DataGridViewRow selectedRow = dgvCompanyFields.Rows[e.RowIndex];
                        // The grid is bound, so DataBoundItem is the CompanyField object held in
                        // CompanyFields, and the assignments below change the list entry itself.
                        CompanyField selectedCompany = selectedRow.DataBoundItem as CompanyField;

                        // Get the updated values from the DataGridView row
                        string updatedName = Convert.ToString(selectedRow.Cells["Name"].Value);
                        // Convert.ToString returns an empty string rather than null for an empty
                        // cell, as it does for the name above.
                        string updatedAddress = Convert.ToString(selectedRow.Cells["Address"].Value);

                        // Renaming Acme to ACME in its own row passes because that row is skipped.
                        // Renaming it to another row's name, in any case, is refused.
                        if (IsCompanyNameExists(updatedName, selectedCompany))
                        {
                            // Show a message box indicating that the Company name already exists
                            MessageBox.Show("Company name already exists. Please choose a different name.");
                            return;
                        }

                        selectedCompany.Name = updatedName;
                        selectedCompany.Address = updatedAddress;

                        UpdateDataGridView();
                        SaveDataToXml();
                    }
                    else if (dgvCompanyFields.Columns[e.ColumnIndex].HeaderText == "Delete")
                    {
                        DialogResult result = MessageBox.Show("Are you sure you want to delete this record?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            DataGridViewRow selectedRow = dgvCompanyFields.Rows[e.RowIndex];
                            CompanyField selectedCompany = selectedRow.DataBoundItem as CompanyField;
                            this.CompanyFields.Remove(selectedCompany);

                            UpdateDataGridView();
                            SaveDataToXml();
                        }
                    }
                }
            }
        }

        private void ClearTextBoxes()
        {
            txtName.Text = string.Empty;
            txtAddress.Text = string.Empty;
        }

        /// <summary>
        /// Matching ignores case, so "ACME" counts as existing when "Acme" is stored. The company
        /// being updated, excludeCompany, is skipped; its bound name already holds the grid edit.
        /// </summary>
        private bool IsCompanyNameExists(string name, CompanyField excludeCompany = null)
        {
            return CompanyFields.Any(c =>
                c.Name.Equals(name, StringComparison.OrdinalIgnoreCase) &&
                c != excludeCompany);
        }

        private void CompanyFieldForm_Resize(object sender, EventArgs e)
        {
            AdjustControlsOnResize();
        }
        /// <summary>
        /// The grid keeps its designer location (12, 139) and only changes size. At the designer
        /// client size of 344 by 303 it becomes 324 by 153, leaving 8 pixels to the right and 11
        /// below, and both text boxes become 172 pixels wide.
        /// </summary>
        private void AdjustControlsOnResize()
        {
            int formWidth = this.ClientSize.Width;
            int formHeight = this.ClientSize.Height;

            // Adjust the size and position of the DataGridView control
            dgvCompanyFields.Size = new Size(formWidth - 20, formHeight - 150); // -20 to account for margins


            int columnWidth = (int)(formWidth * 0.50); // 50% of the form's width

            int columnHeight = 30;

            txtName.Size = new Size(columnWidth, columnHeight);
            // The address box keeps its designer height of 66; only its width follows the form.
            txtAddress.Size = new Size(columnWidth, 66);
        }
    }
}
