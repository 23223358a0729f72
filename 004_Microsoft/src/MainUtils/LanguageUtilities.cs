/*
 * Stores the language chosen in the Burn bundle in a machine-wide registry value, and reads it
 * back only when it names a culture that exists and is one of three supported ones. Also looks up
 * localised strings for the current culture and can adopt the OS UI culture when it is supported.
 * MontajBootstrapper.Culture is the shared state: UseCurrentOSCultureIfValid may set it, and
 * SetBurnBundleLanguageInRegistry and GetStringFromResource both read it, so it must be set before
 * they run for them to have any effect.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Tools.WindowsInstallerXml.UX;
using Microsoft.Win32;
using System.Globalization;
using System.Threading;
using ClassLibrary;

namespace MainUtils
{
    public static class LanguageUtilities
    {
        /// <summary>
        /// Set the language in registry to match burn bundle
        /// </summary>
        public static void SetBurnBundleLanguageInRegistry()
        {
            if (MontajBootstrapper.Culture != null)
            {
                string registryLanguageCode = MontajBootstrapper.Culture.Name;

                // The key path names Wow6432Node explicitly and the value name is
                // RootViewModel.RegistryProductName, so the three registry methods here write,
                // read and delete the same value.
                string subKeyPath = @"Software\Wow6432Node\Ixritra\OasisMontaj";
                // The key is opened for writing first, and CreateSubKey makes it when it is
                // missing; if both give null, the value is not stored and no error is raised.
                RegistryKey key = PlatformRegistry.LocalMachine.OpenSubKey(subKeyPath, true);
                if (key == null)
                {
                    // the subkey does not exists
                    key = PlatformRegistry.LocalMachine.CreateSubKey(subKeyPath);
                }

                if (key != null)
                {
                    key.SetValue(RootViewModel.RegistryProductName, registryLanguageCode);
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Remove the language in registry to match burn bundle
        /// </summary>
        public static void RemoveBurnBundleLanguageInRegistry()
        {
            string subKeyPath = @"Software\Wow6432Node\Ixritra\OasisMontaj";
            RegistryKey key = PlatformRegistry.LocalMachine.OpenSubKey(subKeyPath, true);
            if (key != null)
            {
                // Passing false makes DeleteValue do nothing, instead of throwing, when the value
                // was never written.
                key.DeleteValue(RootViewModel.RegistryProductName, false);
                key.Close();
            }
        }

        /// <summary>
        /// Returns false only when GetCultureInfo throws CultureNotFoundException for a name it
        /// does not know; other exceptions are not caught here.
        /// </summary>
        private static bool IsValidCultureCode(string cultureCode)
        {
            CultureInfo cultureInfo = null;

            try
            {
                cultureInfo = CultureInfo.GetCultureInfo(cultureCode);
            }
            catch (CultureNotFoundException)
            {
                // Not a valid LCID - setting to null
                cultureInfo = null;
            }
            return (cultureInfo != null);
        }

        /// <summary>
        /// Gets the burn bundle language in registry or null if it does not exist
        /// </summary>
        public static string GetBurnBundleLanguageInRegistry()
        {
            // The result is string.Empty, not null, when the key or value is missing or fails
            // either check, so callers must test for an empty string.
            string culture = string.Empty;

            // NOTE: we are using 64 bit registry here because the bootstraper is always 64 bit
            string subKeyPath = @"Software\Wow6432Node\Ixritra\OasisMontaj";
            RegistryKey key = PlatformRegistry.LocalMachine.OpenSubKey(subKeyPath);
            if (key != null)
            {
                object value = key.GetValue(RootViewModel.RegistryProductName);
                // The value must first be a name GetCultureInfo accepts and then match one of the
                // supported constants; failing either check leaves the empty result.
                if (value != null && IsValidCultureCode(value.ToString()) && IsSupportedCultureCode(value.ToString()))
                {
                    culture = value.ToString();
                }

                key.Close();
            }
            return culture;
        }

        private static bool IsSupportedCultureCode(string cultureCode)
        {
            // The comparisons ignore case, so a stored value that differs from a constant only in
            // letter case still counts as supported.
            return cultureCode.Equals(Constants.ENGLISH_US_LCID, System.StringComparison.InvariantCultureIgnoreCase)
                || cultureCode.Equals(Constants.CHINESE_CN_LCID, System.StringComparison.InvariantCultureIgnoreCase)
                || cultureCode.Equals(Constants.CHINESE_SG_LCID, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Get translated message based on <see cref="MontajBootstrapper.Culture"/>
        /// if culture is not known, return string as is
        /// </summary>
        /// <param name="str">StringID for localised strings that should always exist.</param>
        /// <returns></returns>
        public static string GetStringFromResource(string str)
        {
            if (MontajBootstrapper.Culture != null)
            {
                // A null or empty lookup result falls through to returning the id itself, so a
                // missing translation shows the key text instead of failing.
                string message = MontajBootstrapper.Resource.GetString(str, MontajBootstrapper.Culture);
                if (!string.IsNullOrEmpty(message))
                {
                    return message;
                }
            }
            return str;
        }

        private static bool IsValidOSCulture()
        {
            // Uses the UI culture of the running thread, not its regional format culture.
            CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, $"The current culture of the OS is set to: {currentCulture.Name}");
            return IsSupportedCultureCode(currentCulture.Name);
        }

        /// <summary>
        /// if there is no language in registry (OM is not installed yet) 
        /// AND the current OS culture is a valid culture
        /// then set the current bootstrapper culture to match the OS culture
        /// </summary>
        public static void UseCurrentOSCultureIfValid()
        {
            if (IsValidOSCulture())
            {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "We will use the current Windows culture (language-locale) for the installation since it is supported by Ixritra.");
                MontajBootstrapper.Culture = Thread.CurrentThread.CurrentUICulture;
            }
        }
    }
}
