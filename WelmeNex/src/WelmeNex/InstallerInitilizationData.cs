/*
 * Holds setup-wide state as one object: install options, user and system facts, checkbox choices,
 * exit codes and progress, each read and written through a Get or Is method and a Set method. Most
 * fields are read and written directly without synchronization. Only the progress percentage and
 * the MSI waiting flag are guarded, each by its own lock object, so a thread polling either one
 * reads it under the same lock the writer used. SetExitCode ties the two areas together by forcing
 * progress to -1 on a positive code. The constructor sets defaults and creates a marshal_context
 * that Dispose releases.
 */
using System;
using System.Threading;
using msclr.interop;

namespace WelmeNex
{
    /// <summary>
    /// This class holds the data provided by Setup.exe to all the libraries
    /// in the GALRIZO package. All data that needs to be shared with all other
    /// client resources should go in this class.
    /// The content of this class should be protected by locking before it can
    /// be accessed by any class of the plugins or any clint resources.
    /// </summary>
    public class InstallerInitilizationData : IDisposable
    {
        /// <summary>
        /// The lock objects are created first because GetProgressPercentage, SetProgressPercentage
        /// and the MSI state methods pass them to Monitor.Enter. Several install options start as
        /// true (CEF binary, browser, ADP and the two dormant installs) and the EPA client starts
        /// as false, so a caller only sets what differs. Strings start empty rather than null,
        /// apart from the brand and language defaults.
        /// </summary>
        public InstallerInitilizationData()
        {
            m_LockMsiState = new object();
            m_LockProgress = new object();
            m_bInstallCEFBinary = true;
            m_strOldInstallProductName = "";
            m_bInstallGALRIZOBrowser = true;
            m_bInstallADP = true;
            m_bInstallEPAClient = false;
            m_ProgressPercentage = 0;
            m_strBrandName = "Obrotro Workspace App";
            m_LanguageName = "en";
            m_bIsAppPDormantInstall = true;
            m_bIsAppDataProtectionDormantInstall = true;
            m_bIsAppPActiveInstallCheckBoxSelected = false;
            m_bIsSsonInstallCheckBoxSelected = false;
            m_bIsMsTeamsPluginInstallCheckBoxSelected = false;
            m_bIsZoomVDIPluginInstallCheckBoxSelected = false;
            m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected = false;
            m_StrdriverName = "";
            m_bIsBrowserInstaller = false;
            m_FailedInstallerKey = "";
            m_installedGalrizoVersion = "";
            m_bIsWaitingForMsiCompletion = false;
            m_bDTInstallationNeeded = false;
            m_CommandLineParamsCleanInstall = "";
            m_installingComponent = "";
            m_LastFailedInstallerExitCode = 0;
            m_FailedMSILogFilePath = "";
            context = new marshal_context();
        }

        /// <summary>
        /// Runs the cleanup, then tells the garbage collector not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted: the marshal_context is disposed whenever the field
        /// is not null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (context != null)
            {
                ((IDisposable)context).Dispose();
            }
        }

        /// <summary>
        /// These getters take no lock and read the field directly. Only the progress and MSI state
        /// accessors synchronize.
        /// </summary>
        public bool IsSystemInDomain() {return m_bSystemInDomain;}
        public bool IsUserAdmin() {return m_bUserAdmin;}
        public bool IsCleanBeforeInstall() {return m_bCleanBeforeInstall;}
        public bool IsRTMEPackaged() {return m_bIsRTMEPackaged;}
        public bool IsInstallCEFBinary() {return m_bInstallCEFBinary;}
        public bool IsUpgrade() {return m_bIsUpgrade;}
        public string GetInstalledGalrizoVersion() {return m_installedGalrizoVersion;}
        public string GetOldInstallProductNameString() {return m_strOldInstallProductName;}
        public bool IsWin32StoreApp() {return m_bIsWin32StoreApp;}
        public bool IsInstallGALRIZOBrowser() {return m_bInstallGALRIZOBrowser;}
        public bool IsInstallADP() {return m_bInstallADP;}
        public bool IsInstallEPAClient() {return m_bInstallEPAClient;}
        public bool IsAutoAppShutdownPolicyChanged() {return m_DisableAutoAppShutdownPolicyChanged;}
        public int GetDisabledAppKey() {return m_DisableAppKey;}
        public int GetInitialDisableAutoRestartValue() {return m_InitialDisableAutoRestartValue;}
        public int GetExitCode() {return m_Exit_Code;}
        public bool IsPreInstallRebootRequired() {return m_PreInstall_RebootRequire;}
        public bool GetAddInstallHelperInShortcut() {return m_bAddInstallHelperInShortcut;}

        /// <summary>
        /// Copies the value into a local while holding m_LockProgress and releases the lock before
        /// returning, so a concurrent SetProgressPercentage cannot change it between the read and
        /// the unlock. The result can be -1 after SetExitCode has received a positive code.
        /// </summary>
        public int GetProgressPercentage()
        {
            Monitor.Enter(m_LockProgress);
            int k = m_ProgressPercentage;
            Monitor.Exit(m_LockProgress);
            return k;
        }

        public bool IsAppPDormantInstall() {return m_bIsAppPDormantInstall;}
        public bool IsAppDataProtectionDormantInstall() {return m_bIsAppDataProtectionDormantInstall;}
        public bool IsAppPActiveInstallCheckBoxSelected() { return m_bIsAppPActiveInstallCheckBoxSelected; }
        public bool IsSsonInstallCheckBoxSelected() { return m_bIsSsonInstallCheckBoxSelected; }
        public bool IsMSTeamsPluginInstallCheckBoxSelected() { return m_bIsMsTeamsPluginInstallCheckBoxSelected; }
        public bool IsZoomVDIPluginInstallCheckBoxSelected() { return m_bIsZoomVDIPluginInstallCheckBoxSelected; }
        public bool IsCiscoWebexVDIPluginInstallCheckBoxSelected() { return m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected; }
        public string GetLanguageName() {return m_LanguageName;}
        public string GetDriverName() { return m_StrdriverName; }
        public bool IsBrowserInstaller() { return m_bIsBrowserInstaller; }
        public int GetFailedInstallerExitCode() { return m_FailedInstallerExitCode; }

        /// <summary>
        /// Uses m_LockMsiState rather than the progress lock, so progress updates and MSI
        /// wait-state checks do not block each other.
        /// </summary>
        public bool GetMsiWaitingState()
        {
            Monitor.Enter(m_LockMsiState);
            bool result = m_bIsWaitingForMsiCompletion;
            Monitor.Exit(m_LockMsiState);
            return result;
        }

        /// <summary>
        /// Reports the flag that SetInstallDT sets.
        /// </summary>
        public bool IsDTInstallationNeeded() { return m_bDTInstallationNeeded;}
        public string GetComponentName() { return m_installingComponent;}
        public int GetLastFailedInstallerExitCode() { return m_LastFailedInstallerExitCode;}
        public string GetFailedMSILogFilePath() { return m_FailedMSILogFilePath;}

        public void SetSystemInDomain(bool value) {m_bSystemInDomain = value;}
        public void SetUserAdmin(bool value) {m_bUserAdmin = value;}
        public void SetCleanBeforeInstall(bool value) {m_bCleanBeforeInstall = value;}
        public void SetRTMEPackaged(bool value) {m_bIsRTMEPackaged = value;}
        public void SetInstallCEFBinary(bool value) {m_bInstallCEFBinary = value;}
        public void SetInstallEPAClient(bool value) {m_bInstallEPAClient = value;}
        public void SetUpgrade(bool value) {m_bIsUpgrade = value;}
        public void SetOldInstallProductName(string value) {m_strOldInstallProductName = value;}
        /// <summary>
        /// Ignores null and empty strings so the previous name stays in place. For example,
        /// SetBrandName("") right after construction keeps the constructor's default brand.
        /// </summary>
        public void SetBrandName(string value) 
        {
            if ( (value != null) && 
                 (value.Length > 0))
            {
                m_strBrandName = value;
            }
        }
        public void SetWin32StoreApp(bool value) {m_bIsWin32StoreApp = value;}
        public void SetInstallGALRIZOBrowser(bool value) {m_bInstallGALRIZOBrowser = value;}
        public void SetInstallADP(bool bInstallADP) {m_bInstallADP = bInstallADP;}
        /// <summary>
        /// Pairs with GetDisabledAppKey; both use m_DisableAppKey.
        /// </summary>
        public void SetDiabledAppKey(int value) {m_DisableAppKey = value;}
        public void SetInitialDisableAutoRestartValue(int value) {m_InitialDisableAutoRestartValue = value;}
        public void SetAutoAppShutdownPolicyChange(bool value) {m_DisableAutoAppShutdownPolicyChanged = value;}

        /// <summary>
        /// Stores the code first. For any value above zero it then sets progress to -1 through
        /// SetProgressPercentage, so that write takes the progress lock. For example,
        /// SetExitCode(5) leaves GetExitCode at 5 and GetProgressPercentage at -1, while
        /// SetExitCode(0) or a negative code leaves progress as it was. The exit code itself is
        /// written without a lock.
        /// </summary>
        public void SetExitCode(int value) 
        {
            m_Exit_Code = value;
            if (value > 0)
                SetProgressPercentage(-1);
        }

        public void SetPreInstallRebootRequired(bool value) {m_PreInstall_RebootRequire = value;}
        public void SetAddInstallHelperInShortcut(bool value) {m_bAddInstallHelperInShortcut = value;}

        /// <summary>
        /// Writes under m_LockProgress, the same lock GetProgressPercentage reads under. No range
        /// check is made, so values outside 0 to 100, such as the -1 from SetExitCode, are stored
        /// as given.
        /// </summary>
        public void SetProgressPercentage(int value)
        {
            Monitor.Enter(m_LockProgress);
            m_ProgressPercentage = value;
            Monitor.Exit(m_LockProgress);
        }

        public void SetAppPDormantInstall(bool value) {m_bIsAppPDormantInstall = value;}
        public void SetAppDataProtectionDormantInstall(bool value) {m_bIsAppDataProtectionDormantInstall = value;}
        public void SetAppPActiveInstallCheckBoxSelected(bool value) { m_bIsAppPActiveInstallCheckBoxSelected = value; }
        public void SetSsonInstallCheckBoxSelected(bool value) { m_bIsSsonInstallCheckBoxSelected = value; }
        public void SetMsTeamsPluginInstallCheckBoxSelected(bool value) { m_bIsMsTeamsPluginInstallCheckBoxSelected = value; }
        public void SetZoomVDIPluginInstallCheckBoxSelected(bool value) { m_bIsZoomVDIPluginInstallCheckBoxSelected = value; }
        public void SetCiscoWebexVDIPluginInstallCheckBoxSelected(bool value) { m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected = value; }
        public void SetFailedInstallerExitCode(int value) { m_FailedInstallerExitCode = value; }
        public void SetInstalledGalrizoVersion(string value) { m_installedGalrizoVersion = value; }

        /// <summary>
        /// Writes the flag under m_LockMsiState so that a thread polling GetMsiWaitingState reads
        /// it under the same lock.
        /// </summary>
        public void SetMsiWaitingState(bool value)
        { 
            Monitor.Enter(m_LockMsiState);
            m_bIsWaitingForMsiCompletion = value;
            Monitor.Exit(m_LockMsiState);				
        }

        /// <summary>
        /// Sets m_bDTInstallationNeeded, which IsDTInstallationNeeded returns.
        /// </summary>
        public void SetInstallDT(bool value) {m_bDTInstallationNeeded = value;}
        public void SetCommandlineParamsForCleanInstall(string value) { m_CommandLineParamsCleanInstall = value; }
        public void SetLastFailedInstallerExitCode(int value) { m_LastFailedInstallerExitCode = value; }

        /// <summary>
        /// This lock guards m_bIsWaitingForMsiCompletion, and the next one guards
        /// m_ProgressPercentage. No other field is accessed under a lock.
        /// </summary>
        private object m_LockMsiState;
        private object m_LockProgress;
        private bool    m_bUserAdmin;
        private bool    m_bCleanBeforeInstall;
        private bool    m_bIsRTMEPackaged;
        private bool    m_bInstallCEFBinary;
        private bool    m_bIsUpgrade;
        private string  m_strOldInstallProductName;
        private bool    m_bIsWin32StoreApp;
        private bool    m_bInstallGALRIZOBrowser;
        private bool    m_bInstallADP;
        private bool    m_bInstallEPAClient;

        // Following variables are used to keep application shutdown policy changes
        private bool	m_DisableAutoAppShutdownPolicyChanged;
        private bool	m_bAddInstallHelperInShortcut;
        private int		m_DisableAppKey;
        private int		m_InitialDisableAutoRestartValue;

        private int		m_Exit_Code;
        private bool	m_PreInstall_RebootRequire;
        /// <summary>
        /// Outside the constructor it is written and read only under m_LockProgress. It is 0 at
        /// construction and -1 after a positive exit code.
        /// </summary>
        private int		m_ProgressPercentage;

        private string  m_strBrandName;
        private string  m_LanguageName;

        private bool	m_bIsAppPDormantInstall;
        private bool	m_bIsAppDataProtectionDormantInstall;

        private bool	m_bIsAppPActiveInstallCheckBoxSelected;
        private bool	m_bIsSsonInstallCheckBoxSelected;
        private bool	m_bIsMsTeamsPluginInstallCheckBoxSelected;
        private bool	m_bIsZoomVDIPluginInstallCheckBoxSelected;
        private bool	m_bIsCiscoWebexVDIPluginInstallCheckBoxSelected;

        private string  m_StrdriverName;
        private bool	m_bSystemInDomain;
        private bool	m_bIsBrowserInstaller;

        private marshal_context context;
        private string  m_FailedInstallerKey;
        private int		m_FailedInstallerExitCode;
        private string  m_installedGalrizoVersion;
        /// <summary>
        /// Guarded by m_LockMsiState outside the constructor.
        /// </summary>
        private bool	m_bIsWaitingForMsiCompletion;
        private bool	m_bDTInstallationNeeded;
        private string  m_CommandLineParamsCleanInstall;
        private string  m_installingComponent;
        private int		m_LastFailedInstallerExitCode;
        private string  m_FailedMSILogFilePath;
    }
}
