using System.Collections.Generic;
using System.IO;
using ClassLibrary;
using MainUtils;
using Xunit;

namespace Ixritra.Tests.Installer {
	using Licensing = MainUtils.Licensing;

	public class LicensingTests {
		static SortedSet<string> Marbles(params string[] rights) => new SortedSet<string>(rights);

		[Fact]
		public void EntitlementRulesOnSetsOfRights() {
			var desktop = Marbles(Constants.MARBLE_OASISMONTAJ);
			Assert.True(Licensing.HasMontajEntitlement(desktop));
			// An educational right overrides the desktop right.
			var desktopAndEdu = Marbles(Constants.MARBLE_OASISMONTAJ, Constants.MARBLE_EDUCATIONAL_OASISMONTAJ_2D);
			Assert.False(Licensing.HasMontajEntitlement(desktopAndEdu));
			Assert.True(Licensing.HasEducationalEntitlement(desktopAndEdu));

			Assert.True(Licensing.HasTargetEntitlement(Marbles(Constants.MARBLE_OASISMONTAJ_TARGET)));
			Assert.True(Licensing.HasTFAEntitlement(Marbles(Constants.MARBLE_SENSORSOFT)));
			Assert.True(Licensing.HasModellingEntitlement(Marbles(Constants.UXO_MODELLING_GICON)));
			Assert.True(Licensing.HasUXOEntitlement(Marbles(Constants.MARBLE_CSEM_MAIN)));
			Assert.False(Licensing.HasUXOAndCSEntitlement(Marbles(Constants.MARBLE_CSEM_MAIN)));
			Assert.True(Licensing.HasArcGISProEntitlement(Marbles(Constants.MARBLE_ARCGIS_PRO)));

			// ArcEngine needs a desktop or target right beside its own.
			Assert.False(Licensing.HasArcEngineEntitlement(Marbles(Constants.MARBLE_ARCENGINE)));
			Assert.True(Licensing.HasArcEngineEntitlement(Marbles(Constants.MARBLE_ARCENGINE, Constants.MARBLE_OASISMONTAJ_TARGET)));
			Assert.False(Licensing.HasArcEngineEntitlement(Marbles(Constants.MARBLE_ARCENGINE, Constants.MARBLE_OASISMONTAJ, Constants.MARBLE_EDUCATIONAL_OASISMONTAJ)));

			var none = Marbles();
			Assert.False(Licensing.HasMontajEntitlement(none) || Licensing.HasTargetEntitlement(none) || Licensing.HasEducationalEntitlement(none) || Licensing.HasTFAEntitlement(none));
		}

		[Fact]
		public void LicenceFilesAreFoundAndRemovedOnlyWhenAllKindsArePresent() {
			using (var dir = new TestFolder()) {
				dir.Make("user", "lic", "a.ixritra_license");
				dir.Make("user", "lic", "a.ixritra_lm");
				var other = dir.Make("user", "lic", "notes.txt");
				Assert.False(Licensing.ContainsLicenseFilesWithNoValidation(dir.Path));
				Licensing.RemoveLicenseFiles(dir.Path);
				Assert.Equal(3, Directory.GetFiles(Path.Combine(dir.Path, "user", "lic")).Length);

				dir.Make("user", "lic", "a.rskey");
				Assert.True(Licensing.ContainsLicenseFilesWithNoValidation(dir.Path));
				Licensing.RemoveLicenseFiles(dir.Path);
				Assert.Equal(new[] { other }, Directory.GetFiles(Path.Combine(dir.Path, "user", "lic")));
				Assert.False(Licensing.ContainsLicenseFilesWithNoValidation(null));
			}
		}

		[Fact]
		public void LicenceFilesAreCopiedFromTheCompanyFolder() {
			using (var dir = new TestFolder()) {
				var source = new DirectoryInfo(Path.Combine(dir.Path, "drive"));
				var destination = Directory.CreateDirectory(Path.Combine(dir.Path, "target"));
				Licensing.CopyLicenseFiles(source, destination);
				Assert.Empty(destination.GetFiles());

				dir.Make("drive", Constants.OS_ALL_USERS_PROGRAM_DATA, Constants.IXRITRA_COMPANY, "site.ixritra_license");
				Licensing.CopyLicenseFiles(source, destination);
				Assert.True(File.Exists(Path.Combine(destination.FullName, "site.ixritra_license")));
				Assert.True(File.Exists(Path.Combine(source.FullName, Constants.OS_ALL_USERS_PROGRAM_DATA, Constants.OASISMONTAJ_STATE, "site.ixritra_license")));
			}
		}
	}
}
