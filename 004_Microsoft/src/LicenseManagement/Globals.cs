namespace LicenseManagement
{
    /// <summary>Names shared by the licensing service and its clients.</summary>
    internal static class Globals
    {
        /// <summary>Memory-mapped name under which the service publishes its pipe name (a length-prefixed UTF-8 string).</summary>
        public const string kGmdManagerMemMappedName = "IxritraLicensingServicePipeName";

        /// <summary>Product class id that the bootstrapper sends for forced offline migration.</summary>
        public const string kIxritraBootstrapForceOfflineMigrationClassId = "IxritraBootstrapForceOfflineMigration";
    }
}
