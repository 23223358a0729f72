/*
 * Inspects an earlier installation of the product through the registry, finding its install
 * folder, product code and working directory, and checks whether the licenses or build there allow
 * an upgrade. The build check runs a helper executable from the old install with this build's date
 * and version and turns its exit code into a result. Validation maps that result either to a pass
 * or to a localized message, which is shown in a message box or handed back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using MainUtils;
using Microsoft.Win32;
using Utilities;
using Microsoft.Tools.WindowsInstallerXml.UX;

namespace Utilities
{
    public static partial class PreviousVersion
    {
        /// <summary>
        /// Blocks until the helper exits and casts its exit code straight to LicenseCheckResult; if
        /// the helper is missing, the result is STATUS_NONE, which validation treats as a pass.
        /// </summary>
        private static LicenseCheckResult CheckPreviousMapInfoBuildDate(string installDir, string date, string version)
        {
            string exe = Path.Combine(installDir, BuildInfo.ProgramSubfolder, StartupExe.CheckBuildExe);

            if (File.Exists(exe))
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                Process process = new Process();
                psi.FileName = exe;

                // Date and version are joined by one space with no quoting, so a value containing
                // a space would reach the helper as two arguments.
                psi.Arguments = String.Format("{0} {1}", date, version);

                process.StartInfo = psi;
                process.Start();
                process.WaitForExit();

                return (LicenseCheckResult)process.ExitCode;
            }
            else
            {
                return LicenseCheckResult.STATUS_NONE;
            }
        }

        /// <summary>
        /// The version parameter is used as the registry value name; a missing key makes the lookup
        /// return null, which becomes an empty string here.
        /// </summary>
        private static string GetMapInfoVersionString(string productCode, string version)
        { 
            string ret = string.Empty;
            object dispayName = PlatformRegistry.GetSoftwareValue(string.Format(BuildInfo.RegistryKeyFormat, productCode),version,string.Empty);
            if (dispayName != null)
            {
                ret = dispayName.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Returns true at the first of the five desktop registry names, in the order listed, whose
        /// install location holds license files; all lookups use the default registry view.
        /// </summary>
        public static bool AnyPreNineApplicationsLicensed()
        {
            List<string> desktopRegistryNames = new List<string>();
            desktopRegistryNames.Add(BuildInfo.DeskTopName);
            desktopRegistryNames.Add(BuildInfo.DeskTopV93Name);
            desktopRegistryNames.Add(BuildInfo.DeskTopV92Name);
            desktopRegistryNames.Add(BuildInfo.DeskTopV91Name);
            desktopRegistryNames.Add(BuildInfo.DeskTopOriginalName);

            foreach (string registryName in desktopRegistryNames)
            {
                if (MainUtils.Licensing.ContainsLicenseFilesWithNoValidation(GetPreviousInstallLocation(registryName, false)))
                {
                    return true;
                }
            }
            return false;
        }

        public static string GetPreviousInstallLocation(string registryName = "", bool x64 = false)
        {
            string ret = string.Empty;
            // A null or empty name falls back to the current product's registry name, so a call
            // with no arguments looks up this product's previous install.
            if (string.IsNullOrEmpty(registryName))
            {
                registryName = RootViewModel.RegistryProductName;
            }
            object installLocation = PlatformRegistry.GetSoftwareValue(
                string.Format(BuildInfo.RegistryKeyFormat, registryName), BuildInfo.RegistryKeyInstallDir, string.Empty, x64);
            if (installLocation != null)
            {
                ret = installLocation.ToString();
            }
            return ret;
        }

        public static string GetPreviousInstalledProductCode()
        {
            string ret = string.Empty;
            object pc = PlatformRegistry.GetSoftwareValue(string.Format(BuildInfo.RegistryKeyFormat, RootViewModel.RegistryProductName), BuildInfo.PreviousProductCodeKeyName, string.Empty);
            if (pc != null)
            {
                ret = pc.ToString();
            }
            return ret;
        }

        private static bool IsLicenseManagerInstalled()
        {
            return RootViewModel.IsLicensed;
        }

        /// <summary>
        /// Discards the error text and lets validation show it in a message box.
        /// </summary>
        public static bool IsLicenseValid(string installFolder)
        {
            string validationError = string.Empty;
            return ValidateMapInfoForUpgrade(installFolder, ref validationError);
        }

        /// <summary>
        /// Passes the error text back to the caller instead of showing it.
        /// </summary>
        public static bool IsLicenseValidReturnError(string installFolder, ref string error)
        {
            return ValidateMapInfoForUpgrade(installFolder, ref error, false);
        }

        private static bool ValidateMapInfoForUpgrade(string installFolder, ref string mapStatusReturn, bool showMessage = true)
        {
            LicenseCheckResult mapStatus = LicenseCheckResult.STATUS_OK;
            mapStatus = CheckPreviousMapInfoBuildDate(installFolder, BuildInfo.BuildDate, BuildInfo.BuildVersion);
            
            // Parse failures and a missing helper pass just like STATUS_OK; the other listed
            // results set mapStatusReturn and then lead to a false return. An exit code that
            // matches no listed member takes the default branch and gets the STATUS_NONE message.
            switch (mapStatus)
            {
                case LicenseCheckResult.STATUS_OK:
                case LicenseCheckResult.STATUS_PARSE_FAILURE:
                case LicenseCheckResult.STATUS_NONE:
                    return true;
                case LicenseCheckResult.STATUS_OLD_MAPINFO:
                    mapStatusReturn = GetStringFromResource(Microsoft.Tools.WindowsInstallerXml.UX.MapinfoStrings.LID_STATUS_OLD_MAPINFO);
                    break;
                case LicenseCheckResult.STATUS_OLD_LICENSE:
                    mapStatusReturn = GetStringFromResource(MapinfoStrings.LID_STATUS_OLD_LICENSE);
                    break;
                case LicenseCheckResult.STATUS_ERROR:
                    mapStatusReturn = GetStringFromResource(MapinfoStrings.LID_STATUS_ERROR);
                    break;
                default:
                    mapStatusReturn = GetStringFromResource(MapinfoStrings.LID_STATUS_NONE);
                    break;
            }

            if(showMessage) MessageBox.Show(mapStatusReturn, GetStringFromResource(MapinfoStrings.LID_PROGRAM_NAME), MessageBoxButton.OK, MessageBoxImage.Hand);
            
            return false;
        }

        /// <summary>
        /// Upgrade is permitted unconditionally, with no check made.
        /// </summary>
        public static bool CanWeUpgradeExistingProduct()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty string when the install location maps to no registry name or when the
        /// working directory value is absent.
        /// </summary>
        public static string GetPreviousMapInfoWorkingDirectory(string installLocation)
        {
            string registryName = MainUtils.Utilities.GetRegistryNameFromInstallLocation(installLocation);
            if (string.IsNullOrEmpty(registryName))
            {
                return string.Empty;
            }
            else
            {
                string foundworkingdir = GetMapInfoVersionString(registryName, BuildInfo.RegistryKeyWorkingDirectoryValue);
                return foundworkingdir;
            }
        }

        private static string GetStringFromResource(string resourceKey)
        {
            return LanguageUtilities.GetStringFromResource(resourceKey);
        }
        
        private static string GetStringFromResourceWithFormat(string resourceKey)
        {
            return resourceKey;
        }
        
    }
}
