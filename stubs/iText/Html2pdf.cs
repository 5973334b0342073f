// Stand-in for iText's iText.Html2pdf (not served by any registry here): only the members that
// BrisaLix calls. The conversion is real: the HTML is printed to PDF by Debian's chromium, headless.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using iText.Kernel.Pdf;

namespace iText.Html2pdf
{
    /// <summary>
    /// Conversion options; BrisaLix passes the defaults.
    /// </summary>
    public class ConverterProperties
    {
    }

    public static class HtmlConverter
    {
        /// <summary>
        /// Renders the HTML with chromium and writes the resulting PDF into the document's writer.
        /// </summary>
        public static void ConvertToPdf(string html, PdfDocument pdfDocument, ConverterProperties converterProperties)
        {
            string workDirectory = Path.Combine(Path.GetTempPath(), "html2pdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workDirectory);
            try
            {
                string htmlPath = Path.Combine(workDirectory, "invoice.html");
                string pdfPath = Path.Combine(workDirectory, "invoice.pdf");
                File.WriteAllText(htmlPath, html, Encoding.UTF8);

                var startInfo = new ProcessStartInfo("chromium",
                    "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking " +
                    "--disable-component-update --disable-sync --no-pdf-header-footer " +
                    $"\"--user-data-dir={Path.Combine(workDirectory, "profile")}\" \"--print-to-pdf={pdfPath}\" \"file://{htmlPath}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true
                };
                using (Process chromium = Process.Start(startInfo))
                {
                    string errors = chromium.StandardError.ReadToEnd();
                    chromium.WaitForExit();
                    if (!File.Exists(pdfPath))
                    {
                        throw new IOException("chromium made no PDF: " + errors);
                    }
                }

                byte[] pdfBytes = File.ReadAllBytes(pdfPath);
                pdfDocument.Writer.Stream.Write(pdfBytes, 0, pdfBytes.Length);
            }
            finally
            {
                Directory.Delete(workDirectory, true);
            }
        }
    }
}
