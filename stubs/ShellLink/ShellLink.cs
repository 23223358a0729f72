/*
 * Stand-in for the Windows shell's link writer (IShellLink), which can't be had here. Save writes
 * a plain shortcut file of "Key=Value" lines: the target, the working folder, the description and
 * the display mode. Nothing else reads or resolves it.
 */
using System;
using System.IO;

namespace MainUtils
{
    public sealed class ShellLink : IDisposable
    {
        public enum LinkDisplayMode
        {
            edmNormal = 1,
            edmMaximized = 3,
            edmMinimized = 7,
        }

        public string Target { get; set; }
        public string WorkingDirectory { get; set; }
        public string Description { get; set; }
        public LinkDisplayMode DisplayMode { get; set; } = LinkDisplayMode.edmNormal;

        public void Save(string linkFile)
        {
            File.WriteAllLines(linkFile, new[] {
                "Target=" + Target,
                "WorkingDirectory=" + WorkingDirectory,
                "Description=" + Description,
                "DisplayMode=" + DisplayMode,
            });
        }

        public void Dispose()
        {
        }
    }
}
