using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using WelmeNex;

/// <summary>
/// Describes a process to launch: executable name, install registry location and arguments.
/// </summary>
class ProcessDetails
{
    public string name;
    public string installRegKeyName;
    public string installRegValueName;
    public string cmdLineArgs;
}

class InstallerProcessOperations
{
    /// <summary>
    /// Starts the file <c>name</c> in the folder that HKLM\installRegKeyName, value
    /// installRegValueName, names, with cmdLineArgs. Returns 1 when started, 0 when the key, the
    /// value or the file is missing or the start fails.
    /// </summary>
    public static int StartMainProcess(ProcessDetails details)
    {
        string folder;
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(details.installRegKeyName))
        {
            folder = key?.GetValue(details.installRegValueName) as string;
        }
        string file = folder == null ? null : Path.Combine(folder, details.name);
        if (file == null || !File.Exists(file))
        {
            InstallerLoggerHelper.Log(LogType.Error, details.name + " not found");
            return 0;
        }
        try
        {
            Process.Start(new ProcessStartInfo(file, details.cmdLineArgs ?? "") { UseShellExecute = false }).Dispose();
            InstallerLoggerHelper.Log(LogType.Information, "Started " + file + details.cmdLineArgs);
            return 1;
        }
        catch (Exception e)
        {
            InstallerLoggerHelper.Log(LogType.Error, "Cannot start " + file + ": " + e.Message);
            return 0;
        }
    }

    /// <summary>
    /// Ends every running process whose executable lies in the client's install folder. Returns 1
    /// when none is left running, else 0.
    /// </summary>
    public static int KillRunningCtxProcesses(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
    {
        string installFolder = InstallerHelperC.GetClientInstallFolder();
        if (installFolder == null)
        {
            return 1;
        }
        string prefix = Path.GetFullPath(installFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        foreach (Process process in ProcessesIn(prefix))
        {
            InstallerLoggerHelper.Log(LogType.Information, "Ending " + process.ProcessName + " (" + process.Id + ")");
            try
            {
                process.Kill();
            }
            catch (Exception e) when (e is InvalidOperationException || e is Win32Exception)
            {
                // It ended meanwhile, or may not be ended; the check below tells.
            }
        }
        // A process that was not started here cannot be waited for, so look again until none is left.
        for (int attempt = 0; attempt < 50; attempt++)
        {
            if (ProcessesIn(prefix).Count == 0)
            {
                return 1;
            }
            Thread.Sleep(200);
        }
        return 0;
    }

    private static List<Process> ProcessesIn(string folder)
    {
        List<Process> found = new List<Process>();
        foreach (Process process in Process.GetProcesses())
        {
            try
            {
                string file = process.MainModule?.FileName;
                if (file != null && file.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                {
                    found.Add(process);
                }
            }
            catch (Exception)
            {
                // No main module to read: another user's process, or one that has ended.
            }
        }
        return found;
    }

    /// <summary>
    /// Runs a program with the given arguments, waits for it and returns its exit code, or the
    /// Win32 error when it cannot be started.
    /// </summary>
    public static int RunAndWait(string fileName, string arguments)
    {
        try
        {
            using (Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                InstallerLoggerHelper.Log(LogType.Information, fileName + " " + arguments + " exited with " + process.ExitCode);
                return process.ExitCode;
            }
        }
        catch (Win32Exception e)
        {
            InstallerLoggerHelper.Log(LogType.Error, "Cannot start " + fileName + ": " + e.Message);
            return e.NativeErrorCode;
        }
    }
}
