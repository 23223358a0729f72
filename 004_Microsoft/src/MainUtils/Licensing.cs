/*
 * Decides which earlier editions are installed and which products the user may install. Installed
 * editions are found by Windows Installer upgrade code and kept only when they are older than the
 * bundle's InstallVersion Burn variable; the TFA and PFA major versions are offset before the
 * comparison. Licence files are checked, removed or copied under the Constants.LICENSE subfolder,
 * using three file patterns. Rights come from MontajBootstrapper.IxritraConnect: GetMarbles turns
 * them into a sorted set that the Has*Entitlement methods test, and EvaluatePSFlags writes YES or
 * NO Burn variables for each product from that set.
 */
using ClassLibrary;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Tools.WindowsInstallerXml.UX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MainUtils
{
    public static class Licensing
    {
        #region Get Currently Installed Product and Application Features

        /// <summary>
        /// Get the list of installed application from previous single installer
        /// </summary>
        public static List<string> GetInstalledApplicationsFromPreviousSingleInstaller()
        {
            // Finds the earlier single installer's location by its upgrade code and turns it into
            // a registry name. It then keeps every value name under that name's Licensing key
            // whose value text is exactly "ON"; the match is case-sensitive, and any missing step
            // yields an empty list, never null.
            List<string> list = new List<string>();
            string installLocation = MSI.GetInstallLocation(Constants.ONLINEAPP_UPGRADECODE);
            string registryName = Utilities.GetRegistryNameFromInstallLocation(installLocation);

            if (!string.IsNullOrEmpty(registryName))
            {
                string registryPath = string.Format(@"Software\Wow6432Node\Ixritra\OasisMontaj\{0}\Licensing", registryName);
                string[] values = PlatformRegistry.GetSoftwareValueNames(registryPath, false);
                if (values != null)
                {
                    foreach (string app in values)
                    {
                        object value = PlatformRegistry.GetSoftwareValue(registryPath, app, null, false);
                        if (value != null && value.ToString().Equals("ON"))
                        {
                            list.Add(app);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Gets the currently installed oasismontaj install folder.
        /// </summary>
        public static Tuple<string, string, Version> GetCurrentlyInstalledOMInstallFolder()
        {
            // Each of these wrappers returns (product label, install folder, installed version),
            // or null when GetCurrentlyInstalledDetails finds nothing older than this bundle.
            var detailSet = GetCurrentlyInstalledDetails(Constants.OA_UPGRADECODE, 0);
            if (detailSet != null) return new Tuple<string, string, Version>(Constants.OMPRODUCT, detailSet.Item1, detailSet.Item2);

            return null;
        }

        /// <summary>
        /// Gets the currently installed oasismontaj educational edition install folder.
        /// </summary>
        public static Tuple<string, string, Version> GetCurrentlyInstalledOMEduInstallFolder()
        {
            var detailSet = GetCurrentlyInstalledDetails(Constants.EDUCATIONAL_EDITION_UPGRADECODE, 0);
            if (detailSet != null) return new Tuple<string, string, Version>(Constants.EDUCATIONALEDITION, detailSet.Item1, detailSet.Item2);

            return null;
        }

        /// <summary>
        /// Gets the currently installed oasismontaj target install folder.
        /// </summary>
        public static Tuple<string, string, Version> GetCurrentlyInstalledOMTargetInstallFolder()
        {
            var detailSet = GetCurrentlyInstalledDetails(Constants.TARGET_UPGRADECODE, 0);
            if (detailSet != null) return new Tuple<string, string, Version>(Constants.TARGET, detailSet.Item1, detailSet.Item2);

            return null;
        }

        /// <summary>
        /// Gets the currently installed oasismontaj viewer install folder.
        /// </summary>
        public static Tuple<string, string, Version> GetCurrentlyInstalledOMViewerInstallFolder()
        {
            var detailSet = GetCurrentlyInstalledDetails(Constants.VIEWER_UPGRADECODE, 0);
            if (detailSet != null) return new Tuple<string, string, Version>(Constants.WEBVIEWER, detailSet.Item1, detailSet.Item2);

            return null;
        }

        /// <summary>
        /// Gets the currently installed TFA install folder.
        /// </summary>
        public static Tuple<string, string, Version> GetCurrentlyInstalledTFAInstallFolder()
        {
            // The offset 4 is added to the installed major version before comparing. With a bundle
            // InstallVersion of 10.2.0, TFA 6.1.0 becomes 10.1.0 and is reported, while TFA 6.2.0
            // becomes 10.2.0, is not lower, and gives null.
            var detailSet = GetCurrentlyInstalledDetails(Constants.TFA_UPGRADECODE, 4);
            if (detailSet != null) return new Tuple<string, string, Version>(Constants.TFAPRODUCT, detailSet.Item1, detailSet.Item2);

            return null;
        }

        /// <summary>
        /// Gets the currently installed PFA install folder.
        /// </summary>
        public static Tuple<string, string, Version> GetCurrentlyInstalledPFAInstallFolder()
        {
            // PFA uses an offset of 5, so an installed PFA 5.1.0 is compared as 10.1.0.
            var detailSet = GetCurrentlyInstalledDetails(Constants.PFA_UPGRADECODE, 5);
            if (detailSet != null) return new Tuple<string, string, Version>(Constants.PFAPRODUCT, detailSet.Item1, detailSet.Item2);

            return null;
        }

        /// <summary>
        /// Determines whether a previous TFA version is installed.
        /// </summary>
        public static bool IsPreviousTFAInstalled()
        {
            // Uses the same offset as GetCurrentlyInstalledTFAInstallFolder, so both agree on
            // whether an older TFA is present.
            return GetCurrentlyInstalledDetails(Constants.TFA_UPGRADECODE, 4) != null;
        }

        /// <summary>
        /// Determines whether a previous PFA version is installed.
        /// </summary>
        public static bool IsPreviousPFAInstalled()
        {
            return GetCurrentlyInstalledDetails(Constants.PFA_UPGRADECODE, 5) != null;
        }

        /// <summary>
        /// Gets the currently installed mapinfo connector install folder.
        /// </summary>
        public static Tuple<string, string, Version> GetCurrentlyInstalledMapinfoInstallFolder()
        {
            var detailSet = GetCurrentlyInstalledDetails(Constants.MONTAJCONNECT_UPGRADECODE, 0);
            if (detailSet != null) return new Tuple<string, string, Version>(Constants.MAPINFOCONNECTOR, detailSet.Item1, detailSet.Item2);

            return null;
        }

        /// <summary>
        /// Looks up the install location and version string by upgrade code. They are returned only
        /// when the location is non-empty, both version strings parse, and the bundle's version is
        /// higher once the offset in version is applied. Any exception inside the try, including
        /// one from a bad InstallVersion variable, is swallowed and yields null, the same as not
        /// installed.
        /// </summary>
        private static Tuple<string, Version> GetCurrentlyInstalledDetails(string upgradeCode, int version)
        {
            var pair = MSI.GetInstallLocationAndVersionUsingUpgradeCode(upgradeCode);
            if (!string.IsNullOrEmpty(pair.Item1))
            {
                try
                {
                    Version installedVersion = new Version(pair.Item2);
                    if (IsUpgradeVersionGreaterThanCurrentVersion(new Version(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallVersion]), installedVersion, version))
                    {
                        return new Tuple<string, Version>(pair.Item1, installedVersion);
                    }
                }
                catch
                {
                    // invalid version
                }
            }
            return null;
        }

        /// <summary>
        /// Determines whether [is upgrade version greater than current version] [the specified new version].
        /// </summary>
        private static bool IsUpgradeVersionGreaterThanCurrentVersion(Version newVersion, Version oldVersion, int diff)
        {
            Version newVersionD = new Version(newVersion.Major, newVersion.Minor, newVersion.Build);
            Version oldVersionD = new Version(oldVersion.Major + diff, oldVersion.Minor, oldVersion.Build);

            // The test is strictly greater, so an installed edition at the same major.minor.build
            // as the bundle is not treated as older.
            return newVersionD > oldVersionD;
        }

        #endregion

        #region Check For Licensing Files

        /// <summary>
        /// Ables to check whether license files exists in a location.
        /// </summary>
        public static bool ContainsLicenseFiles(string location, ref string error, bool validate = false)
        {
            // A null or empty location returns false without touching the disk.
            if (string.IsNullOrEmpty(location))
            {
                return false;
            }

            var licenseDir = new DirectoryInfo(Path.Combine(location, Constants.LICENSE));
            // All three file kinds must each match at least one file; if any one is missing the
            // method returns false and no validation is attempted.
            if (licenseDir.Exists
                && licenseDir.GetFiles(Constants.COPYRIGHT_LICENSE_FILENAME).Length > 0
                && licenseDir.GetFiles(Constants.MONTAJ_LICENSE).Length > 0
                && licenseDir.GetFiles("*.rskey").Length > 0)
            {
                if (validate)
                {
                    // Validation reports only through error; its outcome does not change the true
                    // returned below, so callers that need validity must inspect error.
                    global::Utilities.PreviousVersion.IsLicenseValidReturnError(location, ref error);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ables to check whether license files exists in a location.
        /// </summary>
        public static bool ContainsLicenseFilesWithNoValidation(string location)
        {
            // The error text is thrown away because validation is off.
            string error = string.Empty;
            return ContainsLicenseFiles(location, ref error, false);
        }

        #endregion

        #region Remove and Copy License Files

        /// <summary>
        /// Removes the license files.
        /// </summary>
        public static void RemoveLicenseFiles(string location)
        {
            // Deletion happens only when all three file kinds are present; a folder missing any of
            // them keeps all of its files.
            if (ContainsLicenseFilesWithNoValidation(location))
            {
                DirectoryInfo licenseDir = new DirectoryInfo(Path.Combine(location, Constants.LICENSE));
                if (licenseDir.Exists)
                {
                    // These patterns are the ones ContainsLicenseFiles tests, so only the files
                    // that made that check pass are targeted.
                    Utilities.DeleteFilesContinueOnError(licenseDir.GetFiles(Constants.COPYRIGHT_LICENSE_FILENAME));
                    Utilities.DeleteFilesContinueOnError(licenseDir.GetFiles(Constants.MONTAJ_LICENSE));
                    Utilities.DeleteFilesContinueOnError(licenseDir.GetFiles("*.rskey"));
                }
            }
        }

        /// <summary>
        /// Copies the license files.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyLicenseFiles(DirectoryInfo source, DirectoryInfo destination)
        {
            // Both folders are built under source from the program-data and company or state
            // constants. Nothing is copied unless the first folder exists; when it does, the
            // second is created if needed, and the first folder's files are copied both to
            // destination and into it.
            var licDirAll = new DirectoryInfo(Path.Combine(source.FullName, Constants.OS_ALL_USERS_PROGRAM_DATA, Constants.IXRITRA_COMPANY));
            var licDirWin = new DirectoryInfo(Path.Combine(source.FullName, Constants.OS_ALL_USERS_PROGRAM_DATA, Constants.OASISMONTAJ_STATE));
            if (licDirAll.Exists)
            {
                if (!licDirWin.Exists)
                {
                    licDirWin.Create();
                }

                Utilities.CopyFiles(licDirAll, destination);
                Utilities.CopyFiles(licDirAll, licDirWin);
            }
        }

#endregion

        #region Validate Entitlements

        /// <summary>
        /// Gets the list of licensed marbles from Ixritra Connect Online DLL utilities.
        /// </summary>
        /// <returns></returns>
        public static SortedSet<string> GetMarbles()
        {
            SortedSet<string> marbles = new SortedSet<string>();
            try
            {
                // Rights are copied into a SortedSet, which removes duplicates. If reading them
                // throws, the error is logged and the empty set is returned, so every
                // Has*Entitlement check on it returns false.
                var ixritraMarbles = MontajBootstrapper.IxritraConnect.Rights;
                if (ixritraMarbles != null)
                {
                    marbles = new SortedSet<string>(ixritraMarbles);
                }
            }
            catch (Exception ex)
            {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Prefabrication error while trying to validate licenses, Validation OK - it means we were not able to validate due to a failure.");
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, ex.Message);
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, ex.StackTrace);
            }
            return marbles;
        }

        /// <summary>
        /// Determines whether [this instance] has any rights.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [has licensed rights]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasLicensedRights()
        {
            // Returns true only when at least one right falls outside the three default rights.
            // For example, rights {MARBLE_MONTAJ_APP, MARBLE_ONLINE_APP} leave nothing after
            // Except and give false, while adding MARBLE_OASISMONTAJ leaves one right and gives
            // true. A null IxritraConnect or null Rights also gives false.
            if (MontajBootstrapper.IxritraConnect != null && MontajBootstrapper.IxritraConnect.Rights != null)
            {
                var licRightsInRegistry = MontajBootstrapper.IxritraConnect.Rights;
                var defaultRights = new List<string> { Constants.MARBLE_EMBEDDED_GECO, Constants.MARBLE_MONTAJ_APP, Constants.MARBLE_ONLINE_APP };
                return licRightsInRegistry.Except(defaultRights).Any();
            }
            return false;
        }

        /// <summary>
        /// Determines whether [has montaj entitlement] [the specified marbles].
        /// </summary>
        public static bool HasMontajEntitlement(SortedSet<string> marbles)
        {
            // An educational right overrides the desktop right: a set holding both
            // MARBLE_OASISMONTAJ and an educational right returns false here.
            return marbles.Contains(Constants.MARBLE_OASISMONTAJ) && !HasEducationalEntitlement(marbles);
        }

        /// <summary>
        /// Determines whether [has target entitlement] [the specified marbles].
        /// </summary>
        public static bool HasTargetEntitlement(SortedSet<string> marbles)
        {
            return marbles.Contains(Constants.MARBLE_OASISMONTAJ_TARGET);
        }

        /// <summary>
        /// Determines whether [has educational entitlement] [the specified marbles].
        /// </summary>
        public static bool HasEducationalEntitlement(SortedSet<string> marbles)
        {
            List<string> list = new List<string> { Constants.MARBLE_EDUCATIONAL_OASISMONTAJ, Constants.MARBLE_EDUCATIONAL_OASISMONTAJ_2D };
            // True when either educational right is present.
            return marbles.Intersect(list).Any();
        }

        /// <summary>
        /// Determines whether [has TFA entitlement] [the specified marbles].
        /// </summary>
        /// <param name="marbles">The marbles.</param>
        public static bool HasTFAEntitlement(SortedSet<string> marbles)
        {
            var list = new List<string> { Constants.MARBLE_TFA, Constants.MARBLE_SENSORSOFT };
            // Either the TFA right or the SensorSoft right is enough.
            return (marbles.Intersect(list).Any());
        }

        /// <summary>
        /// Gets the list of products in UXO bundle for 10.1.2.
        /// </summary>
        internal static List<string> GetModellingRightCodes()
        {
            // The list also holds the educational right, so HasModellingEntitlement is true for an
            // educational user who has no UXO right; GetModellingRightNames maps this same list.
            return new List<string> { Constants.MARBLE_UXO_10,               // core package
                                            Constants.MARBLE_UXO_MAGNETICS_10, // magnetics
                                            Constants.MARBLE_UXO_EM_10,        // em
                                            Constants.MARBLE_UXO_INTEGRATION_10, // integration
                                            Constants.UXO_MODELLING,           // modelling license
                                            Constants.UXO_MODELLING_TEIGEN, // modelling license, teigen option
                                            Constants.UXO_MODELLING_GICON, // modelling license, gicon option
                                            Constants.MARBLE_EDUCATIONAL_OASISMONTAJ}; // edu license
        }

        /// <summary>
        /// Gets the list of products in UXO bundle
        /// </summary>
        internal static List<string> GetModellingRightNames()
        {
            // Maps each code to its display name through GetRightsName, in list order, and leaves
            // out codes with no name, so the result can be shorter than the code list or empty.
            var list = new List<string>();

            foreach (string item in GetModellingRightCodes())
            {
                string right = MontajBootstrapper.IxritraConnect.GetRightsName(item);
                if (right != null) list.Add(right);
            }
            return list;
        }

        /// <summary>
        /// Determines whether [has modelling entitlement] [the specified marbles].
        /// </summary>
        public static bool HasModellingEntitlement(SortedSet<string> marbles)
        {
            List<string> list = GetModellingRightCodes();
            return (marbles.Intersect(list).Any());
        }

        /// <summary>
        /// Gets the list of products in CS bundle
        /// </summary>
        internal static List<string> GetUxoRightCodes()
        {
            // HasUXOEntitlement and GetUxoRightNames both use these four codes, so changing this
            // list changes both.
            return new List<string> { Constants.MARBLE_CSDOWHOLE_MAIN,        // core package
                                            Constants.MARBLE_CSEM_MAIN,        // em1d
                                            Constants.MARBLE_CSDOWHOLE_EM,     // downholeem
                                            Constants.MARBLE_CSEM_VOXI // voxi
            };
        }

        /// <summary>
        /// Gets the list of products in CS bundle
        /// </summary>
        internal static List<string> GetUxoRightNames()
        {
            var list = new List<string>();

            foreach (string item in GetUxoRightCodes())
            {
                string right = MontajBootstrapper.IxritraConnect.GetRightsName(item);
                if (right != null) list.Add(right);
            }
            return list;
        }

        /// <summary>
        /// Determines whether current user has any UXO licenses
        /// </summary>
        public static bool HasUXOEntitlement(SortedSet<string> marbles)
        {
            List<string> list = GetUxoRightCodes();
            return (marbles.Intersect(list).Any());
        }

        /// <summary>
        /// Determines whether current user has any UXO AND CS licenses
        /// </summary>
        public static bool HasUXOAndCSEntitlement(SortedSet<string> marbles)
        {
            List<string> list = new List<string> { Constants.MARBLE_CSDOWHOLE_MAIN, Constants.MARBLE_CSEM_VOXI };
            // Either of the two codes is enough; Any over the intersection does not require both.
            return (marbles.Intersect(list).Any());
        }

        /// <summary>
        /// Determines whether [has arcgis pro entitlement] [the specified licenses].
        /// </summary>
        public static bool HasArcGISProEntitlement(SortedSet<string> marbles)
        {
            List<string> list = new List<string> { Constants.MARBLE_ARCGIS_PRO };
            return (marbles.Intersect(list).Any());
        }

        /// <summary>
        /// Get the code of the license which represents ArcEngine
        /// </summary>
        internal static string GetArcEngineRightCode()
        {
            return Constants.MARBLE_ARCENGINE;
        }

        /// <summary>
        /// Get the IxritraConnect Right which represents ArcEngine
        /// </summary>
        internal static string GetArcEngineRightName()
        {
            return MontajBootstrapper.IxritraConnect.GetRightsName(GetArcEngineRightCode());
        }

        /// <summary>
        /// Determines whether current user has any ARCENGINE licenses
        /// also user must have Montaj Desktop or Montaj Target to enable Arcengine
        /// </summary>
        public static bool HasArcEngineEntitlement(SortedSet<string> marbles)
        {
            // Needs the ArcEngine right plus a desktop or target right. Because
            // HasMontajEntitlement excludes educational users, an educational user also needs the
            // target right to pass.
            return marbles.Contains(GetArcEngineRightCode()) && (HasMontajEntitlement(marbles) || HasTargetEntitlement(marbles));
        }

        /// <summary>
        /// Sets one Burn string variable per PS product code to YES or NO from the licence list
        /// held in PSProductLicenses&lt;code&gt;, then sets PS_PRODUCT_IN_LICENSE if that variable
        /// exists. Codes whose own variable or licence variable is missing, or whose licence list
        /// is empty after dropping empty entries, are left untouched. Example: with PSProductCodes
        /// "A,B", PSProductLicensesA "X,Y", marbles {Y}, enable true and force false, A becomes
        /// YES, B has no metadata and is unchanged, and PS_PRODUCT_IN_LICENSE becomes YES.
        /// </summary>
        public static void EvaluatePSFlags(SortedSet<string> marbles, bool enable, bool force, bool includeFromUxo)
        {
            if (MontajBootstrapper.Model.Engine.StringVariables.Contains("PSProductCodes"))
            {
                string[] psCodes1 = MontajBootstrapper.Model.Engine.StringVariables["PSProductCodes"].Split(',');
                bool psProductInLicense = false;

                foreach (string psCode in psCodes1)
                {
                    string psProductLicenses = string.Format("PSProductLicenses{0}", psCode);
                    if (MontajBootstrapper.Model.Engine.StringVariables.Contains(psCode) && MontajBootstrapper.Model.Engine.StringVariables.Contains(psProductLicenses))
                    {
                        string[] productLicensesFromMetaData = MontajBootstrapper.Model.Engine.StringVariables[psProductLicenses].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (productLicensesFromMetaData.Length != 0)
                        {
                            // With enable true, force sets YES even without a matching licence and
                            // also counts toward PS_PRODUCT_IN_LICENSE; with enable false, every
                            // code that has metadata is set to NO.
                            if (enable)
                            {
                                bool productLicenseExists = marbles.Intersect(productLicensesFromMetaData).Any();
                                MontajBootstrapper.Model.Engine.StringVariables[psCode] = (productLicenseExists || force) ? Constants.YES_STRING : Constants.NO_STRING;
                                if (productLicenseExists || force) psProductInLicense = true;
                                continue;
                            }
                            else
                            {
                                MontajBootstrapper.Model.Engine.StringVariables[psCode] = Constants.NO_STRING;
                                continue;
                            }
                        }
                    }
                }
                if (MontajBootstrapper.Model.Engine.StringVariables.Contains("PS_PRODUCT_IN_LICENSE"))
                {
                    // includeFromUxo forces YES regardless of enable or any match; otherwise YES
                    // needs enable and at least one product set to YES.
                    MontajBootstrapper.Model.Engine.StringVariables["PS_PRODUCT_IN_LICENSE"] = (psProductInLicense && enable) || includeFromUxo ? Constants.YES_STRING : Constants.NO_STRING;
                }
            }
        }

        /// <summary>
        /// Returns the display name of the first licence code in
        /// PSProductLicenses&lt;productCode&gt; that GetRightsName resolves, or null when the
        /// variable is missing or empty, or when no code resolves.
        /// </summary>
        internal static string FindEntitlementRightName(string productCode)
        {
            string productLicensesMetaVariable = string.Format("PSProductLicenses{0}", productCode);
            if (MontajBootstrapper.Model.Engine.StringVariables.Contains(productLicensesMetaVariable))
            {
                string[] productLicensesFromMetaData = MontajBootstrapper.Model.Engine.StringVariables[productLicensesMetaVariable].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (productLicensesFromMetaData.Length != 0)
                {
                    foreach (string productLicenseCode in productLicensesFromMetaData)
                    {
                        string licRightFromCode = MontajBootstrapper.IxritraConnect.GetRightsName(productLicenseCode);
                        if (licRightFromCode != null) return licRightFromCode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Validates the entitlements
        /// </summary>
        /// <returns>True if no expired entitlement was found, False otherwise</returns>
        public static bool IsEntitlementsValid(out string errorMessage)
        {
            // An error is set only when the user has rights beyond the defaults and the
            // entitlement is marked as expired. A failure while checking is logged and treated as
            // valid, so the method returns true unless the message was filled in.
            errorMessage = string.Empty;
            try
            {
                if (HasLicensedRights() && MontajBootstrapper.IxritraConnect.EntitlementExpired)
                {
                    errorMessage = Licensing.GetEntitlementExpiryMessage(Constants.ENTITLEMENT_VALIDATIONCHECK_STRING);
                }
            }
            catch (Exception ex)
            {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Prefabrication error while trying to validate licenses, Validation OK - it means we were not able to validate due to a failure.");
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, ex.Message);
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, ex.StackTrace);
            }

            return string.IsNullOrEmpty(errorMessage);
        }

        #endregion

        #region Get Messages

        private static string GetEntitlementExpiryMessage(string key)
        {
            // Falls back to the key itself when no localised text exists, so for a non-empty key
            // the message is never empty and IsEntitlementsValid then returns false.
            return LanguageUtilities.GetStringFromResource(key);
        }

        #endregion
    }
}
