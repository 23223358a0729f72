using System.Globalization;
using System.Resources;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// The resource class of the licence-picker texts and the licence agreement page (Strings.resx).
    /// </summary>
    public static class Strings
    {
        public static ResourceManager ResourceManager { get; } = new ResourceManager("MontajBootstrapper.Strings", typeof(Strings).Assembly);

        public static CultureInfo Culture { get; set; }

        public static string LICENSE_AGREEMENT_WINDOW_HTML_CONTENT
        {
            get { return ResourceManager.GetString("LICENSE_AGREEMENT_WINDOW_HTML_CONTENT", Culture); }
        }

        public static string QFE_WIZ_CONVERT_TEXT
        {
            get { return ResourceManager.GetString("QFE_WIZ_CONVERT_TEXT", Culture); }
        }

        public static string QFE_WIZ_LICENSE_APPS_INFO_TEXT
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_APPS_INFO_TEXT", Culture); }
        }

        public static string QFE_WIZ_LICENSE_APPS_OTHER_TEXT
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_APPS_OTHER_TEXT", Culture); }
        }

        public static string QFE_WIZ_LICENSE_APPS_OTHER_TEXT_1
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_APPS_OTHER_TEXT_1", Culture); }
        }

        public static string QFE_WIZ_LICENSE_CLICK
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_CLICK", Culture); }
        }

        public static string QFE_WIZ_LICENSE_INFO_TEXT
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_INFO_TEXT", Culture); }
        }

        public static string QFE_WIZ_LICENSE_INFO_TEXT_CONTINUED
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_INFO_TEXT_CONTINUED", Culture); }
        }

        public static string QFE_WIZ_LICENSE_INFO_TEXT_MORE
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_INFO_TEXT_MORE", Culture); }
        }

        public static string QFE_WIZ_LICENSE_MYLICENSES_INSTR
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_MYLICENSES_INSTR", Culture); }
        }

        public static string QFE_WIZ_LICENSE_MYLICENSES_INSTR_2
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_MYLICENSES_INSTR_2", Culture); }
        }

        public static string QFE_WIZ_LICENSE_MYLICENSES_TEXT
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_MYLICENSES_TEXT", Culture); }
        }

        public static string QFE_WIZ_LICENSE_OTHER_INFO
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_OTHER_INFO", Culture); }
        }

        public static string QFE_WIZ_LICENSE_SERVER_SPINNER
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_SERVER_SPINNER", Culture); }
        }

        public static string QFE_WIZ_LICENSE_SKIP_TEXT
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_SKIP_TEXT", Culture); }
        }

        public static string QFE_WIZ_LICENSE_THANKYOU_TITLE
        {
            get { return ResourceManager.GetString("QFE_WIZ_LICENSE_THANKYOU_TITLE", Culture); }
        }

        public static string QFE_WIZ_MSGBOX_LICENSE_CANCEL
        {
            get { return ResourceManager.GetString("QFE_WIZ_MSGBOX_LICENSE_CANCEL", Culture); }
        }

        public static string QFE_WIZ_MSG_SERVER_CONNETION
        {
            get { return ResourceManager.GetString("QFE_WIZ_MSG_SERVER_CONNETION", Culture); }
        }
    }

    /// <summary>Resource ids of the messages about an earlier MapInfo install.</summary>
    public static class MapinfoStrings
    {
        public const string LID_PROGRAM_NAME = "LID_PROGRAM_NAME";
        public const string LID_STATUS_ERROR = "LID_STATUS_ERROR";
        public const string LID_STATUS_NONE = "LID_STATUS_NONE";
        public const string LID_STATUS_OLD_LICENSE = "LID_STATUS_OLD_LICENSE";
        public const string LID_STATUS_OLD_MAPINFO = "LID_STATUS_OLD_MAPINFO";
    }
}
