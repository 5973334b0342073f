/*
 * Central licensing settings: the license endpoint and the ping host come from appSettings and
 * fall back to a built-in value; the rest are fixed registry locations.
 */
using System.Configuration;

namespace BrisaLix.Common
{
    public static class AppConstant
    {
        public static readonly string LicenseApiUrl = ConfigurationManager.AppSettings["LicenseApiUrl"] ?? "https://licensing.example/license";
        public static readonly string InternetCheckHost = ConfigurationManager.AppSettings["InternetCheckHost"] ?? "8.8.8.8";
        public const string GetLicenseLink = "https://licensing.example/getLicense";
        /// <summary>
        /// Both the machine ID and the cached expiry details are stored under this machine-wide
        /// key.
        /// </summary>
        public const string RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\BrisaLix";
        public const string RegistryValueNameMachineId = "MachineId";
        public const string RegistryValueNameExpiryDetails = "ExpiryDetails";
    }
}
