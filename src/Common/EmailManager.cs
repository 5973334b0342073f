/*
 * Renders the given HTML to a PDF in memory with iText, attaches it to a message built from the
 * stored email settings, and sends it over SMTP. The HTML passed to the constructor becomes only
 * the PDF; the message body comes from the configuration. SendEmail reports success or failure to
 * the user in a message box and never throws.
 */
using System;
using System.IO;
using System.Net.Mail;
using BrisaLix.Models;
using iText.Html2pdf;
using iText.Kernel.Pdf;
using Attachment = System.Net.Mail.Attachment;

namespace BrisaLix.Common
{
    public class EmailManager
    {
        private EmailConfiguration emailConfiguration;
        private readonly string htmlContent;

        public EmailManager(EmailConfiguration config, string htmlContent)
        {
            emailConfiguration = config;
            this.htmlContent = htmlContent;
        }

        public void SendEmail()
        {
            try
            {
                // Server, port, credentials and SSL all come from the configuration, so each call
                // reads its current values.
                using (SmtpClient smtpClient = new SmtpClient(emailConfiguration.EmailServer))
                {
                    smtpClient.Port = emailConfiguration.Port;
                    smtpClient.Credentials = new System.Net.NetworkCredential(emailConfiguration.Username, emailConfiguration.Password);
                    smtpClient.EnableSsl = emailConfiguration.UseSsl;

                    // The login username is also used as the sender address.
                    using (MailMessage mailMessage = new MailMessage(emailConfiguration.Username, emailConfiguration.To))
                    {
                        mailMessage.Subject = emailConfiguration.Subject;

                        // Convert HTML content to PDF
                        byte[] pdfBytes;
                        using (MemoryStream pdfStream = new MemoryStream())
                        {
                            using (PdfWriter writer = new PdfWriter(pdfStream))
                            {
                                using (PdfDocument pdf = new PdfDocument(writer))
                                {
                                    // Convert HTML to PDF
                                    HtmlConverter.ConvertToPdf(htmlContent, pdf, new ConverterProperties());
                                }
                            }
                            // The bytes are read only after the PDF document and writer are
                            // disposed, so the finished PDF is in the stream; MemoryStream.ToArray
                            // still works once the stream is closed.
                            pdfBytes = pdfStream.ToArray();
                        }

                        // Attach PDF to email
                        MemoryStream attachmentStream = new MemoryStream(pdfBytes);
                        Attachment attachment = new Attachment(attachmentStream, "attachment.pdf", "application/pdf");

                        mailMessage.Attachments.Add(attachment);
                        mailMessage.IsBodyHtml = true; // Indicate that the body is HTML
                        mailMessage.Body = emailConfiguration.Body;

                        // This call blocks until the SMTP exchange ends; any failure jumps to the
                        // catch below.
                        smtpClient.Send(mailMessage);
                        System.Windows.Forms.MessageBox.Show("Email sent successfully.", "Email Sent", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from PDF conversion, bad addresses or SMTP are all shown here and
                // swallowed, so the caller cannot tell whether sending succeeded.
                System.Windows.Forms.MessageBox.Show("Error sending email: " + ex.Message, "Email Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
