/*
 * Declares P/Invoke entry points into advapi32 for opening, enumerating and reading registry keys,
 * plus a helper that turns a Win32 error code into text. The four RegQueryValueEx overloads call
 * one native function but marshal the data buffer differently: as a byte array, as a StringBuilder
 * for text, or as a single int or long by reference. Each function returns a Win32 status code
 * rather than throwing, so callers check it and can pass it to GetMessage.
 */
namespace Zenrolia
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// The advapi32 registry functions that <see cref="RegistryKey64"/> and <see cref="SafeRegistryHandle"/> call (Windows only).
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// lpcbData passes in the buffer size in bytes and comes back with the size written or
        /// needed.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegQueryValueEx(SafeRegistryHandle hKey, string lpValueName, IntPtr lpReserved, ref int lpType, byte[] lpData, ref int lpcbData);

        /// <summary>
        /// With CharSet.Unicode the StringBuilder receives UTF-16 text, so lpcbData counts bytes,
        /// two per character.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegQueryValueEx(SafeRegistryHandle hKey, string lpValueName, IntPtr lpReserved, ref int lpType, StringBuilder lpData, ref int lpcbData);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegQueryValueEx(SafeRegistryHandle hKey, string lpValueName, IntPtr lpReserved, ref int lpType, ref int lpData, ref int lpcbData);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegQueryValueEx(SafeRegistryHandle hKey, string lpValueName, IntPtr lpReserved, ref int lpType, ref long lpData, ref int lpcbData);

        /// <summary>
        /// The opened key comes back wrapped in a SafeRegistryHandle, which releases it when
        /// disposed.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegOpenKeyEx(SafeRegistryHandle hKey, string lpSubKey, int ulOptions, int samDesired, out SafeRegistryHandle hkResult);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegEnumKeyEx(SafeRegistryHandle hKey, int dwIndex, StringBuilder lpName, out int lpcbName, int[] lpReserved, StringBuilder lpClass, int[] lpcbClass, long[] lpftLastWriteTime);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int RegQueryInfoKey(SafeRegistryHandle hKey, StringBuilder lpClass, int[] lpcbClass, IntPtr lpReserved, ref int lpcSubKeys, int[] lpcbMaxSubKeyLen, int[] lpcbMaxClassLen, ref int lpcValues, int[] lpcbMaxValueNameLen, int[] lpcbMaxValueLen, int[] lpcbSecurityDescriptor, long[] lpftLastWriteTime);

        /// <summary>
        /// Takes the raw handle value rather than a SafeRegistryHandle.
        /// </summary>
        [DllImport("advapi32.dll")]
        internal static extern int RegCloseKey(IntPtr hKey);

        /// <summary>
        /// Gets the system's message for a Win32 error code.
        /// </summary>
        internal static string GetMessage(int errorCode) => new Win32Exception(errorCode).Message;
    }
}
