/*
 * Builds a complete printable HTML page for one invoice and returns it as a string. GenerateHtml
 * picks one of two layouts, and both follow the same steps. Each chooses the terms text, builds
 * the item and total rows in a StringBuilder and splices them into a single-invoice table. That
 * table is then placed twice in an outer page, either stacked or side by side. All values come
 * from the InvoiceDetail passed in and are joined by string concatenation, so each property's
 * ToString output appears in the markup as it is. The class keeps no state, so its methods can be
 * called in any order.
 */
using BrisaLix.Models;
using System.Text;

namespace BrisaLix.Common
{
    public class HtmlManager
    {
        /// <summary>
        /// Dispatches on isSideBySide; when the argument is omitted, the vertical layout is
        /// produced. Both branches return a whole HTML document rather than a fragment.
        /// </summary>
        public string GenerateHtml(InvoiceDetail invoiceDetail,bool isSideBySide = false)
        {
            string htmlContent = string.Empty;
            if (isSideBySide)
            {
                htmlContent = SideBySideHtml(invoiceDetail);
            }
            else
            {
                htmlContent = UpDownHtml(invoiceDetail);
            }

            return htmlContent;
        }

        /// <summary>
        /// Produces a page with two identical copies of the invoice, one above the other. The
        /// invoice markup is built once as htmlDesign and inserted twice, so any edit to the design
        /// shows up in both copies.
        /// </summary>
        public string UpDownHtml(InvoiceDetail invoiceDetail)
        {
            // When IncludeTermsDefaultRate is set, the invoice's own Terms text goes in the
            // footer; otherwise a fixed contact sentence is used, and the owner's name and number
            // follow in the neighbouring cell.
            var terms = invoiceDetail.IncludeTermsDefaultRate ? invoiceDetail.Terms : "If you have any questions concerning this invoice, contact";

            StringBuilder invoiceItems = new StringBuilder();
            // Adds one table row per invoice item, in list order; an empty list leaves only the
            // header and the total rows.
            foreach (InvoiceItem invoiceItem in invoiceDetail.InvoiceItems)
            {
                // The five cell widths (20, 55, 5, 10 and 10 percent) match the five header
                // columns in htmlDesign, so adding or removing a column means changing both this
                // row and that thead.
                invoiceItems.AppendLine("<tr><td width=\"20%\" valign=\"top\">"+ invoiceItem.Item + "</td><td width=\"55%\" valign=\"top\">" + invoiceItem.Description + "</td><td width=\"5%\" valign=\"top\">" + invoiceItem.Quantity + "</td><td width=\"10%\" valign=\"top\">" + invoiceItem.Rate + "</td><td width=\"10%\" valign=\"top\">" + invoiceItem.Amount + "</td></tr>");
            }

            // The same flag that picks the terms text also decides how totals appear: either a
            // seven-row breakdown ending in Balance Due or a single TOTAL row.
            if (invoiceDetail.IncludeTermsDefaultRate)
            {
                // Each summary row puts one empty cell spanning three columns first, then the
                // label under RATE and the value under AMOUNT, so labels and values line up with
                // the last two item columns. In this layout, none of these seven values carries a
                // currency prefix.
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">SUBTOTAL</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Total + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">DISCOUNT</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Discount + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">SUBTOTAL LESS DISCOUNT</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.TotalLessDiscount + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">TAX RATE</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.TaxRate + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">TOTAL TAX</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.TotalTax + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">SHIPPING/HANDLING</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Shipping + "</td></tr>");
                // The balance is printed as stored in invoiceDetail; this method does no
                // arithmetic on Total, Discount, TaxRate or Shipping, so it shows whatever figures
                // the caller supplied.
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">Balance Due</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Balance + "</td></tr>");
            }
            else
            {
                // This is the only row here with the currency, followed by a space: Currency "USD"
                // and Total 150 render as "USD 150".
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">TOTAL</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Currency + " " + invoiceDetail.Total + "</td></tr>");
            }

            // Markup for one invoice copy. It shows the biller name, address and phone beside the
            // job number and date, with the logo in the right quarter. The bill-to block, the item
            // table holding the rows built above, the terms text, the thank-you line and the
            // owner's details follow. LogoFile goes straight into the img src, so the page shows
            // the logo only if that path or URL can be resolved where the HTML is rendered.
            var htmlDesign = @"<table width=""100%"" cellpadding=""0"" cellspacing=""0"">
              <tr>
                <td width=""75%"" valign=""top"">
                    <table width=""100%"" cellpadding=""0"" cellspacing=""0"">
                      <tr>
                        <td>
                        <table width=""100%"" cellpadding=""0"" cellspacing=""0"" style=""margin: 0px;"">
                            <tr>
                              <td><h2 style=""font-size: 22px;margin: 0px;font-style: italic;"">" + invoiceDetail.BillerName + @"</h2></td>                
                            </tr>
                            <tr><td style=""height: 0px;""></td></tr>
                        </table>
                        </td>
                      </tr>
                      <tr>
                        <td>
                        <table width=""100%"" cellpadding=""5"" cellspacing=""0"" style=""margin: 0px;"">
                            <tr>
                              <td><h3 style=""font-size: 17px;margin: 0px;font-weight: 400;"">" + invoiceDetail.BillerAddress + @"</h3></td> 
                              <td><h4 style=""font-size: 17px;margin: 0px;font-weight: 700;""> JOB NO :</h4></td>
                              <td><h3 style=""font-size: 17px;margin: 0px;font-weight: 400;"">" + invoiceDetail.JobNo + @"</h3></td>              
                            </tr>
                            <tr>
                              <td><h3 style=""font-size: 17px;margin: 0px;font-weight: 400;"">Phone: " + invoiceDetail.BillerContactNo + @" </h3></td> 
                              <td><h4 style=""font-size: 17px;margin: 0px;font-weight: 700;""> DATE:</h4></td>
                              <td><h3 style=""font-size: 17px;margin: 0px;font-weight: 400;"">" + invoiceDetail.InvoiceDate + @"</h3></td>              
                            </tr>
                        </table>
                        </td>
                      </tr>
                    </table>
                </td>
                <td width=""25%"" valign=""center"">
                  <img width=""90px"" src=""" + invoiceDetail.LogoFile + @""">
                </td>
              </tr>
              <tr><td><h4 style=""margin:0px;font-size: 20px;padding:5px;"">Bill To: " + invoiceDetail.BillToName + @"</h4></td></tr>
              <tr>
                <td colspan=""2""><p style=""margin:0px;font-size: 20px;padding: 5px;margin-bottom: 0px;"">
                " + invoiceDetail.BillToAddress + @"</p></td>
                <td></td>
              </tr>
              <tr>
                <td colspan=""2"">
                  <table width=""100%"" cellpadding=""5"" cellspacing=""0"" border=""1px solid #000;"" style=""border-collapse: collapse;border:1px solid #000;"">
                    <thead>
                        <tr>
                          <th width=""20%"" style=""background-color: #ccc;"">ITEM NAME</th>
                          <th width=""55%"" style=""background-color: #ccc;"">JOB PERFORM</th>
                          <th width=""5%"" style=""background-color: #ccc;"">QTY</th>
                          <th width=""10%"" style=""background-color: #ccc;"">RATE</th>
                          <th width=""10%"" style=""background-color: #ccc;"">AMOUNT</th>
                        </tr>
                    </thead>
                    <tbody>
                      " + invoiceItems.ToString() + @"
                    </tbody>
                  </table>
                </td>
                <td></td>
              </tr>
              <tr><td height=""0px;""></td></tr>
              <tr>
                <td width=""100%"" colspan=""2"">
                  <table width=""100%"" cellpadding=""0"" cellspacing=""0"">
                    <tr>
                      <td width=""75%"" valign=""top"">
                        <h3 style=""font-size: 20px;margin: 0px;font-weight: 200;"">" + terms + @"</h3>
                        
                        <h2 style=""font-size: 20px;margin: 0px;text-align: center;"">THANK YOU FOR YOUR VISIT</h2>
                      </td>
                      <td width=""25%""><p style=""height: 30px;""></p><h3 style=""font-size: 17px;margin-bottom: 0px;font-weight: 400;text-align: center;"">" + invoiceDetail.OwnerName + @" <br /> <strong>" + invoiceDetail.OwnerContactNo + @"</strong></h3></td>
                    </tr>
                  </table>
                </td>
                <td></td>
              </tr>
            </table>";

            // Wraps the two copies of htmlDesign in a single-column table, each in its own
            // bordered and padded cell, with an empty 10px row between them; the meta tag declares
            // the page as UTF-8.
            string html = @"<!doctype html>
                            <html>
                              <head>
                                <!-- Required meta tags -->
                                <meta charset=""utf-8"">
                                <meta name=""viewport"" content=""width=device-width, initial-scale=1"">
                              </head>
                              <body>
                                 <table width=""100%"" width=""100%"" cellpadding=""0"" cellspacing=""0"">
                                   <tbody>
                                    <tr>
                                      <td style=""border: 1px solid #000;padding: 10px;"">
                                        " + htmlDesign + @"
                                      </td> 
                                    </tr>
                                    <tr><td style=""height: 10px;""></td></tr>
                                    <tr>
                                        <td style=""border: 1px solid #000;padding: 10px;"">
                                          " + htmlDesign + @"
                                        </td> 
                                      </tr>
                                   </tbody>
                                 </table>
                            
                              </body>
                            </html>";

            // Each call rebuilds the whole page from the current invoiceDetail; nothing is cached
            // or written to disk.
            return html;
        }

        /// <summary>
        /// Uses the same data as UpDownHtml, laid out as two copies in one table row with a 50px
        /// empty column between them. Rows are built the same way, except that Balance Due also
        /// carries the currency prefix.
        /// </summary>
        public string SideBySideHtml(InvoiceDetail invoiceDetail)
        {
            // Same rule as the vertical layout: the invoice's Terms when IncludeTermsDefaultRate
            // is set, and the fixed contact sentence otherwise.
            var terms = invoiceDetail.IncludeTermsDefaultRate ? invoiceDetail.Terms : "If you have any questions concerning this invoice, contact";

            StringBuilder invoiceItems = new StringBuilder();
            // Item rows are built exactly as in UpDownHtml, so both layouts share the
            // 20/55/5/10/10 column split under the same headers.
            foreach (InvoiceItem invoiceItem in invoiceDetail.InvoiceItems)
            {
                invoiceItems.AppendLine("<tr><td width=\"20%\" valign=\"top\">" + invoiceItem.Item + "</td><td width=\"55%\" valign=\"top\">" + invoiceItem.Description + "</td><td width=\"5%\" valign=\"top\">" + invoiceItem.Quantity + "</td><td width=\"10%\" valign=\"top\">" + invoiceItem.Rate + "</td><td width=\"10%\" valign=\"top\">" + invoiceItem.Amount + "</td></tr>");
            }

            if (invoiceDetail.IncludeTermsDefaultRate)
            {
                // The summary rows reuse the three-column spacer cell, so labels sit under RATE
                // and values under AMOUNT.
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">SUBTOTAL</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Total + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">DISCOUNT</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Discount + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">SUBTOTAL LESS DISCOUNT</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.TotalLessDiscount + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">TAX RATE</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.TaxRate + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">TOTAL TAX</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.TotalTax + "</td></tr>");
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">SHIPPING/HANDLING</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Shipping + "</td></tr>");
                // Only in this layout is Balance Due written as currency, a space and the balance,
                // matching the format of the TOTAL row.
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">Balance Due</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Currency + " " + invoiceDetail.Balance + "</td></tr>");
            }
            else
            {
                // The same single TOTAL row as the vertical layout, used whenever
                // IncludeTermsDefaultRate is false.
                invoiceItems.Append("<tr><td width=\"70%\" colspan=\"3\"></td><td width=\"15%\" style=\"border: 0px;\"><strong style=\"font-size: 18px;\">TOTAL</strong></td><td width=\"15%\" style=\"font-size:20px;white-space: nowrap;\">" + invoiceDetail.Currency + " " + invoiceDetail.Total + "</td></tr>");
            }

            // Single-copy markup for the side-by-side page. Compared with the vertical layout, it
            // gives the text block 85 percent and the logo 15 percent, and uses 20px header text,
            // a 25px bill-to name and a 100px logo. It also wraps the item table in an extra
            // bordered cell and moves the thank-you line into its own row below the terms and
            // owner details.
            var htmlDesign = @"<table width=""100%"" cellpadding=""0"" cellspacing=""0"">
              <tr>
                <td width=""85%"" valign=""top"">
                    <table width=""100%"" cellpadding=""0"" cellspacing=""0"">
                      <tr>
                        <td>
                        <table width=""100%"" cellpadding=""0"" cellspacing=""0"" style=""margin: 0px;"">
                            <tr>
                              <td><h2 style=""font-size: 22px;margin: 0px;font-style: italic;"">" + invoiceDetail.BillerName + @"</h2></td>                
                            </tr>
                            <tr><td style=""height: 30px;""></td></tr>
                        </table>
                        </td>
                      </tr>
                      <tr>
                        <td>
                        <table width=""100%"" cellpadding=""5"" cellspacing=""0"" style=""margin: 0px;"">
                            <tr>
                              <td><h3 style=""font-size: 20px;margin: 0px;font-weight: 400;"">" + invoiceDetail.BillerAddress + @"</h3></td> 
                              <td><h4 style=""font-size: 20px;margin: 0px;font-weight: 700;white-space: nowrap;""> JOB NO :</h4></td>
                              <td><h3 style=""font-size: 20px;margin: 0px;font-weight: 400;"">" + invoiceDetail.JobNo + @"</h3></td>              
                            </tr>
                            <tr>
                              <td><h3 style=""font-size: 20px;margin: 0px;font-weight: 400;"">Phone: " + invoiceDetail.BillerContactNo + @" </h3></td> 
                              <td><h4 style=""font-size: 20px;margin: 0px;font-weight: 700;""> DATE:</h4></td>
                              <td><h3 style=""font-size: 20px;margin: 0px;font-weight: 400;"">" + invoiceDetail.InvoiceDate + @"</h3></td>              
                            </tr>
                        </table>
                        </td>
                      </tr>
                    </table>
                </td>
                <td width=""15%"" valign=""center"">
                  <img width=""100px"" src=""" + invoiceDetail.LogoFile + @""">
                </td>
              </tr>
              <tr><td><h4 style=""margin:0px;font-size: 25px;padding:5px;"">Bill To: " + invoiceDetail.BillToName + @"</h4></td></tr>
              <tr>
                <td colspan=""2""><p style=""margin:0px;font-size: 20px;padding: 5px;margin-bottom: 10px;"">
                " + invoiceDetail.BillToAddress + @"</p></td>
                <td></td>
              </tr>
              <tr>
                <td colspan=""2"" style=""border:1px solid;"">
                  <table width=""100%"" cellpadding=""5"" border=""1"" cellspacing=""0"" margin-top=""5px;"" border=""1px solid #000;"" style=""border-collapse: collapse;border:1px solid #000;"">
                    <thead>
                        <tr>
                          <th width=""20%"" style=""background-color: #ccc;"">ITEM NAME</th>
                          <th width=""55%"" style=""background-color: #ccc;"">JOB PERFORM</th>
                          <th width=""5%"" style=""background-color: #ccc;"">QTY</th>
                          <th width=""10%"" style=""background-color: #ccc;"">RATE</th>
                          <th width=""10%"" style=""background-color: #ccc;"">AMOUNT</th>
                        </tr>
                    </thead>
                    <tbody>
                      " + invoiceItems.ToString() + @"
                    </tbody>
                  </table>
                </td>
                <td></td>
              </tr>
              <tr><td height=""20px;""></td></tr>
              <tr>
                <td width=""100%"" colspan=""2"">
                  <table width=""100%"" cellpadding=""5"" cellspacing=""0"">
                    <tr>
                      <td width=""75%""><h3 style=""font-size: 20px;margin: 0px;font-weight: 200;"">" + terms + @"</h3></td>
                      <td width=""25%""><h3 style=""font-size: 17px;margin: 0px;font-weight: 400;text-align: center;"">" + invoiceDetail.OwnerName + @" <strong>" + invoiceDetail.OwnerContactNo + @"</strong></h3></td>
                    </tr>
                  </table>
                </td>
                <td></td>
              </tr>
              <tr>
                <td>
                  <table width=""100%"" cellpadding=""5"" cellspacing=""0"">
                    <tr><td height=""20px;""></td></tr>
                    <tr>
                      <td><h2 style=""font-size: 20px;margin: 0px;text-align: center;"">THANK YOU FOR YOUR VISIT</h2></td>
                    </tr>
                  </table>
                </td>
              </tr>
            </table>";

            // Places the two htmlDesign copies in the first and third cells of one row, with a
            // 50px empty cell between them. The outer table uses border="1" in place of the inline
            // cell borders of the vertical layout.
            string html = @"<!doctype html>
                            <html>
                              <head>
                                <!-- Required meta tags -->
                                <meta charset=""utf-8"">
                                <meta name=""viewport"" content=""width=device-width, initial-scale=1"">
                              </head>
                              <body>
                                 <table width=""100%"" width=""100%"" cellpadding=""0"" border=""1"" cellspacing=""0"">
                                   <tbody>
                                    <tr>
                                      <td>
                                        " + htmlDesign + @"
                                      </td>
                                      <td width=""50px""></td>
                                      <td>
                                        " + htmlDesign + @"
                                      </td>
                                    </tr>
                                   </tbody>
                                 </table>
                            
                              </body>
                            </html>";

            return html;
        }
    }
}
