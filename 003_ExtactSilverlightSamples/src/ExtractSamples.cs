/*
 * During installation, unpacks four sample archives (C# and VB, each with a project and a Web
 * project) into their language folders by running the 7z.exe found under the install base path.
 * Each extraction runs without a window and finishes before the next starts.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;

namespace ExtactSilverlightSamples {

    [RunInstaller(true)]
    public class ExtractSamples : Installer {
        public override void Install (IDictionary stateSaver) {

            ExtractZipFile(GetBasePath() + @"\HowDoISamples\CSharp HowDoISamples\CSharp Silverlight HowDoISamples.zip", GetBasePath() + @"\HowDoISamples\CSharp HowDoISamples");
            ExtractZipFile(GetBasePath() + @"\HowDoISamples\CSharp HowDoISamples\CSharp Silverlight HowDoISamples.Web.zip", GetBasePath() + @"\HowDoISamples\CSharp HowDoISamples");

            ExtractZipFile(GetBasePath() + @"\HowDoISamples\VB HowDoISamples\VB Silverlight HowDoISamples.zip", GetBasePath() + @"\HowDoISamples\VB HowDoISamples");
            ExtractZipFile(GetBasePath() + @"\HowDoISamples\VB HowDoISamples\VB Silverlight HowDoISamples.Web.zip", GetBasePath() + @"\HowDoISamples\VB HowDoISamples");

            // The base installer runs only after all four extractions have returned.
            base.Install(stateSaver);
        }
        private void ExtractZipFile(string zipFile, string targetPath) {
            Process extractProgram = new Process();

            extractProgram.StartInfo.UseShellExecute = false;
            extractProgram.StartInfo.CreateNoWindow = true;

            // Any exception from starting or waiting on the extractor is discarded, so Install
            // goes on to the next archive.
            try {
                extractProgram.StartInfo.FileName = GetBasePath() + @"\Miscellaneous\InstallationFiles\7z.exe";
                // The 7-Zip "x" command keeps the archive's folder paths, and -y answers every
                // prompt with yes; -o takes the output folder with no space.
                extractProgram.StartInfo.Arguments = string.Format("x \"{0}\" -y -o\"{1}\"", zipFile, targetPath);

                extractProgram.Start();

                extractProgram.WaitForExit();
            }
            catch (Exception) {
            }
        }
        string GetBasePath() {
            // Get the full assembley path of the executeing installation
            string assemblePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";

            // Climbs two levels above the assembly's folder; for example, C:\Base\Bin\Setup gives
            // C:\Base.
            DirectoryInfo result = new DirectoryInfo(assemblePath).Parent.Parent;

            return result.FullName;
        }
        /// <summary>
        /// Calls are compiled in only when the INDEBUG symbol is defined.
        /// </summary>
        [Conditional("INDEBUG")]
        void TraceMessage(string value) {
            Trace.WriteLine(string.Format("Install: {0}", value));
        }
    }
}
