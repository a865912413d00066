/*
 * Checks the installer texts and the Resources class built on them. Names map to texts, Resources
 * gives the plain heading unless the process is named CEBInstaller, and a culture set on Resources
 * is the one InstallerResources uses. The process-name case needs a separate process, so the
 * example is copied under that name beside its library and run under mono.
 */
using System.Globalization;
using System.IO;
using Xunit;

public class InstallerResourcesTests
{
    [Fact]
    public void TextComesBackByName()
    {
        Assert.Equal("Install", InstallerResources.Resources.Install_Button);
    }

    [Fact]
    public void ResourcesGivesPlainTextOutsideCebInstaller()
    {
        Assert.Equal(InstallerResources.Resources.Welcome_Dialog_Heading, Resources.Resources.Welcome_Dialog_Heading);
        // The two headings must differ, or the renamed-process test could not tell which one was
        // picked.
        Assert.NotEqual(InstallerResources.Resources.Welcome_Dialog_Heading_CEB, Resources.Resources.Welcome_Dialog_Heading);
    }

    [Fact]
    public void CultureSetOnResourcesReachesInheritedTexts()
    {
        var german = new CultureInfo("de-DE");
        Resources.Resources.Culture = german;
        try
        {
            Assert.Same(german, InstallerResources.Resources.Culture);
        }
        finally
        {
            // Culture is static and shared by all tests, so it is reset even when the assertion
            // fails.
            Resources.Resources.Culture = null;
        }
    }

    [Fact]
    public void ResourcesGivesCebTextInProcessNamedCebInstaller()
    {
        string dir = Run.TempFolder();
        File.Copy(Path.Combine(Run.Bin, "InstallerResourcesExample.exe"), Path.Combine(dir, "CEBInstaller.exe"));
        File.Copy(Path.Combine(Run.Bin, "InstallerResources.dll"), Path.Combine(dir, "InstallerResources.dll"));
        Run.Mono("CEBInstaller.exe", "", dir, out string output);
        Directory.Delete(dir, true);
        // Expected texts are read in this process, so the comparison does not depend on the
        // literal wording.
        Assert.Contains("Welcome_Dialog_Heading: " + InstallerResources.Resources.Welcome_Dialog_Heading_CEB, output);
        Assert.Contains("Install_Button: " + InstallerResources.Resources.Install_Button, output);
    }
}
