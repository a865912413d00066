using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AppPHealthChecker;
using Config;
using Microsoft.Win32;
using Xunit;

public class AppPHealthCheckerTests
{
    const string UpgradeCode = "{06cc0e67-bfd9-4ee0-8ba5-942229955e56}";
    const string UsbClass = @"SYSTEM\CurrentControlSet\Control\Class\{36fc9e60-c465-11cf-8056-444553540000}";
    readonly AppPHealthCheckerPlugin plugin = new AppPHealthCheckerPlugin();

    [Fact]
    public void SharesSumTo100WithRemainderOnFirstTest()
    {
        var tests = plugin.GetTestsInfo();
        Assert.Equal(9, tests.Count);
        Assert.Equal(100, tests.Sum(t => t.PercentOfTotalTime));
        Assert.Equal(12, tests[0].PercentOfTotalTime);
        Assert.All(tests.Skip(1), t => Assert.Equal(11, t.PercentOfTotalTime));
    }

    [Fact]
    public void UnknownNameFails()
    {
        Assert.Equal(ResultCode.Fail, plugin.RunTest("No_Such_Test").Code);
    }

    [Fact]
    public void ProductFoundOnlyForItsUpgradeCode()
    {
        string list = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("MSI_PRODUCT_LIST", list);
        try
        {
            File.WriteAllText(list, "{aaaaaaaa-bfd9-4ee0-8ba5-942229955e56} {11111111-2222-3333-4444-555555555555}\n");
            Assert.Equal(ResultCode.Fail, plugin.RunTest("Is_Product_Installed").Code);
            File.AppendAllText(list, UpgradeCode.ToUpperInvariant() + " {11111111-2222-3333-4444-666666666666}\n");
            Assert.Equal(ResultCode.Pass, plugin.RunTest("Is_Product_Installed").Code);
        }
        finally
        {
            Environment.SetEnvironmentVariable("MSI_PRODUCT_LIST", null);
            File.Delete(list);
        }
    }

    TestResult DriversWithLog(string log)
    {
        string dir = Run.TempFolder(), before = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        try
        {
            Directory.CreateDirectory("INF");
            if (log != null)
                File.WriteAllText("INF/setupapi.dev.log", log);
            return plugin.RunTest("Are_Drivers_Installed");
        }
        finally
        {
            Environment.CurrentDirectory = before;
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void DriverErrorsFoundInSectionAndOnStandaloneLine()
    {
        var section = DriversWithLog(">>>  [Device Install - USB]\n     dvi: {Build Driver List} ctxapusbfilter\n     ndv: Install failed, error 0x5\n---\n");
        Assert.Equal(ResultCode.Fail, section.Code);
        Assert.Contains("Driver: ctxapusbfilter, Log Entry: ndv: Install failed, error 0x5", section.Message);
        var standalone = DriversWithLog("     sto: ctxapdriver.sys copy failed\n     sto: other.sys ok\n");
        Assert.Equal(ResultCode.Fail, standalone.Code);
        Assert.Contains("Driver: ctxapdriver, Log Entry: sto: ctxapdriver.sys copy failed", standalone.Message);
        var openAtEnd = DriversWithLog(">>>  [Device Install - USB]\n     dvi: {Build Driver List} ctxapinject\n     ndv: Install failed, error 0x5\n");
        Assert.Equal(ResultCode.Fail, openAtEnd.Code);
        Assert.Contains("Driver: ctxapinject, Log Entry: ndv: Install failed, error 0x5", openAtEnd.Message);
    }

    [Fact]
    public void CleanLogPassesAndMissingLogFails()
    {
        Assert.Equal(ResultCode.Pass, DriversWithLog("     dvi: {Build Driver List} ctxapdriver\n     dvi: installed\n---\n").Code);
        var missing = DriversWithLog(null);
        Assert.Equal(ResultCode.Fail, missing.Code);
        Assert.Contains("Log file not found", missing.Message);
    }

    [Fact]
    public void ServiceRunsWhileItsProcessRuns()
    {
        Assert.Equal(ResultCode.Fail, plugin.RunTest("Is_CtxApInject_Running").Code);
        string dir = Run.TempFolder();
        File.Copy("/bin/sleep", Path.Combine(dir, "ctxapinject"));
        using (var service = Process.Start(new ProcessStartInfo(Path.Combine(dir, "ctxapinject"), "30") { UseShellExecute = false }))
        {
            try
            {
                Assert.Equal(ResultCode.Pass, plugin.RunTest("Is_CtxApInject_Running").Code);
            }
            finally
            {
                service.Kill();
                service.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }

    // Sets a value under HKLM for one check and removes it after.
    ResultCode WithValue(string keyPath, string name, object value, RegistryValueKind kind, string test)
    {
        using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
            key.SetValue(name, value, kind);
        try
        {
            return plugin.RunTest(test).Code;
        }
        finally
        {
            using (var key = Registry.LocalMachine.OpenSubKey(keyPath, true))
                key.DeleteValue(name);
        }
    }

    [Fact]
    public void PendingRenameOfAddOnFileGivesSkip()
    {
        string[] renames = { @"\??\C:\Windows\System32\drivers\ctxapdriver.sys", "" };
        Assert.Equal(ResultCode.Skip, WithValue(@"SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", renames, RegistryValueKind.MultiString, "AppProtection_Requires_Reboot"));
        Assert.Equal(ResultCode.Pass, WithValue(@"SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", new[] { @"\??\C:\other.dll" }, RegistryValueKind.MultiString, "AppProtection_Requires_Reboot"));
    }

    [Fact]
    public void LowerFilterPassesOnlyWhenItIsTheAddOnsOwn()
    {
        Assert.Equal(ResultCode.Pass, WithValue(UsbClass, "LowerFilters", new[] { "CtxApUsbFilter" }, RegistryValueKind.MultiString, "Is_Lower_Filter_Driver_Configured"));
        Assert.Equal(ResultCode.Skip, WithValue(UsbClass, "LowerFilters", new[] { "ctxapusbfilter", "otherfilter" }, RegistryValueKind.MultiString, "Is_Lower_Filter_Driver_Configured"));
    }

    [Fact]
    public void UpperFilterGivesSkip()
    {
        Assert.Equal(ResultCode.Pass, plugin.RunTest("Is_Upper_Filter_Driver_Configured").Code);
        Assert.Equal(ResultCode.Skip, WithValue(UsbClass, "UpperFilters", new[] { "ctxapusbfilter" }, RegistryValueKind.MultiString, "Is_Upper_Filter_Driver_Configured"));
    }
}
