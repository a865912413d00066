/*
 * Every call is made in a fixed order, so later jobs run with whatever state the earlier setters
 * left behind. For example, enable is read straight after being set to true, the icon is set and
 * then cleared, logging is started before it is stopped, and the API key is assigned before
 * episApiKeySet is asked.
 */
using System;
using System.Drawing;

// Calls each job of the EntryProtect API once and prints what comes back: a value, or the exception's
// type and message.
class Program
{
    /// <summary>
    /// Runs one job and prints a single line. Lambdas that return null, which is every setter here,
    /// print "ok". Any exception is caught and printed as its type name and message, so one failing
    /// job never stops Main from reaching the rest.
    /// </summary>
    static void Try(string job, Func<object> call)
    {
        try
        {
            // The ?? applies to the call's result, so a getter that returns null also prints "ok"
            // rather than an empty value.
            Console.WriteLine($"{job}: {call() ?? "ok"}");
        }
        catch (Exception e)
        {
            Console.WriteLine($"{job}: {e.GetType().Name}: {e.Message}");
        }
    }

    static void Main()
    {
#pragma warning disable CS0618 // protect is obsolete, and still one of the jobs
        Try("protect", () => { EntryProtect.protect(true, false); return null; });
#pragma warning restore CS0618
        Try("enable (set)", () => { EntryProtect.enable = true; return null; });
        // This read comes after the set above, so it shows the value enable holds once it has been
        // assigned true.
        Try("enable (get)", () => EntryProtect.enable);
        Try("showScrambler", () => { EntryProtect.showScrambler = true; return null; });
        Try("disableScreenshots", () => { EntryProtect.disableScreenshots(true, true); return null; });
        Try("setModuleFlag", () => { EntryProtect.setModuleFlag(EntryProtect.Flag.AllowScreenCapture, "app.exe"); return null; });
        Try("unsetModuleFlag", () => { EntryProtect.unsetModuleFlag(EntryProtect.Flag.AllowScreenCapture, "app.exe"); return null; });
        Try("epsetLocalAPPPolicy", () => { EntryProtect.epsetLocalAPPPolicy("container-1", 3); return null; });
        Try("epunsetLocalAPPPolicy", () => { EntryProtect.epunsetLocalAPPPolicy("container-1", 1); return null; });
        Try("epclearLocalAPPPolicies", () => { EntryProtect.epclearLocalAPPPolicies(); return null; });
        Try("epsetLocalAPPInfo", () => { EntryProtect.epsetLocalAPPInfo("App", @"C:\App\app.exe", "Publisher", "1.0", "2.0", "container-1"); return null; });
        Try("epunsetLocalAPPInfo", () => { EntryProtect.epunsetLocalAPPInfo("App"); return null; });
        Try("epclearLocalAPPInfo", () => { EntryProtect.epclearLocalAPPInfo(); return null; });
        Try("epclearAllowList", () => { EntryProtect.epclearAllowList(); return null; });
        Try("version", () => EntryProtect.version);
        Try("startLogging", () => { EntryProtect.startLogging(); return null; });
        Try("stopLogging", () => { EntryProtect.stopLogging(); return null; });
        Try("icon", () => { EntryProtect.icon = SystemIcons.Shield; return null; });
        // Clearing the icon with null is its own job, so whether the setter accepts null or throws
        // appears as a separate output line.
        Try("icon (null)", () => { EntryProtect.icon = null; return null; });
        Try("apiKey", () => { EntryProtect.apiKey = "example-key"; return null; });
        Try("noSWDA", () => { EntryProtect.noSWDA = true; return null; });
        // This runs after the apiKey assignment above, so its answer is given with a key already
        // set.
        Try("episApiKeySet", () => EntryProtect.episApiKeySet());
    }
}
