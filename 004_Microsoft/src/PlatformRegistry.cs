/*
 * Gives process-wide access to the local machine registry hive in two views, both created once
 * when the type initializes: the default view, which follows the process's bitness, and an
 * explicit 64-bit view. Lookups open the key under the chosen view and return a value, the value
 * names, or a fallback when the key is missing.
 */
using Microsoft.Win32;


public sealed class PlatformRegistry
{
    PlatformRegistry()
    {
        local = Registry.LocalMachine;
        // Opening the 64-bit view lets a 32-bit process read keys that the default view would
        // redirect.
        localx64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
    }
    private static readonly PlatformRegistry _instance = new PlatformRegistry();
    
    private static PlatformRegistry Instance()
    {
        return _instance;
    }

    private RegistryKey local;
    private RegistryKey localx64;

    public static RegistryKey LocalMachine { get { return Instance().local; } }
    public static RegistryKey LocalMachinex64 { get { return Instance().localx64; } }

    public static object GetSoftwareValue(string softwareKeyName, string valueName, object defaultValue, bool x64 = false)
    {
        if (x64)
        {
            using (var softwareKey = Instance().localx64.OpenSubKey(softwareKeyName))
            {
                if (softwareKey != null)
                {
                    return softwareKey.GetValue(valueName,defaultValue);
                }
                return defaultValue;
            }
        }
        else
        {
            // Registry.GetValue returns null rather than defaultValue when the key itself is
            // absent, so callers must check for null; defaultValue comes back only when the key
            // exists but lacks the named value.
            return Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + softwareKeyName, valueName, defaultValue);
        }
    }

    public static string[] GetSoftwareValueNames(string softwareKeyName, bool x64 = false)
    {
        if (x64)
        {
            using (var softwareKey = Instance().localx64.OpenSubKey(softwareKeyName))
            {
                if (softwareKey != null)
                {
                    return softwareKey.GetValueNames();
                }
            }
        }
        else
        {
            using (var softwareKey = Instance().local.OpenSubKey(softwareKeyName))
            {
                if (softwareKey != null)
                {
                    return softwareKey.GetValueNames();
                }
            }
        }
        // Reached when the key is absent in the chosen view, so callers get null rather than an
        // empty array.
        return null;
    }
}
