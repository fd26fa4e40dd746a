using System;
using System.Runtime.InteropServices;

namespace Zenrolia
{
    /// <summary>
    /// This class contains short hand methods to do System calls.
    /// </summary>
    public static class WindowsHelper
    {
        /// <summary>
        /// Win32 ShowWindow command for restoring a minimized window.
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        ///   Set the specified window as the top window.
        /// </summary>
        /// <remarks>
        /// It does the following:
        /// - If minimized, restore it.
        /// - Call SetForegroundWindow to bring it on top.
        /// </remarks>
        public static void SetForegroundWindow(IntPtr x_hWnd)
        {
            // A minimized window is restored first, so bringing it to the front shows it at its
            // normal size.
            if (IsIconic(x_hWnd))
            {
                ShowWindow(x_hWnd, SW_RESTORE);
            }
            
            BringWindowToForeground(x_hWnd);
        }
        
        [DllImport("User32.dll", CharSet = CharSet.Unicode)]
        private static extern bool IsIconic(IntPtr x_hWnd);

        [DllImport("User32.Dll")]
        private static extern bool ShowWindow(IntPtr x_hWnd, int x_nCmdShow);

        [DllImport("User32.Dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool BringWindowToForeground(IntPtr x_hWnd);
    }
}
