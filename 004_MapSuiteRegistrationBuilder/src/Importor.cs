using System;
using System.IO;

namespace MapSuiteRegistrationBuilder
{
    internal class Importor
    {
        // The machine-wide application data folder needs an Administrator to write to it.
        internal static readonly string LicenseFileName = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DalreNia", "MapSuite.License");

        /// <summary>Stores the license text, replacing any earlier license.</summary>
        public void ImportInformation(string licenseInformation)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LicenseFileName));
            File.WriteAllText(LicenseFileName, licenseInformation);
        }
    }
}
