using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WelmeNex
{
    /// <summary>
    /// Initialization steps of the installer: the installer data's starting state, the single
    /// instance check, the Store package check and ending the process.
    /// </summary>
    public static class InstallerHelperC
    {
        internal const string ClientInstallKey = @"Software\Obrotro\Install\ICA Client";
        private const string AppxPackagesKey = @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages";

        /// <summary>
        /// Records whether the user is an administrator and whether the product is installed
        /// already, and sets progress to 0. Returns 0 when either argument is null, else 1.
        /// </summary>
        public static int InitializeInstaller(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
        {
            if (DataContext == null || InitializationData == null)
            {
                return 0;
            }
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                InitializationData.SetUserAdmin(new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator));
            }
            InitializationData.SetUpgrade(GetClientInstallFolder() != null);
            InitializationData.SetProgressPercentage(0);
            InstallerLoggerHelper.Log(LogType.Information, "Installer initialized: admin " + InitializationData.IsUserAdmin() + ", upgrade " + InitializationData.IsUpgrade());
            return 1;
        }

        /// <summary>
        /// True when another process of this process's name runs.
        /// </summary>
        public static bool IsProcessRunning()
        {
            using (Process current = Process.GetCurrentProcess())
            {
                return Process.GetProcessesByName(current.ProcessName).Any(process => process.Id != current.Id);
            }
        }

        /// <summary>
        /// When a Store package of the product is registered for the user, tells the user so and
        /// returns true.
        /// </summary>
        public static bool ShowAppXPackageInstalledMessage(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
        {
            using (RegistryKey packages = Registry.CurrentUser.OpenSubKey(AppxPackagesKey))
            {
                if (packages == null || !packages.GetSubKeyNames().Any(name => name.StartsWith("Obrotro", StringComparison.OrdinalIgnoreCase)))
                {
                    return false;
                }
            }
            InstallerLoggerHelper.Log(LogType.Error, "A Store package of the product is installed.");
            MessageBox.Show(InstallerResources.Resources.IDS_ERROR_APPX_PACKAGE_FOUND_EXIT_RECEIVERINSTALLATION);
            return true;
        }

        public static void exit(int errorCode)
        {
            InstallerLoggerHelper.Log(LogType.Information, "Exit with code " + errorCode);
            Environment.Exit(errorCode);
        }

        /// <summary>
        /// InstallFolder of the installed client, or null when none is registered.
        /// </summary>
        internal static string GetClientInstallFolder()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ClientInstallKey))
            {
                return key?.GetValue("InstallFolder") as string;
            }
        }
    }
}
