using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace JeGen
{
    /// <summary>
    /// Program-wide settings: names and version, the settings folder and the licence state.
    /// </summary>
    static class globalvariables
    {
        public static string softwareName = "JeGen";

        public static string AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static string AssemblyProduct = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product;
        public static string AssemblyCopyright = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;

        public static string appSettingsFolder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), softwareName)).FullName;
        public static string logfilePath = "JeGen.log";

        public static string userLicenseKey = "";

        private static IniFiles.IniFile settingsFile()
        {
            return new IniFiles.IniFile(Path.Combine(appSettingsFolder, softwareName + ".ini"));
        }

        /// <summary>
        /// rw5 dates are MM-DD-YYYY ("06-27-2011"); they become "2011.06.27.". Anything else
        /// comes back unchanged.
        /// </summary>
        public static string convertHunDateFormat(string rw5Date)
        {
            string[] parts = rw5Date.Split('-');
            if (parts.Length != 3 || parts[0].Length != 2 || parts[1].Length != 2 || parts[2].Length != 4)
            {
                return rw5Date;
            }
            return parts[2] + "." + parts[0] + "." + parts[1] + ".";
        }

        public static void loadUserLicenseKeyFormFile()
        {
            userLicenseKey = settingsFile().IniReadValue("License", "UserLicenseKey");
        }

        public static void saveUserLicenseKeyToFile(string licenseKey)
        {
            settingsFile().IniWriteValue("License", "UserLicenseKey", licenseKey);
            userLicenseKey = licenseKey;
        }

        /// <summary>
        /// The key issued for this computer: the first 8 bytes of SHA-256 over the software name
        /// and the machine name.
        /// </summary>
        public static bool this_software_licenced()
        {
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(softwareName + Environment.MachineName));
            return userLicenseKey == BitConverter.ToString(hash, 0, 8);
        }
    }
}
