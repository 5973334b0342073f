namespace BrisaLix.Models
{
    /// <summary>
    /// Represents the configuration settings for the application.
    /// </summary>
    public class AppConfiguration
    {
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
        /// Gets the effective owner name. If <see cref="OwnerName"/> is null or empty, it returns <see cref="BillerName"/>.
        /// </summary>
        public string EffectiveOwnerName
        {
            // An empty OwnerName is treated like null, so a blank owner field on the invoice falls
            // back to the biller's name.
            get { return string.IsNullOrEmpty(OwnerName) ? BillerName : OwnerName; }
        }
        /// <summary>
        /// Same fallback rule for the contact number: null or empty OwnerContactNo yields
        /// BillerContactNo.
        /// </summary>
        public string EffectiveOwnerContactNo
        {
            get { return string.IsNullOrEmpty(OwnerContactNo) ? BillerContactNo : OwnerContactNo; }
        }

        /// <summary>
        /// Gets or sets the currency used in the application.
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the logo of the biller.
        /// </summary>
        public string Logo { get; set; }

        /// <summary>
        /// Gets or sets the prefix for job numbers.
        /// </summary>
        public string JobNoPrefix { get; set; }

        /// <summary>
        /// Gets or sets the password for the application.
        /// </summary>
        public string AppPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the print orientation is set to landscape.
        /// </summary>
        public bool PrintOrientation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the default terms rate should be included.
        /// </summary>
        public bool IncludeTermsDefaultRate { get; set; }

        /// <summary>
        /// Gets or sets the discount percentage.
        /// </summary>
        public decimal? Discount { get; set; }

        /// <summary>
        /// Gets or sets the tax rate percentage.
        /// </summary>
        public decimal? TaxRate { get; set; }

        /// <summary>
        /// Gets or sets the shipping cost.
        /// </summary>
        public decimal? Shipping { get; set; }

        /// <summary>
        /// Free text with no default; unlike Discount, TaxRate and Shipping it is not
        /// nullable-typed, so an unset value stays null.
        /// </summary>
        public string TermsInstructions { get; set; }
    }
}
