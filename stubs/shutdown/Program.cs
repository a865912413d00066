// Stand-in for Windows' shutdown.exe (not available here): records the restart or shutdown it is
// asked for in the log that STANDIN_LOG names, and restarts nothing.
using System;
using System.IO;

static class Shutdown
{
    static int Main(string[] args)
    {
        string log = Environment.GetEnvironmentVariable("STANDIN_LOG");
        if (log != null)
            File.AppendAllText(log, "shutdown asked: " + string.Join(" ", args) + Environment.NewLine);
        return 0;
    }
}
