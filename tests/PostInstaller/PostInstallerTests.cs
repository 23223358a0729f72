using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Ixritra.Tests.PostInstaller {
	/// <summary>
	/// The post-installer through Main on a made install folder. Under Mono the common start menu
	/// folder is the current folder, so each test runs in its own folder; registry keys and desktop
	/// shortcuts have names of their own and are removed afterwards.
	/// </summary>
	public sealed class PostInstallerTests : IDisposable {
		const string Uninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
		static readonly System.Reflection.Assembly Program = System.Reflection.Assembly.Load("PlugInPostInstaller");
		readonly TestFolder dir = new TestFolder();
		readonly string previousDirectory = Environment.CurrentDirectory;
		readonly string product = "Prod" + Guid.NewGuid().ToString("N").Substring(0, 8);
		readonly string regName;
		readonly string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
		readonly bool madeDesktop;

		public PostInstallerTests() {
			regName = product + "Reg";
			madeDesktop = !Directory.Exists(desktop);
			Directory.CreateDirectory(desktop);
			Environment.CurrentDirectory = dir.Path;
			dir.PlaceStartedProgram("install", "bin", "Ixritra.Mastiff.exe");
		}

		public void Dispose() {
			Environment.CurrentDirectory = previousDirectory;
			foreach (var link in Directory.GetFiles(desktop, product + "*.lnk"))
				File.Delete(link);
			if (madeDesktop)
				Directory.Delete(desktop, true);
			Registry.LocalMachine.DeleteSubKeyTree(Uninstall + regName, false);
			dir.Dispose();
		}

		string Install => Path.Combine(dir.Path, "install");
		string StartMenu => Path.Combine(dir.Path, "Ixritra");

		/// <summary>Runs Main and returns what it wrote to its log.</summary>
		string Run(params string[] args) {
			var before = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");
			TestFolder.RunMain(Program, "PlugInPostInstaller.PlugInPostInstaller", args);
			var log = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Except(before).Single();
			var text = File.ReadAllText(log);
			File.Delete(log);
			return text;
		}

		object State(string component) {
			using (var key = Registry.LocalMachine.OpenSubKey(Uninstall + regName))
				return key?.GetValue("OMINSTALLSTATE" + component);
		}

		void SetState(string component, string value) {
			using (var key = Registry.LocalMachine.CreateSubKey(Uninstall + regName))
				key.SetValue("OMINSTALLSTATE" + component, value);
		}

		string[] Links(string folder) {
			return Directory.Exists(folder) ? Directory.GetFiles(folder, product + "*.lnk").Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
		}

		/// <summary>Records an older ("old") and a newer ("new") bundle of the product.</summary>
		void MakeBundles() {
			foreach (var bundle in new[] { Tuple.Create("old", "1.0"), Tuple.Create("new", "2.0") })
				using (var key = Registry.LocalMachine.CreateSubKey(Uninstall + regName + bundle.Item1)) {
					key.SetValue("BundleUpgradeCode", "{1}");
					key.SetValue("DisplayName", regName);
					key.SetValue("DisplayVersion", bundle.Item2);
				}
		}

		void RemoveBundles() {
			Registry.LocalMachine.DeleteSubKeyTree(Uninstall + regName + "old", false);
			Registry.LocalMachine.DeleteSubKeyTree(Uninstall + regName + "new", false);
		}

		[Fact]
		public void UpdateBringsComponentsUpToDateAndRemovesPreviousBundles() {
			MakeBundles();
			try {
				var log = Run("/update", "/installdirectory=" + Install, "/installdirectoryx64=" + Install, "/productname=" + product,
					"/regname=" + regName, "/regnamex64=" + regName, "/core_installed", "/viewer_installed", "/create_desktop_shortcut", "/removeUpgradeBundles");

				Assert.Contains("End update", log);
				Assert.Equal("Yes", State("CORE"));
				Assert.Equal("No", State("EDU"));
				Assert.Equal("No", State("TARGET"));
				Assert.Equal("Yes", State("VIEWER"));
				Assert.Equal(new[] { product + " Viewer.lnk", product + ".lnk" }, Links(StartMenu));
				Assert.Equal(new[] { product + " Viewer.lnk", product + ".lnk" }, Links(desktop));
				Assert.Contains("Target=" + Path.Combine(Install, "bin", "Ixritra.Mastiff.exe"), File.ReadAllLines(Path.Combine(StartMenu, product + ".lnk")));
				Assert.Null(Registry.LocalMachine.OpenSubKey(Uninstall + regName + "old"));
				Assert.NotNull(Registry.LocalMachine.OpenSubKey(Uninstall + regName + "new"));
			} finally {
				RemoveBundles();
			}
		}

		[Fact]
		public void UpdateKeepsDesktopShortcutsOnlyWhereTheyExisted() {
			Run("/update", "/installdirectory=" + Install, "/installdirectoryx64=" + Install, "/productname=" + product,
				"/regname=" + regName, "/regnamex64=" + regName, "/core_installed", "/detectshortcuts");
			Assert.Empty(Links(desktop));

			File.WriteAllText(Path.Combine(desktop, product + ".lnk"), "");
			Run("/update", "/installdirectory=" + Install, "/installdirectoryx64=" + Install, "/productname=" + product,
				"/regname=" + regName, "/regnamex64=" + regName, "/core_installed", "/target_installed", "/detectshortcuts");
			Assert.Equal(new[] { product + " Target.lnk", product + ".lnk" }, Links(desktop));
		}

		[Fact]
		public void CreateDesktopShortcutsForInstalledComponents() {
			SetState("CORE", "Yes");
			SetState("EDU", "No");
			SetState("TARGET", "Yes");
			Run("/createdesktopshortcuts", "/installdirectory=" + Install, "/productname", product, "/regname=" + regName);
			Assert.Equal(new[] { product + " Target.lnk", product + ".lnk" }, Links(desktop));
		}

		[Fact]
		public void LaunchAppStartsTheFirstInstalledComponent() {
			var log = Run("/launchApp", "/installdirectory=" + Install, "/target_installed", "/viewer_installed");
			Assert.Contains("Launch Target", log);
			var started = Path.Combine(Install, "bin", "started.log");
			for (int i = 0; i < 100 && !File.Exists(started); i++)
				Thread.Sleep(100);
			Assert.Equal("Ixritra.Mastiff.exe\t/target", File.ReadAllLines(started).Single());
			Assert.True(Directory.Exists(Path.Combine(Install, "user")));
		}

		[Fact]
		public void RemoveAllTakesComponentsOffAndDeletesTheStartMenuFolder() {
			Run("/update", "/installdirectory=" + Install, "/installdirectoryx64=" + Install, "/productname=" + product,
				"/regname=" + regName, "/regnamex64=" + regName, "/core_installed", "/edu_installed", "/create_desktop_shortcut");
			Assert.True(Directory.Exists(StartMenu));

			var log = Run("/removeall", "/installdirectory=" + Install, "/productname=" + product, "/regname=" + regName);
			Assert.Contains("End remove all", log);
			Assert.False(Directory.Exists(StartMenu));
			Assert.Empty(Links(desktop));
			Assert.Null(State("CORE"));
			Assert.Null(State("EDU"));
		}

		[Fact]
		public void NoProductOrRegistryNameTouchesNoComponent() {
			Run("/update", "/installdirectory=" + Install, "/installdirectoryx64=" + Install, "/regname=" + regName, "/regnamex64=" + regName, "/core_installed");
			Run("/update", "/installdirectory=" + Install, "/installdirectoryx64=" + Install, "/productname=" + product, "/core_installed");
			Assert.Null(Registry.LocalMachine.OpenSubKey(Uninstall + regName));
			Assert.False(Directory.Exists(StartMenu));
		}

		[Fact]
		public void UpdateWithoutTheX64FolderStillRemovesThePreviousBundles() {
			MakeBundles();
			try {
				var log = Run("/update", "/installdirectory=" + Install, "/productname=" + product, "/regname=" + regName, "/removeUpgradeBundles");
				Assert.Contains("End update", log);
				Assert.Null(Registry.LocalMachine.OpenSubKey(Uninstall + regName + "old"));
			} finally {
				RemoveBundles();
			}
		}

		[Fact]
		public void AFailingStepIsLoggedAndTheProgramEndsNormally() {
			var log = Run("/createdesktopshortcuts", "/productname=" + product, "/regname=" + regName);
			Assert.Contains("Exception: ", log);
		}
	}
}
