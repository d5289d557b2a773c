/*
 * Checks whether a named value exists under a HKEY_LOCAL_MACHINE key as seen in the 64-bit
 * registry view, by calling advapi32 directly. Is64bitValuePresent opens the key, asks
 * RegQueryValueEx for the value without a data buffer, and closes the key in a finally block
 * whatever the outcome. Each native return code is logged, and any failure becomes false rather
 * than an exception.
 */
using System;
using System.Runtime.InteropServices;
using com.obrotro.wi.install.logging;


namespace com.obrotro.wi.install
{
    public static class NativeRegUtil
    {
        private static UIntPtr HKLM = new UIntPtr(0x80000002u); // HKEY_LOCAL_MACHINE

        private const uint KeyTypeNone = 0;

        /// <summary>
        /// The WOW64 flag makes a 32-bit process see the 64-bit registry view instead of the
        /// redirected one.
        /// </summary>
        private const uint KeyAccess_See64BitFrom32bit = 0x20119; // KEY_READ | KEY_WOW64_64KEY

        private const int SUCCESS_ERROR_CODE = 0;

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegOpenKeyEx(
            UIntPtr hkey,
            string lpSubKey,
            uint ulOptions,
            uint samDesired,
            ref UIntPtr phkResult);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegQueryValueEx(
            UIntPtr hkey,
            string lpValueName,
            IntPtr lpReserved,
            ref uint lpType,
            byte[] lpData,
            ref uint lpcbData);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegCloseKey(
            UIntPtr hkey
            );

        public static bool Is64bitValuePresent(string keyName, string valueName)
        {
            // The key stays Zero unless RegOpenKeyEx succeeds, which is what lets the finally
            // block close only a handle that was actually opened.
            UIntPtr key = UIntPtr.Zero;

            Logger.getLogger().log(null, "NativeRegUtil: Is64bitValuePresent for key: " + keyName + " value: " + valueName, MessageSeverity.INFO);
            try
            {
                // open key
                int ret = RegOpenKeyEx(HKLM, keyName, 0, KeyAccess_See64BitFrom32bit, ref key);
                Logger.getLogger().log(null, "NativeRegUtil: RegOpenKeyEx returned " + ret, MessageSeverity.INFO);
                // Any nonzero code, such as a missing key or denied access, reports the value as
                // absent.
                if (ret != SUCCESS_ERROR_CODE)
                {
                    return false;
                }

                // query for size only - we only want to see if the value exists,
                // we don't care about the data
                uint cbData = 0;
                uint uiStubType = 0;
                // With lpData null, success depends only on the value existing; the type and size
                // written back are ignored.
                ret = RegQueryValueEx(key, valueName, System.IntPtr.Zero, ref uiStubType, null, ref cbData);
                Logger.getLogger().log(null, "NativeRegUtil: RegQueryValueEx returned " + ret, MessageSeverity.INFO);

                return (SUCCESS_ERROR_CODE == ret);

            }
            finally
            {
                // close the key
                if (key != UIntPtr.Zero)
                {
                    RegCloseKey(key);
                }
            }
        }
    }
}
