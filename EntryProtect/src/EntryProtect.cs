using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using System.ServiceProcess;

/// <summary>
/// This static class provides functions that can be used to call the Entry Protect APIs and to retrieve
/// and set certain properties through functions in the Entry Protect client DLL.
/// </summary>
public static class EntryProtect
{

    /// <summary>
    /// This enums will set the flags on the access settings.
    /// </summary>
    public enum Flag
    {
        AllowLowLevelKeyboardHook = 1,
        AllowScreenCapture = 0x00000004,
        [Obsolete("AllowBitBlt is deprecated, please use AllowScreenCapture instead.")]
        AllowBitBlt = 0x00000004,
    }

    /// <summary>
    /// Enables or disables protection and optionally shows the scrambler overlay.
    /// </summary>
    /// <param name="enable">Whether protection is enabled or not.</param>
    /// <param name="showScrambler">If true, the scrambler overlay will be shown.</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    [Obsolete("protect is deprecated, please use EntryProtect.enable, EntryProtect.showScrambler instead.")]
    public static void protect(bool enable, bool showScrambler)
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        // Ordinal 1 is the combined protect export; enable and showScrambler use their own
        // ordinals.
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0001);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        // The delegate type must match the export's calling convention and signature exactly; a
        // mismatch corrupts the stack or the arguments without a clean error.
        EPProtect epProtect = (EPProtect)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPProtect));
        if (!epProtect(enable, showScrambler))
        {
            // Must be read right after the native call, because the delegate is declared with
            // SetLastError and any later Win32 call could overwrite the stored error.
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Gets or sets whether protection is enabled.
    /// </summary>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static bool enable
    {
        get
        {
            IntPtr epModule = getEPModule();
            if (epModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            // Reading and writing the state use different exports: ordinal 3 reads, ordinal 2
            // writes.
            IntPtr procedure = GetProcAddressOrdinal(epModule, 0003);
            if (procedure == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            EPIsEnabled epIsEnabled = (EPIsEnabled)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPIsEnabled));
            // This getter returns the client's answer as is and never checks the last error, so a
            // false result cannot be told apart from a failed call.
            return epIsEnabled();
        }
        set
        {
            IntPtr epModule = getEPModule();
            if (epModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            IntPtr procedure = GetProcAddressOrdinal(epModule, 0002);
            if (procedure == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            EPEnable epEnable = (EPEnable)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPEnable));
            if (!epEnable(value))
            {
                if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
                {
                    throw new ApiKeyCheckException();
                }
                throw new Win32Exception();
            }
        }
    }

    /// <summary>
    /// If true, the scrambler overlay will be shown when protection is enabled.
    /// </summary>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static bool showScrambler
    {
        set
        {
            IntPtr epModule = getEPModule();
            if (epModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            IntPtr procedure = GetProcAddressOrdinal(epModule, 0024);
            if (procedure == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            EPShowScrambler epShowScrambler = (EPShowScrambler)Marshal.GetDelegateForFunctionPointer(procedure, 
                typeof(EPShowScrambler));
            if (!epShowScrambler(value))
            {
                if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
                {
                    throw new ApiKeyCheckException();
                }
                throw new Win32Exception();
            }
        }
    }

    /// <summary>
    /// Enable or disable screenshots and snapshots
    /// </summary>
    /// <param name="disableScreenshots">Whether screenshots are disabled</param>
    /// <param name="disableSnapshots">Whether snapshots are disabled</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void disableScreenshots(bool disableScreenshots, bool disableSnapshots)
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0013);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPDisableScreenshots epDisableScreenshots = (EPDisableScreenshots)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPDisableScreenshots));
        if (!epDisableScreenshots(disableScreenshots, disableSnapshots))
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Enable Flags for Modules
    /// </summary>
    /// <param name="flag">The flag to set</param>
    /// <param name="moduleName">Name of the module</param>
    /// <param name="modulePublisher">Publisher of the module</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void setModuleFlag(EntryProtect.Flag flag, string moduleName, string modulePublisher = "")
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0071);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPSetModuleFlagW epSetModuleFlagW = (EPSetModuleFlagW)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPSetModuleFlagW));
        // The enum value is passed as its raw bit value, so AllowScreenCapture and the obsolete
        // AllowBitBlt send the same 0x4 to the client.
        if (!epSetModuleFlagW((UInt32)flag, moduleName, modulePublisher))
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Disable Flags for Modules
    /// </summary>
    /// <param name="flag">The flag to set</param>
    /// <param name="moduleName">Name of the module</param>
    /// <param name="modulePublisher">Publisher of the module</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void unsetModuleFlag(EntryProtect.Flag flag, string moduleName, string modulePublisher = "")
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0073);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPUnsetModuleFlagW epUnsetModuleFlagW = (EPUnsetModuleFlagW)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPUnsetModuleFlagW));
        if (!epUnsetModuleFlagW((UInt32)flag, moduleName, modulePublisher))
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Set Local APP Policy for this machine
    /// </summary>
    /// <param name="containerID">The Container ID</param>
    /// <param name="policies">The policies to set</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void epsetLocalAPPPolicy(string containerID, UInt64 policies)
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0064);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        // The local app policy, app info and allow list exports use the Cdecl calling convention
        // while the others use StdCall, so the delegates below must keep that split.
        EPSetLocalAPPPolicy epSetLocalAPPPolicy = (EPSetLocalAPPPolicy)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPSetLocalAPPPolicy));
        if (!epSetLocalAPPPolicy(containerID, policies))
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Unset Local APP Policy for this machine
    /// </summary>
    /// <param name="containerID">The Container ID</param>
    /// <param name="policies">The policies to unset</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void epunsetLocalAPPPolicy(string containerID, UInt64 policies)
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0065);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPUNSetLocalAPPPolicy epUNSetLocalAPPPolicy = (EPUNSetLocalAPPPolicy)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPUNSetLocalAPPPolicy));
        if (!epUNSetLocalAPPPolicy(containerID, policies))
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Clear local APP Policy for this machine
    /// </summary>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void epclearLocalAPPPolicies()
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0066);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPClearLocalAPPPolicies epClearLocalAPPPolicies = (EPClearLocalAPPPolicies)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPClearLocalAPPPolicies));
        if (!epClearLocalAPPPolicies())
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Set Local APP Info for this machine
    /// </summary>
    /// <param name="Name">The Name of the App</param>
    /// <param name="Path">The path of the App</param>
    /// <param name="Publisher">The publisher of the App</param>
    /// <param name="FileMin">The minimum file value</param>
    /// <param name="FileMax">The maximum file value</param>
    /// <param name="ContainerID">The Container ID</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void epsetLocalAPPInfo(string Name, string Path, string Publisher, 
        string FileMin, string FileMax, string ContainerID)
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0067);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPSetLocalAPPInfo epSetLocalAPPInfo = (EPSetLocalAPPInfo)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPSetLocalAPPInfo));
        // All six strings are marshalled as UTF-16 pointers; FileMin and FileMax are passed as
        // text and not parsed here.
        if (!epSetLocalAPPInfo(Name, Path, Publisher, FileMin, FileMax, ContainerID))
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Unset Local APP Info for this machine.
    /// </summary>
    /// <param name="Name">The Name of the App</param>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void epunsetLocalAPPInfo(string Name)
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0068);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPUNSetLocalAPPInfo epUNSetLocalAPPInfo = (EPUNSetLocalAPPInfo)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPUNSetLocalAPPInfo));
        if (!epUNSetLocalAPPInfo(Name))
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Clear Local APP Info for this machine
    /// </summary>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void epclearLocalAPPInfo()
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0069);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPClearLocalAPPInfo epClearLocalAPPInfo = (EPClearLocalAPPInfo)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPClearLocalAPPInfo));
        if (!epClearLocalAPPInfo())
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Clear local Allow list for this machine
    /// </summary>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void epclearAllowList()
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0075);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPClearAllowList epClearAllowList = (EPClearAllowList)Marshal.GetDelegateForFunctionPointer(procedure, 
            typeof(EPClearAllowList));
        if (!epClearAllowList())
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Returns the version of the Entry Protect client
    /// </summary>
    /// <exception cref="Win32Exception">Any error</exception>
    public static string version
    {
        get
        {
            
            IntPtr epModule = getEPModule();
            if (epModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            IntPtr procedure = GetProcAddressOrdinal(epModule, 0019);
            if (procedure == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            // The buffer holds 16 characters, so a longer version string is cut off or left out by
            // the client, and the method's int return value is ignored.
            StringBuilder version = new StringBuilder(16);
            EPGetVersion epGetVersion = (EPGetVersion)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPGetVersion));
            // Capacity is passed as a length in characters, matching the wide string marshalling
            // of the buffer.
            epGetVersion(version, version.Capacity);
            return version.ToString();
            
        }
    }

    /// <summary>
    /// Starts logging of the Entry Protect client for diagnostic purposes.
    /// </summary>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void startLogging()
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0020);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPStartLogging epStartLogging = (EPStartLogging)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPStartLogging));
        if (!epStartLogging())
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// Stops logging of the Entry Protect client.
    /// </summary>
    /// <exception cref="ApiKeyCheckException">If a valid API Key hasn't been supplied, or if it's expired</exception>
    /// <exception cref="Win32Exception">Any other error</exception>
    public static void stopLogging()
    {
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0021);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPStopLogging epStopLogging = (EPStopLogging)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPStopLogging));
        if (!epStopLogging())
        {
            if (Marshal.GetLastWin32Error() == ERROR_ACCESS_DENIED)
            {
                throw new ApiKeyCheckException();
            }
            throw new Win32Exception();
        }
    }

    /// <summary>
    /// System metric indexes for the width and height of a small icon, the size used for the tray
    /// icon.
    /// </summary>
    private const int SM_CXSMICON = 49;
    private const int SM_CYSMICON = 50;

    /// <summary>
    /// Sets in icon in the system taskbar to represent the Entry Protect status.
    /// </summary>
    /// <exception cref="Win32Exception">Any error</exception>
    public static System.Drawing.Icon icon
    {
        set
        {
            IntPtr epModule = getEPModule();
            if (epModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            // Icon, API key and noSWDA all go through the single set-property export at ordinal
            // 25, told apart by the property id in the first argument.
            IntPtr procedure = GetProcAddressOrdinal(epModule, 0025);
            if (procedure == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            EPSetProperty epSetProperty = (EPSetProperty)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPSetProperty));
            bool result;
            // Passing a null icon sends a null handle for property 0, which clears the custom
            // icon.
            if (value == null)
            {
                result = epSetProperty(0 /* EP_Custom_Icon */, IntPtr.Zero);
            }
            else
            {
                int cx = GetSystemMetrics(SM_CXSMICON);
                int cy = GetSystemMetrics(SM_CYSMICON);
                // The icon is resized to the system's small icon size before its handle is passed
                // on; the resized Icon object is not disposed here.
                System.Drawing.Icon icon = new System.Drawing.Icon(value, cx, cy);
                result = epSetProperty(0 /* EP_Custom_Icon */, icon.Handle);
            }
            // Property setters throw only Win32Exception and never map access denied to
            // ApiKeyCheckException.
            if (!result)
            {
                throw new Win32Exception();
            }
        }
    }

    /// <summary>
    /// Sets the API key.
    /// </summary>
    /// <exception cref="Win32Exception">Any error</exception>
    public static string apiKey
    {
        set
        {
            IntPtr epModule = getEPModule();
            if (epModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            IntPtr procedure = GetProcAddressOrdinal(epModule, 0025);
            if (procedure == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            EPSetProperty epSetProperty = (EPSetProperty)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPSetProperty));
            bool result;
            if (value == null)
            {
                result = epSetProperty(4 /* EP_API_Key */, IntPtr.Zero);
            }
            else
            {
                // The key is copied to unmanaged memory as ANSI, so characters outside the current
                // code page are lost, and the buffer is freed as soon as the call returns.
                IntPtr configString = Marshal.StringToHGlobalAnsi(value);
                result = epSetProperty(4 /* EP_API_Key */, configString);
                // If the native call throws, this free is skipped because it is not inside a
                // finally block.
                Marshal.FreeHGlobal(configString);
            }
            if (!result)
            {
                throw new Win32Exception();
            }
        }
    }

    /// <summary>
    /// Sets the No SWDA property of the Entry Protect client.
    /// </summary>
    /// <exception cref="Win32Exception">Any error</exception>
    public static bool noSWDA
    {
        set
        {
            IntPtr epModule = getEPModule();
            if (epModule == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            IntPtr procedure = GetProcAddressOrdinal(epModule, 0025);
            if (procedure == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            EPSetProperty epSetProperty = (EPSetProperty)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPSetProperty));
            // The bool is encoded as the pointer value itself, 1 for true and 0 for false, not as
            // a pointer to data.
            if (!epSetProperty(5 /* EP_No_SWDA */, value ? new IntPtr(1) : IntPtr.Zero))
            {
                throw new Win32Exception();
            }
        }
    }

    /// <summary>
    /// Predefined handle for HKEY_LOCAL_MACHINE, meant for the raw advapi32 imports; the install
    /// folder lookup uses the managed Registry API instead.
    /// </summary>
    private static UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)0x80000002u;
    /// <summary>
    /// Win32 error code for access denied; the client reports a rejected or expired API key this
    /// way.
    /// </summary>
    private static int ERROR_ACCESS_DENIED = 5;

    /// <summary>
    /// Returns the Entry Protect client module, loading it from the install folder if the protection service is running.
    /// </summary>
    /// <returns>IntPtr value representing the module, or IntPtr.Zero if it isn't available</returns>
    private static IntPtr getEPModule()
    {
        IntPtr epModule = IntPtr.Zero;

        // The client library name must match the bitness of this process, because a 32-bit process
        // cannot load a 64-bit DLL and the reverse also fails.
        string clientName = Environment.Is64BitProcess ? "ctxapclient64.dll" : "ctxapclient32.dll";
        string epServiceName = "appprotectionsvc";

        // Reuses the client if it is already mapped into the process, so LoadLibrary only runs
        // when it is absent and the lookup is repeated on every call.
        epModule = GetModuleHandle(clientName);

        if (epModule == IntPtr.Zero)
        {
            // The library is loaded only while the protection service is running; otherwise
            // IntPtr.Zero comes back and every caller throws Win32Exception.
            if (IsServiceRunning(epServiceName))
            {
                string installFolder = GetInstallFolderFromRegistry();
                // A missing key or an empty InstallFolder value leaves the module unloaded rather
                // than combining a bare file name, which would make LoadLibrary search the default
                // paths.
                if (!string.IsNullOrEmpty(installFolder))
                {
                    // The handle from LoadLibrary is never freed, so the module stays loaded for
                    // the life of the process and later calls find it through GetModuleHandle.
                    epModule = LoadLibrary(Path.Combine(installFolder, clientName));
                }
            }
        }

        return epModule;
    }

    /// <summary>
    /// GetProcAddress accepts an ordinal in place of a name when the value fits in the low word, so
    /// each export is looked up by number rather than by name.
    /// </summary>
    [DllImport("kernel32", SetLastError = true, EntryPoint = "GetProcAddress")]
    private static extern IntPtr GetProcAddressOrdinal(IntPtr hModule, int procName);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr GetModuleHandle(string moduleName);

    [DllImport("kernel32", SetLastError = true)]
    static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpFileName);

    /// <summary>
    /// Checks for Valid APIKey Object
    /// </summary>
    /// <returns>true if a valid key is set</returns>
    /// <exception cref="Win32Exception">If the API couldn't be used</exception>
    public static bool episApiKeySet()
    {
        // Unlike most calls here, this reports a missing key as false rather than throwing
        // ApiKeyCheckException; only a missing module or export throws.
        IntPtr epModule = getEPModule();
        if (epModule == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        IntPtr procedure = GetProcAddressOrdinal(epModule, 0076);
        if (procedure == IntPtr.Zero)
        {
            throw new Win32Exception();
        }
        EPIsApiKeySet epIsApiKeySet = (EPIsApiKeySet)Marshal.GetDelegateForFunctionPointer(procedure, typeof(EPIsApiKeySet));
        return epIsApiKeySet();
    }

    private const int KEY_QUERY_VALUE = 0x0001;
    /// <summary>
    /// Access flag that selects the 32-bit registry view on a 64-bit system.
    /// </summary>
    private const int KEY_WOW64_32KEY = 0x0200;
    private const int ERROR_SUCCESS = 0;
    /// <summary>
    /// Classic Windows path length limit, in characters.
    /// </summary>
    private const int MAX_PATH = 260;

    [DllImport("advapi32.dll")]
    private static extern int RegOpenKeyEx(UIntPtr key, string subKey, uint options, int sam, out IntPtr phkResult);

    [DllImport("advapi32.dll")]
    private static extern int RegQueryValueEx(IntPtr key, string valueName, int reserved, out uint type, StringBuilder data, ref uint cbData);

    [DllImport("advapi32.dll")]
    private static extern int RegCloseKey(IntPtr key);

    private static string GetInstallFolderFromRegistry()
    {
        string installFolder = null;

        // Open the registry key
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Obrotro\Install\ICA Client"))
        {
            if (key != null)
            {
                // A value that is not a string, such as a number or binary data, yields null
                // through the "as" cast and is treated like a missing folder.
                installFolder = key.GetValue("InstallFolder") as string;
            }
        }

        return installFolder;
    }


    /// <summary>
    /// Any failure, such as an unknown service name or denied access to the service manager,
    /// reports the service as not running instead of throwing.
    /// </summary>
    private static bool IsServiceRunning(string serviceName)
    {
        try
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                // The constructor never returns null, so this branch never runs; an unknown service
                // surfaces instead as an exception when Status is read.
                if (service == null)
                    return false;
                // Only the Running state counts; a service that is starting, stopping or paused keeps
                // the client from being loaded.
                return service.Status == ServiceControllerStatus.Running;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
    private static extern int GetSystemMetrics(int index);

    /// <summary>
    /// Generic function to call the Protect function of the Entry Protect client
    /// </summary>
    /// <param name="enable">Whether protection is enabled or not.</param>
    /// <param name="showScrambler">If true, the scrambler overlay will be shown.</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPProtect(bool enable, bool showScrambler);

    /// <summary>
    /// Unlike the other delegates this one lacks SetLastError, so GetLastWin32Error after it would
    /// not show the client's error.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate bool EPIsEnabled();

    /// <summary>
    /// Enables/Disables protection of the Entry Protect client.
    /// </summary>
    /// <param name="enable">Whether protection is enabled or not.</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPEnable(bool enable);

    /// <summary>
    /// Shows/Hides the scrambler overlay.
    /// </summary>
    /// <param name="showScrambler">Whether the scrambler overlay is shown.</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPShowScrambler(bool showScrambler);

    /// <summary>
    /// Enables/Disables Screenshots und Snapshots Access
    /// </summary>
    /// <param name="disableScreenshots">Whether the Screenshots get disabled</param>
    /// <param name="disableSnapshots">Whether the Snapshots get disabled</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPDisableScreenshots(bool disableScreenshots, bool disableSnapshots);

    /// <summary>
    /// Enables a Flag for a Module
    /// </summary>
    /// <param name="flag">The Flag we want to enable.</param>
    /// <param name="moduleName">The name of the module</param>
    /// <param name="modulePublisher">The publisher of the module</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPSetModuleFlagW(UInt32 flag, [MarshalAs(UnmanagedType.LPWStr)] string moduleName, [MarshalAs(UnmanagedType.LPWStr)] string modulePublisher);

    /// <summary>
    /// Disables a Flag for a Module
    /// </summary>
    /// <param name="flag">The Flag we want to disable.</param>
    /// <param name="moduleName">The name of the module</param>
    /// <param name="modulePublisher">The publisher of the module</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPUnsetModuleFlagW(UInt32 flag, [MarshalAs(UnmanagedType.LPWStr)] string moduleName, [MarshalAs(UnmanagedType.LPWStr)] string modulePublisher);

    /// <summary>
    /// Gets the version of the Entry Protect client
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate int EPGetVersion([MarshalAs(UnmanagedType.LPWStr)] StringBuilder version, int length);

    /// <summary>
    /// Starts logging of the Entry Protect client.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPStartLogging();

    /// <summary>
    /// Stops logging of the Entry Protect client.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPStopLogging();

    /// <summary>
    /// Sets a property of the Entry Protect client.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPSetProperty(UInt32 propertyId, IntPtr data);

    /// <summary>
    /// Checks for Valid APIKey Object
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
    private delegate bool EPIsApiKeySet();

    /// <summary>
    /// Sets the internal Policies
    /// </summary>
    /// <param name="containerID">The Container ID</param>
    /// <param name="policies">The policies to set</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, SetLastError = true)]
    private delegate bool EPSetLocalAPPPolicy([MarshalAs(UnmanagedType.LPWStr)] string containerID, UInt64 policies);

    /// <summary>
    /// Unsets the internal Policies
    /// </summary>
    /// <param name="containerID">The Container ID</param>
    /// <param name="policies">The policies to unset</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, SetLastError = true)]
    private delegate bool EPUNSetLocalAPPPolicy([MarshalAs(UnmanagedType.LPWStr)] string containerID, UInt64 policies);

    /// <summary>
    /// Clears the internal Policies
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, SetLastError = true)]
    private delegate bool EPClearLocalAPPPolicies();

    /// <summary>
    /// Sets the internal App infos
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, SetLastError = true)]
    private delegate bool EPSetLocalAPPInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string Name,
        [MarshalAs(UnmanagedType.LPWStr)] string Path,
        [MarshalAs(UnmanagedType.LPWStr)] string Publisher,
        [MarshalAs(UnmanagedType.LPWStr)] string FileMin,
        [MarshalAs(UnmanagedType.LPWStr)] string FileMax,
        [MarshalAs(UnmanagedType.LPWStr)] string ContainerID
        );

    /// <summary>
    /// Unsets the internal App infos
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, SetLastError = true)]
    private delegate bool EPUNSetLocalAPPInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string Name);

    /// <summary>
    /// Clears the internal App infos
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, SetLastError = true)]
    private delegate bool EPClearLocalAPPInfo();

    /// <summary>
    /// Clears the Local Allow List
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, SetLastError = true)]
    private delegate bool EPClearAllowList();
}
