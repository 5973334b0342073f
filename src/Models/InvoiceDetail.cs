using System.Collections.Generic;

namespace BrisaLix.Models
{
    /// <summary>
    /// Represents the detail of an invoice.
    /// </summary>
    public class InvoiceDetail
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvoiceDetail"/> class.
        /// </summary>
        public InvoiceDetail()
        {
            // Created up front so callers can add items without a null check; a deserializer that
            // assigns the property can still replace it, including with null.
            this.InvoiceItems = new List<InvoiceItem>();
        }

        /// <summary>
        /// Gets or sets the logo file of the biller.
        /// </summary>
        public string LogoFile { get; set; }

        /// <summary>
        /// Gets or sets the name of the biller.
        /// </summary>
        public string BillerName { get; set; }

        /// <summary>
        /// Gets or sets the address of the biller.
        /// </summary>
        public string BillerAddress { get; set; }

        /// <summary>
        /// Gets or sets the contact number of the biller.
        /// </summary>
        public string BillerContactNo { get; set; }

        /// <summary>
        /// Gets or sets the name of the owner.
        /// </summary>
        public string OwnerName { get; set; }

        /// <summary>
        /// Gets or sets the contact number of the owner.
        /// </summary>
        public string OwnerContactNo { get; set; }

        /// <summary>
        /// Gets or sets the name of the bill to.
        /// </summary>
        public string BillToName { get; set; }

        /// <summary>
        /// Gets or sets the address of the bill to.
        /// </summary>
        public string BillToAddress { get; set; }

        /// <summary>
        /// Gets or sets the invoice date.
        /// </summary>
        public string InvoiceDate { get; set; }

        /// <summary>
        /// Gets or sets the job number.
        /// </summary>
        public string JobNo { get; set; }

        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the total amount.
        /// </summary>
        public string Total { get; set; }

        /// <summary>
        /// Gets or sets the discount amount.
        /// </summary>
        public string Discount { get; set; }

        /// <summary>
        /// Gets or sets the total amount less the discount.
        /// </summary>
        public string TotalLessDiscount { get; set; }

        /// <summary>
        /// Gets or sets the tax rate.
        /// </summary>
        public string TaxRate { get; set; }

        /// <summary>
        /// Gets or sets the total tax amount.
        /// </summary>
        public string TotalTax { get; set; }

        /// <summary>
        /// Gets or sets the shipping cost.
        /// </summary>
        public string Shipping { get; set; }

        /// <summary>
        /// Gets or sets the balance amount.
        /// </summary>
        public string Balance { get; set; }

        /// <summary>
        /// Gets or sets the terms of the invoice.
        /// </summary>
        public string Terms { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to include the default terms rate.
        /// </summary>
        public bool IncludeTermsDefaultRate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the invoice is deleted.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Marks whether the invoice has been paid; defaults to false, so an invoice whose stored
        /// data lacks this value reads as unpaid.
        /// </summary>
        public bool IsPaid { get; set; }

        /// <summary>
        /// Gets or sets the list of invoice items.
        /// </summary>
        public List<InvoiceItem> InvoiceItems { get; set; }
    }
}
