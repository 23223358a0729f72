/// <summary>
/// Where the earlier desktop installs keep their settings: the registry key of each (under
/// HKEY_LOCAL_MACHINE, by registry name), its value names, and the registry names of the
/// earlier desktop versions.
/// </summary>
static public partial class BuildInfo
{
    public const string ProgramSubfolder = "bin";
    public const string RegistryKeyFormat = @"SOFTWARE\Ixritra\OasisMontaj\{0}";
    public const string RegistryKeyInstallDir = "InstallDir";
    public const string RegistryKeyWorkingDirectoryValue = "WorkingDirectory";
    public const string PreviousProductCodeKeyName = "ProductCode";
    public const string DeskTopName = "Desktop";
    public const string DeskTopV93Name = "Desktop 9.3";
    public const string DeskTopV92Name = "Desktop 9.2";
    public const string DeskTopV91Name = "Desktop 9.1";
    public const string DeskTopOriginalName = "Desktop Original";
}
