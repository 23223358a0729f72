/*
 * Declares the UI layer's shared callback signatures, an error code for a user cancel, the kinds
 * of extension on offer, and the stages an install goes through from detection to applying and its
 * final outcome.
 */
using System.Windows.Shell;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    public delegate void ChangeTaskBarState(string title, TaskbarItemProgressState state);

    public delegate void CheckForOpenApplicationsAndFileLocks();

    public delegate void UpdateExtensionsList();

    public enum Error
    {
        UserCancelled = 1223
    }

    public enum ExtensionType
    {
        Viewer,
        Educational,
        Special,
        None
    }

    public enum InstallationState
    {
        Initializing,
        DetectedAbsent,
        DetectedPresent,
        DetectedNewer,
        Applying,
        Applied,
        Failed
    }
}
