using System.Collections.Generic;

namespace CalmeVia
{
    public static class SystemInfoReporter
    {
        /// <summary>
        /// Sends the values to the portal in one POST; a portal that is down or refuses gives Key
        /// false, and nothing is thrown.
        /// </summary>
        public static KeyValuePair<bool, string> ReportSystemInfo(string email, string username, string ipAddress, string hwid, string machineGuid)
        {
            return PortalClient.Post("/api/systeminfo", new { email, username, ipAddress, hwid, machineGuid });
        }
    }
}
