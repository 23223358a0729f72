namespace ClassLibrary
{
    /// <summary>
    /// Fixed names the installer code compares against: culture codes, the YES/NO text of bundle
    /// variables, licence file locations and patterns, Windows Installer upgrade codes and product
    /// labels of the earlier editions, and the licensing rights ("marbles") that decide which
    /// components a user may install.
    /// </summary>
    public static class Constants
    {
        // Cultures the bootstrapper is translated into.
        public const string ENGLISH_US_LCID = "en-US";
        public const string CHINESE_CN_LCID = "zh-CN";
        public const string CHINESE_SG_LCID = "zh-SG";

        // Text of the YES/NO bundle variables.
        public const string YES_STRING = "YES";
        public const string NO_STRING = "NO";

        // Licence files of an install folder: the subfolder and the file kinds.
        public const string LICENSE = @"user\lic";
        public const string COPYRIGHT_LICENSE_FILENAME = "*.ixritra_license";
        public const string MONTAJ_LICENSE = "*.ixritra_lm";

        // Licence folders under a drive's program data.
        public const string OS_ALL_USERS_PROGRAM_DATA = "ProgramData";
        public const string IXRITRA_COMPANY = "Ixritra";
        public const string OASISMONTAJ_STATE = "OasisMontaj";

        // Resource id of the message about an expired entitlement.
        public const string ENTITLEMENT_VALIDATIONCHECK_STRING = "ENTITLEMENT_EXPIRED";

        // Upgrade codes of the earlier editions and products.
        public const string OA_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D61}";
        public const string EDUCATIONAL_EDITION_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D62}";
        public const string TARGET_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D63}";
        public const string VIEWER_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D64}";
        public const string TFA_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D65}";
        public const string PFA_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D66}";
        public const string MONTAJCONNECT_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D67}";
        public const string ONLINEAPP_UPGRADECODE = "{5B0C3D2E-7A41-4C58-9E0F-1D2A3B4C5D68}";

        // Product labels reported with each earlier install.
        public const string OMPRODUCT = "Oasis montaj";
        public const string EDUCATIONALEDITION = "Oasis montaj Educational";
        public const string TARGET = "Target";
        public const string WEBVIEWER = "Ixritra Viewer";
        public const string TFAPRODUCT = "TFA";
        public const string PFAPRODUCT = "PFA";
        public const string MAPINFOCONNECTOR = "MapInfo Connector";

        // Licensing rights.
        public const string MARBLE_EMBEDDED_GECO = "embedded_geco";
        public const string MARBLE_MONTAJ_APP = "montaj_app";
        public const string MARBLE_ONLINE_APP = "online_app";
        public const string MARBLE_OASISMONTAJ = "oasismontaj";
        public const string MARBLE_OASISMONTAJ_TARGET = "oasismontaj_target";
        public const string MARBLE_EDUCATIONAL_OASISMONTAJ = "educational_oasismontaj";
        public const string MARBLE_EDUCATIONAL_OASISMONTAJ_2D = "educational_oasismontaj_2d";
        public const string MARBLE_TFA = "tfa";
        public const string MARBLE_SENSORSOFT = "sensorsoft";
        public const string MARBLE_UXO_10 = "uxo_10";
        public const string MARBLE_UXO_MAGNETICS_10 = "uxo_magnetics_10";
        public const string MARBLE_UXO_EM_10 = "uxo_em_10";
        public const string MARBLE_UXO_INTEGRATION_10 = "uxo_integration_10";
        public const string UXO_MODELLING = "uxo_modelling";
        public const string UXO_MODELLING_TEIGEN = "uxo_modelling_teigen";
        public const string UXO_MODELLING_GICON = "uxo_modelling_gicon";
        public const string MARBLE_CSDOWHOLE_MAIN = "cs_downhole_main";
        public const string MARBLE_CSEM_MAIN = "cs_em_main";
        public const string MARBLE_CSDOWHOLE_EM = "cs_downhole_em";
        public const string MARBLE_CSEM_VOXI = "cs_em_voxi";
        public const string MARBLE_ARCGIS_PRO = "arcgis_pro";
        public const string MARBLE_ARCENGINE = "arcengine";
    }
}
