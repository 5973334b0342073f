namespace BrisaLix.Models
{
    /// <summary>
    /// Represents one item line of an invoice.
    /// </summary>
    public class InvoiceItem
    {
        /// <summary>
        /// Gets or sets the item name.
        /// </summary>
        public string Item { get; set; }

        /// <summary>
        /// Gets or sets the description of the job performed.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        public string Quantity { get; set; }

        /// <summary>
        /// Gets or sets the rate.
        /// </summary>
        public string Rate { get; set; }

        /// <summary>
        /// Gets or sets the amount, quantity times rate.
        /// </summary>
        public string Amount { get; set; }
    }
}
