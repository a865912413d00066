/*
 * Carries one installable component's identity, type, file paths, selection and result flags as a
 * plain data object that can be handed across the managed/unmanaged boundary. The parameterized
 * constructor first runs the default one, which creates the marshal_context, and then copies the
 * nine values it takes. Every other field keeps its default (null for strings, false for flags, 0
 * for numbers), because the class exposes getters and only one setter, for the debug install
 * result. Callers read the state back through the Get and Is methods.
 */
using System;
using msclr.interop;

namespace WelmeNex
{

    /// <summary>
    /// This class is mainly a duplicate of Component.cs class in order to share component
    /// information across managed/unmanaged boundaries
    /// </summary>
    public class ComponentWrapper 
    {
        /// <summary>
        /// The numbers are set explicitly so that a value passed as an integer across the boundary
        /// keeps its meaning: 0 is Msi, 1 is MsiBasedExe and 2 is Exe.
        /// </summary>
        public enum Type
        {
            Msi = 0,
            MsiBasedExe = 1,
            Exe = 2
        }

        /// <summary>
        /// Creates the marshal_context. The other constructor chains here through this(), so every
        /// instance gets one.
        /// </summary>
        public ComponentWrapper()
        {
            context = new marshal_context();
        }  

        /// <summary>
        /// Describes a component with the fields the installer reads.
        /// </summary>
        public ComponentWrapper(string id, string name, Type type, string packagePath, string exePath,
            string transformPath, string logFilePath, bool selected, bool ignoreInstallResult) : this()
        {
            m_ID = id;
            m_Name = name;
            m_Type = type;
            m_PackagePath = packagePath;
            m_ExePath = exePath;
            m_TransformPath = transformPath;
            m_LogFilePath = logFilePath;
            m_Selected = selected;
            m_bIgnoreInstallResult = ignoreInstallResult;
        }

        /// <summary>
        /// Stores the value as an int, and GetDebugInstallResult later returns it cast to uint.
        /// </summary>
        public void SetDebugInstallResult(int value) {m_DebugInstallResult = value;}

        public string GetID(){return m_ID;}
        public string GetUserPermissions() {return m_UserPermission;}
        public string GetName(){return  m_Name;}
        public string GetFamily(){return m_Family;}
        public string GetVersion(){return m_Version;}
        public string GetGroupID(){return m_GroupID;}
        public string GetDisplayName(){return m_DisplayName;}
        public string GetDescription(){return m_Description;}
        public string GetProductCode() {return m_ProductCode;}
        public string GetUpgradeCode() {return m_UpgradeCode;}
        public string GetPUInstalledClientProductCode() {return m_PUInstalledClientProductCode;}
        public string GetPMInstalledClientProductCode() {return m_PMInstalledClientProductCode;}
        public bool IsPMInstalled() {return m_bIsPerMachine;}
        public bool IsPUInstalled() {return m_bIsPerUser;}
        public string GetPackagePath(){return m_PackagePath;}
        public string GetExePath() {return m_ExePath;}
        public string GetInstallOrder(){return m_InstallOrder;}
        public string GetTransformPath(){return m_TransformPath;}
        public string GetRootFeature(){return m_RootFeature;}
        public string GetLogFilePath(){return m_LogFilePath;}
        public string GetInstalledVersion() { return m_InstalledVersion; }
        public string GetPMInstalledClientVersion() { return m_PMInstalledClientVersion; }
        public string GetPUInstalledClientVersion() { return m_PUInstalledClientVersion; }
        /// <summary>
        /// Declared with new, so it hides object.GetType only when called through a
        /// ComponentWrapper reference. Called through an object reference, it still returns the
        /// runtime System.Type and not this enum.
        /// </summary>
        public new Type GetType(){return m_Type;}
        public bool IsSelected(){return m_Selected;}
        /// <summary>
        /// The int field is cast to uint, so a negative stored value wraps: -1 comes back as
        /// 4294967295, while the default 0 stays 0.
        /// </summary>
        public uint GetInstallResult() {return (uint)m_InstallResult;}
        public uint GetDebugInstallResult() {return (uint)m_DebugInstallResult;}
        public bool IsInstallSkipped() {return m_InstallSkipped;}
        public bool IsIgnoreInstallResult() {return m_bIgnoreInstallResult;}

        private string m_ID;
        private string m_UserPermission;
        private string m_Name;
        private string m_Family;
        private string m_Version;
        private string m_GroupID;
        private string m_DisplayName;
        private string m_Description;
        private string m_ProductCode;
        private string m_UpgradeCode;
        private string m_PUInstalledClientProductCode;
        private string m_PMInstalledClientProductCode;
        private bool m_bIsPerUser;
        private bool m_bIsPerMachine;
        private string m_PackagePath;
        private string m_ExePath;
        private string m_InstallOrder;
        private string m_TransformPath;
        private string m_RootFeature;
        private string m_LogFilePath;
        private string m_InstalledVersion;
        private string m_PUInstalledClientVersion;
        private string m_PMInstalledClientVersion;
        private bool m_Selected;
        private int  m_InstallResult;
        private bool m_InstallSkipped;
        private Type m_Type;
        private int m_DebugInstallResult;
        private bool m_bIgnoreInstallResult; // If set to true, InstallResult will not be checked.

        private marshal_context context;
    
    }
}
