using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace CalmeVia.PageHelper
{
    public static class PlayFunction
    {
        /// <summary>
        /// Starts the game client from the game's folder, the parent of the launcher's current
        /// directory: Bin32/Game.exe, or Bin64/Game.exe when is64bits.
        /// </summary>
        public static KeyValuePair<bool, string> Play(bool is64bits)
        {
            string client = Path.Combine(Directory.GetParent(Environment.CurrentDirectory).FullName, is64bits ? "Bin64" : "Bin32", "Game.exe");
            if (!File.Exists(client))
                return new KeyValuePair<bool, string>(false, "Game client not found: " + client);

            try
            {
                Process.Start(new ProcessStartInfo(client) { WorkingDirectory = Path.GetDirectoryName(client) });
                return new KeyValuePair<bool, string>(true, "");
            }
            catch (Exception ex)
            {
                return new KeyValuePair<bool, string>(false, ex.Message);
            }
        }
    }
}
