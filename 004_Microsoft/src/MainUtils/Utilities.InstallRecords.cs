namespace MainUtils {
    public static partial class Utilities {
        // Keys and values of the install, update, uninstall and error records that the licensing
        // client sends (QualeRoClient.Log*).
        public const string MainComponent = "MainComponent";
        public const string MainComponentVersion = "MainComponentVersion";
        public const string PreviousVersion = "PreviousVersion";
        public const string InstallComponent = "InstallComponent";
        public const string BootstrapperComponent = "Bootstrapper";
        public const string EngineLevel = "EngineLevel";
        public const string InstallType = "InstallType";
        public const string InstallLocation = "InstallLocation";
        public const string LogCASL = "CASL";
        public const string UpdateEvent = "Update";
        public const string Uninstall = "Uninstall";
        public const string ErrorMainLog = "ErrorMainLog";
        public const string ErrorIxritraLog = "ErrorIxritraLog";
        public const string MainErrorType = "MainErrorType";
        /// <summary>Key of the n-th error code of a record: formatted with n.</summary>
        public const string ErrorCommon = "Error{0}";
        public const string ErrorUtility = "ErrorUtility";
        public const string ErrorMessage = "ErrorMessage";
        public const string UtilityAction = "UtilityAction";

        /// <summary>
        /// Lets the user pick a file; the chosen path goes into the text box, which keeps its text
        /// when the dialog is canceled.
        /// </summary>
        public static void BrowseForFile(string title, string filter, System.Windows.Controls.TextBox textBox) {
            var dialog = new Microsoft.Win32.OpenFileDialog { Title = title, Filter = filter, CheckFileExists = true };
            if (dialog.ShowDialog() == true) {
                textBox.Text = dialog.FileName;
            }
        }
    }
}
