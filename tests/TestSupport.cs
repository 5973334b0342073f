using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BrisaLix.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrisaLix.Tests
{
    /// <summary>
    /// Writes the program's data files into the data directory, after emptying it.
    /// </summary>
    internal static class DataFiles
    {
        public static void Reset(params (string FileName, string Xml)[] files)
        {
            foreach (string path in Directory.GetFiles(FilePathManager.DirectoryFilePath))
            {
                File.Delete(path);
            }
            foreach (var (fileName, xml) in files)
            {
                File.WriteAllText(Path.Combine(FilePathManager.DirectoryFilePath, fileName), xml);
            }
        }

        public static (string, string) Configuration(bool includeTerms, string jobNoPrefix = "INV-", string extra = "") =>
            ("ConfigurationData.xml", "<Configuration><BillerName>Test Biller</BillerName><BillerAddress>1 Test Road</BillerAddress>" +
             $"<Currency>USD</Currency><JobNoPrefix>{jobNoPrefix}</JobNoPrefix><IncludeTermsDefaultRate>{includeTerms.ToString().ToLower()}</IncludeTermsDefaultRate>{extra}</Configuration>");

        public static (string, string) Companies(params string[] names) =>
            ("CompanyData.xml", "<CompanyFields>" + string.Concat(names.Select(n => $"<CompanyField><Name>{n}</Name><Address>{n} Address</Address></CompanyField>")) + "</CompanyFields>");

        public static (string, string) Items =>
            ("ItemData.xml", "<ItemFields><ItemField><Name>Service</Name></ItemField><ItemField><Name>Parts</Name></ItemField></ItemFields>");

        public static string MonthFile(int year, int month) =>
            Path.Combine(FilePathManager.DirectoryFilePath, $"InvoicesData_{year}_{month}.xml");
    }

    /// <summary>
    /// Answers the message boxes that open while it lives, in order, and keeps their captions and texts.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Queue<DialogResult> answers;
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public MessageBoxes(params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            timer.Tick += Answer;
            timer.Start();
        }

        public List<string> Texts { get; } = new List<string>();

        private void Answer(object sender, EventArgs e)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                if (answered.Add(box))
                {
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                    Texts.Add(box.Text + ": " + text);
                    box.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    internal static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Raises a grid's cell click event ("OnCellClick" or "OnCellContentClick") on the column with that header text.
        /// </summary>
        public static void ClickCell(DataGridView grid, string onEvent, string headerText, int rowIndex)
        {
            int columnIndex = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == headerText).Index;
            typeof(DataGridView).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(columnIndex, rowIndex) });
        }

        /// <summary>
        /// Starts the program through Program.Main; once About has checked the licence, runs the
        /// action on the main window and closes it, which ends the program.
        /// </summary>
        public static void RunProgram(Action<Form> withMainWindow)
        {
            var deadline = DateTime.Now.AddSeconds(30);
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "InvoiceForm");
                var about = main?.MdiChildren.FirstOrDefault(f => f.Name == "AboutUsForm");
                if (about != null && Find<Label>(about, "labelLicenseInfo").Text.Contains("No valid") || DateTime.Now > deadline && main != null)
                {
                    timer.Stop();
                    try
                    {
                        withMainWindow(main);
                    }
                    finally
                    {
                        main.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(InvoiceForm).Assembly.Location);
            }
            finally
            {
                timer.Dispose();
                // The process would end here and free the single-instance mutex; this thread lives
                // on, so it lets the mutex go itself.
                using (var mutex = Mutex.OpenExisting("BrisaLix"))
                {
                    mutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Runs a test body on the one thread that all the tests' windows live on, since Mono posts
        /// async continuations to the first thread that made a control.
        /// </summary>
        public static void OnUiThread(Action body)
        {
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception ex)
                    {
                        failure = ExceptionDispatchInfo.Capture(ex);
                    }
                    done.Set();
                });
                done.Wait();
            }
            failure?.Throw();
        }

        private static readonly BlockingCollection<Action> Work = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            var work = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                foreach (var action in work.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        /// <summary>
        /// Pumps messages until the condition holds, for async handlers and timers.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, int timeoutMs = 15000)
        {
            var deadline = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition(), "timed out");
        }
    }
}
