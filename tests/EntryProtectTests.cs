/*
 * Checks the EntryProtect wrapper in two ways. In process, the constructor loads the client
 * library first, so the wrapper finds it already loaded. Out of process, the example program runs
 * under mono with a private registry. The last test runs the example twice, before and while a
 * process named appprotectionsvc exists. It checks that the client is loaded from the registry's
 * install folder only in the second run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

public class EntryProtectTests
{
    // Loads the client stand-in into this process, as a host that already holds the client does.
    [DllImport("ctxapclient64.dll", EntryPoint = "EPIsEnabled")]
    static extern int LoadClient();

    public EntryProtectTests()
    {
        // xUnit builds a new instance for each test, so this runs before every test. The return
        // value is ignored because the call is made only to have the library in the process.
        LoadClient();
    }

    [Fact]
    public void ClientAlreadyLoadedIsFoundWithoutServiceAndGivesItsVersion()
    {
        Assert.Equal("1.0.0-standin", EntryProtect.version);
    }

    [Fact]
    public void CallBehindKeyCheckThrowsApiKeyCheckException()
    {
        // Both calls sit behind the key check. ApiKeyIsNeverValidOnceSet shows that no key passes
        // it, so each call throws whatever its arguments.
        Assert.Throws<ApiKeyCheckException>(() => EntryProtect.disableScreenshots(true, true));
        Assert.Throws<ApiKeyCheckException>(() => EntryProtect.epsetLocalAPPPolicy("container", 1));
    }

    [Fact]
    public void ApiKeyIsNeverValidOnceSet()
    {
        EntryProtect.apiKey = "any-key";
        Assert.False(EntryProtect.episApiKeySet());
    }

    [Fact]
    public void IconSetAndClearedSucceed()
    {
        EntryProtect.icon = SystemIcons.Shield;
        EntryProtect.icon = null;
    }

    [Fact]
    public void ClientLoadsFromInstallFolderOnlyWhileServiceRuns()
    {
        string dir = Run.TempFolder();
        string exe = Path.Combine(Run.Root, "EntryProtect/example/bin/Debug/net48/EntryProtectExample.exe");
        // MONO_REGISTRY_PATH points mono's registry emulation at a folder under dir. The example
        // then reads the install folder written below, not the machine's registry.
        var environment = new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry") };
        // Mono keeps each key as a lowercase folder path with its values in values.xml. The
        // wow6432node segment is the 32-bit view of the key.
        string key = Path.Combine(dir, "registry/LocalMachine/software/wow6432node/obrotro/install/ica client");
        Directory.CreateDirectory(key);
        File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"InstallFolder\" type=\"string\">" +
            Path.Combine(Run.Root, "stubs/ctxapclient/bin") + "</value></values>");

        // Without the service process, reading the version fails with a Win32Exception and the key
        // check is never reached.
        Run.Mono(exe, "", dir, out string withoutService, environment);
        Assert.Contains("version: Win32Exception", withoutService);
        Assert.DoesNotContain("ApiKeyCheckException", withoutService);

        // A copy of sleep named appprotectionsvc gives a process of that name for 30 seconds. It
        // is killed and awaited before the asserts, so it does not outlive the test.
        File.Copy("/bin/sleep", Path.Combine(dir, "appprotectionsvc"));
        using (var service = Process.Start(new ProcessStartInfo(Path.Combine(dir, "appprotectionsvc"), "30") { UseShellExecute = false }))
        {
            Run.Mono(exe, "", dir, out string withService, environment);
            service.Kill();
            service.WaitForExit();
            Assert.Contains("version: 1.0.0-standin", withService);
            Assert.Contains("protect: ApiKeyCheckException", withService);
        }
        Directory.Delete(dir, true);
    }
}
