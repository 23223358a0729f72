using System;
using System.Linq;
using Microsoft.Win32;

namespace Ixritra.Installer
{
    public static class ArcDetection
    {
        /// <summary>
        /// Convert a string to version, for example "1.2.3" to "new Version(1, 2, 3)".
        /// </summary>
        public static Version ConvertToVersion(string version)
        {
            if (version == string.Empty) return null;

            string[] parts = version.Split('.');
            int[] numericParts = new int[3] { 0, 0, 0 };

            if (parts.Length >= 1 && !string.IsNullOrWhiteSpace(parts[0])) int.TryParse(parts[0], out numericParts[0]);
            if (parts.Length >= 2 && !string.IsNullOrWhiteSpace(parts[1])) int.TryParse(parts[1], out numericParts[1]);
            if (parts.Length >= 3 && !string.IsNullOrWhiteSpace(parts[2])) int.TryParse(parts[2], out numericParts[2]);

            return new Version(numericParts[0], numericParts[1], numericParts[2]);
        }

        /// <summary>
        /// Gets the 'RealVersion' value from an ESRI registry key.
        /// </summary>
        static private string GetRealVersionString(string key)
        {
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(key);
            if (registryKey == null) return string.Empty;
            if (registryKey.GetValue("RealVersion") != null)
            {
                string realVersion = registryKey.GetValue("RealVersion").ToString();
                registryKey.Close();
                return realVersion;
            }
            registryKey.Close();
            return string.Empty;
        }

        /// <summary>
        /// Gets 'RealVersion' for the overall ArcGIS definition (HKLM/SOFTWARE/ESRI/ArcGIS).
        /// </summary>
        static private string GetGeneralArcGISVersionString()
        {
            return GetRealVersionString("SOFTWARE\\ESRI\\ArcGIS");
        }

        /// <summary>
        /// Checks if there is a ArcGIS definition (HKLM/SOFTWARE/ESRI/ArcGIS) key and
        /// tries to find a Desktop or Engine version that majors and minors are equal to
        /// the general value.
        /// </summary>
        static private string GetArcTaggedVersionString(string baseKey)
        {
            var v = ConvertToVersion(GetGeneralArcGISVersionString());
            if (v != null)
            {
                return GetRealVersionString(string.Format("{0}{1}.{2}", baseKey, v.Major, v.Minor));
            }
            else return string.Empty;
        }

        #region Old Engine Registries (Engine versions below v10.1, for example v 9.3 or 8.3)
        /// <summary>
        /// Checks if there is Engine registry of versions below v10.1 (eg v9.3 or 8.3).
        /// </summary>
        static private string GetOldEngineVersionString()
        {
            return GetRealVersionString("SOFTWARE\\ESRI\\ArcGIS Engine Runtime");
        }

        /// <summary>
        /// Checks if there is a Desktop registry of versions below 9.3.
        /// </summary>
        static private string GetOldDesktopVersionString()
        {
            return GetRealVersionString("Software\\ESRI\\ArcInfo\\Desktop\\8.0");
        }
        #endregion

        #region New Engine Registries (Engine versions v10.1+, for example v10.3.x)

        /// <summary>
        /// Checks if there is Engine registry of versions v10.1 up (eg v10.3, v10.3.1).
        /// </summary>
        static private string GetNewEngineVersionString()
        {
            return GetArcTaggedVersionString("SOFTWARE\\ESRI\\Engine");
        }

        /// <summary>
        /// Checks if there is a Desktop registry of versions 9.3 and up (eg v10.3, v10.3.1).
        /// </summary>
        static private string GetNewDesktopVersionString()
        {
            return GetArcTaggedVersionString("SOFTWARE\\ESRI\\Desktop");
        }

        #endregion

        /// <summary>
        /// Checks if there is an Engine registry (any version).
        /// </summary>
        static public string GetEngineVersionString()
        {
            string engineVersion = GetOldEngineVersionString();
            if (string.IsNullOrWhiteSpace(engineVersion))
                engineVersion = GetNewEngineVersionString();
            return engineVersion;
        }

        /// <summary>
        /// Checks if there is a Desktop registry (any version).
        /// </summary>
        static public string GetDesktopVersionString()
        {
            string desktopVersion = GetOldDesktopVersionString();
            if (string.IsNullOrWhiteSpace(desktopVersion))
                desktopVersion = GetNewDesktopVersionString();
            return desktopVersion;
        }

        /// <summary>
        /// Checks is there is any registry of an ArcGIS product installed.
        /// </summary>
        static public bool HasAnyArcProduct()
        {
            string engineVersion = GetEngineVersionString();
            string desktopVersion = GetDesktopVersionString();

            if (!string.IsNullOrWhiteSpace(engineVersion))
                return true;
            if (!string.IsNullOrWhiteSpace(desktopVersion))
                return true;

            return false;
        }

        /// <summary>
        /// Checks if there is a Desktop product (any version) installed, or an Engine product 
        /// of version 10.3 or higher.
        /// </summary>
        static public bool HasAnyArcProductExceptEngineBeforeTenThree()
        {
            string engineVersion = GetEngineVersionString();
            string desktopVersion = GetDesktopVersionString();

            if (!string.IsNullOrWhiteSpace(desktopVersion))
                return true;

            if (!string.IsNullOrWhiteSpace(engineVersion))
            {
                var v = ConvertToVersion(engineVersion);
                if (v.Major < 10 || (v.Major == 10 && v.Minor < 3)) return false;
                else return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if there is an Engine product installed with a version below 10.1.
        /// </summary>
        static public bool HasEngineBeforeTenOne()
        {
            string engineVersion = GetEngineVersionString();

            if (!string.IsNullOrWhiteSpace(engineVersion))
            {
                var v = ConvertToVersion(engineVersion);
                if (v.Major < 10 || (v.Major == 10 && v.Minor < 1)) return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if there is a further updated Engine product (version 10.3 or 10.3.1) installed.
        /// </summary>
        static public bool HasEngineTenThree()
        {
            string engineVersion = GetEngineVersionString();

            if (!string.IsNullOrWhiteSpace(engineVersion))
            {
                var v = ConvertToVersion(engineVersion);
                if (v.Major == 10 && v.Minor == 3) return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the highest build of any Engine that is installed
        /// Eg If 10.2 and 10.2.1 are both installed, return 10.2.1
        /// </summary>
        static public Version GetArcEngineVersion()
        {
            Version result = null;

            try
            {
                RegistryKey rkeyESRIroot = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ESRI");
                if (rkeyESRIroot != null)
                {
                    // Find all children starting with "Engine"
                    foreach (string subKeyName in rkeyESRIroot.GetSubKeyNames().
                        Where(s => s.ToLowerInvariant().StartsWith("engine")))
                    {
                        RegistryKey rkeyEngine = rkeyESRIroot.OpenSubKey(string.Format("{0}\\CoreRuntime", subKeyName));
                        if (rkeyEngine != null)
                        {
                            object realVersionValue = rkeyEngine.GetValue("RealVersion");
                            if (realVersionValue != null)
                            {
                                try
                                {
                                    Version currentVersion = new Version(realVersionValue.ToString());
                                    if (result == null || currentVersion > result) result = currentVersion;
                                }
                                catch { }
                            }

                            rkeyEngine.Close();
                        }
                    }

                    rkeyESRIroot.Close();
                }

                // If we couldn't get it from the registry, work it out from ArcGIS version
                if (result == null)
                {
                    string versionString = GetEngineVersionString();
                    if (!string.IsNullOrEmpty(versionString)) result = ConvertToVersion(versionString);
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Gets the install location for ArcEngine based on the supplied version string
        /// </summary>
        /// <param name="versionString">E.g. "10.1"</param>
        static public string GetArcEngineInstallLocation(string versionString)
        {
            string fullKey = string.Format("SOFTWARE\\ESRI\\Engine{0}", versionString);
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(fullKey);
            if (rkey == null) return string.Empty;
            if (rkey.GetValue("InstallDir") != null)
            {
                string installDir = rkey.GetValue("InstallDir").ToString();
                rkey.Close();
                return installDir;
            }
            rkey.Close();
            return string.Empty;
        }

    }
}
