/*
 * Decides whether this machine has a usable license by combining a registry cache with a web
 * service. CheckLicenseAsync first returns a cached, still-valid LicenseInfo from the registry.
 * Otherwise it pings a host and, if that succeeds, fetches the license for the machine ID and
 * rewrites the cache. ApplyLicenseAsync posts a key together with the machine ID. The machine ID
 * is a SHA-256 hash of the host name and the MAC addresses of active non-virtual adapters; it is
 * created once and then kept in the registry.
 */
using BrisaLix.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Formatting = Newtonsoft.Json.Formatting;

namespace BrisaLix.Common
{
    public class LicenseManager
    {
        /// <summary>
        /// Failures inside the try do not surface as exceptions; they fall back to the cached
        /// value, while a non-success HTTP status yields an empty LicenseInfo.
        /// </summary>
        public static async Task<LicenseInfo> CheckLicenseAsync(string machineId)
        {
            var expiryDetails = GetExpiryDetails();
            if (expiryDetails != null && expiryDetails.IsValid)
            {
                // The expiry must be strictly after today, so a license expiring today is not
                // served from the cache and the server is asked again.
                if (expiryDetails.ExpiryDate.Date > DateTime.Now.Date)
                    return expiryDetails;
            }

            try
            {
                if (CheckForInternetConnection())
                {
                    using (HttpClient client = new HttpClient())
                    {
                        HttpResponseMessage response = await client.GetAsync($"{AppConstant.LicenseApiUrl}/{machineId}");

                        if (response.IsSuccessStatusCode)
                        {
                            string content = await response.Content.ReadAsStringAsync();
                            // The raw response body is cached before parsing, so later calls can
                            // return it without the network until its expiry date arrives.
                            SetExpiryDetails(content);

                            return Newtonsoft.Json.JsonConvert.DeserializeObject<LicenseInfo>(content);
                        }
                        else
                        {
                            return new LicenseInfo();
                        }
                    }
                }

                // When offline, this returns whatever the cache held, which may be expired or an
                // empty LicenseInfo.
                return expiryDetails;
            }
            catch
            {
                return expiryDetails;
            }
        }

        /// <summary>
        /// Posts the key and machine ID as JSON to the base URL. Unlike CheckLicenseAsync, it
        /// leaves the registry cache untouched, and any failure, including an exception, returns an
        /// empty LicenseInfo.
        /// </summary>
        public static async Task<LicenseInfo> ApplyLicenseAsync(string licenseKey, string machineId)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var requestData = new
                    {
                        LicenseKey = licenseKey,
                        MachineId = machineId
                    };

                    var jsonPayload = Newtonsoft.Json.JsonConvert.SerializeObject(requestData);
                    HttpResponseMessage response = await client.PostAsync($"{AppConstant.LicenseApiUrl}", new StringContent(jsonPayload, Encoding.UTF8, "application/json"));

                    if (response.IsSuccessStatusCode)
                    {
                        string content = await response.Content.ReadAsStringAsync();
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<LicenseInfo>(content);
                    }
                    else
                    {
                        return new LicenseInfo();
                    }
                }
            }
            catch
            {
               return new LicenseInfo();
            }
        }

        public static string GetMachineId()
        {
            string registryKey = AppConstant.RegistryKey;
            string valueName = AppConstant.RegistryValueNameMachineId;

            // A stored ID is reused, so the value stays the same even if network adapters change;
            // a new one is generated and saved only when the value is absent.
            string machineId = (string)Microsoft.Win32.Registry.GetValue(registryKey, valueName, null);

            if (machineId == null)
            {
                machineId = GenerateMachineId();
                Microsoft.Win32.Registry.SetValue(registryKey, valueName, machineId);
            }
            return machineId;
        }

        private static LicenseInfo GetExpiryDetails()
        {
            try
            {
                string registryKey = AppConstant.RegistryKey;
                string valueName = AppConstant.RegistryValueNameExpiryDetails;

                string licenseDetails = (string)Microsoft.Win32.Registry.GetValue(registryKey, valueName, null);
                if (licenseDetails != null)
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<LicenseInfo>(licenseDetails);
                }
                else
                {
                    return new LicenseInfo();
                }
            }
            catch
            {
                return new LicenseInfo();
            }

        }

        private static void SetExpiryDetails(string expiryDetails)
        {
            string registryKey = AppConstant.RegistryKey; ;
            string valueName = AppConstant.RegistryValueNameExpiryDetails;

            Microsoft.Win32.Registry.SetValue(registryKey, valueName, expiryDetails);
        }

        private static string GenerateMachineId()
        {
            StringBuilder machineInfo = new StringBuilder();
            string hostName = Environment.MachineName;
            machineInfo.Append(hostName);

            // Uses only adapters that are up and whose description lacks "virtual" in any letter
            // case; their addresses are joined in enumeration order with no separator.
            List<string> macAddresses = NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.OperationalStatus == OperationalStatus.Up &&
                              !nic.Description.ToLowerInvariant().Contains("virtual"))
                .Select(nic => nic.GetPhysicalAddress().ToString())
                .ToList();

            machineInfo.Append(string.Join("", macAddresses));
            string machineId = ComputeSHA256Hash(machineInfo.ToString());
            return machineId;
        }

        private static string ComputeSHA256Hash(string input)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = sha256.ComputeHash(bytes);
                // BitConverter gives dash-separated uppercase hex such as "0A-1B", so removing the
                // dashes leaves 64 characters for the 32-byte hash.
                return BitConverter.ToString(hashBytes).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Any exception during the ping counts as no connection, as does any reply status other
        /// than Success.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(AppConstant.InternetCheckHost);
                    return reply != null && reply.Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
