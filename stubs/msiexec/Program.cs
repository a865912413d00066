// Stand-in for Windows Installer's msiexec.exe (not available here). For "/i PACKAGE ..." it fails
// with 1619 (ERROR_INSTALL_PACKAGE_OPEN_FAILED) when the package file does not exist, else it records
// the product as installed and returns 0. What it did goes to the log that STANDIN_LOG names.
using System;
using System.IO;

static class Msiexec
{
    static int Main(string[] args)
    {
        int install = Array.IndexOf(args, "/i");
        int result = install < 0 || install + 1 == args.Length ? 1639 : File.Exists(args[install + 1]) ? 0 : 1619;
        string log = Environment.GetEnvironmentVariable("STANDIN_LOG");
        if (log != null)
            File.AppendAllText(log, (result == 0 ? "msiexec installed " : "msiexec failed " + result + ": ") + string.Join(" ", args) + Environment.NewLine);
        return result;
    }
}
