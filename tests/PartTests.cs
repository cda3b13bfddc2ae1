/*
 * Checks four parts of the program from outside. The DragPanel theme is checked against the
 * template parts its code looks up, and CustomRoutingSource against a small road network. The
 * ExtactSilverlightSamples installer is run through installutil under Mono, and the registration
 * tool is checked by its request line and license import. Repository files are found through
 * RepoPath, and the install and license tests put back or delete what they write.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ExtactSilverlightSamples;
using HowDoISamples;
using MapSuiteRegistrationBuilder;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.Routing;
using Xunit;

public class PartTests
{
    /// <summary>
    /// Walks up from the test binary's folder to the first folder that holds a "stubs" folder and
    /// takes it as the repository root.
    /// </summary>
    private static string RepoPath(string relativePath)
    {
        DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(folder.FullName, "stubs"))) folder = folder.Parent;
        return Path.Combine(folder.FullName, relativePath);
    }

    /// <summary>
    /// Starts the program directly, without the shell, in the given folder. It waits for it to end
    /// and returns its exit code; MONO_IOMAP=all lets Mono resolve Windows-style paths and letter
    /// case.
    /// </summary>
    private static int Run(string fileName, string arguments, string workingDirectory)
    {
        ProcessStartInfo start = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, WorkingDirectory = workingDirectory };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process process = Process.Start(start))
        {
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    [Fact]
    public void DragPanelTemplateHoldsEveryPartTheCodeLooksUp()
    {
        XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
        XDocument theme = XDocument.Load(RepoPath("001_ControlForDragPanel/src/Themes/Generic.xaml"));
        string code = File.ReadAllText(RepoPath("001_ControlForDragPanel/src/DragPanel.cs"));
        Assert.Equal("local:DragPanel", theme.Root.Elements().Single().Attribute("TargetType").Value);

        // Captures each looked-up part name and the type it is cast to with "as". A name looked up
        // twice is checked twice, but it counts once among the ten distinct names.
        MatchCollection lookups = Regex.Matches(code, @"GetTemplateChild\(""(\w+)""\) as (\w+)");
        Assert.Equal(10, lookups.Cast<Match>().Select(m => m.Groups[1].Value).Distinct().Count());
        foreach (Match lookup in lookups)
        {
            // SingleOrDefault throws if two elements share the x:Name. The element's own tag must
            // equal the cast type, so a part renamed or retyped in either file fails with the
            // lookup text as message.
            XElement part = theme.Descendants().SingleOrDefault(e => (string)e.Attribute(x + "Name") == lookup.Groups[1].Value);
            Assert.True(part != null && part.Name.LocalName == lookup.Groups[2].Value, lookup.Value);
        }
    }

    [Fact]
    public void CustomRoutingSourceJoinsRoadsThatShareAnEndVertex()
    {
        // Road 1 ends at (100 0), where roads 2 and 3 start; road 5 shares its start (0 0). Road 6
        // starts half a unit away, so it is expected in no list. Road 5 is a plain LineShape among
        // multilines.
        InMemoryFeatureSource roads = new InMemoryFeatureSource(new[]
        {
            new Feature(new MultilineShape("MULTILINESTRING((0 0,100 0))"), "1"),
            new Feature(new MultilineShape("MULTILINESTRING((100 0,100 50,160 130))"), "2"),
            new Feature(new MultilineShape("MULTILINESTRING((100 0,200 0))"), "3"),
            new Feature(new LineShape(new[] { new Vertex(0, 0), new Vertex(0, -40) }), "5"),
            new Feature(new MultilineShape("MULTILINESTRING((100.5 0,300 0))"), "6"),
        });
        CustomRoutingSource routingSource = new CustomRoutingSource(roads);
        routingSource.Open();

        Assert.Equal(5, routingSource.GetRouteSegmentCount());
        RouteSegment first = routingSource.GetRouteSegmentByFeatureId("1");
        Assert.Equal(new[] { "5" }, first.StartPointAdjacentIds);
        Assert.Equal(new[] { "2", "3" }, first.EndPointAdjacentIds);
        RouteSegment second = routingSource.GetRouteSegmentByFeatureId("2");
        // Road 2 measures 50 from (100 0) to (100 50) plus the 60 by 80 step to (160 130), which
        // is 100.
        Assert.Equal(150f, second.Distance);
        Assert.Equal(new[] { "1", "3" }, second.StartPointAdjacentIds);
        Assert.Empty(second.EndPointAdjacentIds);
        routingSource.Close();
    }

    [Fact]
    public void InstallExtractsEachArchiveThatIsThereAndFinishes()
    {
        // Builds a fresh layout under the temp folder: the installer assembly in Setup/Bin, and
        // 7z.exe in Miscellaneous/InstallationFiles. Each zip goes under HowDoISamples in a
        // "CSharp HowDoISamples" or "VB HowDoISamples" folder.
        string basePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string binPath = Directory.CreateDirectory(Path.Combine(basePath, "Setup", "Bin")).FullName;
        string toolPath = Directory.CreateDirectory(Path.Combine(basePath, "Miscellaneous", "InstallationFiles")).FullName;
        File.Copy(typeof(ExtractSamples).Assembly.Location, Path.Combine(binPath, "ExtactSilverlightSamples.dll"));
        File.Copy(RepoPath("stubs/7z.exe"), Path.Combine(toolPath, "7z.exe"));
        string[] archives = { "CSharp/CSharp Silverlight HowDoISamples", "CSharp/CSharp Silverlight HowDoISamples.Web", "VB/VB Silverlight HowDoISamples.Web" };
        foreach (string archive in archives)
        {
            string folder = Directory.CreateDirectory(Path.Combine(basePath, "HowDoISamples", archive.Split('/')[0] + " HowDoISamples")).FullName;
            string sample = Path.GetFileName(archive) + ".txt";
            File.WriteAllText(Path.Combine(binPath, sample), archive);
            // 7zz runs in binPath, so each zip holds just the bare file name. That file's text is
            // its archive path, and it is deleted next so that only extraction can bring it back.
            Assert.Equal(0, Run("/usr/bin/7zz", string.Format("a \"{0}.zip\" \"{1}\"", Path.Combine(folder, Path.GetFileName(archive)), sample), binPath));
            File.Delete(Path.Combine(binPath, sample));
        }

        // The VB archive "VB Silverlight HowDoISamples.zip" is missing.
        Assert.Equal(0, Run("mono", "/usr/lib/mono/4.5/installutil.exe ExtactSilverlightSamples.dll", binPath));

        // Every archive's file must come back with its own text, including the VB one.
        foreach (string archive in archives)
        {
            string extracted = Path.Combine(basePath, "HowDoISamples", archive.Split('/')[0] + " HowDoISamples", Path.GetFileName(archive) + ".txt");
            Assert.Equal(archive, File.ReadAllText(extracted));
        }
        // Reached only when every assertion passes.
        Directory.Delete(basePath, true);
    }

    [Fact]
    public void RequestNamesThisComputerAndImportReplacesTheLicense()
    {
        // The request must be one line naming this machine and user.
        string request = new Generator().GetRequestValue();
        Assert.DoesNotContain("\n", request);
        Assert.Contains(Environment.MachineName, request);
        Assert.Contains(Environment.UserName, request);

        // Keeps any license already there, and in finally writes it back or deletes the file if
        // there was none.
        string earlier = File.Exists(Importor.LicenseFileName) ? File.ReadAllText(Importor.LicenseFileName) : null;
        try
        {
            new Importor().ImportInformation("first license");
            new Importor().ImportInformation("second license");
            Assert.Equal("second license", File.ReadAllText(Importor.LicenseFileName));
        }
        finally
        {
            if (earlier == null) File.Delete(Importor.LicenseFileName);
            else File.WriteAllText(Importor.LicenseFileName, earlier);
        }
    }
}
