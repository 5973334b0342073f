// Stand-in for iText's iText.Layout (not served by any registry here): only the constructor that
// BrisaLix calls.
using iText.Kernel.Pdf;

namespace iText.Layout
{
    /// <summary>
    /// A layout view of a PdfDocument; BrisaLix creates it and adds nothing to it.
    /// </summary>
    public class Document
    {
        public Document(PdfDocument pdfDocument)
        {
        }
    }
}
