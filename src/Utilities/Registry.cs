/*
 * Stores application settings as named values under one per-user key in HKEY_CURRENT_USER. Each
 * static getter or setter opens that key through GetApplicationSubKey, creating it on first use,
 * reads or writes one value, and then disposes the key, so no handle is kept between calls. Bools
 * are kept as strings, ints as DWORDs and strings as strings.
 */
using System;
using Microsoft.Win32;

namespace tormemex.com.Utilities
{
    /// <summary>
    /// Inside tormemex.com.Utilities this name hides Microsoft.Win32.Registry.
    /// </summary>
    class Registry
    {
        #region Property Methods

        const string SUB_KEY = @"Software\tormemex.com";

        /// <summary>
        /// Gets a bool value
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool GetBoolValue(string name)
        {
            using (RegistryKey key = GetApplicationSubKey())
            {
                // A missing value reads as "true", so an unset flag counts as on. bool.Parse
                // accepts the "True" and "False" strings that SetBoolValue writes, ignoring case,
                // and throws on any other text.
                string result = key.GetValue(name, "true").ToString();
                return bool.Parse(result);
            }
        }

        /// <summary>
        /// Sets a bool value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SetBoolValue(string name, bool value)
        {
            using (RegistryKey key = GetApplicationSubKey())
            {
                key.SetValue(name, value.ToString(), RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Gets a int value
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int GetIntValue(string name)
        {
            using (RegistryKey key = GetApplicationSubKey())
            {
                // A missing value reads as 0. The unboxing cast expects the DWORD that SetIntValue
                // stores.
                return (int)key.GetValue(name, 0);
            }
        }

        /// <summary>
        /// Sets an int value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SetIntValue(string name, int value)
        {
            using (RegistryKey key = GetApplicationSubKey())
            {
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }

        public static string GetStringValue(string name)
        {
            using (RegistryKey key = GetApplicationSubKey())
            {
                // A missing value reads as an empty string.
                return (string)key.GetValue(name, "");
            }
        }

        public static void SetStringValue(string name, string value)
        {
            using (RegistryKey key = GetApplicationSubKey())
            {
                key.SetValue(name, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Gets/Creates the application sub key
        /// </summary>
        /// <returns></returns>
        private static RegistryKey GetApplicationSubKey()
        {
            // Only the base key is disposed here. The subkey that is opened or created is returned
            // open, and each caller disposes it with its own using block.
            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default))
            {
                // The subkey is opened writable so the setters can use the same method as the
                // getters. When it is absent it is created, so even a read makes the key exist.
                RegistryKey result = key.OpenSubKey(SUB_KEY, true);
                if (result == null)
                {
                    result = key.CreateSubKey(SUB_KEY, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                return result;
            }
        }

        #endregion
    }
}
