/*
 * Public entry points that forward to the private methods of this partial class, so callers reach
 * installing, logging, registry cleanup, branding backup and the logon task through one surface.
 */
using System.ServiceProcess;
using System.Management;
using System.Security.Principal;
using Microsoft.Win32;
using System.Security.Cryptography;


namespace WelmeNex
{
    public partial class GALRIZO_InstallerHelper
    {
        public static void Install(DataContextWrapper DataContext, InstallerInitilizationData InstallerData)
        {
            InstallMethod(DataContext, InstallerData);
        }

        public static void StartProcessAfterInstall(bool bUninstall, bool bIsUpgrade)
        {
            StartProcessAfterInstallMethod(bUninstall, bIsUpgrade);
        }

        public static void LogInitialization()
        {
            InstallerLoggerHelper.Initialize();
            // The logger is initialized before its background writer starts; CloseLogs later shuts
            // that writer down.
            InstallerLoggerHelper.StartBackgroundWriter();
        }

        public static void CloseLogs()
        {
			InstallerLoggerHelper.ShutDownBackgroundWriter();
        }

        public static void CleanObsoleteVDKeysPostInstall(bool IsUserAdmin)
        {
            // IsUserAdmin picks HKLM over HKCU for the virtual driver keys that get deleted.
            CleanObsoleteVDKeysPostInstallMethod(IsUserAdmin);
        }
       
        public static void BackingUpCustomerBrandingDLL()
        {
            BackingUpCustomerBrandingDLLMethod();
        }

        public static bool ScheduleInstallTask(DataContextWrapper DataContext, InstallerInitilizationData InstallerData)
        {
            // CreateUpdateTask returns 1 only when schtasks.exe exits with 0, so any other exit
            // code gives false.
            if (CreateUpdateTask(DataContext, InstallerData) > 0)
                return true;
            else
                return false;
        }

        public static bool RemoveInstallTask(DataContextWrapper DataContext, InstallerInitilizationData InstallerData)
        {
            if (RemoveUpdateTask(DataContext, InstallerData) > 0)
                return true;
            else
                return false;
        }
    }
}
