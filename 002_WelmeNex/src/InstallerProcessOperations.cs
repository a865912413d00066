/// <summary>
/// Describes a process to launch: executable name, install registry location and arguments.
/// </summary>
class ProcessDetails
{
    public string name;
    public string installRegKeyName;
    public string installRegValueName;
    public string cmdLineArgs;
}

class InstallerProcessOperations
{
}
