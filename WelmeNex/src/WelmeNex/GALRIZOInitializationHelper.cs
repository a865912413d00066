/*
 * Exposes installer steps as bool methods, each marshalled as a one-byte value, that forward to
 * InstallerHelperC, InstallerOSConfiguration or InstallerProcessOperations.
 */
using System;
using System.Runtime.InteropServices;

namespace WelmeNex
{
    public class GALRIZOInitializationHelper
    {
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool InitializeInstaller(

            DataContextWrapper DataContext,

            InstallerInitilizationData InitializationData)
        {
            // Convert.ToBoolean maps any non-zero result to true and 0 to false.
            return Convert.ToBoolean(InstallerHelperC.InitializeInstaller(DataContext, InitializationData));
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool IsProcessRunning()
        {
            return InstallerHelperC.IsProcessRunning();
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool ShowAppXPackageInstalledMessage(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
        {
            return InstallerHelperC.ShowAppXPackageInstalledMessage(DataContext, InitializationData);
        }

        public static void RebootComputer()
        {
            // Returns only after shutdown.exe /r /t 0 exits; its exit code is logged, not
            // returned.
            InstallerOSConfiguration.RestartComputer();
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool KillRunningCtxProcesses(DataContextWrapper DataContext,
                                                   InstallerInitilizationData InitializationData)
        {
            // True also when the client's install folder is unknown; false when processes remain
            // after 50 checks 200 ms apart, about 10 seconds.
            return Convert.ToBoolean(InstallerProcessOperations.KillRunningCtxProcesses(DataContext, InitializationData));
        }
    }
}
