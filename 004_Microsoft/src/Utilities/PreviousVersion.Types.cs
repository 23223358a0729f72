namespace Utilities
{
    /// <summary>
    /// Exit code of the earlier install's build-check program, which compares that install's
    /// MapInfo build and licence with this build's date and version.
    /// </summary>
    public enum LicenseCheckResult
    {
        STATUS_OK = 0,
        STATUS_ERROR = 1,
        STATUS_PARSE_FAILURE = 2,
        STATUS_OLD_MAPINFO = 3,
        STATUS_OLD_LICENSE = 4,
        STATUS_NONE = 5,
    }

    /// <summary>Programs of an earlier install that the upgrade checks start.</summary>
    public static class StartupExe
    {
        /// <summary>The build-check program, in the install's program subfolder.</summary>
        public const string CheckBuildExe = "checkbuild.exe";
    }
}
