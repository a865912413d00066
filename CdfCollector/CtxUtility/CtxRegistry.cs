using Microsoft.Win32;

namespace CtxUtility
{
    public static class CtxRegistry
    {
        /// <summary>
        /// Reads a value under a subkey of the given key; null when the subkey or value is missing.
        /// </summary>
        public static object GetValue(RegistryKey key, string subKeyName, string valueName)
        {
            using (RegistryKey subKey = key.OpenSubKey(subKeyName))
            {
                return subKey?.GetValue(valueName);
            }
        }
    }
}
