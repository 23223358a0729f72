using System.IO;
using Xunit;

namespace Ixritra.Tests.Upgrade {
	public class UpgradeUtilityTests {
		static readonly System.Reflection.Assembly Utility = System.Reflection.Assembly.Load("Ixritra.Upgrade.Utility");

		static TestFolder MakeInstall(bool allLicenceKinds) {
			var dir = new TestFolder();
			dir.PlaceStartedProgram("bin", "geolicense.exe");
			dir.PlaceStartedProgram("bin", "installresources.exe");
			dir.Make("user", "lic", "a.ixritra_marble_table");
			dir.Make("user", "lic", "a.ixritra_lm");
			if (allLicenceKinds)
				dir.Make("user", "lic", "a.ixritra_license");
			return dir;
		}

		static string[] Started(TestFolder dir) {
			var log = Path.Combine(dir.Path, "bin", "started.log");
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		[Fact]
		public void UninstallsLicenceThenResources() {
			using (var dir = MakeInstall(true)) {
				TestFolder.RunMain(Utility, "Ixritra.Upgrade.Utility.Program", "/single_install_folder=" + dir.Path);
				var p = dir.Path;
				Assert.Equal(new[] {
					"geolicense.exe\t/UNINSTALL\t/CUSTOMACTION",
					string.Join("\t", "installresources.exe", "UNINSTALL", Path.Combine(p, "bin"), Path.Combine(p, "resources"),
						Path.Combine(p, "user", "resources"), Path.Combine(p, "resourcefiles"), Path.Combine(p, "user", "custom_resources", "resourcespacks")),
				}, Started(dir));
			}
		}

		[Fact]
		public void MissingLicenceKindRunsOnlyResourceTool() {
			using (var dir = MakeInstall(false)) {
				TestFolder.RunMain(Utility, "Ixritra.Upgrade.Utility.Program", "/single_install_folder=" + dir.Path);
				var started = Started(dir);
				Assert.Single(started);
				Assert.StartsWith("installresources.exe\tUNINSTALL", started[0]);
			}
		}

		[Theory]
		[InlineData(null)]
		[InlineData("missing")]
		public void NoFolderOrMissingFolderRunsNothing(string folder) {
			using (var dir = MakeInstall(true)) {
				var args = folder == null ? new string[0] : new[] { "/single_install_folder=" + Path.Combine(dir.Path, folder) };
				TestFolder.RunMain(Utility, "Ixritra.Upgrade.Utility.Program", args);
				Assert.Empty(Started(dir));
			}
		}
	}
}
