namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    public partial class ProgressViewModel
    {
        private static Model Model => MontajBootstrapper.Model;

        /// <summary>
        /// The bundle's package ids and prefixes that the progress handlers compare against, the
        /// bundle versions shown for each edition, and the units of the progress texts. The module
        /// prefix and the FlashPlayer name are lower case: they are also matched against lowered
        /// ids and messages.
        /// </summary>
        private static class MainUtils
        {
            public const string Package_ModulePrefix = "module";
            public const string Package_CoreModule_Prefix = "modulecore";
            public const string Package_XPort_Prefix = "XPort";
            public const string Package_TA_Prefix = "TA";
            public const string Package_VSTA_Prefix = "VSTA";
            public const string Package_15_Python_Components = "Python15Components";
            public const string Package_64bit_Modules = "Modules64";
            public const string Package_32bit_Modules = "Modules32";
            public const string Package_ArcGIS_Pro_Add_In = "ArcGISProAddIn";
            public const string Package_ARC_Desktop_Extension = "ArcDesktopExtension";
            public const string Package_Integrated_Authoring = "IntegratedAuthoring";
            public const string Package_XPort_for_EDT_Groups = "XPortEDTGroups";
            public const string Package_Presentation_Framework_App = "PresentationFrameworkApp";
            public const string Package_Iterate_All_Packages_Variable = "AllPackages";
            public const string Package_Local_Help = "moduleLocalHelp";
            public const string Package_SDK = "moduleSDK";
            public const string Package_SDK64 = "moduleSDK64";
            public const string Package_VC2017Redist_x86 = "VC2017Redist_x86";
            public const string Package_VC2017Redist_x64 = "VC2017Redist_x64";
            public const string Package_BundleVersion16_1 = "16.1";
            public const string Package_BundleVersion16_3 = "16.3";
            public const string Package_BundleVersion16_8 = "16.8";
            public const string Package_BundleVersion16_9 = "16.9";
            public const string Variable_BundleVersion = "Version {0}";
            public const string Cache_Acquisition_Auth_Prefix = "Auth";
            public const string FlashPlayer = "flashplayer";
            public const string Units_Format_Two_Decimals = "0.00";
            public const string Units_MB = " MB";
        }
    }
}
