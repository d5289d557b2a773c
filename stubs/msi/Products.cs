// Stand-in for Windows Installer: its record of installed products, kept in the registry (HKLM)
// under SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\<ProductCode>: the product's name,
// version, upgrade code and cached package (LocalPackage), its components' paths (subkey
// Components) and what it put on the machine (Files, Directories, RegistryValues), which an
// uninstall takes away again. Cached packages go to MSI_STANDIN_CACHE, default
// <CommonApplicationData>/msi-standin.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace WindowsInstaller
{
    public static class Products
    {
        public const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public static string getCacheFolder()
        {
            string dir = Environment.GetEnvironmentVariable("MSI_STANDIN_CACHE");
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "msi-standin");
            return dir;
        }

        /// <summary>The record's value name for a product property the Installer is asked for.</summary>
        public static string infoName(string attribute)
        {
            switch (attribute)
            {
                case "InstalledProductName":
                case "ProductName": return "DisplayName";
                case "VersionString": return "DisplayVersion";
                default: return attribute;
            }
        }

        public static List<string> getProductCodes()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UNINSTALL_KEY))
            {
                // Every subkey name under the Uninstall key counts as a product code here,
                // including entries that other installers wrote, unlike Windows Installer, whose
                // product enumeration lists only the products it registered itself.
                return key == null ? new List<string>() : new List<string>(key.GetSubKeyNames());
            }
        }

        public static string getValue(string productCode, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UNINSTALL_KEY + "\\" + productCode))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }

        public static string[] getList(string productCode, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UNINSTALL_KEY + "\\" + productCode))
            {
                return key == null ? new string[0] : (key.GetValue(name) as string[] ?? new string[0]);
            }
        }

        public static string getComponentPath(string productCode, string componentId)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UNINSTALL_KEY + "\\" + productCode + "\\Components"))
            {
                return key == null ? null : key.GetValue(componentId) as string;
            }
        }

        public static void record(string productCode, IDictionary<string, object> values, IDictionary<string, string> components)
        {
            Registry.LocalMachine.DeleteSubKeyTree(UNINSTALL_KEY + "\\" + productCode, false);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UNINSTALL_KEY + "\\" + productCode))
            {
                foreach (KeyValuePair<string, object> v in values)
                    key.SetValue(v.Key, v.Value);
                using (RegistryKey comps = key.CreateSubKey("Components"))
                {
                    foreach (KeyValuePair<string, string> c in components)
                        comps.SetValue(c.Key, c.Value);
                }
            }
        }

        public static void forget(string productCode)
        {
            Registry.LocalMachine.DeleteSubKeyTree(UNINSTALL_KEY + "\\" + productCode, false);
        }
    }
}
