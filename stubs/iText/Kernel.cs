// Stand-in for iText's iText.Kernel.Pdf (not served by any registry here): only the members that
// BrisaLix calls. The PDF bytes are made by HtmlConverter, which hands the HTML to chromium.
using System;
using System.IO;

namespace iText.Kernel.Pdf
{
    /// <summary>
    /// Writes a PDF into a stream; disposing it closes the stream.
    /// </summary>
    public class PdfWriter : IDisposable
    {
        public PdfWriter(Stream stream)
        {
            Stream = stream;
        }

        internal Stream Stream { get; }

        public void Dispose()
        {
            Stream.Dispose();
        }
    }

    /// <summary>
    /// A PDF document being written through a PdfWriter; disposing it closes the writer.
    /// </summary>
    public class PdfDocument : IDisposable
    {
        public PdfDocument(PdfWriter writer)
        {
            Writer = writer;
        }

        internal PdfWriter Writer { get; }

        public void Dispose()
        {
            Writer.Dispose();
        }
    }
}
