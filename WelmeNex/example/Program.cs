/*
 * Drives the WelmeNex installer helpers against a three-component list built from the working
 * folder. One shared InstallerInitilizationData is passed to every step, and Show reads its
 * progress and exit codes back after each call. The log is initialized first and closed last on
 * both the reboot path and the normal path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WelmeNex;

// Does the setup program's part: the installer helpers in the order setup calls them, printing the
// installer data after each step. "reboot CODE" instead asks for the reboot and exits with CODE.
// The components (core.msi, tool.exe and a missing plugin.msi) are looked for in the working folder.
class Program
{
    /// <summary>
    /// This single instance is shared by every step. Show reads it after each call, so the values
    /// printed build up across the whole run.
    /// </summary>
    static InstallerInitilizationData data = new InstallerInitilizationData();

    /// <summary>
    /// Prints the step's result together with four values read from data at that moment: the
    /// progress percentage, the exit code, the failed installer exit code and the last failed one.
    /// </summary>
    static void Show(string step, object result)
    {
        Console.WriteLine($"{step}: {result} (progress {data.GetProgressPercentage()}, exit code {data.GetExitCode()}, " +
            $"failed installer exit code {data.GetFailedInstallerExitCode()}, last failed {data.GetLastFailedInstallerExitCode()})");
    }

    static void Main(string[] args)
    {
        GALRIZO_InstallerHelper.LogInitialization();
        // Only exactly two arguments with "reboot" first take this branch; anything else runs the
        // install sequence. int.Parse throws FormatException if the code is not a number.
        if (args.Length == 2 && args[0] == "reboot")
        {
            GALRIZOInitializationHelper.RebootComputer();
            Console.WriteLine("reboot asked; exiting with " + args[1]);
            // Logs are closed before ExitGALRIZO is called, just as CloseLogs ends the normal
            // path.
            GALRIZO_InstallerHelper.CloseLogs();
            GALRIZOFinishInstallation.ExitGALRIZO(int.Parse(args[1]));
        }
        string here = Directory.GetCurrentDirectory();
        var context = new DataContextWrapper();
        // Msi entries carry their file in the fourth argument together with a log path, while the
        // Exe entry uses the fifth argument and has no log. plugin.msi is the component expected
        // to be missing.
        context.SetComponentList(new List<ComponentWrapper>
        {
            new ComponentWrapper("1", "Core", ComponentWrapper.Type.Msi, Path.Combine(here, "core.msi"), null, null, Path.Combine(here, "core.log"), true, false),
            new ComponentWrapper("2", "Tool", ComponentWrapper.Type.Exe, null, Path.Combine(here, "tool.exe"), null, null, true, false),
            new ComponentWrapper("3", "Plugin", ComponentWrapper.Type.Msi, Path.Combine(here, "plugin.msi"), null, null, Path.Combine(here, "plugin.log"), true, false),
        });

        Show("InitializeInstaller", GALRIZOInitializationHelper.InitializeInstaller(context, data));
        Show("IsProcessRunning", GALRIZOInitializationHelper.IsProcessRunning());
        Show("ShowAppXPackageInstalledMessage", GALRIZOInitializationHelper.ShowAppXPackageInstalledMessage(context, data));
        Show("KillRunningCtxProcesses", GALRIZOInitializationHelper.KillRunningCtxProcesses(context, data));
        // Install returns nothing, so Show is given a fixed "done" and its effect shows only in
        // the data values that follow.
        GALRIZO_InstallerHelper.Install(context, data);
        Show("Install", "done");
        // The second argument is data.IsUpgrade() as it reads after Install has run.
        GALRIZO_InstallerHelper.StartProcessAfterInstall(false, data.IsUpgrade());
        Show("StartProcessAfterInstall", "done");
        // The admin flag is taken from data at this point in the sequence, after install and
        // start-up.
        GALRIZO_InstallerHelper.CleanObsoleteVDKeysPostInstall(data.IsUserAdmin());
        Show("CleanObsoleteVDKeysPostInstall", "done");
        GALRIZO_InstallerHelper.BackingUpCustomerBrandingDLL();
        Show("BackingUpCustomerBrandingDLL", "done");
        Show("ScheduleInstallTask", GALRIZO_InstallerHelper.ScheduleInstallTask(context, data));
        Show("RemoveInstallTask", GALRIZO_InstallerHelper.RemoveInstallTask(context, data));
        Show("StartConfigWizard", GALRIZOFinishInstallation.StartConfigWizard());
        GALRIZO_InstallerHelper.CloseLogs();
    }
}
