/*
 * What the post-installer (PlugInPostInstaller) does to an installed product: brings each of the
 * four components (core, educational, target, viewer) in line with what is installed - its state
 * value under the product's uninstall key, its start menu shortcut and its desktop shortcut -,
 * creates the desktop shortcuts, starts the product, removes the registrations of earlier bundles
 * and deletes the start menu folder. It runs without Burn, so nothing here reads the bootstrapper's
 * Model.
 */
namespace MainUtils {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Microsoft.Win32;

    public static partial class Utilities {
        public enum ProductType {
            OMCORE,
            OMEDU,
            OMTARGET,
            OMVIEWER
        }

        /// <summary>The product's main program, when the installer names no other.</summary>
        public const string DefaultCoreFilesName = "Ixritra.Mastiff";

        /// <summary>Folder of the product's shortcuts in the common start menu.</summary>
        public const string StartMenuFolderName = "Ixritra";

        private const string UninstallKeyFormat = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0}";

        /// <summary>The uninstall-key value that records whether a component is installed ("Yes" or "No").</summary>
        private static string InstallStateValueName(ProductType type) {
            switch (type) {
                case ProductType.OMEDU: return "OMINSTALLSTATEEDU";
                case ProductType.OMTARGET: return "OMINSTALLSTATETARGET";
                case ProductType.OMVIEWER: return "OMINSTALLSTATEVIEWER";
                default: return "OMINSTALLSTATECORE";
            }
        }

        /// <summary>Name of a component's shortcuts: the product name, with the edition after it.</summary>
        private static string ShortcutName(ProductType type, string productName) {
            switch (type) {
                case ProductType.OMEDU: return productName + " Educational";
                case ProductType.OMTARGET: return productName + " Target";
                case ProductType.OMVIEWER: return productName + " Viewer";
                default: return productName;
            }
        }

        /// <summary>The main program's switch that starts a component.</summary>
        private static string LaunchArgument(ProductType type) {
            switch (type) {
                case ProductType.OMEDU: return "/edu";
                case ProductType.OMTARGET: return "/target";
                case ProductType.OMVIEWER: return "/viewer";
                default: return string.Empty;
            }
        }

        private static string MainProgramFile(string coreFilesName) {
            return (string.IsNullOrEmpty(coreFilesName) ? DefaultCoreFilesName : coreFilesName) + ".exe";
        }

        private static string StartMenuFolder() {
            return Path.Combine(GetCommonStartMenuFolderPath(), StartMenuFolderName);
        }

        private static string StartMenuShortcut(ProductType type, string productName) {
            return Path.Combine(StartMenuFolder(), ShortcutName(type, productName) + ".lnk");
        }

        /// <summary>Whether any component of the product has a desktop shortcut.</summary>
        public static bool DoesDesktopShortcutsExists(string productName) {
            return Enum.GetValues(typeof(ProductType)).Cast<ProductType>()
                .Any(type => File.Exists(Path.Combine(GetUserDesktopFolderPath(), ShortcutName(type, productName) + ".lnk")));
        }

        /// <summary>
        /// Brings one component in line with what is installed. The component's shortcuts and
        /// state are removed first, so that nothing of a removed part is left to register; an
        /// installed component then gets its state "Yes", its start menu shortcut and, when asked,
        /// its desktop shortcut, while a component that is not installed is recorded as "No".
        /// removeAll takes the component off altogether: its state value is deleted.
        /// </summary>
        public static void UpdateOMComponent(ProductType type, string productName, string binFolder, string regName, bool installed, bool createShortcuts, string coreFilesName, bool removeAll) {
            string name = ShortcutName(type, productName);
            RemoveDesktopShortcut(name);
            string startMenuShortcut = StartMenuShortcut(type, productName);
            if (File.Exists(startMenuShortcut)) {
                File.Delete(startMenuShortcut);
            }

            using (var key = PlatformRegistry.LocalMachinex64.CreateSubKey(string.Format(UninstallKeyFormat, regName))) {
                if (removeAll) {
                    key.DeleteValue(InstallStateValueName(type), false);
                    return;
                }
                key.SetValue(InstallStateValueName(type), installed ? "Yes" : "No");
            }

            if (installed) {
                string program = Path.Combine(binFolder, MainProgramFile(coreFilesName));
                Directory.CreateDirectory(StartMenuFolder());
                using (var shellLink = new ShellLink()) {
                    shellLink.Target = program;
                    shellLink.WorkingDirectory = binFolder;
                    shellLink.Description = name;
                    shellLink.DisplayMode = ShellLink.LinkDisplayMode.edmNormal;
                    shellLink.Save(startMenuShortcut);
                }
                if (createShortcuts) {
                    AddDesktopShortcut(name, program, MainProgramFile(coreFilesName));
                }
            }
        }

        /// <summary>Whether the product's uninstall key records the component as installed.</summary>
        private static bool IsComponentInstalled(string regName, ProductType type) {
            object state = PlatformRegistry.GetSoftwareValue(string.Format(UninstallKeyFormat, regName), InstallStateValueName(type), string.Empty, true);
            return state != null && state.ToString() == "Yes";
        }

        /// <summary>Creates a desktop shortcut for each component that the product's uninstall key records as installed.</summary>
        public static void CreateDesktopShortcuts(string binFolder, string productName, string regName) {
            foreach (ProductType type in Enum.GetValues(typeof(ProductType))) {
                if (IsComponentInstalled(regName, type)) {
                    AddDesktopShortcut(ShortcutName(type, productName), Path.Combine(binFolder, MainProgramFile(null)), MainProgramFile(null));
                }
            }
        }

        /// <summary>The install's user folder, beside its bin folder.</summary>
        public static string GetUserFolder(string binFolder) {
            return Path.Combine(Path.GetDirectoryName(binFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)), "user");
        }

        /// <summary>Starts the product's main program for a component, in the user folder; it does not wait.</summary>
        public static void LaunchOM(string binFolder, string userFolder, ProductType type) {
            Directory.CreateDirectory(userFolder);
            var process = new Process {
                StartInfo = {
                    FileName = Path.Combine(binFolder, MainProgramFile(null)),
                    Arguments = LaunchArgument(type),
                    WorkingDirectory = userFolder,
                    UseShellExecute = false,
                }
            };
            process.Start();
        }

        /// <summary>
        /// Removes the Programs and Features registrations of earlier bundles of the product: of
        /// the bundle registrations named regName, all but the one of the highest version (the
        /// bundle now installing). Each removal is written to the log.
        /// </summary>
        public static void RemovePreviousBundles(StreamWriter writer, string regName) {
            foreach (var view in new[] { PlatformRegistry.LocalMachine, PlatformRegistry.LocalMachinex64 }) {
                using (var uninstall = view.OpenSubKey(string.Format(UninstallKeyFormat, string.Empty).TrimEnd('\\'), true)) {
                    if (uninstall == null) {
                        continue;
                    }
                    var bundles = new List<Tuple<string, Version>>();
                    foreach (var keyName in uninstall.GetSubKeyNames()) {
                        using (var key = uninstall.OpenSubKey(keyName)) {
                            Version version;
                            if (key != null && key.GetValue("BundleUpgradeCode") != null
                                && regName.Equals(key.GetValue("DisplayName") as string, StringComparison.InvariantCultureIgnoreCase)
                                && Version.TryParse(key.GetValue("DisplayVersion") as string, out version)) {
                                bundles.Add(Tuple.Create(keyName, version));
                            }
                        }
                    }
                    foreach (var bundle in bundles.OrderByDescending(b => b.Item2).Skip(1)) {
                        writer.WriteLine("Removing previous bundle {0} ({1})", bundle.Item1, bundle.Item2);
                        uninstall.DeleteSubKeyTree(bundle.Item1, false);
                    }
                }
            }
        }

        /// <summary>Deletes the product's folder in the common start menu with all its shortcuts.</summary>
        public static void DeleteStartMenuFolder() {
            if (Directory.Exists(StartMenuFolder())) {
                Directory.Delete(StartMenuFolder(), true);
            }
        }
    }
}
