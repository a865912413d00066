// Stand-in for the product's SelfService.exe (another program of the product, not part of this
// repository): records that it started, with its arguments, in the log that STANDIN_LOG names.
using System;
using System.IO;

static class SelfService
{
    static int Main(string[] args)
    {
        string log = Environment.GetEnvironmentVariable("STANDIN_LOG");
        if (log != null)
            File.AppendAllText(log, "SelfService started: " + string.Join(" ", args) + Environment.NewLine);
        return 0;
    }
}
