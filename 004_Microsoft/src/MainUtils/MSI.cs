/*
 * Installed-product queries against Windows Installer, through DTF
 * (Microsoft.Deployment.WindowsInstaller). Product and upgrade codes are GUID strings, with or
 * without braces. A product that is not installed, or an installer that cannot be asked, gives an
 * empty string (or false).
 */
using System;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;

namespace MainUtils
{
    public static class MSI
    {
        private static string Braced(string code)
        {
            code = (code ?? string.Empty).Trim();
            return code.StartsWith("{") ? code : "{" + code + "}";
        }

        private static ProductInstallation Installed(string productCode)
        {
            try
            {
                var product = new ProductInstallation(Braced(productCode));
                return product.IsInstalled ? product : null;
            }
            catch (Exception e) when (e is InstallerException || e is ArgumentException || e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return null;
            }
        }

        public static bool IsProductInstalled(string productCode)
        {
            return Installed(productCode) != null;
        }

        public static string GetInstallLocation(string productCode)
        {
            var product = Installed(productCode);
            return product == null ? string.Empty : product.InstallLocation ?? string.Empty;
        }

        public static string FindProductVersionByProductCode(string productCode)
        {
            var product = Installed(productCode);
            return product == null || product.ProductVersion == null ? string.Empty : product.ProductVersion.ToString();
        }

        /// <summary>
        /// Install folder and version of the newest installed product of an upgrade code; two empty
        /// strings when none is installed.
        /// </summary>
        public static Tuple<string, string> GetInstallLocationAndVersionUsingUpgradeCode(string upgradeCode)
        {
            try
            {
                var newest = ProductInstallation.GetRelatedProducts(Braced(upgradeCode))
                    .Where(p => p.IsInstalled && p.ProductVersion != null)
                    .OrderByDescending(p => p.ProductVersion)
                    .FirstOrDefault();
                if (newest != null)
                    return Tuple.Create(newest.InstallLocation ?? string.Empty, newest.ProductVersion.ToString());
            }
            catch (Exception e) when (e is InstallerException || e is ArgumentException || e is DllNotFoundException || e is EntryPointNotFoundException)
            {
            }
            return Tuple.Create(string.Empty, string.Empty);
        }
    }
}
