namespace Zenrolia
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;

    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// An high-level wrapper around the Windows 64 bit registry management API.
    /// Provide a part of the <see href="https://docs.microsoft.com/en-us/dotnet/api/microsoft.win32.registrykey"/> API working on a 64 bit registry.
    /// </summary>
    public static class Registry64
    {
        /// <summary>
        /// Gets a root <see cref="RegistryKey64"/> that corresponds to the local machine registry key.
        /// </summary>
        public static RegistryKey64 LocalMachine
        {
            // Lazily created and cached; the local machine base key is a system key, so disposing
            // it never closes the handle.
            get => localMachine ??= RegistryKey64.OpenRemoteBaseKey(RegistryKey64.HKEY_LOCAL_MACHINE);
        }

        /// <summary>
        /// The root <see cref="RegistryKey64"/> corresponding to the local machine registry key.
        /// </summary>
        private static RegistryKey64? localMachine;
    }

    /// <summary>
    /// An high-level wrapper around the Windows 64 bit registry management API which is similar
    /// to <see href="https://mono.github.io/monodoc/html/Microsoft.Win32.RegistryKey.html"/>.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class RegistryKey64 : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// A <see cref="IntPtr"/> that corresponds to the local machine base key.
        /// </summary>
        internal static readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr(-2147483646);

        private const int RegNone = 0;

        private const int RegString = 1;

        private const int RegExpandString = 2;

        private const int RegBinary = 3;

        private const int RegDWord = 4;

        private const int RegDWordBigEndian = 5;

        private const int RegLink = 6;

        private const int RegMultiString = 7;

        private const int RegResourceList = 8;

        private const int RegFullResourceDescriptor = 9;

        private const int RegResourceRequirementsList = 10;

        /// <summary>
        /// The value size query passes no buffer, so this status only reports the size and is not
        /// treated as an error.
        /// </summary>
        private const int MoreDataErrorCode = 234;

        private const int RegQWord = 11;

        /// <summary>
        /// An internal <see cref="SafeHandleZeroOrMinusOneIsInvalid"/> to the native registry handle.
        /// </summary>
        private SafeRegistryHandle? hkey;

        /// <summary>
        /// Boolean states mask.
        /// </summary>
        private int state;

        /// <summary>
        /// The permission check.
        /// </summary>
        private RegistryKeyPermissionCheck64 permissions;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistryKey64"/> class.
        /// </summary>
        /// <param name="hkey">The native <see cref="SafeRegistryHandle"/>  corresponding to native Windows registry key.</param>
        /// <param name="writable">A value that tells if the key is writable.</param>
        /// <param name="systemkey">A value that tells if it is a system key.</param>
        private RegistryKey64(SafeRegistryHandle? hkey, bool writable, bool systemkey)
        {
            // The state bit 0x2 marks a system key and 0x4 a writable key; Dispose reads 0x2 to
            // leave predefined handles open.
            this.hkey = hkey;

            if (systemkey)
            {
                state |= 0x2;
            }

            if (writable)
            {
                state |= 0x4;
            }
        }

        /// <summary>
        /// Gets all sub-keys of this <see cref="RegistryKey64"/>.
        /// </summary>
        /// <returns>An array of <see cref="RegistryKey64"/> that corresponds to all sub-keys of this <see cref="RegistryKey64"/>.</returns>
        public string[] GetSubKeyNames() => this.InternalGetSubKeyNames();

        /// <summary>
        /// Gets the value of the requested key <paramref name="x_name"/>.
        /// </summary>
        /// <param name="x_name">The full path of the requested key.</param>
        /// <returns>The value of the requested key. If the key has no value, returns null.</returns>
        public object? GetValue(string x_name) => this.GetValue(x_name, null, RegistryValueOptions.None);

        /// <summary>
        /// Gets the value of the requested key <paramref name="x_name"/>.
        /// </summary>
        /// <param name="x_name">The full path of the requested key.</param>
        /// <param name="x_defaultValue">The default value to return.</param>
        /// <param name="x_options">Can be a combination of a <see cref="RegistryValueOptions"/>.</param>
        /// <returns>The value of the requested key. If the key has no value, returns null.</returns>
        public object? GetValue(string x_name, object? x_defaultValue, RegistryValueOptions x_options)
        {
            var result = 0;
            var type = 0;
            var size = 0;
            // The first call passes no buffer; it only reads the type and byte size used to size
            // the second call.
            result = NativeMethods.RegQueryValueEx(this.hkey!, x_name, IntPtr.Zero, ref type, (byte[]?)null, ref size);
            if (result != 0 && result != MoreDataErrorCode)
            {
                return x_defaultValue;
            }

            if (size == 0)
            {
                return x_defaultValue;
            }

            switch (type)
            {
                case RegString:
                    // Size is in bytes and UTF-16 uses two bytes per character, so 20 bytes gives
                    // a capacity of 10 characters.
                    var output = new System.Text.StringBuilder(size / 2);
                    // The status of this second read is not checked, so a value changed in between
                    // can return truncated or empty data.
                    NativeMethods.RegQueryValueEx(this.hkey!, x_name, IntPtr.Zero, ref type, output, ref size);
                    return output.ToString();

                case RegExpandString:
                    throw new NotSupportedException();

                case RegDWord:
                    var value32 = 0;
                    NativeMethods.RegQueryValueEx(this.hkey!, x_name, IntPtr.Zero, ref type, ref value32, ref size);
                    return value32;

                case RegQWord:
                    long value64 = 0;
                    NativeMethods.RegQueryValueEx(this.hkey!, x_name, IntPtr.Zero, ref type, ref value64, ref size);
                    return value64;

                case RegBinary:
                    var buffer = new byte[size];
                    NativeMethods.RegQueryValueEx(this.hkey!, x_name, IntPtr.Zero, ref type, buffer, ref size);
                    return buffer;

                case RegMultiString:
                    throw new NotSupportedException();

                default:
                    // Other value types, including RegNone, return null rather than the default
                    // value.
                    return null;
            }
        }

        /// <summary>
        /// Opens the specified sub-key.
        /// </summary>
        /// <param name="x_name">The name of the sub-key.</param>
        /// <param name="x_writable">A value that indicates whether to get a writable <see cref="RegistryKey64"/>.</param>
        /// <param name="x_options">Indicates if the registry view has to be set to 32 bits or 64 bits.</param>
        /// <returns>The requested key, or null if the operation failed.</returns>
        // ReSharper disable once InconsistentNaming
        public RegistryKey64? OpenSubKey(string x_name, bool x_writable, RegistryWow64Option x_options)
        {
            int samValue;
            if (x_writable)
            {
                // KEY_READ | KEY_WRITE
                samValue = 0x2001F;
            }
            else
            {
                // KEY_READ
                samValue = 0x20019;
            }

            // The Wow64 view flags are only sent on versions above 5.0; on older systems no view
            // flag is passed.
            if (Environment.OSVersion.Version <= new Version(5, 0))
            {
                x_options = RegistryWow64Option.None;
            }

            int wow6432Value;
            switch (x_options)
            {
                case RegistryWow64Option.None:
                    wow6432Value = 0;
                    break;
                case RegistryWow64Option.Wow64_64Key:
                    // KEY_WOW64_64KEY
                    wow6432Value = 0x100;
                    break;
                case RegistryWow64Option.Wow64_32Key:
                    // KEY_WOW64_32KEY
                    wow6432Value = 0x200;
                    break;
                default:
                    wow6432Value = 0;
                    break;
            }

            var openSubKeyResult = NativeMethods.RegOpenKeyEx(this.hkey!, x_name, 0, samValue | wow6432Value, out var result);
            if (openSubKeyResult == 0)
            {
                // The new handle is owned and not a system key, so disposing the child closes it.
                return new RegistryKey64(result, x_writable, false) { permissions = this.GetPermissionCheck(x_writable) };
            }

            return null;
        }

        /// <summary>
        /// Gets the <see cref="RegistryKeyPermissionCheck64"/> that correspond to the given <paramref name="x_writable"/> 
        /// if this instance's current <see cref="RegistryKeyPermissionCheck64"/> is not <see cref="RegistryKeyPermissionCheck64.Default"/>.
        /// </summary>
        /// <param name="x_writable">A value that indicates whether the call represents a writable access..</param>
        /// <returns><see cref="RegistryKeyPermissionCheck64"/> suited for this object.</returns>
        private RegistryKeyPermissionCheck64 GetPermissionCheck(bool x_writable)
        {
            // A key with the Default check passes it on to its sub-keys unchanged; otherwise the
            // check follows the requested access.
            if (this.permissions == RegistryKeyPermissionCheck64.Default)
            {
                return this.permissions;
            }

            return x_writable ? RegistryKeyPermissionCheck64.ReadWriteSubTree : RegistryKeyPermissionCheck64.ReadSubTree;
        }

        /// <summary>
        /// Indicates whether the <see cref="RegistryKey64"/> is wrapping a system key.
        /// </summary>
        /// <returns><see langword="true"/> if the <see cref="RegistryKey64"/> is a system key; otherwise, <see langword="false"/>.</returns>
        private bool IsSystemKey()
        {
            return (this.state & 0x2) != 0;
        }

        /// <summary>
        /// Creates a <see cref="RegistryKey64"/> that corresponds to the specified native <see cref="IntPtr"/>.
        /// </summary>
        /// <param name="hkey">A <see cref="IntPtr"/> that points to a native registry key.</param>
        /// <returns>A <see cref="RegistryKey64"/> for this key.</returns>
        internal static RegistryKey64? OpenRemoteBaseKey(IntPtr hkey)
        {
            // The handle is not owned, so releasing it never closes the predefined root key.
            return new RegistryKey64(new SafeRegistryHandle(hkey, false), true, true)
                   { permissions = RegistryKeyPermissionCheck64.Default };
        }

        /// <summary>
        /// Gets all sub-keys of this <see cref="RegistryKey64"/>.
        /// </summary>
        /// <returns>An array of <see cref="RegistryKey64"/> that corresponds to all sub-keys of this <see cref="RegistryKey64"/>.</returns>
        internal string[] InternalGetSubKeyNames()
        {
            // The count is read first, so sub-keys added or removed during enumeration can cause
            // an error or be missed.
            var subkeys = this.SubKeyCount();
            var names = new string[subkeys];
            for (var i = 0; i < subkeys; i++)
            {
                // Each name buffer holds 256 characters.
                var buffer = new System.Text.StringBuilder(256);
                var length = buffer.Capacity;
                var result = NativeMethods.RegEnumKeyEx(this.hkey!, i, buffer, out length, null, null, null, null);
                if (result != 0)
                {
                    this.ThrowIfErrored(result, null);
                }

                names[i] = buffer.ToString();
            }

            return names;
        }

        /// <summary>
        /// Gets the sub-keys count of this key.
        /// </summary>
        /// <returns>Returns the number of subkeys.</returns>
        internal int SubKeyCount()
        {
            var names = 0;
            var values = 0;
            int result;
            // The loop always runs once; both paths break after a single query.
            for (result = 0;; result = 0)
            {
                result = NativeMethods.RegQueryInfoKey(this.hkey!, null, null, IntPtr.Zero, ref names, null, null, ref values, null, null, null, null);

                // ReSharper disable once InvertIf
                if (result != 0)
                {
                    this.ThrowIfErrored(result, null);
                    break;
                }

                break;
            }

            return names;
        }

        /// <summary>
        /// Gets the value count associated with this key.
        /// </summary>
        /// <returns>Returns the number of values.</returns>
        internal int ValueCount()
        {
            var names = 0;
            var values = 0;
            int result;
            for (result = 0;; result = 0)
            {
                result = NativeMethods.RegQueryInfoKey(this.hkey!, null, null, IntPtr.Zero, ref names, null, null, ref values, null, null, null, null);

                // ReSharper disable once InvertIf
                if (result != 0)
                {
                    this.ThrowIfErrored(result, null);
                    break;
                }

                break;
            }

            return values;
        }

        /// <summary>
        /// Check the state of the given <paramref name="erroCode"/> and throw the correct exception instance if it failed.
        /// </summary>
        /// <param name="erroCode">An int that correspond to an error code that will be checked.</param>
        /// <param name="arg">The argument to pass to any <see cref="UnauthorizedAccessException"/> that could be thrown.</param>
        internal void ThrowIfErrored(int erroCode, string? arg)
        {
            // Every path throws. Error 6 also marks the handle invalid and drops it before the
            // generic IOException.
            switch (erroCode)
            {
                // ERROR_FILE_NOT_FOUND
                case 2:
                    // The message is a fixed text, not a localized description of the error.
                    throw new IOException("FileNotFoundException", erroCode);

                // ERROR_ACCESS_DENIED
                case 5:

                    var unauthorizedAccessException = arg != null
                                                          ? new UnauthorizedAccessException(
                                                                string.Format(CultureInfo.CurrentUICulture, "UnauthorizedAccessException", arg))
                                                          : new UnauthorizedAccessException();

                    throw unauthorizedAccessException;

                // ERROR_INVALID_HANDLE
                case 6:
                    // Marking the handle invalid stops ReleaseHandle from later closing an
                    // unusable handle.
                    this.hkey!.SetHandleAsInvalid();
                    this.hkey = null;
                    break;
            }

            throw new IOException(NativeMethods.GetMessage(erroCode), erroCode);
        }

        /// <summary>
        /// Close the <see cref="RegistryKey64"/> to the native registry and release the resource.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Dispose the <see cref="RegistryKey64"/> and close the handle to the native registry if the key is not a system key.
        /// </summary>
        /// <param name="disposing">A value that indicates whether this instance is disposing its resource.</param>
        private void Dispose(bool disposing)
        {
            var localHkey = this.hkey;
            if (localHkey == null)
            {
                return;
            }

            // System keys wrap predefined handles shared by the process, so they are never closed.
            if (this.IsSystemKey())
            {
                return;
            }

            try
            {
                this.hkey!.Dispose();
            }
            catch (IOException)
            {
                // Dispose is allowed to throw IOException
            }

            // Clearing the field makes a second Dispose return early.
            this.hkey = null;
        }
    }
}
