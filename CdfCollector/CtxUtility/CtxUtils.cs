using System;
using System.Diagnostics;
using System.Security.Principal;

namespace CtxUtility
{
    public static class CtxUtils
    {
        /// <summary>
        /// True when the current Windows identity is in the Administrators role.
        /// </summary>
        public static bool IsAdministrator()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// True on Windows NT 6.0 (Vista) or later.
        /// </summary>
        public static bool IsWinVistaOrHigher()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
        }

        /// <summary>
        /// Runs a program with the given arguments. Returns an empty string on success, the program's
        /// output when it exits with a non-zero code, or the error message when it cannot be started.
        /// </summary>
        public static string LaunchProcess(string fileName, string arguments, bool waitForExit, bool showWindow)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = !showWindow;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                using (Process process = Process.Start(startInfo))
                {
                    if (!waitForExit)
                    {
                        return string.Empty;
                    }
                    var error = process.StandardError.ReadToEndAsync();
                    string output = process.StandardOutput.ReadToEnd() + error.Result;
                    process.WaitForExit();
                    return process.ExitCode == 0 ? string.Empty : output.Trim();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
