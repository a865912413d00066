/*
 * Ends the installer through InstallerHelperC.exit, and starts SelfService.exe -addAccount from
 * the folder named by the Dazzle InstallDir value under HKLM.
 */
using System;
using System.Runtime.InteropServices;

namespace WelmeNex
{
    public class GALRIZOFinishInstallation
    {
        public static void ExitGALRIZO(int errorCode)
        {
            InstallerHelperC.exit(errorCode);
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool StartConfigWizard()
        {
            ProcessDetails procDtl = new ProcessDetails();
            procDtl.name = "SelfService.exe";
            procDtl.installRegKeyName = "SOFTWARE\\Obrotro\\Dazzle";
            procDtl.installRegValueName = "InstallDir";
            // The leading space keeps the arguments apart from the path in StartMainProcess's log
            // line.
            procDtl.cmdLineArgs = " -addAccount";
            return Convert.ToBoolean(InstallerProcessOperations.StartMainProcess(procDtl));
        }
    }
}
