using System;
using System.Threading;
using System.Windows.Forms;

namespace BrisaLix
{
    internal static class Program
    {
        // Name for the mutex that indicates whether the application is already running
        private const string MutexName = "BrisaLix";

        [STAThread]
        static void Main()
        {
            // The mutex is requested with initial ownership and held by the using block for the
            // whole run, so a second launch sees isNewInstance false until this process exits and
            // the mutex is released.
            using (Mutex mutex = new Mutex(true, MutexName, out bool isNewInstance))
            {
                if (isNewInstance)
                {
                    // This is the first instance; proceed with running the application
                    Application.EnableVisualStyles();
                    // Must run before any form or control is created; Windows Forms throws if it
                    // is called after the first window exists.
                    Application.SetCompatibleTextRenderingDefault(false);
                    InvoiceForm objInvoiceForm = new InvoiceForm();
                    // Set before Application.Run so the form opens maximized rather than resizing
                    // after it is shown.
                    objInvoiceForm.WindowState = FormWindowState.Maximized;
                    Application.Run(objInvoiceForm);
                }
                else
                {
                    // Another instance is already running, show a message and exit
                    MessageBox.Show("Another instance of the application is already running.", "Application Running", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
