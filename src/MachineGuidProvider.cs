using System;
using System.IO;

namespace CalmeVia
{
    public static class MachineGuidProvider
    {
        /// <summary>
        /// The GUID kept in CalmeVia/machine.guid under the user's local application data, created
        /// there on the first call.
        /// </summary>
        public static string GetOrCreateMachineGuid()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CalmeVia");
            string file = Path.Combine(folder, "machine.guid");
            if (File.Exists(file))
                return File.ReadAllText(file).Trim();

            string guid = Guid.NewGuid().ToString();
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, guid);
            return guid;
        }
    }
}
