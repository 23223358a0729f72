/*
 * Gathers the names under which bundle variables are looked up, so callers index
 * Engine.StringVariables or Engine.VersionVariables with these fields instead of literal text.
 * Only the string value matters to the engine; code uses the field name, and in several entries
 * the two differ. MainProductCode, InstallVersion and InstallPatchBaseVersion feed the patch check
 * in AppValidation. The target bundle values read in IsDifferentBundleInstalled and the log keys
 * in ErrorHandling are literal strings with no entry here. The fields are static and not readonly,
 * so an assignment anywhere changes the key for every later lookup.
 */
using System;

namespace MainUtils
{
  public static class BurnVariables
  {
    //determines the installation directory
    public static string InstallDirectory = "InstallDirectory";

    /// <summary>
    /// Key text matches the field name here and in the directory entries that follow.
    /// </summary>
    public static string TempDirectory = "TempDirectory";

    public static string CommonDirectory = "CommonDirectory";

    public static string DataFilesDirectory = "DataFilesDirectory";

    /// <summary>
    /// The x64 keys are distinct variables, so a value set under InstallDirectory is not seen
    /// through InstallDirectoryx64.
    /// </summary>
    public static string InstallDirectoryx64 = "InstallDirectoryx64";

    public static string TempDirectoryx64 = "TempDirectoryx64";

    /// <summary>
    /// The lookup key is REBOOT, not AdminFlag, so searching for the field name will not find the
    /// matching variable outside this code.
    /// </summary>
    public static string AdminFlag = "REBOOT";

    //L = Chinese, D = German, F = French, J = Japanese, K = Korean, P = Portuguese-Brazillian, S = Spanish
    public static string IxritraLanguageFlag = "IXRITRA_LANG";

    //Ixritra layout directory where default layouts are installed/installer log file
    public static string LayoutDirectory = "LayoutDirectory";

    //release notes URL
    public static string ReleaseNotesURL = "ReleaseNotesURL";

    //bundle version
    public static string PreviousVersion = "PreviousVersion";

    //main ProductCode (ArcGIS | x86 | x64 | OM51 | OM52 etc.)
    public static string MainProductCode = "MainProductCode";

    //main Full product name for (ArcGIS | x86 | x64 | OM51 | OM52 etc.)
    public static string MainFullProductName = "MainFullProductName";

    //main product name for (ArcGIS | x86 | x64 | OM51 | OM52 etc.)
    public static string MainProductName = "MainProductName";

    //main product installed folder name for (x64 | OM51 | OM52 etc.)
    public static string MainProductInstallFolderName = "MainProductInstallFolderName";

    //Target Version which is compare with the version querried from registry
    //setting to 9.3.1(default) if SP is not 0 or empty || 9.3(default)
    public static string InstallVersion = "InstallVersion";

    //The version to be displayed on add_remove or programs dialog
    public static string InstallDisplayVersion = "InstallDisplayVersion";

    //desktop version information, used both for Arc and Map
    public static string DeskVersion = "DeskVersion";

    //Upgrade populated by Python script for x64 : {E4900354-3753-42A3-8C5A-E4C3AF2CD948}
    public static string InstallUpgradeCode = "InstallUpgradeCode";

    //Main service pack value. Will be set to 0 if empty. Used for del_registry_for_sp && upgrade
    //x-financial64 -> SP2
    public static string InstallSPVersion = "InstallSPVersion";

    //Previous version to patch against
    public static string InstallPatchBaseVersion = "InstallPatchBaseVersion";

    public static string InstallBuildDate = "InstallBuildDate";

    //current bundle id
    public static string CurrentBundleProductCode = "CurrentBundleProductCode";

    //target bundle productCode : {166FBD96-6B8F-4CB9-B639-7CBA8E968B9E}. Used for the bundle upgrade check
    public static string TargetBundleProductCode = "TargetBundleProductCode";

    //Used for the bundle upgrade check. E.g. TargetMontajBundleRegValue, PlatformVariables["BundleVersion"], PlatformVariables["TargetBundleRegValue"]
    public static string CurrentBundleVersion = "CurrentBundleVersion";

    //previous OS service pack
    public static string ISServicePack = "ISServicePack";

    //Installed folders location. e.g. C:\Ixritra\Desktop;C:\Ixritra\Ixritra Connector;C:\Ixritra\Ixritra Montaj
    public static string InstallFolders = "InstallFolders";

    //need this variable because we need 93 to be set even if we install 10.0 because of version querrying in OSM 
    public static string ARPVersion = "ARPVersion";

    //previous single installation registry value/used by mapinfo_upgrade python script to check where ArcGIS or x64 target is already installed
    public static string PreviousSingleInstallFolder = "PreviousSingleInstallFolder";

    /// <summary>
    /// These previous-folder keys all use the field name as their text. Renaming a field leaves the
    /// key unchanged, but changing the text breaks any variable defined under the old name.
    /// </summary>
    public static string PreviousOMInstallFolder = "PreviousOMInstallFolder";

    public static string PreviousOMEduInstallFolder = "PreviousOMEduInstallFolder";

    public static string PreviousOMTargetInstallFolder = "PreviousOMTargetInstallFolder";

    public static string PreviousOMViewerInstallFolder = "PreviousOMViewerInstallFolder";

    public static string PreviousTFAInstallFolder = "PreviousTFAInstallFolder";

    public static string PreviousPFAInstallFolder = "PreviousPFAInstallFolder";

    public static string PreviousMapInfoInstallFolder = "PreviousMapInfoInstallFolder";

    //main product code from the upgrade dialog
    public static string MajorUpgradeProductCode = "MajorUpgradeProductCode";

    //the name or IP address where the DAP Server has been installed
    public static string DAPServerName = "DAPServerName";

    //DAP domain name
    public static string DAPDomainName = "DAPDomainName";

    //the login name associated with the computer account for the operator
    public static string DAPUserName = "DAPUserName";

    //user password
    public static string DAPUserPassword = "DAPUserPassword";

    //URL of DAP Server web client
    public static string DAPServerURL = "DAPServerURL";

    //password associated with the logged-on operator controlling the installation. This password is used for encrypting credentials and application account information
    public static string DAPServerPassword = "DAPServerPassword";

    //update the storage folder of the DAP Server
    public static string DAPStorageFolder = "DAPStorageFolder";

    //update the data files for the DAP Server
    public static string DAPDataFolder = "DAPDataFolder";

    //port number that the DAP Portal listens to
    public static string DAPPortalPort = "DAPPortalPort";

    //port number that the DAP Service listens to
    public static string DAPServicePort = "DAPServicePort";

    //database server and port for the SQL Server
    public static string DAPDatabaseHost = "DAPDatabaseHost";

    //database server
    public static string DAPDatabaseServer = "DAPDatabaseServer";

    //the name of the existing database to upgrade
    public static string DAPDatabaseName = "DAPDatabaseName";

    //username for the DAP Server intallation or upgrade is run as
    public static string DAPDatabaseUsername = "DAPDatabaseUsername";

    //password for the DAP Server intallation or upgrade is run as
    public static string DAPDatabasePassword = "DAPDatabasePassword";

    //server public URL,starting with tcp and terminating with /ixritra. e.g. if the name of the server is s_name and the port is 4142, the URL will be: tcp://s_name:4142/ixritra
    public static string DAPPortalServerURL = "DAPPortalServerURL";

    //The name of the domain where the users and groups reside e.g. MYDOMAIN
    public static string DAPLDAPDomain = "DAPLDAPDomain";

    //the users and groups group
    public static string DAPLDAPGroup = "DAPLDAPGroup";

    //the file associated with the DAP Service server certificate
    public static string DAPCertificateFile = "DAPCertificateFile";

    //the file associated with the DAP Service key
    public static string DAPKeyFile = "DAPKeyFile";

    /// <summary>
    /// From here on, the flag entries use upper-case keys with underscores that differ from their
    /// field names; for example, InstallOMCoreFlag looks up INSTALL_OM_CORE.
    /// </summary>
    public static string InstallOMCoreFlag = "INSTALL_OM_CORE";

    public static string InstallOMEduFlag = "INSTALL_OM_EDU";

    public static string InstallOMTargetFlag = "INSTALL_OM_TARGET";

    public static string InstallOMViewerFlag = "INSTALL_OM_VIEWER";

    public static string InstallTFAFlag = "INSTALL_TFA";

    public static string InstallPFAFlag = "INSTALL_PFA";

    public static string InstallMIFlag = "INSTALL_MI";

    /// <summary>
    /// Read through Engine.VersionVariables and handed to AppValidation as a Version, which is
    /// compared with the installed desktop version on major, minor and build.
    /// </summary>
    public static string ArcGISSupportedVersion = "ArcGISSupportedVersion";

    ///Other ProductCodes
    public static string x86ProductCode = "x86ProductCode";

    public static string x64ProductCode = "x64ProductCode";

    public static string x86ProductName = "x86ProductName";

    public static string x64ProductName = "x64ProductName";

    /// <summary>
    /// Another pair whose keys differ from the names: x86InstallFlag is INSTALL_x86_PACKAGE, which
    /// keeps a lower-case x86 or x64 inside an otherwise upper-case key.
    /// </summary>
    public static string x86InstallFlag = "INSTALL_x86_PACKAGE";

    public static string x64InstallFlag = "INSTALL_x64_PACKAGE";

    /// <summary>
    /// The key INSTALL_PROC_MODULES shares no wording with the field name, so match on the string
    /// when tracing it.
    /// </summary>
    public static string installLicensedModulesFlag = "INSTALL_PROC_MODULES";

    /// <summary>
    /// Likewise, ArcEngineFlag maps to INSTALL_ARCCORE_SUPP.
    /// </summary>
    public static string ArcEngineFlag = "INSTALL_ARCCORE_SUPP";

    public static string CoreRegName = "CoreRegName";

    public static string Corex64ProductCodeList = "Corex64ProductCodeList";

    public static string Corex86ProductCodeList = "Corex86ProductCodeList";

    public static string AllProductCodeList = "AllProductCodeList";

    public static string MapInfoWorkDir = "MapInfoWorkDir";

    public static string PostInstallCommands = "PostInstallCommands";

    public static string UtilityInstallCommands = "UtilityInstallCommands";

    /// <summary>
    /// The key is INSTALL_MSACCESS_ENGINE, not the field name.
    /// </summary>
    public static string AccessDatabaseEngineFlag = "INSTALL_MSACCESS_ENGINE";

    public static string FlexLMFile = "FlexLMFile";

    public static string ClientKeyFile = "ClientKeyFile";

    public static string QualeRoKeyFile = "QualeRoKeyFile";

    //breadcrumb variable
    public static string UpgradeMessageText = "UpgradeMessageText";

    //Min or EXT installation
    public static string ModuleBuildFlag = "MODULE_BUILD";

    // Values of the flag variables (InstallOMCoreFlag and the others): set and not set.
    public static string Flag = "1";
    public static string NoFlag = "0";

    // Product names under which earlier installs keep their registry folders; the licence picker
    // looks through them and shows the first as its title.
    public static string MainFullProductNameWithoutYear = "Oasis montaj";
    public static string MontajProductShortName = "montaj";
    public static string IxritraProductName = "Ixritra";
  }
}
