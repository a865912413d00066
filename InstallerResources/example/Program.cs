using System;

// Prints a few installer texts through both resource classes. Run under another name (CEBInstaller.exe),
// Resources.Resources gives the _CEB texts.
class Program
{
    static void Main()
    {
        Console.WriteLine("Install_Button: " + InstallerResources.Resources.Install_Button);
        Console.WriteLine("IDS_ERROR_MUST_BE_ADMINISTRATOR: " + InstallerResources.Resources.IDS_ERROR_MUST_BE_ADMINISTRATOR);
        Console.WriteLine("Welcome_Dialog_Heading: " + Resources.Resources.Welcome_Dialog_Heading);
        Console.WriteLine("Progress_Dialog_Heading: " + Resources.Resources.Progress_Dialog_Heading);
        Console.WriteLine("IDS_ERROR_OS_VERSION: " + Resources.Resources.IDS_ERROR_OS_VERSION);
    }
}
