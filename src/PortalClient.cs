using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace CalmeVia
{
    /// <summary>
    /// Every call of the launcher to the game's portal goes through here. The portal's address is
    /// the environment variable CALMEVIA_PORTAL, else https://game-portal.example.
    /// </summary>
    public static class PortalClient
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        /// <summary>
        /// POSTs the body as JSON. Key: whether the portal accepted it; Value: the portal's message,
        /// or why the portal could not be reached.
        /// </summary>
        public static KeyValuePair<bool, string> Post(string path, object body)
        {
            string address = Environment.GetEnvironmentVariable("CALMEVIA_PORTAL") ?? "https://game-portal.example";
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                using var response = client.PostAsync(address.TrimEnd('/') + path, content).Result;
                return new KeyValuePair<bool, string>(response.IsSuccessStatusCode, response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex)
            {
                return new KeyValuePair<bool, string>(false, ex.GetBaseException().Message);
            }
        }
    }
}
