/*
 * Shows the options window without minimize and maximize buttons, clearing those style bits once
 * the native window handle exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Garletor.MultiTrans.TerminologyProvider.View
{
    /// <summary>
    /// Interaction logic for OptionsView.xaml
    /// </summary>
    public partial class OptionsView
    {
        private const int GWL_STYLE = -16; //window style index
        private const int WS_MAXIMIZEBOX = 0x10000; //maximize button
        private const int WS_MINIMIZEBOX = 0x20000; //minimize button

        /// <summary>
        /// Zero until SourceInitialized fires; DisableWindowButtons throws while it is still zero.
        /// </summary>
        private IntPtr _windowHandle;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public OptionsView()
        {
            InitializeComponent();
            // hide the min/max buttons once we get the window handle
            SourceInitialized += OptionsView_SourceInitialized;
        }

        private void OptionsView_SourceInitialized(object sender, EventArgs e)
        {
            // Unsubscribing makes the style change run only once for each window.
            SourceInitialized-= OptionsView_SourceInitialized;
            _windowHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            DisableWindowButtons();
        }

        protected void DisableWindowButtons()
        {
            if (_windowHandle == IntPtr.Zero)
                throw new InvalidOperationException("The window has not yet been completely initialized");

            // Reads the current style, clears the two button bits and writes every other bit back
            // unchanged.
            SetWindowLong(_windowHandle, GWL_STYLE, (GetWindowLong(_windowHandle, GWL_STYLE) & ~WS_MAXIMIZEBOX & ~WS_MINIMIZEBOX));
        }
    }
}
