/*
 * Restarts the computer at once with shutdown.exe /r /t 0 through RunAndWait, which waits for it
 * and logs its exit code.
 */
using System.Windows.Forms;
using Microsoft.Win32;


class InstallerOSConfiguration
{

    public static void ProcessRestart(
        bool isDebug,
        bool isNoReboot,
        bool m_bUninstall
    )
    {
    }

    /// <summary>
    /// Restarts the computer at once.
    /// </summary>
    public static void RestartComputer()
    {
        InstallerProcessOperations.RunAndWait("shutdown.exe", "/r /t 0");
    }

}
