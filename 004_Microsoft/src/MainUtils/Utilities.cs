namespace MainUtils {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Xml;
    using Microsoft.Win32;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
    using Microsoft.Tools.WindowsInstallerXml.UX;
    using Ixritra.Installer;

    public static partial class Utilities {
        private static int _portLimit = 65535;

        private static readonly string _productCodeArcGISPro = "A13E8174-F062-49D0-8B7F-5FD8ECBDD3E4";
		private static readonly string _upgradeCodeArcGISPro = "E5091ADB-4662-4137-8FFB-BA8DEA86DE2D";
        public static string FileWatcher {
            get {
                // Each read builds a new time-stamped path, so two reads in different seconds name
                // different files.
                return Path.Combine(Path.GetTempPath(), string.Format("Ixritra.Install.{0}.log", DateTime.Now.ToString("yyyy-M-d-HHmmss")));
            }
        }

        public static string GetUserDesktopFolderPath() {
            return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        public static string GetCommonStartMenuFolderPath() {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms);
        }

        public static void AddDesktopShortcut(string productName, string executablePath, string filename) {
            using (var shellLink = new ShellLink()) {
                var shortcutPath = Path.Combine(GetUserDesktopFolderPath(), productName);
                var desiredTarget = Path.Combine(Path.GetDirectoryName(executablePath), filename);
                // Any extension on the product name is replaced, so "App 1.5" would become "App
                // 1.lnk".
                shortcutPath = Path.ChangeExtension(shortcutPath, "lnk");
                shellLink.Target = desiredTarget;
                shellLink.WorkingDirectory = Path.GetDirectoryName(executablePath);
                shellLink.Description = productName;
                shellLink.DisplayMode = ShellLink.LinkDisplayMode.edmNormal;
                shellLink.Save(shortcutPath);
            }
        }

        public static void ProcessPostInstallActions(RootViewModel viewModel) {
            // The launch runs before shortcut creation, and each step starts its own helper
            // process. Each call waits up to 50 seconds.
            if (viewModel.LaunchOasisMontaj) {
                LaunchIxritraApp(viewModel);
            }

            if (viewModel.CreateShortcuts) {
                CreateDesktopShortcuts(viewModel);
            }
        }

        private static void CreateDesktopShortcuts(RootViewModel viewModel) {
            MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, "Create desktop shortcuts");
            var args = GenerateCommandLineForPostInstallPlugin(viewModel, false, true);
            ExecutePostInstallCommands(viewModel, args);
        }

        private static void LaunchIxritraApp(RootViewModel viewModel) {
            MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, "Launch OM on setup exit");
            // The launch path is always the x64 product location.
            string regInstallLocation = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductCode]);
            // The path is not quoted here, unlike in the plugin command lines, so an install path
            // containing spaces reaches the helper as several arguments. The trailing separator is
            // removed before formatting.
            string launchCommand = string.Format("/v {0} /l;", regInstallLocation.TrimEnd(Path.DirectorySeparatorChar));

            if (IsOMCoreInstalled(viewModel)) {
                launchCommand = string.Format("{0} /core", launchCommand);
            }

            if (IsOMEduInstalled(viewModel)) {
                launchCommand = string.Format("{0} /edu", launchCommand);
            }

            if (IsOMTargetInstalled(viewModel)) {
                launchCommand = string.Format("{0} /target", launchCommand);
            }

            if (IsOMViewerInstalled(viewModel)) {
                launchCommand = string.Format("{0} /omv", launchCommand);
            }
            ExecutePostInstallCommands(viewModel, launchCommand);
        }

        public static string GenerateCommandLineForPostInstallPlugin(RootViewModel viewModel, bool uninstall = false, bool createDesktopShortcuts = false, bool firstInstall = false) {
            string regInstallLocation = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainProductCode]);
            string installLocation = regInstallLocation;
            string installFolderName = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainProductInstallFolderName];
            string oasisMontajX86ProductTitle = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainProductName];
            string oasisMontajX64ProductTitle = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainProductName];
            string regName = string.Empty;

            oasisMontajX86ProductTitle = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductName];
            oasisMontajX64ProductTitle = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductName];

            // Only issue here is if corex64 is uninstalled but corex86 and Ixritra Viewer are installed
            // we will end up in a stae in which we generate the incorrect path
            regInstallLocation = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductCode]);
            installLocation = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductCode]);
            regName = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.CoreRegName];

            // This full argument list is built first but only used for the install and update
            // path. The uninstall and shortcut branches below return their own shorter lines.
            var commandLine = $"/x86Path \"{regInstallLocation.TrimEnd(Path.DirectorySeparatorChar)}\" /installFolderName \"{installFolderName}\" /x86ProductTitle \"{oasisMontajX86ProductTitle}\" /x64Path \"{installLocation.TrimEnd(Path.DirectorySeparatorChar)}\" /x64ProductTitle \"{oasisMontajX64ProductTitle}\" /regName \"{regName}\"";

            // Uninstall passes every feature switch whether or not that feature is installed, so
            // the helper removes all menu entries. Only the x64 location is used for /v.
            if (uninstall) {
                return string.Format("/v \"{0}\" /installFolderName \"{1}\" /productTitle \"{2}\" /uninstall /productName \"Core\" /uninstallCore /edu /target /core /omv /tfa /pfa /scad /unreal /customFiles /kp /video /makecad /db /midi /drillhole /voxel /voxelwizard /cpm /gxfurnace /gxground /gxseismic /gxmodflow /mt /airborne /gravity /roadwork /em3d /gplates /shortcuts", installLocation.TrimEnd(Path.DirectorySeparatorChar), installFolderName, oasisMontajX64ProductTitle);
            }

            if (createDesktopShortcuts) {
                return string.Format("/v \"{0}\" /installFolderName \"{1}\" /productTitle \"{2}\" /desktopShortcuts", installLocation.TrimEnd(Path.DirectorySeparatorChar), installFolderName, oasisMontajX64ProductTitle);
            }

            if (viewModel.IsAddRemove) {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, "Processing Add-Remove Mode");
            }

            // In add/remove mode these checks return the user's current selections rather than the
            // registry state, so the command reflects what will be installed after the change.
            if (IsOMCoreInstalled(viewModel)) {
                commandLine = string.Format("{0} /core", commandLine);
            }

            if (IsOMEduInstalled(viewModel)) {
                commandLine = string.Format("{0} /edu", commandLine);
            }

            if (IsOMTargetInstalled(viewModel)) {
                commandLine = string.Format("{0} /target", commandLine);
            }

            if (IsOMViewerInstalled(viewModel)) {
                commandLine = string.Format("{0} /omv", commandLine);
            }

            if (IsTFAInstalled(viewModel)) {
                commandLine = string.Format("{0} /tfa", commandLine);
            }

            if (IsPFAInstalled(viewModel)) {
                commandLine = string.Format("{0} /pfa", commandLine);
            }

            if (IsMIInstalled(viewModel)) {
                commandLine = string.Format("{0} /scad", commandLine);
            }

            if (viewModel.CreateShortcuts) {
                commandLine = string.Format("{0} /cs", commandLine);
            }

            // /update and /install are mutually exclusive; add/remove mode picks /update.
            if (viewModel.IsAddRemove) {
                commandLine = string.Format("{0} /update", commandLine);
            } else {
                commandLine = string.Format("{0} /install", commandLine);
            }

            if (firstInstall) {
                commandLine = string.Format("{0} /firstInstall", commandLine);
            }

            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, string.Format("Plugin Command Line: {0}", commandLine));
            return commandLine;
        }

        public static void ExecutePostInstallCommands(RootViewModel viewModel, string args = "", bool firstInstall = false) {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Process process = new Process();
            // An empty argument string means a normal install or update run, so a command line is
            // built here with firstInstall passed through.
            if (string.IsNullOrEmpty(args)) {
                args = GenerateCommandLineForPostInstallPlugin(viewModel, false, false, firstInstall);
            }
            process.StartInfo.FileName = Path.Combine(path, "OasisMontajPostSetupDialog.exe");
            process.StartInfo.Arguments = args;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.Start();
            // The wait is capped at 50 seconds. If the helper is still running the installer
            // continues without it, and its exit code is never read.
            process.WaitForExit(50000);
            return;
        }

        public static void DeleteAllStartMenuShortcuts(RootViewModel viewModel) {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Process process = new Process();
            var args = GenerateCommandLineForPostInstallPlugin(viewModel, true, false);
            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, $"Deleting Start Menu shortcuts: {args}");
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = Path.Combine(path, "OasisMontajPostSetupDialog.exe");
            process.StartInfo.Arguments = args;
            process.Start();
            // Same 50 second cap as ExecutePostInstallCommands; the helper is not killed when the
            // wait times out.
            process.WaitForExit(50000);
            return;
        }

        public static void RemoveDesktopShortcut(string productName) {
            string shortcutPath = Path.ChangeExtension(Path.Combine(GetUserDesktopFolderPath(), productName), "lnk");

            // Only the current user's desktop is checked.
            if (File.Exists(shortcutPath)) {
                File.Delete(shortcutPath);
            }
        }

        public static string GetUsernameForLicenseEmail(string installDisplayVersion) {
            string domainName = Environment.UserDomainName.ToUpperInvariant();
            string userName = Environment.UserName;
            string machineID = GetOperatingSystemInformation();

            // The format is user\DOMAIN\OS info\version. The domain is upper-cased and the user
            // name is kept as given.
            return string.Format("{0}\\{1}\\{2}\\{3}", userName, domainName, machineID, installDisplayVersion);
        }

        private static string GetOperatingSystemInformation() {
            string productName = ReadRegistryHelper(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
            string buildLabEx = ReadRegistryHelper(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "BuildLabEx");

            bool is64BitOpSys = Environment.Is64BitOperatingSystem;

            // The OS product name may be null when the key is unreadable. Concatenating " x64"
            // still works, because string concatenation treats null as empty.
            string retVal = productName;
            if (Environment.Is64BitOperatingSystem) { retVal += " x64"; }
            if (!String.IsNullOrEmpty(buildLabEx)) {
                if (buildLabEx.Contains("\\n \\L")) {
                    buildLabEx = buildLabEx.Replace("\\n \\L", "\n");
                }

                retVal += "; " + buildLabEx;
            }

            return retVal;
        }

        private static string ReadRegistryHelper(string keyName, string subKeyName) {
            try {
                // This reads from the default registry view of the running process.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false);
                if (key == null) {
                    return string.Empty;
                }

                // A value that is missing or null returns null, not empty. A non-string value
                // throws and is caught, which gives an empty string.
                return (string)key.GetValue(subKeyName);
            }
            catch {
                return string.Empty;
            }
        }

        /// <summary>
        /// Product codes are compared as GUIDs, so braces and letter case do not matter. Text that
        /// is not a valid GUID throws FormatException.
        /// </summary>
        public static bool ProductCodesTheSame(string first, string second) {
            Guid firstGuid = new Guid(first);
            Guid secondGuid = new Guid(second);
            return firstGuid.Equals(secondGuid);
        }

        private static bool IsPortNumberValid(int port) {
            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, string.Format("Port Number: {0}, Port Limit: {1}", port, _portLimit.ToString()));

            // The range is exclusive at both ends, so 0 and 65535 are rejected and 1 to 65534 are
            // accepted.
            if (port > 0 && port < _portLimit) {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Port Number Valid");
                return true;
            }
            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Port Number Not Valid");
            return false;
        }

        private static bool IsPortCurrentlyUsed(int port) {
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();

            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, string.Format("Entered Port: {0}, Port Limit: {1}", port, _portLimit.ToString()));

            // Only the local end of active TCP connections is checked. A port that only has a
            // listener and no connection is reported as free.
            for (int i = 0; i < tcpConnInfoArray.Length; i++) {
                if (tcpConnInfoArray[i].LocalEndPoint.Port == port) {
                    MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Port Number is used");
                    return true;
                }
            }

            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Port Number is not used");
            return false;
        }

        private static bool IsValidPortNumGivenCurrentlyUsedPorts(int port) {
            if (IsPortNumberValid(port) && !IsPortCurrentlyUsed(port)) {
                return true;
            }

            return false;
        }

        public static bool ValidPort(string port) {
            int intPort = -1;
            // Text that does not parse as an integer is rejected without checking the port range
            // or port usage.
            if (Int32.TryParse(port, out intPort)) {
                return IsValidPortNumGivenCurrentlyUsedPorts(intPort);
            }

            return false;
        }

        public static string GetLanguageCode() {
            if (MontajBootstrapper.Culture != null) {
                if (MontajBootstrapper.Culture.DisplayName.ToLower().StartsWith("chinese")) {
                    return "zh";
                } else if (MontajBootstrapper.Culture.DisplayName.ToLower().StartsWith("japanese")) {
                    return "ja";
                } else if (MontajBootstrapper.Culture.DisplayName.ToLower().StartsWith("english")) {
                    return "en";
                }
            }

            return "en";
        }

        private static bool GetFeatureState(string subKey, bool is64bit) {
            // This first read is overwritten at once; the key is chosen by the x86 or x64 product
            // name alone.
            string productName = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainProductName];
            productName = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductName];

            if (is64bit) {
                productName = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductName];
            }

            string keyPath = string.Format(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0}", productName);
            // The feature flags live as values under the product's uninstall key in the chosen
            // registry view. A missing value reads as empty, which counts as not installed.
            object state = PlatformRegistry.GetSoftwareValue(keyPath, subKey, string.Empty, is64bit);

            MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, "Checking Registry for: " + keyPath);
            MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, "Subkey: " + subKey);

            string stateString = string.Empty;
            if (state != null) {
                stateString = state.ToString();
            }

            MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, "Installed State: " + stateString);

            // Only the exact, case-sensitive text "Yes" counts as installed.
            return stateString == "Yes";
        }

        public static bool IsLicensedProductInstalled() {
            // No view model is passed, so this always reads the registry state and never the
            // add/remove selections. The viewer, PFA and MI features do not count as licensed
            // products here.
            return IsOMCoreInstalled() || IsOMEduInstalled() || IsOMTargetInstalled() || IsTFAInstalled();
        }

        public static bool IsOMCoreInstalled(RootViewModel viewModel = null) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallOMCoreFlag;
            }

            // The core, educational, target and viewer flags are read from the 64-bit registry
            // view. TFA, PFA and MI use the 32-bit view.
            return GetFeatureState("OMINSTALLSTATECORE", true);
        }

        public static bool IsOMEduInstalled(RootViewModel viewModel = null) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallOMEduFlag;
            }

            return GetFeatureState("OMINSTALLSTATEEDU", true);
        }

        public static bool IsOMTargetInstalled(RootViewModel viewModel = null) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallOMTargetFlag;
            }

            return GetFeatureState("OMINSTALLSTATETARGET", true);
        }

        public static bool IsOMViewerInstalled(RootViewModel viewModel = null) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallOMViewerFlag;
            }

            return GetFeatureState("OMINSTALLSTATEVIEWER", true);
        }

        public static bool IsTFAInstalled(RootViewModel viewModel = null) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallTFAFlag;
            }

            return GetFeatureState("OMINSTALLSTATETFA", false);
        }

        public static bool IsPFAInstalled(RootViewModel viewModel = null) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallPFAFlag;
            }

            return GetFeatureState("OMINSTALLSTATEPFA", false);
        }

        public static bool IsMIInstalled(RootViewModel viewModel = null) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallMIFlag;
            }

            return GetFeatureState("OMINSTALLSTATEMI", false);
        }

        public static bool IsDataFilesInstalled(RootViewModel viewModel) {
            if (viewModel != null && viewModel.IsAddRemove) {
                return viewModel.InstallDataFilesFlag;
            }

            return IsDataFilesInstalled();
        }

        public static void CopyFiles(DirectoryInfo source, DirectoryInfo destination) {
            // Only top-level files are copied and existing ones are overwritten; subfolders are
            // not copied.
            foreach (FileInfo file in source.GetFiles())
                file.CopyTo(Path.Combine(destination.FullName, file.Name), true);
        }

        public static bool IsCorex64Installed() {
            return MSI.IsProductInstalled(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductCode]);
        }

        public static bool IsCorex86Installed() {
            return MSI.IsProductInstalled(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductCode]);
        }

        /// <summary>
        /// Existing braces are stripped before exactly one pair is added, so both "X" and "{X}"
        /// give "{X}".
        /// </summary>
        public static string EnsureProductCodeContainsBraces(string productCode) {
            var productCodeWithoutBraces = productCode.Trim('{', '}');
            productCodeWithoutBraces = string.Format("{{{0}}}", productCodeWithoutBraces);
            return productCodeWithoutBraces;
        }

        private static bool IsInstalled(string productCode) {
            // The key is lower-cased because the InstalledPackages dictionary is looked up by an
            // exact string match.
            var keyName = string.Format(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0}", productCode).ToLowerInvariant();
            return MontajBootstrapper.Model.InstalledPackages.ContainsKey(keyName) &&
                   MontajBootstrapper.Model.InstalledPackages[keyName] == PackageState.Present;
        }

        public static bool IsDataFilesInstalled() {
            // The data files count as installed if any one of these package codes is present.
            return IsInstalled("{ACCA5171-A044-45DE-91CB-00833F212F23}") ||
                IsInstalled("{ECBC7D6E-5B62-487A-A5C2-A151C8AD1841}") ||
                IsInstalled("{F984A8B6-213D-4FAB-8760-A6480488DAE6}") ||
                IsInstalled("{FA87A267-EDB1-4C14-B41B-3F102DE6E372}") ||
                IsInstalled("{E2CC8954-8998-4C7B-9FAE-673E4080850F}");
        }

        private static string GetOasisMontajProductNameConsideringBothx64Andx86() {
            // Only the x64 product name is considered. When it is not defined the result is empty
            // and the callers report false.
            if (MontajBootstrapper.Model.Engine.StringVariables.Contains(BurnVariables.x64ProductName)) {
                return MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductName];
            }

            return string.Empty;
        }

        private static bool RemoveSoftwareRegistryKey(string regName) {
            var productName = GetOasisMontajProductNameConsideringBothx64Andx86();

            // This is true when the named value exists under the product's uninstall key in the
            // 64-bit view; the key is not removed.
            if (!string.IsNullOrEmpty(productName) && PlatformRegistry.GetSoftwareValue(string.Format(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0}", productName), regName, null, true) != null) {
                return true;
            }

            return false;
        }

        private static bool SearchValueNamesForTargetValue(string regName) {
            Func<string, bool> searchForValue = vName => vName.Equals(regName, StringComparison.InvariantCultureIgnoreCase);

            var productName = GetOasisMontajProductNameConsideringBothx64Andx86();

            if (!string.IsNullOrEmpty(productName)) {
                var valueNames = PlatformRegistry.GetSoftwareValueNames(string.Format(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0}", productName), true);

                if (valueNames != null) {
                    // The value names are matched without regard to case, and only the first match
                    // is checked for being non-empty.
                    return !string.IsNullOrEmpty(valueNames.Where(searchForValue).FirstOrDefault());
                }
            }

            return false;
        }

        public static void DeleteFilesContinueOnError(FileInfo[] files) {
            try {
                // The first failure stops the loop, so the files after it are left in place and no
                // error is raised.
                foreach(FileInfo file in files) {
                    file.Delete();
                }
            }
            catch { }
        }

        public static List<Tuple<string, string>> GenerateProductLogsForInstall() {
            var productLogs = new List<Tuple<string, string>> {
                new Tuple<string, string>("Core", MontajBootstrapper.Model.InstallOMCoreFlag ? "Yes" : "No"),
                new Tuple<string, string>("Ixritra Educational", MontajBootstrapper.Model.InstallOMEduFlag ? "Yes" : "No"),
                new Tuple<string, string>("Target", MontajBootstrapper.Model.InstallOMTargetFlag ? "Yes" : "No"),
                new Tuple<string, string>("Ixritra Viewer", MontajBootstrapper.Model.InstallOMViewerFlag ? "Yes" : "No"),
                new Tuple<string, string>("TFA", MontajBootstrapper.Model.InstallTFAFlag ? "Yes" : "No"),
                new Tuple<string, string>("Pro Fourier Analysis", MontajBootstrapper.Model.InstallPFAFlag ? "Yes" : "No"),
                new Tuple<string, string>("ISOS Building & Running", MontajBootstrapper.Model.InstallMIFlag ? "Yes" : "No")
            };

            return productLogs;
        }

        public static string GetInstallDisplayVersionString() {
            var installVersion = new Version(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallVersion]);
            var installDisplayVersion = new Version(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallDisplayVersion]);
            string servicePack = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallSPVersion];

            var returnValue = installVersion.ToString(3);
            if (installVersion.Build == 0) {
                returnValue = installVersion.ToString(2);
            }

            if (!string.IsNullOrEmpty(servicePack)) {
                returnValue = string.Format("{0} {1}", returnValue, servicePack);
            }

            if (installVersion != installDisplayVersion) {
                returnValue = installDisplayVersion.ToString(3);
            }

            return returnValue;
        }

        public static Version GetCurrentProductVersionString() {
            var versionFromMSI = MSI.FindProductVersionByProductCode(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainProductCode]);
            var installDisplayVersion = new Version(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallDisplayVersion]);

            if (!string.IsNullOrEmpty(versionFromMSI)) {
                try {
                    var msiVersion = new Version(versionFromMSI);

                    // The installed version is used only when it is strictly newer than the
                    // display version. Major, minor and build are kept and the revision is
                    // dropped; a field missing from the installed string (-1) becomes 0, so "10.3"
                    // gives 10.3.0.
                    if (msiVersion.CompareTo(installDisplayVersion) > 0) {
                        return new Version(msiVersion.Major, msiVersion.Minor < 0 ? 0 : msiVersion.Minor, msiVersion.Build < 0 ? 0 : msiVersion.Build);
                    }
                }
                catch { }
            }

            return installDisplayVersion;
        }

        public static void WriteResourceVersionFilex86() {
            if (MontajBootstrapper.Model.Engine.StringVariables.Contains(BurnVariables.x86ProductName)) {
                WriteResourceVersionFile(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductName], false);
            }
        }

        public static void WriteResourceVersionFilex64() {
            if (MontajBootstrapper.Model.Engine.StringVariables.Contains(BurnVariables.x64ProductName)) {
                WriteResourceVersionFile(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductName], true);
            }
        }

        private static List<System.Tuple<string, string>> GetResourceVersions(string productName, bool is64Bit) {
            var versionList = new List<System.Tuple<string, string>>();

            string keyPath = string.Format(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0}", productName);
            var registryKey = PlatformRegistry.LocalMachine;
            if (is64Bit) {
                registryKey = PlatformRegistry.LocalMachinex64;
            }
            var subKey = registryKey.OpenSubKey(keyPath, false);

            if (subKey != null) {
                foreach (var valueName in subKey.GetValueNames()) {
                    // Only values whose names start with RESOURCE_VERSION_ are read; the name
                    // prefix is matched without regard to case.
                    if (valueName.StartsWith("RESOURCE_VERSION_", System.StringComparison.InvariantCultureIgnoreCase)) {
                        var value = subKey.GetValue(valueName, null);
                        if (value != null)
                        {
                            // Values are expected as "name;folder". Entries without a semicolon
                            // are skipped, and anything after the second field is ignored.
                            var resourceVersion = value.ToString().Split(';');
                            if (resourceVersion.Length > 1) {
                                versionList.Add(new System.Tuple<string, string>(resourceVersion[0], resourceVersion[1]));
                            }
                        }
                    }
                }

                subKey.Close();
            }

            return versionList;
        }

        private static string GetOasisMontajInstallLocationFromRegistry(string productName, bool is64Bit) {
            object state = PlatformRegistry.GetSoftwareValue(string.Format(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0}", productName), "OmInstLocation", string.Empty, is64Bit);

            if (state != null) {
                return state.ToString();
            }

            return string.Empty;
        }

        private static void WriteResourceVersionFile(string productName, bool is64Bit) {
            var versionList = GetResourceVersions(productName, is64Bit);
            string installLocation = GetOasisMontajInstallLocationFromRegistry(productName, is64Bit);

            // Nothing is written unless the install location recorded in the registry exists. The
            // Resources folder is then created if needed.
            if (!string.IsNullOrEmpty(installLocation) && Directory.Exists(installLocation)) {
                var resourceExMonDir = Path.Combine(installLocation, "Resources");
                Directory.CreateDirectory(resourceExMonDir);

                // Sorting by resource name keeps the section order and the cfg line order stable
                // between runs.
                var sortedResources = versionList.OrderBy(x => x.Item1).ToList();
                if (Directory.Exists(resourceExMonDir)) {
                    // Step 1 - Setup MINIDATA.INF file
                    var minidatafile = Path.Combine(resourceExMonDir, "MINIDATA.INF");
                    // The file is overwritten on every run, so resource sections from an earlier
                    // run that are no longer in the registry disappear.
                    using (System.IO.StreamWriter miNidata = new System.IO.StreamWriter(minidatafile)) {
                        miNidata.WriteLine("[Product]");
                        miNidata.WriteLine(@"Product=Oasis Montaj");
                        miNidata.WriteLine(@"Build=");
                        miNidata.WriteLine(@"Version=");
                        miNidata.WriteLine(@"Path=");
                        miNidata.WriteLine(@"ApplicationExe=");
                        miNidata.WriteLine(@"ApplicationArgs=");
                        miNidata.WriteLine(@"ApplicationDLL=");
                        miNidata.WriteLine(@"Register=false");
                        miNidata.WriteLine(@"RegisterService=false");
                        miNidata.WriteLine(@"RegisterGDBTools=false");
                        miNidata.WriteLine(@"RegisterOCX=false");
                        miNidata.WriteLine(@"");
                        miNidata.WriteLine(@"[Core]");
                        miNidata.WriteLine(@"DisplayName=Oasis montaj");
                        miNidata.WriteLine(@"");
                        miNidata.WriteLine(@"[Viewer]");
                        miNidata.WriteLine(@"Default=false");
                        miNidata.WriteLine(@"Product=Viewer");
                        miNidata.WriteLine(@"Path=%INSTALLDIR%");
                        miNidata.WriteLine(@"ApplicationExe=Ixritra.Mastiff.exe");
                        miNidata.WriteLine(@"ApplicationArgs=/viewer");
                        miNidata.WriteLine(@"ApplicationDLL=Ixritra.Viewer.dll");
                        miNidata.WriteLine(@"Register=false");
                        miNidata.WriteLine(@"RegisterService=false");
                        miNidata.WriteLine(@"RegisterGDBTools=false");
                        miNidata.WriteLine(@"RegisterOCX=false");
                        miNidata.WriteLine(@"RegisterArcEngine=false");
                        miNidata.WriteLine(@"RegisterAddInModule=false");
                        miNidata.WriteLine(@"DisplayName=Ixritra Viewer");

                        // One section is written per resource, with a path relative to
                        // %INSTALLDIR%\Resources and a trailing separator.
                        foreach (var resourceVersion in sortedResources) {
                            miNidata.WriteLine(@"");
                            miNidata.WriteLine(@"[" + resourceVersion.Item1 + "]");
                            miNidata.WriteLine(@"Path=%INSTALLDIR%\Resources\" + resourceVersion.Item2 + @"\");
                            miNidata.WriteLine(@"Default=false");
                        }

                        miNidata.WriteLine(@"");
                        miNidata.WriteLine(@"[Common]");
                        miNidata.WriteLine(@"NameSpaceCore=IXRITRA_5");
                    }

                    // Step 2 - Setup resourceenv.cfg file
                    var resourceFileName = Path.Combine(resourceExMonDir, "resourceenv.cfg");
                    using (System.IO.StreamWriter resourceEnv = new System.IO.StreamWriter(resourceFileName)) {
                        // The names are padded to the longest name so the "=" signs line up; for
                        // example, "ab" and "abcd" give "ab   = x" and "abcd = y".
                        int maxLength = 0;
                        foreach (var resourceVersion in sortedResources) {
                            maxLength = Math.Max(maxLength, resourceVersion.Item1.Length);
                        }

                        foreach (var resourceVersion in sortedResources) {
                            resourceEnv.WriteLine(string.Format(@"{0} = {1}", resourceVersion.Item1.PadRight(maxLength), resourceVersion.Item2));
                        }
                    }
                }
            }
        }

        public static string GetVersionString() {
            var installDisplayVersion = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.DeskVersion];
            var buildDate = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallBuildDate];

            var version = new Version(installDisplayVersion);

            var buildNumber = version.ToString(3);
            if (version.Build == 0) {
                buildNumber = version.ToString(2);
            }

            // The result looks like "10.2-<date without #>-r5". A missing revision prints as -1.
            return string.Format("{0}-{1}-r{2}", buildNumber, buildDate.Replace("#", string.Empty), version.Revision);
        }

        private static double ConvertStringBytesToMegabytes(string value) {
            long Bytes = 0;

            if (Int64.TryParse(value, out Bytes)) {
                // For example, 3145728 bytes gives 3.0 MB. Input that does not parse gives 0
                // instead of failing.
                return (Bytes / 1024f) / 1024;
            }

            return 0;
        }

        public static double ConvertBytesToGigabytes(long bytes) {
            // For example, 1073741824 bytes gives 1.0 GB. The float division limits precision to
            // about seven digits.
            return ((bytes / 1024f) / 1024) / 1024f;
        }

        public static Dictionary<string,Tuple<double, double>> InitializePackageSizes() {
            Dictionary<string,Tuple<double, double>> Packages = new Dictionary<string, Tuple<double, double>>();

            var executablePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "BurnPackages.xml");
            // When the manifest is absent an empty dictionary is returned, and callers get no
            // sizes.
            if (File.Exists(executablePath)) {
                XmlNamespaceManager nsmgr = null;
                var doc =  CreateNameSpaceXmlDoc(executablePath, ref nsmgr);

                var packageNodes = doc.SelectNodes("/ns:BurnPackages/ns:Package", nsmgr);
                
                foreach (XmlNode node in packageNodes) {
                    // Every Package node must have Infinalsize, RemoteSize and ID attributes; a
                    // missing attribute throws NullReferenceException. A duplicate ID makes Add
                    // throw.
                    Double packageSize = ConvertStringBytesToMegabytes(node.Attributes["Infinalsize"].Value);
                    Double packageDownloadSize = ConvertStringBytesToMegabytes(node.Attributes["RemoteSize"].Value);
                    Packages.Add(node.Attributes["ID"].Value, new Tuple<double, double>(packageSize,packageDownloadSize));
                }
            }

            return Packages;
        }

        public static bool CASLAccepted() {
            bool caslArgumentFound = false;
            var cmd = MontajBootstrapper.Model.Command;
            foreach (var arg in cmd.GetCommandLineArgs()) {
                // This is a prefix match, so any argument starting with -caslAccepted counts,
                // whatever follows it.
                if (arg.StartsWith("-caslAccepted", System.StringComparison.InvariantCultureIgnoreCase)) {
                    caslArgumentFound = true;
                    break;
                }
            }

            return caslArgumentFound;
        }

        public static string GetKeyFileArgument() {
            string cacheFilename = string.Empty;

            var cmd = MontajBootstrapper.Model.Command;
            var installArgs = cmd.GetCommandLineArgs();

            try {
                for (int i = 0; i < installArgs.Length; i++) {
                    if (installArgs[i].StartsWith("-keyIDsCacheFileName", System.StringComparison.InvariantCultureIgnoreCase)) {
                        // The split is limited to two parts, so the value may itself contain "=".
                        // An argument with no "=" throws on splitLine[1], the exception is
                        // swallowed, and the result is empty.
                        var splitLine = installArgs[i].Split(new char[]{'='}, 2);
                        // A relative file name is resolved against the current directory; an
                        // absolute one replaces it entirely.
                        cacheFilename = Path.Combine(Environment.CurrentDirectory, splitLine[1]);
                        break;
                    }
                }
            }
            catch { }

            return cacheFilename;
        }

        public static bool IsSilentInstall() {
            // Any display mode other than Passive or Full, such as None or Embedded, counts as
            // silent.
            return (MontajBootstrapper.Model.Command.Display != Display.Passive && MontajBootstrapper.Model.Command.Display != Display.Full);
        }

        public static void BuildPostInstallArguments(RootViewModel viewModel, bool registerArcEngine, bool registerArcGISAddIn) {
            try {
                // The default directory is used only when the x86 product is not already
                // installed. Otherwise its recorded location wins.
                var x86InstallLocation = MontajBootstrapper.Model.InstallDirectory;

                if (MSI.IsProductInstalled(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductCode])) {
                    x86InstallLocation = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductCode]);
                }

                x86InstallLocation = x86InstallLocation.TrimEnd(Path.DirectorySeparatorChar);
                var arrFolderLocation = Path.Combine(Path.GetTempPath(), "ArrCacheFiles");

                var cacheDirectory = string.Empty;
                if (MontajBootstrapper.Model.Engine.StringVariables.Contains("CacheDirectory")) {
                    cacheDirectory = MontajBootstrapper.Model.Engine.StringVariables["CacheDirectory"];
                }

                // A CacheDirectory Burn variable overrides the temp-folder default for the cache
                // location.
                if (!string.IsNullOrEmpty(cacheDirectory)) {
                    arrFolderLocation = cacheDirectory;
                }

                var args = string.Format(@"-DIR ""{0}"" -InstallReports -ARRCacheDir ""{1}"" -ForceSPInstall", x86InstallLocation, arrFolderLocation);
                args = string.Format(@"{0} -defaultcaslaccepted", args);

                if (viewModel.InstallTFAFlag) { args = string.Format(@"{0} /tfa", args);}
                if (viewModel.InstallPFAFlag) { args = string.Format(@"{0} /pfa", args);}
                if (viewModel.InstallMIFlag) { args = string.Format(@"{0} /scad", args); }
                if (registerArcEngine) { args = string.Format(@"{0} /ArcEngine", args); }
                    
                if (registerArcGISAddIn) {
                    var x64InstallLocation = MontajBootstrapper.Model.InstallDirectoryx64;
                    if (MSI.IsProductInstalled(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductCode])) {
                        x64InstallLocation = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductCode]);
                    }

                    x64InstallLocation = x64InstallLocation.TrimEnd(Path.DirectorySeparatorChar);
                    args = string.Format(@"{0} /ArcGISAddInModule ""{1}""", args, x64InstallLocation);
                }

                // The result is stored only when the variable is already defined. Otherwise the
                // arguments are built and discarded.
                if (MontajBootstrapper.Model.Engine.StringVariables.Contains(BurnVariables.PostInstallCommands))
                    MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.PostInstallCommands] = args;
            }
            catch (Exception ex) {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, ex.Message);
                MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, ex.StackTrace);
            }
        }

        public static string GetRegistryNameFromInstallLocation(string installLocation) {
            string regValue = string.Empty;

            var fi = new FileInfo(Path.Combine(installLocation, "Config", "om.smp"));
            if (fi.Exists) {
                using (var sr = new StreamReader(fi.FullName)) {
                    // Only the first line of om.smp is returned. An empty file gives null, and a
                    // missing file gives an empty string.
                    regValue = sr.ReadLine();
                }
            }

            return regValue;
        }

        public static bool EvaluateModifyConditionsReturnFalseOnError(out string errorMessage, bool installOnly = true) {
            bool retVal = true;
            errorMessage = string.Empty;
            string omProductName = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainFullProductName];

            if (MontajBootstrapper.IxritraConnect.Initialize()) {
                // A user who is already signed in and licensed passes without any further checks.
                if (MontajBootstrapper.IxritraConnect.IsSignedIn(true) && Licensing.HasLicensedRights()) {
                    return retVal;
                }

                var validSignIn = string.Empty;
                var invalidSignIn = string.Empty;
                if (MontajBootstrapper.IxritraConnect.IsSiteAvailable()) {
                    // Online sign-in is tried when the site is reachable, otherwise offline
                    // sign-in. A failed online sign-in reports the generic initialization message.
                    if (!MontajBootstrapper.IxritraConnect.SignIn(out validSignIn, true)) {
                        retVal = false;
                        errorMessage = string.Format(LocalizeMessage("ErrorInitializingMontajMessage"), omProductName);
                    }
                }
                else {
                    if (!MontajBootstrapper.IxritraConnect.SignInOffline(out invalidSignIn)) {
                        retVal = false;
                        errorMessage = invalidSignIn;
                    }
                }

                // The entitlement check runs even after a failed sign-in, and its message
                // overwrites any earlier sign-in error.
                if (!Licensing.IsEntitlementsValid(out invalidSignIn)) {
                    retVal = false;
                    errorMessage = invalidSignIn;
                }
            }
            else {
                retVal = false;
                errorMessage = string.Format(LocalizeMessage("ErrorInitializingMontajMessage"), omProductName);
            }

            return retVal;
        }

        public static Tuple<string, string> GetProductNameAndVersion() {
            var productName = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainFullProductName];
            var installVersion = new Version(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallVersion]);
            var installDisplayVersion = new Version(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallDisplayVersion]);

            var returnValue = installVersion.ToString(3);
            if (installVersion.Build == 0) {
                returnValue = installVersion.ToString(2);
            }

            if (installVersion != installDisplayVersion) {
                returnValue = installDisplayVersion.ToString(4);
            }

            return new Tuple<string, string>(productName, returnValue);
        }

        public static bool ArcEngineCanBeInstalled() {
            return !ArcDetection.HasAnyArcProduct();
        }

        private static bool IsModuleVersion() {
            return MontajBootstrapper.Model.Engine.StringVariables.Contains(BurnVariables.ModuleBuildFlag) && MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.ModuleBuildFlag] == "Yes";
        }

        /// <summary>
        /// A field that Version leaves undefined is -1. When both fields are set they must match.
        /// When either is missing, a strict comparison fails and a loose one passes.
        /// </summary>
        private static bool IsVersionIdentical(int first, int second, bool strict) {
            if (first >= 0 && second >= 0) {
                return first == second;
            } else if (strict) {
                return false;
            }

            return true;
        }
        private static bool IsVersionIdentical(Version first, Version second) {
            var result = IsVersionIdentical(first.Major, second.Major, true);
            if (result == false) {
                return result;
            }

            result = IsVersionIdentical(first.Minor, second.Minor, true);
            if (result == false) {
                return result;
            }

            // Major and minor must both be present and equal. Build may be missing on either side,
            // so 10.2 matches 10.2.5. Revision is never compared.
            return IsVersionIdentical(first.Build, second.Build, false);
        }

        public static bool IsVersionAlreadyInstalled(System.Version detectedVersionInstalled) {
            // Module builds never count as already installed, so they can always install over a
            // matching version.
            if (!IsModuleVersion() && MontajBootstrapper.Model.Engine.StringVariables.Contains(BurnVariables.InstallVersion)) {
                var versionToInstall = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallVersion];
                if (!string.IsNullOrEmpty(versionToInstall)) {
                    return IsVersionIdentical(new Version(versionToInstall), detectedVersionInstalled);
                }
            }

            return false;
        }

        private static XmlDocument CreateNameSpaceXmlDoc(string xmlFile, ref XmlNamespaceManager nsmgr) {
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops external DTDs and entities from being fetched while the
            // manifest loads.
            doc.XmlResolver = null;
            doc.Load(xmlFile);

            nsmgr = new XmlNamespaceManager(doc.NameTable);
            // The package nodes are in the WiX namespace, so XPath queries must use the "ns"
            // prefix bound here.
            nsmgr.AddNamespace("ns", "http://schemas.microsoft.com/wix/2006/wi");

            return doc;
        }

        private static Tuple<string, string> LookupArcGISProInstallDirAndVersionInternal() {
            var productKeyName = string.Format(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{0}", _productCodeArcGISPro);
            var arcGISProError = string.Format(@"Unable to find {0}", string.Format(@"{0}\{1}", productKeyName, "InstallLocation"));
            try {
                // ArcGIS Pro is x64 only, not x86.
                var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(productKeyName);

                // The per-user hive is tried when no machine-wide entry exists.
                if (key == null) {
                    key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(productKeyName);
                }

                if (key == null) {
                    throw new System.InvalidOperationException(arcGISProError);
                }
                
                var installLocation = key.GetValue("InstallLocation") as string;
                if (string.IsNullOrEmpty(installLocation)) {
                    throw new System.InvalidOperationException(arcGISProError);
                }

                var version = key.GetValue("DisplayVersion") as string;
                if (string.IsNullOrEmpty(version)) {
                    throw new System.InvalidOperationException(string.Format(@"Unable to find {0}", string.Format(@"{0}\{1}", productKeyName, "DisplayVersion")));
                }

                return new Tuple<string, string>(installLocation, version);
            }
            catch (System.InvalidOperationException ioe) {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, ioe.Message + "; " + ioe.StackTrace);
            }
            catch (System.Exception archivementLost) {
                var invalidOperationExcepton = new System.Exception(arcGISProError, archivementLost);
                MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, invalidOperationExcepton.Message + "; " + invalidOperationExcepton.StackTrace);
            }
            return new Tuple<string, string>(string.Empty, string.Empty);
        }

        public static Tuple<string, string> GetArcGISProInstallDirAndVersion() {
            var rv = MSI.GetInstallLocationAndVersionUsingUpgradeCode(_upgradeCodeArcGISPro);
			// Both the location and the version must be non-blank, or the registry fallback runs.
			if (string.IsNullOrWhiteSpace(rv.Item1) || string.IsNullOrWhiteSpace(rv.Item2)) {
				// Last ditch, may have a RegistryHive issue between 32/64-bit installs of OM
                return LookupArcGISProInstallDirAndVersionInternal();
            }

            return rv;
        }

        private static string LocalizeMessage(string message) {
            return LanguageUtilities.GetStringFromResource(message);
        }

        private static string MessageOnly(string message) {
            return message;
        }
    }
}
