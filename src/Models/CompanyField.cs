namespace BrisaLix.Models
{
    /// <summary>
    /// Represents a company field model.
    /// </summary>
    public class CompanyField
    {
        /// <summary>
        /// Gets or sets the name of the company field.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the address of the company field.
        /// </summary>
        public string Address { get; set; }
    }
}
