using System.Collections.Generic;
using System.IO;
using CdfCollector;
using Xunit;

public class CdfCollectorTests
{
    static readonly string Exe = Path.Combine(Run.Root, "CdfCollector/bin/Debug/net48/CdfCollector.exe");
    const string Providers = "{5A7A7F38-0F2C-4C41-9B6B-4E4D3F8C9A11} Core Module\n{6B8B8049-1A3D-4D52-8C7C-5F5E4A9DAB22} Network\n";

    // Runs CdfCollector as its users do, with logman's stand-in and a registry of its own.
    static int CdfCollector(string dir, string arguments, out string output)
    {
        var environment = new Dictionary<string, string>
        {
            ["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry"),
            ["SYSTEMROOT"] = Path.Combine(Run.Root, "stubs/logman/bin"),
        };
        return Run.Mono(Exe, arguments, dir, out output, environment, "--interpreter");
    }

    static string Collector(string dir, string key)
    {
        string values = Path.Combine(dir, "registry/LocalMachine/system/currentcontrolset/services/sysmonlog/log queries", key, "values.xml");
        return File.Exists(values) ? File.ReadAllText(values) : null;
    }

    [Fact]
    public void StartRegistersCollectorAndStopRemovesIt()
    {
        string dir = Run.TempFolder();
        File.WriteAllText(Path.Combine(dir, "providers.ctl"), Providers);
        Assert.Equal(255, CdfCollector(dir, "/start /session s1 /ctl providers.ctl /output out/s1.etl /level high", out string output));
        Assert.Contains("Invalid parameters", output);
        Assert.Equal(0, CdfCollector(dir, "/start /session s1 /ctl providers.ctl /output out/s1.etl", out output));
        string collector = Collector(dir, "autosession_s1");
        Assert.Contains(@"autosession\s1", collector);
        Assert.Contains("out/s1.etl", collector);
        Assert.Equal(0, CdfCollector(dir, "/stop /session:s1", out output));
        Assert.Null(Collector(dir, "autosession_s1"));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void SecondSessionOnSameOutputIsRefused()
    {
        string dir = Run.TempFolder();
        File.WriteAllText(Path.Combine(dir, "providers.ctl"), Providers);
        Assert.Equal(0, CdfCollector(dir, "/start /session s1 /ctl providers.ctl /output out/s.etl", out string output));
        Assert.Equal(255, CdfCollector(dir, "/start /session s2 /ctl providers.ctl /output out/s.etl", out output));
        Assert.Contains(@"already in use by autosession\s1", output);
        Assert.Null(Collector(dir, "autosession_s2"));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void CtlFileWithoutValidGuidIsRefused()
    {
        string dir = Run.TempFolder();
        File.WriteAllText(Path.Combine(dir, "providers.ctl"), "not-a-guid Core\n");
        Assert.Equal(255, CdfCollector(dir, "/start /ctl providers.ctl /output out/s.etl", out string output));
        Assert.Contains("Number of Trace Provider module detected in CTL file is 0", output);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void StopOfUnknownSessionExitsWithMinusOne()
    {
        string dir = Run.TempFolder();
        Assert.Equal(255, CdfCollector(dir, "/stop /session nothing", out string output));
        Assert.Contains("Trace session nothing doesn't exist", output);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void OtherInputShowsHelp()
    {
        string dir = Run.TempFolder();
        Assert.Equal(255, CdfCollector(dir, "/?", out string output));
        Assert.Contains("Usage:", output);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void CtlFileNamesFollowGuidFirstNameWinsBadGuidDropped()
    {
        string ctl = Path.GetTempFileName();
        File.WriteAllText(ctl, "{5A7A7F38-0F2C-4C41-9B6B-4E4D3F8C9A11} Core Module\n\n" +
            "{6B8B8049-1A3D-4D52-8C7C-5F5E4A9DAB22} Core Module\n{bad} Broken\n{7C9C915A-2B4E-4E63-9D8D-606F5BAEBC33}\n");
        var map = new CdfTracer("out/x.etl", "s", ctl).ReadCtxCtlFile();
        File.Delete(ctl);
        Assert.Equal(2, map.Count);
        Assert.Equal(new System.Guid("5A7A7F38-0F2C-4C41-9B6B-4E4D3F8C9A11"), map["Core Module"]);
        Assert.True(map.ContainsKey("{7C9C915A-2B4E-4E63-9D8D-606F5BAEBC33}"));
    }
}
