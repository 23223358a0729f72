/*
 * Answers yes/no questions about the host before setup by reading HKLM registry keys, bundle
 * variables through Engine and installed-product data through MSI. IsValidMapInfoInstalled
 * combines the old-plugin scan with the shell-folder check, and IsEnvironmentValid combines that
 * with the desktop version check. The patch and bundle checks compare installed products and
 * versions with values the bundle supplies. Every registry key opened is closed in a finally or
 * using block. Most checks catch and log their own exceptions, so a failure yields the default
 * answer instead of stopping setup.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Security.Permissions;
using Ixritra.Installer;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using static Microsoft.Tools.WindowsInstallerXml.UX.MontajBootstrapper;

namespace MainUtils
{
  public static class AppValidation
  {
    /// <summary>The engine of the running bundle.</summary>
    private static Engine Engine => Model.Engine;

    static string m_MapinfoProductRegistryBase = @"SOFTWARE\MapInfo\MapInfo\Products";

    static string m_UninstallBase = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

    static string m_OMShellFolderName = "MapInfo Professional";

    /// <summary>
    /// Returns true if any uninstall entry whose key name starts with GX.MapPlugin has a Comments
    /// value equal, ignoring case, to m_OMShellFolderName. The loop does not stop at the first hit,
    /// so every matching key is still opened and closed. If the uninstall key cannot be opened, the
    /// resulting exception is logged and the method returns false.
    /// </summary>
    public static bool CheckForOldPlugin() {
      RegistryKey uninstallKey = null;
      bool oldPluginFound = false;
      try {
        Engine.Log(LogLevel.Verbose, @"- Looking for old mapplugins in the registry...");
        uninstallKey = Registry.LocalMachine.OpenSubKey(m_UninstallBase);
        foreach (string productKeyName in uninstallKey.GetSubKeyNames()) {
          if (productKeyName.StartsWith("GX.MapPlugin")) //GX.MapPlugin.TFA, GX.MapPlugin.OM, etc.
          {
            string subKeyPath = string.Format(@"{0}\{1}", m_UninstallBase, productKeyName);
            RegistryKey productKey = null;
            try {
              productKey = Registry.LocalMachine.OpenSubKey(subKeyPath);
              var oldPluginValue = productKey.GetValue(@"Comments");
              if (oldPluginValue != null && oldPluginValue.ToString().Equals(m_OMShellFolderName, StringComparison.InvariantCultureIgnoreCase)) {
                oldPluginFound = true;
              }
            }
            finally {
              if (productKey != null)
                productKey.Close();
            }
          }
        }
        Engine.Log(LogLevel.Verbose, @"- Looking for old mapplugins in the registry... DONE!");
      }
      catch (Exception aEx) {
        Engine.Log(LogLevel.Verbose, aEx.StackTrace);
        Engine.Log(LogLevel.Verbose, aEx.Message);
      }
      finally {
        if (uninstallKey != null) {
          uninstallKey.Close();
        }
      }

      return oldPluginFound;
    }

    /// <summary>
    /// Valid means at least one product subkey under m_MapinfoProductRegistryBase has a
    /// ShellFolderRoot value. GetMapfinoShellFolder logs its own errors and returns what it
    /// gathered, so an unreadable registry shows up here as an empty list and therefore as false.
    /// </summary>
    public static bool ValidateMapImageryInstalled() {
      bool valid = true;
      try {
        Engine.Log(LogLevel.Verbose, "* Start validating Map imagery...");
        List<String> mapinfoShellFolders = GetMapfinoShellFolder();
        if (mapinfoShellFolders.Count < 1) {
          valid = false;
        }
        Engine.Log(LogLevel.Verbose, "* End validating Map imagery.....");
      }
      catch (Exception ex) {
        Engine.Log(LogLevel.Verbose, ex.StackTrace);
        Engine.Log(LogLevel.Verbose, ex.Message);
      }
      return valid;
    }

    /// <summary>
    /// A missing base key yields an empty list. Subkeys that cannot be opened or that lack the
    /// value are passed over, and values are stored as their ToString text.
    /// </summary>
    static List<string> GetMapfinoShellFolder() {
      RegistryKey root = null;
      List<string> shellfoldersRoots = new List<string>();
      try {
        root = Registry.LocalMachine.OpenSubKey(m_MapinfoProductRegistryBase);
        if (root != null) {
          foreach (string productKeyName in root.GetSubKeyNames()) {
            string productKeyPath = string.Format(@"{0}\{1}", m_MapinfoProductRegistryBase, productKeyName);
            RegistryKey productKey = null;
            try {
              productKey = Registry.LocalMachine.OpenSubKey(productKeyPath);
              if (productKey != null) {
                var shellFolderRoot = productKey.GetValue(@"ShellFolderRoot", null);
                if (shellFolderRoot != null) {
                  shellfoldersRoots.Add(shellFolderRoot.ToString());
                }
              }
            }
            finally {
              if (productKey != null) {
                productKey.Close();
              }
            }
          }
        }
      }
      catch (Exception ex) {
        Engine.Log(LogLevel.Verbose, ex.StackTrace);
        Engine.Log(LogLevel.Verbose, ex.Message);
      }
      finally {
        if (root != null) {
          root.Close();
        }
      }
      return shellfoldersRoots;
    }

    public static bool IsValidMapInfoInstalled() {
      // Short-circuits: when an old plugin is found, the shell-folder scan is not run.
      return !CheckForOldPlugin() && ValidateMapImageryInstalled();
    }

    /// <summary>
    /// Accepts major 10 and above, or major 9 with minor 3 or more, so 10.0 and 9.3 pass and 9.2
    /// fails. A null result from ConvertToVersion counts as not installed.
    /// </summary>
    public static bool IsValidArcDesktopInstalled() {
      Version desktopVersion = ArcDetection.ConvertToVersion(ArcDetection.GetDesktopVersionString());
      if (desktopVersion != null) {
        if (desktopVersion.Major >= 10) {
          return true;
        }
        if (desktopVersion.Major >= 9 && desktopVersion.Minor >= 3) {
          return true;
        }
      }

      return false;
    }

    private static string VersionToShortProductString(Version productVersion) {
      if (productVersion.Revision > 0) {
        return productVersion.ToString();
      }

      var reducedVersion = productVersion.Build > 0 ? new Version(productVersion.Major, productVersion.Minor, productVersion.Build) : new Version(productVersion.Major, productVersion.Minor);
      var paddedVersionString = reducedVersion.ToString(reducedVersion.ToString().Split('.').Length);

      return paddedVersionString;
    }

    /// <summary>
    /// Check if the current ArcGIS Desktop installed version is not supported
    /// </summary>
    /// <param name="currentVersion"></param>
    /// <param name="supportedVersion"></param>
    /// <returns></returns>
    public static bool ShowArcDesktopUnsupportedVersionWarning(ref string currentVersion, ref string supportedVersion) {
      if (IsValidArcDesktopInstalled()) {
        //desktopVersion can be in the standard short format, but also on ArcGIS 10.4.1 can contain more info, such as build type(Standard/Advanced) & exact version
        //e.g. 10.4.1.5258 SP1 Advanced
        var desktopVersion = ArcDetection.ConvertToVersion(ArcDetection.GetDesktopVersionString());
        var supportedArcGisVersion = Engine.VersionVariables[BurnVariables.ArcGISSupportedVersion];
        // Builds are ignored only when neither side has one. For example, installed 10.5 against
        // supported 10.4 compares 10.5.0 with 10.4.0 and gives 1, so the warning is shown because
        // the installed release is newer than the supported one.
        var useShortVersion = supportedArcGisVersion.Build <= 0 && desktopVersion.Build <= 0;

        currentVersion = VersionToShortProductString(desktopVersion);
        supportedVersion = VersionToShortProductString(supportedArcGisVersion);

        return Compare2Versions(desktopVersion, supportedArcGisVersion, useShortVersion) > 0;
      }
      return false;
    }

    private static int Compare2Versions(Version version1, Version version2, bool useShortVersion) {
      var version1ToCompareWith = new Version(version1.Major, version1.Minor, (version1.Build < 0 || useShortVersion) ? 0 : version1.Build);
      var version2ToCompareWith = new Version(version2.Major, version2.Minor, (version2.Build < 0 || useShortVersion) ? 0 : version2.Build);
      return ((IComparable)version1ToCompareWith).CompareTo(version2ToCompareWith);
    }

    /// <summary>
    /// Returns true whenever MainProductCode is defined and MSI reports that product as installed,
    /// and false otherwise.
    /// </summary>
    public static bool FailedUpgradeValidationForGXDeveloper(string registryProductName) {
      if (Engine.StringVariables.Contains(BurnVariables.MainProductCode) &&
          MSI.IsProductInstalled(Engine.StringVariables[BurnVariables.MainProductCode])) {
        return true;
      }

      return false;
    }


    /// <summary>
    /// Check that the patch os valid on the current machine
    /// </summary>
    /// <param name="registryProductName"></param>
    /// <returns></returns>
    public static bool FailedValidationForPatch(string registryProductName) {
      // True means the patch does not fit: the main product is absent, its version string is
      // empty, the installed version is already at or past InstallVersion, or it is below
      // InstallPatchBaseVersion on major.minor.build. For example, installed 9.3.1 with
      // InstallVersion 9.3.2 and base 9.3.0 passes both checks and returns false. Without
      // MainProductCode nothing is checked and the answer is false.
      if (Engine.StringVariables.Contains(BurnVariables.MainProductCode)) {
        var mainProductCode = Engine.StringVariables[BurnVariables.MainProductCode];

        //main product is not installed... error
        if (!MSI.IsProductInstalled(mainProductCode)) {
          return true;
        }

        try {
          var mainOMSinglePackageVersion = MSI.FindProductVersionByProductCode(mainProductCode);
          if (!string.IsNullOrEmpty(mainOMSinglePackageVersion)) {
            var omVersion = new Version(mainOMSinglePackageVersion);

            //installed version is not older than the version we want to patch
            if (Engine.StringVariables.Contains(BurnVariables.InstallVersion)) {
              var omVersionToPatch = new Version(Engine.StringVariables[BurnVariables.InstallVersion]);
              if (omVersion.CompareTo(omVersionToPatch) >= 0) {
                return true;
              }
            }

            if (Engine.StringVariables.Contains(BurnVariables.InstallPatchBaseVersion)) {
              var omVersionPrerequisite = new Version(Engine.StringVariables[BurnVariables.InstallPatchBaseVersion]);

              if (Compare2Versions(omVersion, omVersionPrerequisite, false) < 0) {
                return true;
              }
            }

          }
          else {
            return true;
          }
        }
        catch (Exception ex) {
          // A malformed version string throws from the Version constructor and lands here, so it
          // is logged and the patch counts as valid.
          Engine.Log(LogLevel.Verbose, ex.Message);
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Environment Validation compatible for both Arc 10.0 or MapInfo 
    /// </summary>
    /// <returns></returns>
    public static bool IsEnvironmentValid() {
      // Only a 32-bit OS can fail: on a 64-bit OS the short-circuit means the desktop and
      // shell-folder checks are never run.
      if (!Environment.Is64BitOperatingSystem && !IsValidArcDesktopInstalled() && !IsValidMapInfoInstalled()) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Any exception, such as a missing bundle variable or a subkey that cannot be opened, ends in
    /// false.
    /// </summary>
    public static bool IsDifferentBundleInstalled() {
      try {
        var targetMontajBundleGuid = Engine.StringVariables["GuidTargetMontajBundleId"];
        var targetMontajPublisher = Engine.StringVariables["TargetMontajPublisher"];
        var targetMontajProductCode = Engine.StringVariables["TargetMontajProductCode"];

        using (var uninstallKey = PlatformRegistry.LocalMachine.OpenSubKey(m_UninstallBase)) {
          if (uninstallKey != null) {

            foreach (var keyName in uninstallKey.GetSubKeyNames()) {
              //subkey with id {productCode} ON Windows x64. On Windows x86 it's {productCode}
              using (var keySubKey = uninstallKey.OpenSubKey(keyName)) {
                //MontajBundle is already installed. Just ignore it. Go for the corresponding product validations
                if (Utilities.EnsureProductCodeContainsBraces(keyName).Equals(Utilities.EnsureProductCodeContainsBraces(targetMontajBundleGuid))) {
                  // This ends the whole scan, not just this entry, so uninstall keys enumerated
                  // after the target bundle's own key are never examined.
                  break;
                }

                var currentInstalledPublisher = keySubKey.GetValue("Publisher");
                var currentInstalledKeyName = keySubKey.GetValue("BundleProviderKey");
                // Entries without a Publisher or a BundleProviderKey value are passed over.
                if (currentInstalledPublisher != null && currentInstalledKeyName != null) {
                  if (currentInstalledPublisher.ToString().Equals(targetMontajPublisher, StringComparison.InvariantCultureIgnoreCase) &&
                       currentInstalledKeyName.ToString().Equals(targetMontajProductCode, StringComparison.InvariantCultureIgnoreCase)) {
                    var message = string.Format("Another bundle is already installed: {0}-{1}. We cannot install it on top of an arbitrary bundle.",
                      currentInstalledPublisher.ToString(), currentInstalledKeyName.ToString());
                    Engine.Log(LogLevel.Verbose, message);
                    return true;
                  }
                }
              }
            }
          }
        }
      }
      catch {
        /* we don't need to do anything, if we cannot find any registry hive */
      }

      return false;
    }
  }
}
