/*
 * Mono starts an executable through the mono command in a chosen folder, with optional extra
 * environment variables, and waits for it. TempFolder makes a fresh, randomly named folder that
 * callers delete themselves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

// Runs a built program under mono, as its users start it, and returns its exit code and output.
static class Run
{
    public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    public static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "../../../.."));

    public static int Mono(string exe, string arguments, string workingDirectory, out string output, IDictionary<string, string> environment = null, string monoOptions = "")
    {
        // Only exe is quoted; arguments and monoOptions go in as written, so callers must quote
        // anything with spaces.
        var start = new ProcessStartInfo("mono", monoOptions + " \"" + exe + "\" " + arguments)
        {
            WorkingDirectory = workingDirectory,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        if (environment != null)
            foreach (var pair in environment)
                start.EnvironmentVariables[pair.Key] = pair.Value;
        using (var process = Process.Start(start))
        {
            // Standard error is read asynchronously while standard output is read to its end.
            // Reading them one after the other could block if the child fills the other pipe's
            // buffer. Error text is appended after all of the output, not interleaved with it.
            var error = process.StandardError.ReadToEndAsync();
            output = process.StandardOutput.ReadToEnd() + error.Result;
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    public static string TempFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        return dir;
    }
}
