/*
 * Reads the single_install_folder option and, when it names an existing folder, runs the
 * installation's licence tool and then its resource tool from its bin folder. Each tool runs as a
 * child process that is waited on before the next step. The licence step also needs all three
 * licence file kinds in user\lic. The resource step passes its tool five quoted folder paths.
 */
using System.Diagnostics;
using System.IO;

namespace Ixritra.Upgrade.Utility {
	class Program {
		static void Main(string[] args) {
			CommandLineArguments arguments = new CommandLineArguments(args);

			var installFolder = arguments["single_install_folder"];
			// A blank, missing or non-existent folder makes the program end without running either
			// tool.
			if (!string.IsNullOrWhiteSpace(installFolder) && Directory.Exists(installFolder)) {

				UninstallLicense(installFolder);

				UninstallResources(installFolder);
			}
		}

		static void UninstallResources(string installFolder) {
			var resourcesExeCandidate = Path.Combine(installFolder, "bin", "installresources.exe");
			if (File.Exists(resourcesExeCandidate)) {
				var webServiceInstallFolderPath = Path.Combine(installFolder, "bin");
				var resourcesInstallFolderPath = Path.Combine(installFolder, "resources");
				var userResourcesInstallFolderPath = Path.Combine(installFolder, "user", "resources");
				var installResourceFilesPath = Path.Combine(installFolder, "resourcefiles");
				var resourcePacksPath = Path.Combine(installFolder, "user", "custom_resources", "resourcespacks");

				// Each path is wrapped in double quotes, so folders with spaces reach the tool as
				// single arguments.
				var arguments = string.Format(@"UNINSTALL ""{0}"" ""{1}"" ""{2}"" ""{3}"" ""{4}""", webServiceInstallFolderPath, resourcesInstallFolderPath, userResourcesInstallFolderPath, installResourceFilesPath, resourcePacksPath);
				var procStartInfo = new ProcessStartInfo {
					FileName = resourcesExeCandidate,
					Arguments = arguments,
					UseShellExecute = false,
					RedirectStandardOutput = true,
				};

				var proc = new Process { StartInfo = procStartInfo };
				proc.Start();
				// Reading all output before WaitForExit keeps the child from blocking on a full
				// redirected output pipe.
				proc.StandardOutput.ReadToEnd();
				proc.WaitForExit();
				proc.Close();
			}
		}

		static bool ContainsLicenseFiles(string location) {
			if (string.IsNullOrEmpty(location)) {
				return false;
			}

			DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(location, @"user\lic"));

			// All three file kinds must be present, and a zero count for any one of them returns
			// false.
			if (dirInfo.Exists &&
				 dirInfo.GetFiles("*.ixritra_marble_table").Length > 0 &&
				 dirInfo.GetFiles("*.ixritra_lm").Length > 0 &&
				 dirInfo.GetFiles("*.ixritra_license").Length > 0) {
				return true;
			}
			return false;
		}

		static void UninstallLicense(string installFolder) {
			var licenseExeCandidate = Path.Combine(installFolder, "bin", "geolicense.exe");
			// Because && stops at the first false test, the licence files are checked only after
			// the tool is found.
			if (File.Exists(licenseExeCandidate) && ContainsLicenseFiles(installFolder)) {
				var procStartInfo = new ProcessStartInfo {
					FileName = licenseExeCandidate,
					Arguments = "/UNINSTALL /CUSTOMACTION",
					UseShellExecute = false,
					RedirectStandardOutput = true
				};

				var proc = new Process { StartInfo = procStartInfo };
				proc.Start();
				// Output is drained before waiting, for the same reason as in UninstallResources.
				proc.StandardOutput.ReadToEnd();
				proc.WaitForExit();
				proc.Close();
			}
		}
	}
}
