using System;
using Microsoft.Win32;
using Xunit;

namespace Ixritra.Tests.Installer {
	public class PlatformRegistryTests {
		[Fact]
		public void ReadsValuesAndNamesInBothViewsAndFallsBackForMissingKeys() {
			var keyName = @"SOFTWARE\IxritraTest" + Guid.NewGuid().ToString("N");
			using (var key = Registry.LocalMachine.CreateSubKey(keyName))
				key.SetValue("InstallDir", "/opt/ixritra");
			try {
				Assert.Equal("/opt/ixritra", PlatformRegistry.GetSoftwareValue(keyName, "InstallDir", "none"));
				Assert.Equal("/opt/ixritra", PlatformRegistry.GetSoftwareValue(keyName, "InstallDir", "none", true));
				Assert.Equal("none", PlatformRegistry.GetSoftwareValue(keyName, "Missing", "none", true));
				Assert.Equal("none", PlatformRegistry.GetSoftwareValue(keyName + "Gone", "InstallDir", "none", true));
				Assert.Equal(new[] { "InstallDir" }, PlatformRegistry.GetSoftwareValueNames(keyName));
				Assert.Null(PlatformRegistry.GetSoftwareValueNames(keyName + "Gone", true));
			} finally {
				Registry.LocalMachine.DeleteSubKeyTree(keyName);
			}
		}
	}
}
