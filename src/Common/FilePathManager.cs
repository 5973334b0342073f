using System.IO;

namespace BrisaLix.Common
{
    /// <summary>
    /// Provides file path management operations.
    /// </summary>
    public static class FilePathManager
    {
        /// <summary>
        /// Gets the directory file path.
        /// </summary>
        public static string DirectoryFilePath => GetFilePath();

        /// <summary>
        /// Gets the invoices data file path.
        /// </summary>
        public static string InvoicesFilePath => GetFilePath(FilePathConstant.InvoicesFileName);

        /// <summary>
        /// Gets the currency data file path.
        /// </summary>
        public static string CurrencyFieldFilePath => GetFilePath(FilePathConstant.CurrencyFieldFileName);

        /// <summary>
        /// Gets the item data file path.
        /// </summary>
        public static string ItemFieldFilePath => GetFilePath(FilePathConstant.ItemFieldFileName);

        /// <summary>
        /// Gets the company data file path.
        /// </summary>
        public static string CompanyFieldFilePath => GetFilePath(FilePathConstant.CompanyFieldFileName);

        /// <summary>
        /// Gets the configurations data file path.
        /// </summary>
        public static string ConfigurationsFilePath => GetFilePath(FilePathConstant.ConfigurationsFileName);

        /// <summary>
        /// Gets the Email Configuration data file path.
        /// </summary>
        public static string EmailConfigurationFilePath => GetFilePath(FilePathConstant.EmailConfigurationFileName);


        /// <summary>
        /// Gets the logo file path.
        /// </summary>
        public static string LogoFilePath => GetFilePath(FilePathConstant.LogoFileName);

        /// <summary>
        /// Gets the invoice count file path.
        /// </summary>
        public static string InvoiceCountFilePath => GetFilePath(FilePathConstant.InvoiceCountFileName);

        /// <summary>
        /// Gets the file path for a specific file name.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns>The file path.</returns>
        private static string GetFilePath(string fileName)
        {
            // Every path getter goes through this, so each property access checks and may create
            // the data directory.
            return Path.Combine(CommonUtility.GetXMLFilePathDirectory(), fileName);
        }

        /// <summary>
        /// Gets the directory file path.
        /// </summary>
        /// <returns>The directory file path.</returns>
        private static string GetFilePath()
        {
            // Returns the data directory itself, without a file name.
            return CommonUtility.GetXMLFilePathDirectory();
        }
    }
}
