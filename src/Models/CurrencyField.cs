namespace BrisaLix.Models
{
    /// <summary>
    /// Represents a currency field.
    /// </summary>
    public class CurrencyField
    {
        /// <summary>
        /// Gets or sets the name of the currency.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the code of the currency.
        /// </summary>
        public string Code { get; set; }
    }
}
