using System;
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
}
