namespace Zenrolia
{
    using System;
    using System.Security.Permissions;

    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// A safe handle to a native registry
    /// </summary>
    internal sealed class SafeRegistryHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SafeRegistryHandle"/> class.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        internal SafeRegistryHandle()
            : base(true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SafeRegistryHandle"/> class.
        /// </summary>
        /// <param name="preexistingHandle">A <see cref="IntPtr"/> the represent the pre existing registry key handle.</param>
        /// <param name="ownsHandle">A value that tells if this safe handle actually owns the registry key.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        internal SafeRegistryHandle(IntPtr preexistingHandle, bool ownsHandle)
            : base(ownsHandle)
        {
            // When ownsHandle is false, ReleaseHandle is never called, so the wrapped handle stays
            // open.
            this.SetHandle(preexistingHandle);
        }

        /// <summary>
        /// Release the resource owned by this <see cref="SafeRegistryHandle"/> by closing handle to the native registry
        /// using the Windows API.
        /// </summary>
        /// <returns>true if it succeeded in releasing the owned resource, otherwise, false..</returns>
        protected override bool ReleaseHandle() =>
            NativeMethods.RegCloseKey(this.handle) == 0;
    }
}
