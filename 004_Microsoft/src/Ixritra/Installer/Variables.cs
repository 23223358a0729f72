/*
 * Holds three parallel sets of Windows Installer GUIDs, one class per build channel, each with the
 * same constant names so code picks a set by naming a different class. Product codes identify one
 * specific package of the two ArcGIS components. Upgrade codes stay the same across versions of a
 * product, so a newer package can find and replace an older one. The DAPSERVER, DAPPORTAL and
 * MAPINFO entries carry only upgrade codes.
 */
using Microsoft.Tools.WindowsInstallerXml.UX;
using System.Windows;
using Microsoft.Deployment.WindowsInstaller;
using System.Web;


namespace Ixritra.Installer
{
    /// <summary>
    /// Because these are const, their values are copied at compile time into any assembly that
    /// reads them, so changing one requires rebuilding those callers.
    /// </summary>
    public static class IxritraProductCodesRELEASE
    {
        public const string ARCGISTARGET_PRODUCT_CODE = "{02B67D20-1EB1-4BDE-9AEE-E2DA8A810148}";
        public const string ARCGISPLUGIN_PRODUCT_CODE = "{3B4F50E9-2B79-4B91-AFA1-F5B4E7B35A44}";

        public const string ARCGISTARGET_UPGRADE_CODE = "{9A9E10C0-AE2A-459C-A008-64CF7A326887}";
        public const string ARCGISPLUGIN_UPGRADE_CODE = "{C36F4FF5-5275-48C8-8085-4264F1F2622B}";
        public const string DAPSERVER_UPGRADE_CODE = "{0A775CD4-1810-42EE-BC24-E6DF6AC62E89}";
        public const string DAPPORTAL_UPGRADE_CODE = "{A9A600D3-CA63-4343-A661-527F3889F6AC}";
        public const string MAPINFO_UPGRADE_CODE = "{6046DC41-33B8-43E0-9F2E-4C19D17C4802}";
    }

    /// <summary>
    /// Uses the same member names as the release set with different GUIDs, so a caller switching
    /// sets changes only the class name it references.
    /// </summary>
    public static class IxritraProductCodesTESTING
    {
        public const string ARCGISTARGET_PRODUCT_CODE = "{5D1D9DC2-AED0-47B0-A754-37CA4A735FE5}";
        public const string ARCGISPLUGIN_PRODUCT_CODE = "{961707C2-E0A6-4BB2-8666-F99D4D32AA1A}";

        public const string ARCGISTARGET_UPGRADE_CODE = "{5A899314-E7EF-4C53-8C6D-884A67973D51}";
        public const string ARCGISPLUGIN_UPGRADE_CODE = "{D7106DF0-A702-4E89-8341-E5D7D8D6C3BB}";
        public const string DAPSERVER_UPGRADE_CODE = "{2D15431F-16CB-4BE7-8BD7-B79FC89959B3}";
        public const string DAPPORTAL_UPGRADE_CODE = "{0B622DBB-A59A-4B1A-BE03-25E2AB44B939}";
        public const string MAPINFO_UPGRADE_CODE = "{78373CB0-018B-4C08-9D05-A92931981A1C}";
    }

    public static class IxritraProductCodesOMCP
    {
        public const string ARCGISTARGET_PRODUCT_CODE = "{E74B2C79-016D-46A4-97C8-B94C62F5B8FC}";
        public const string ARCGISPLUGIN_PRODUCT_CODE = "{06197D67-8EA1-4B94-B2F2-177276A1149E}";

        public const string ARCGISTARGET_UPGRADE_CODE = "{242804A0-DA11-49D0-8E2D-2F907643447B}";
        public const string ARCGISPLUGIN_UPGRADE_CODE = "{C1830AE6-005E-4537-BDF5-74EC6E619D73}";
        public const string DAPSERVER_UPGRADE_CODE = "{258458A0-282E-497E-B468-435BAB7428D4}";
        public const string DAPPORTAL_UPGRADE_CODE = "{D5F75F21-2B02-48DE-B52F-7231CCF2BECD}";
        public const string MAPINFO_UPGRADE_CODE = "{05E69503-8394-469A-8217-E9FE7F0E2097}";

    }
}
