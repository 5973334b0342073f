/*
 * Drives CompanyFieldForm through its text boxes, Save button and grid button cells, then checks
 * the company XML file and the grid against each other. Each test resets the data files, answers
 * every message box with one fixed DialogResult and compares the recorded box texts. The expected
 * strings read as caption, colon, message, so the validation boxes, which have an empty caption,
 * start with ": ".
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BrisaLix.Common;
using Xunit;

namespace BrisaLix.Tests
{
    public class CompanyTests
    {
        /// <summary>
        /// Flattens the saved file to "Name|Address" strings in file order. As the assertions show,
        /// DataFiles.Companies("Acme") yields "Acme|Acme Address".
        /// </summary>
        private static string[] SavedNames() =>
            XElement.Load(FilePathManager.CompanyFieldFilePath).Elements("CompanyField").Select(c => c.Element("Name").Value + "|" + c.Element("Address").Value).ToArray();

        /// <summary>
        /// Builds the same strings from the grid, skipping the blank new-row, so a grid that
        /// mirrors the file compares equal.
        /// </summary>
        private static string[] GridNames(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Name"].Value + "|" + r.Cells["Address"].Value).ToArray();

        [Fact]
        public void CompaniesAreAddedUpdatedAndDeleted()
        {
            Ui.OnUiThread(() =>
            {
                DataFiles.Reset(DataFiles.Companies("Acme"));
                // Yes answers the single delete confirmation. Save and Update raise no box, so
                // Texts ends up holding only that one text.
                using (var boxes = new MessageBoxes(DialogResult.Yes))
                using (var form = new CompanyFieldForm())
                {
                    form.Show();
                    var grid = Ui.Find<DataGridView>(form, "dgvCompanyFields");
                    Ui.Find<TextBox>(form, "txtName").Text = "Beta";
                    Ui.Find<TextBox>(form, "txtAddress").Text = "2 Beta Road";
                    Ui.Find<Button>(form, "btnSave").PerformClick();
                    Assert.Equal(new[] { "Acme|Acme Address", "Beta|2 Beta Road" }, SavedNames());
                    Assert.Equal(SavedNames(), GridNames(grid));
                    Assert.Equal("", Ui.Find<TextBox>(form, "txtName").Text);

                    // Row 1 is Beta, and its new address reaches the file once the Update cell of
                    // that row is clicked.
                    grid.Rows[1].Cells["Address"].Value = "3 Beta Lane";
                    Ui.ClickCell(grid, "OnCellContentClick", "Update", 1);
                    Assert.Equal(new[] { "Acme|Acme Address", "Beta|3 Beta Lane" }, SavedNames());

                    // With the Yes answer, deleting row 0 (Acme) leaves only Beta, and the grid
                    // reloads to match.
                    Ui.ClickCell(grid, "OnCellContentClick", "Delete", 0);
                    Assert.Equal(new[] { "Beta|3 Beta Lane" }, SavedNames());
                    Assert.Equal(SavedNames(), GridNames(grid));
                    Assert.Equal(new[] { "Confirmation: Are you sure you want to delete this record?" }, boxes.Texts);
                }
            });
        }

        [Fact]
        public void SaveRefusesMissingFieldsAndANameThatExistsInAnotherCase()
        {
            Ui.OnUiThread(() =>
            {
                DataFiles.Reset(DataFiles.Companies("Acme", "Beta"));
                // No declines the delete confirmation, so the record survives and the file ends as
                // it began.
                using (var boxes = new MessageBoxes(DialogResult.No))
                using (var form = new CompanyFieldForm())
                {
                    form.Show();
                    var name = Ui.Find<TextBox>(form, "txtName");
                    var address = Ui.Find<TextBox>(form, "txtAddress");
                    var save = Ui.Find<Button>(form, "btnSave");
                    // A name without an address and then an address without a name both fail.
                    // "ACME" then fails as a duplicate of "Acme", so the check ignores case.
                    name.Text = "Beta";
                    save.PerformClick();
                    name.Text = "";
                    address.Text = "2 Beta Road";
                    save.PerformClick();
                    name.Text = "ACME";
                    save.PerformClick();
                    var grid = Ui.Find<DataGridView>(form, "dgvCompanyFields");
                    Ui.ClickCell(grid, "OnCellContentClick", "Delete", 0);
                    // Renaming Beta to "acme" and updating is refused the same way, so updates
                    // also check the name against the other rows.
                    grid.Rows[1].Cells["Name"].Value = "acme";
                    Ui.ClickCell(grid, "OnCellContentClick", "Update", 1);

                    Assert.Equal(new[]
                    {
                        ": Please enter both Company name and address.",
                        ": Please enter both Company name and address.",
                        ": Company name already exists. Please choose a different name.",
                        "Confirmation: Are you sure you want to delete this record?",
                        ": Company name already exists. Please choose a different name.",
                    }, boxes.Texts);
                    Assert.Equal(new[] { "Acme|Acme Address", "Beta|Beta Address" }, SavedNames());
                }
            });
        }
    }
}
