namespace BrisaLix.Common
{
    public static class AppConstant
    {
        public const string LicenseApiUrl = "https://licensing.example/license";
        public const string GetLicenseLink = "https://licensing.example/getLicense";
        public const string RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\BrisaLix";
        public const string RegistryValueNameMachineId = "MachineId";
        public const string RegistryValueNameExpiryDetails = "ExpiryDetails";
    }
}
