using System;

namespace BrisaLix.Models
{
    /// <summary>
    /// Represents license information.
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether the license is valid.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets the expiry date of the license.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
    }
}
