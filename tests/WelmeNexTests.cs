/*
 * Each test gets a temp folder with a client folder inside it. That path is stored as
 * InstallFolder under the client key, stubs/bin is put first on PATH, and STANDIN_LOG names the
 * file the tools on PATH write to. Dispose restores PATH and removes the value, the variable and
 * the folder. Install wraps a component list in a DataContextWrapper and passes it to the helper
 * with the shared InstallerInitilizationData. Tests then check progress and exit codes on that
 * data and the lines the tools logged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using WelmeNex;
using Xunit;

// The installer helpers through their public calls, with the Windows tools' stand-ins on PATH and a
// client install folder of the test's own.
public class WelmeNexTests : IDisposable
{
    const string ClientKey = @"Software\Obrotro\Install\ICA Client";
    readonly string dir = Run.TempFolder();
    readonly string client;
    readonly string log;
    readonly InstallerInitilizationData data = new InstallerInitilizationData();
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the PATH from before the
    /// change, for Dispose to restore.
    /// </summary>
    readonly string path = Environment.GetEnvironmentVariable("PATH");

    public WelmeNexTests()
    {
        client = Directory.CreateDirectory(Path.Combine(dir, "client")).FullName;
        log = Path.Combine(dir, "standin.log");
        Environment.SetEnvironmentVariable("STANDIN_LOG", log);
        // The entries are joined with ':' as on Unix, where these tests run under mono.
        Environment.SetEnvironmentVariable("PATH", Path.Combine(Run.Root, "stubs/bin") + ":" + path);
        using (var key = Registry.LocalMachine.CreateSubKey(ClientKey))
            key.SetValue("InstallFolder", client);
    }

    public void Dispose()
    {
        using (var key = Registry.LocalMachine.OpenSubKey(ClientKey, true))
            key.DeleteValue("InstallFolder");
        Environment.SetEnvironmentVariable("PATH", path);
        Environment.SetEnvironmentVariable("STANDIN_LOG", null);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// A missing log file means no tool was started, so it reads as an empty list.
    /// </summary>
    string[] StandInLog() => File.Exists(log) ? File.ReadAllLines(log) : new string[0];

    /// <summary>
    /// Builds a selected MSI component whose package and log sit in dir under name. The package
    /// file exists only where a test writes it.
    /// </summary>
    ComponentWrapper Msi(string name, bool ignoreResult = false) =>
        new ComponentWrapper(name, name, ComponentWrapper.Type.Msi, Path.Combine(dir, name + ".msi"), null, null, Path.Combine(dir, name + ".log"), true, ignoreResult);

    void Install(params ComponentWrapper[] components)
    {
        var context = new DataContextWrapper();
        context.SetComponentList(new List<ComponentWrapper>(components));
        GALRIZO_InstallerHelper.Install(context, data);
    }

    [Fact]
    public void PositiveExitCodeSetsProgressToMinusOne()
    {
        // Exit codes 0 and -2 leave progress at 40; the positive code 5 turns it into -1.
        data.SetProgressPercentage(40);
        data.SetExitCode(0);
        data.SetExitCode(-2);
        Assert.Equal(40, data.GetProgressPercentage());
        data.SetExitCode(5);
        Assert.Equal(-1, data.GetProgressPercentage());
    }

    [Fact]
    public void InstallRunsSelectedComponentsInOrderAndStopsAtFirstFailure()
    {
        File.WriteAllText(Path.Combine(dir, "core.msi"), "");
        File.WriteAllText(Path.Combine(dir, "extra.msi"), "");
        var unselected = new ComponentWrapper("x", "x", ComponentWrapper.Type.Msi, Path.Combine(dir, "core.msi"), null, null, "", false, false);
        // The unselected component is skipped, so two packages run and two lines are logged, with
        // core first.
        Install(Msi("core"), unselected, Msi("extra"));
        Assert.Equal(100, data.GetProgressPercentage());
        Assert.Equal(2, StandInLog().Length);
        Assert.Contains("core.msi", StandInLog()[0]);

        File.Delete(log);
        data.SetProgressPercentage(0);
        // The package files for ignored and missing were never written, so both runs fail.
        // ignored's failure is skipped over, so three lines are logged: core, ignored and missing.
        // extra never runs after the failure of missing.
        Install(Msi("core"), Msi("ignored", ignoreResult: true), Msi("missing"), Msi("extra"));
        var lines = StandInLog();
        Assert.Equal(3, lines.Length);
        Assert.StartsWith("msiexec failed 1619", lines[2]);
        // Linux keeps the low 8 bits of an exit code: msiexec's 1619 arrives as 83.
        Assert.Equal(1619 & 0xFF, data.GetLastFailedInstallerExitCode());
        Assert.Equal(1619 & 0xFF, data.GetFailedInstallerExitCode());
        Assert.Equal(1619 & 0xFF, data.GetExitCode());
        Assert.Equal(-1, data.GetProgressPercentage());
        Assert.False(data.GetMsiWaitingState());
    }

    [Fact]
    public void DebugInstallResultTakesThePlaceOfARun()
    {
        var component = Msi("core");
        // With a debug result set, nothing is started and 1603 is taken as the component's exit
        // code.
        component.SetDebugInstallResult(1603);
        Install(component);
        Assert.Empty(StandInLog());
        Assert.Equal(1603, data.GetExitCode());
    }

    [Fact]
    public void StartConfigWizardFalseWithoutRegistryValue()
    {
        // Passing false makes a missing key no error, so the test works whether or not the key
        // exists.
        Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Obrotro\Dazzle", false);
        Assert.False(GALRIZOFinishInstallation.StartConfigWizard());
        Assert.Empty(StandInLog());
    }

    Process Sleeper(string folder)
    {
        // Both sleepers are copies of sleep named ctxsleep. Only the folder of their executable
        // tells them apart.
        string file = Path.Combine(folder, "ctxsleep");
        File.Copy("/bin/sleep", file);
        return Process.Start(new ProcessStartInfo(file, "30") { UseShellExecute = false });
    }

    [Fact]
    public void ProcessesInInstallFolderAreEndedOthersLeft()
    {
        using (var inside = Sleeper(client))
        using (var outside = Sleeper(dir))
        {
            Assert.True(GALRIZOInitializationHelper.KillRunningCtxProcesses(new DataContextWrapper(), data));
            // The process inside the install folder must end within five seconds. The one in dir
            // must keep running and is killed here so it does not outlive the test.
            Assert.True(inside.WaitForExit(5000));
            Assert.False(outside.HasExited);
            outside.Kill();
            outside.WaitForExit();
        }
    }

    [Fact]
    public void VirtualDriverCleanupRemovesOnlyObsoleteKeys()
    {
        const string modules = @"Software\Obrotro\ICA Client\Engine\Configuration\Advanced\Modules";
        File.WriteAllText(Path.Combine(client, "present.dll"), "");
        using (var key = Registry.LocalMachine.CreateSubKey(modules + @"\Present"))
            key.SetValue("DriverName", "present.dll");
        using (var key = Registry.LocalMachine.CreateSubKey(modules + @"\Obsolete"))
            key.SetValue("DriverName", "gone.dll");
        // Present names a file that exists in the install folder and stays. Obsolete names
        // gone.dll, which is absent, so its key is removed.
        GALRIZO_InstallerHelper.CleanObsoleteVDKeysPostInstall(true);
        using (var key = Registry.LocalMachine.OpenSubKey(modules))
            Assert.Equal(new[] { "present" }, Array.ConvertAll(key.GetSubKeyNames(), name => name.ToLowerInvariant()));
        Registry.LocalMachine.DeleteSubKeyTree(modules);
    }

    [Fact]
    public void BrandingDllIsBackedUpOverOlderCopy()
    {
        // The backup goes to the system temp folder, not dir, so this test writes and deletes that
        // file itself.
        string backup = Path.Combine(Path.GetTempPath(), "CustomerBranding.dll");
        File.WriteAllText(backup, "old");
        File.WriteAllText(Path.Combine(client, "CustomerBranding.dll"), "new");
        GALRIZO_InstallerHelper.BackingUpCustomerBrandingDLL();
        Assert.Equal("new", File.ReadAllText(backup));
        File.Delete(backup);
    }

    [Fact]
    public void InstallTaskIsCreatedAndRemoved()
    {
        var context = new DataContextWrapper();
        Assert.True(GALRIZO_InstallerHelper.ScheduleInstallTask(context, data));
        // Scheduled tasks are recorded in the log path plus .tasks. Removing the task empties the
        // file, and a second removal fails because no task is left.
        Assert.StartsWith("GALRIZO Install|", File.ReadAllText(log + ".tasks"));
        Assert.True(GALRIZO_InstallerHelper.RemoveInstallTask(context, data));
        Assert.Equal("", File.ReadAllText(log + ".tasks"));
        Assert.False(GALRIZO_InstallerHelper.RemoveInstallTask(context, data));
    }

    [Fact]
    public void RebootReachesShutdown()
    {
        GALRIZOInitializationHelper.RebootComputer();
        // The reboot goes through shutdown with /r and a zero-second timeout.
        Assert.Equal(new[] { "shutdown asked: /r /t 0" }, StandInLog());
    }

    [Fact]
    public void StoreCheckFalseWithoutPackageKey()
    {
        // With no package key present, the helper reports no installed package.
        Assert.False(GALRIZOInitializationHelper.ShowAppXPackageInstalledMessage(new DataContextWrapper(), data));
    }
}
