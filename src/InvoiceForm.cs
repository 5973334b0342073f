using System;
using System.Windows.Forms;

namespace BrisaLix
{
    public partial class InvoiceForm : Form
    {
        public InvoiceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// About runs the license check when it loads, so opening it at start gates the Form menu.
        /// </summary>
        private void InvoiceForm_Load(object sender, EventArgs e)
        {
            OpenChildForm(new AboutUsForm());
        }

        private void newInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(new NewInvoiceForm());
        }

        private void invoicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(new InvoiceListForm());
        }

        private void companyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(new CompanyFieldForm());
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildForm(new AboutUsForm());
        }

        private void OpenChildForm(Form childForm)
        {
            childForm.MdiParent = this;
            childForm.Show();
        }

        /// <summary>
        /// Enables or disables the Form menu; AboutUsForm passes false when no valid license is found.
        /// </summary>
        public void ManageMenuForInvalidLicense(bool isEnabled)
        {
            formToolStripMenuItem.Enabled = isEnabled;
        }
    }
}
