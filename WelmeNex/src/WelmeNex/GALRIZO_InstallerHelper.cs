using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Management;
using System.Resources;
using System.Security.Principal;

namespace WelmeNex
{
	public enum LogType
	{
		Information,
		Warning,
		Error
	}

	/// <summary>
	/// Kinds of installer package this helper can handle.
	/// </summary>
	public enum Type
	{
		Msi,
		MsiBasedExe,
		Exe
	}

	public partial class GALRIZO_InstallerHelper
	{
		private const string InstallTaskName = "GALRIZO Install";
		private const string VirtualDriverModulesKey = @"Software\Obrotro\ICA Client\Engine\Configuration\Advanced\Modules";

		/// <summary>
		/// Installs each selected component in list order and updates progress after each. A
		/// component's DebugInstallResult, when set, takes the place of running it. A non-zero
		/// result, unless the component ignores install results, is recorded and ends the install.
		/// </summary>
		private static void InstallMethod(DataContextWrapper DataContext, InstallerInitilizationData InstallerData)
		{
			List<ComponentWrapper> selected = DataContext.GetComponentList().FindAll(component => component.IsSelected());
			int done = 0;
			foreach (ComponentWrapper component in selected)
			{
				int result = (int)component.GetDebugInstallResult();
				if (result == 0)
				{
					result = RunComponentInstaller(component, InstallerData);
				}
				InstallerLoggerHelper.Log(result == 0 ? LogType.Information : LogType.Error, "Installed " + component.GetName() + " with result " + result);
				if (result != 0 && !component.IsIgnoreInstallResult())
				{
					InstallerData.SetFailedInstallerExitCode(result);
					InstallerData.SetLastFailedInstallerExitCode(result);
					InstallerData.SetExitCode(result);
					return;
				}
				done++;
				InstallerData.SetProgressPercentage(done * 100 / selected.Count);
			}
		}

		private static int RunComponentInstaller(ComponentWrapper component, InstallerInitilizationData InstallerData)
		{
			if (component.GetType() != ComponentWrapper.Type.Msi)
			{
				return InstallerProcessOperations.RunAndWait(component.GetExePath(), "");
			}
			string arguments = "/i \"" + component.GetPackagePath() + "\"";
			if (!string.IsNullOrEmpty(component.GetTransformPath()))
			{
				arguments += " TRANSFORMS=\"" + component.GetTransformPath() + "\"";
			}
			arguments += " /qn /l*v \"" + component.GetLogFilePath() + "\"";
			InstallerData.SetMsiWaitingState(true);
			try
			{
				return InstallerProcessOperations.RunAndWait("msiexec.exe", arguments);
			}
			finally
			{
				InstallerData.SetMsiWaitingState(false);
			}
		}

		/// <summary>
		/// Unless uninstalling, starts the product (SelfService.exe) without arguments.
		/// </summary>
		private static void StartProcessAfterInstallMethod(bool bUninstall, bool bIsUpgrade)
		{
			if (bUninstall)
			{
				return;
			}
			ProcessDetails procDtl = new ProcessDetails();
			procDtl.name = "SelfService.exe";
			procDtl.installRegKeyName = "SOFTWARE\\Obrotro\\Dazzle";
			procDtl.installRegValueName = "InstallDir";
			procDtl.cmdLineArgs = "";
			InstallerProcessOperations.StartMainProcess(procDtl);
		}

		/// <summary>
		/// Deletes each virtual driver module key whose DriverName names a file that is not in the
		/// client's install folder: under HKLM for an administrator, else under HKCU.
		/// </summary>
		private static void CleanObsoleteVDKeysPostInstallMethod(bool IsUserAdmin)
		{
			string installFolder = InstallerHelperC.GetClientInstallFolder();
			if (installFolder == null)
			{
				return;
			}
			RegistryKey root = IsUserAdmin ? Registry.LocalMachine : Registry.CurrentUser;
			using (RegistryKey modules = root.OpenSubKey(VirtualDriverModulesKey, true))
			{
				if (modules == null)
				{
					return;
				}
				foreach (string module in modules.GetSubKeyNames())
				{
					string driverName;
					using (RegistryKey key = modules.OpenSubKey(module))
					{
						driverName = key.GetValue("DriverName") as string;
					}
					if (!string.IsNullOrEmpty(driverName) && !File.Exists(Path.Combine(installFolder, driverName)))
					{
						InstallerLoggerHelper.Log(LogType.Information, "Removing obsolete virtual driver " + module);
						modules.DeleteSubKeyTree(module);
					}
				}
			}
		}

		/// <summary>
		/// Copies CustomerBranding.dll from the client's install folder to the temp folder.
		/// </summary>
		private static void BackingUpCustomerBrandingDLLMethod()
		{
			string installFolder = InstallerHelperC.GetClientInstallFolder();
			string branding = installFolder == null ? null : Path.Combine(installFolder, "CustomerBranding.dll");
			if (branding != null && File.Exists(branding))
			{
				File.Copy(branding, Path.Combine(Path.GetTempPath(), "CustomerBranding.dll"), true);
				InstallerLoggerHelper.Log(LogType.Information, "Backed up " + branding);
			}
		}

		/// <summary>
		/// Schedules this installer to run at logon. Returns 1 on success, else 0.
		/// </summary>
		private static int CreateUpdateTask(DataContextWrapper DataContext, InstallerInitilizationData InstallerData)
		{
			string installer = Assembly.GetEntryAssembly()?.Location ?? Process.GetCurrentProcess().MainModule.FileName;
			return InstallerProcessOperations.RunAndWait("schtasks.exe", "/Create /F /TN \"" + InstallTaskName + "\" /SC ONLOGON /TR \"" + installer + "\"") == 0 ? 1 : 0;
		}

		private static int RemoveUpdateTask(DataContextWrapper DataContext, InstallerInitilizationData InstallerData)
		{
			return InstallerProcessOperations.RunAndWait("schtasks.exe", "/Delete /F /TN \"" + InstallTaskName + "\"") == 0 ? 1 : 0;
		}
	}
}
