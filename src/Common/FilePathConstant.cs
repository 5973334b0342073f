/*
 * Fixed names for the XML data files, the logo image and the invoice counter file; each holds only
 * a file name, with no folder.
 */
namespace BrisaLix.Common
{
    public static class FilePathConstant
    {
        public const string InvoicesFileName = "InvoicesData.xml";
        public const string CurrencyFieldFileName = "CurrencyData.xml";
        public const string ItemFieldFileName = "ItemData.xml";
        public const string CompanyFieldFileName = "CompanyData.xml";
        public const string ConfigurationsFileName = "ConfigurationData.xml";
        public const string EmailConfigurationFileName = "EmailConfigurationData.xml";
        public const string LogoFileName = "logo.jpg";
        public const string InvoiceCountFileName = "InvoiceCountData.xml";
    }
}
