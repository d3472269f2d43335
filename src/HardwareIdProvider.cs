using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace CalmeVia
{
    public static class HardwareIdProvider
    {
        /// <summary>
        /// SHA-256 hex of the network adapters' physical addresses, in order, and the processor count.
        /// </summary>
        public static string GetHardwareId()
        {
            var addresses = NetworkInterface.GetAllNetworkInterfaces()
                .Select(adapter => adapter.GetPhysicalAddress().ToString())
                .Where(address => address != "")
                .OrderBy(address => address, StringComparer.Ordinal);
            string hardware = string.Join(";", addresses) + ";" + Environment.ProcessorCount;
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(hardware)));
        }
    }
}
