/*
 * Thin wrappers around the Desktop Window Manager API that can extend a window's translucent frame
 * into its client area, and that query or toggle composition. Every public method first checks for
 * OS major version 6 or higher and returns early on older systems, because dwmapi.dll is missing
 * there. The imports marked PreserveSig = false turn a failing HRESULT into a managed exception,
 * so those calls throw rather than return an error code.
 */
namespace IxbeRia.Win32
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;

    /// <summary>
    /// Field order Left, Right, Top, Bottom must match the native MARGINS layout passed to
    /// DwmExtendFrameIntoClientArea.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MARGINS
    {
        public int Left;
        public int Right;
        public int Top;
        public int Bottom;

        /// <summary>
        /// Each double is cast to int, which drops the fraction: a Thickness of 10.7 becomes 10.
        /// </summary>
        public MARGINS(Thickness t)
        {
            this.Left = (int)t.Left;
            this.Right = (int)t.Right;
            this.Top = (int)t.Top;
            this.Bottom = (int)t.Bottom;
        }

    };

    public class GlassHelper
    {
        /// <summary>
        /// Numbering starts at 1 so each member's value is the attribute id that
        /// DwmSetWindowAttribute expects.
        /// </summary>
        public enum DWMWINDOWATTRIBUTE
        {
            DWMWA_NCRENDERING_ENABLED = 1,
            DWMWA_NCRENDERING_POLICY,
            DWMWA_TRANSITIONS_FORCEDISABLED,
            DWMWA_ALLOW_NCPAINT,
            DWMWA_CAPTION_BUTTON_BOUNDS,
            DWMWA_NONCLIENT_RTL_LAYOUT,
            DWMWA_FORCE_ICONIC_REPRESENTATION,
            DWMWA_FLIP3D_POLICY,
            DWMWA_EXTENDED_FRAME_BOUNDS,
            DWMWA_LAST
        }

        public enum DWMNCRENDERINGPOLICY
        {
            DWMNCRP_USEWINDOWSTYLE,
            DWMNCRP_DISABLED,
            DWMNCRP_ENABLED,
            DWMNCRP_LAST
        }

        [ DllImport( "dwmapi.dll", PreserveSig = false )]
        private static extern void DwmExtendFrameIntoClientArea( IntPtr hWnd, ref MARGINS pMarInset );

        [DllImport("dwmapi.dll", PreserveSig = false)]
        private static extern bool DwmIsCompositionEnabled();

        [DllImport("dwmapi.dll", PreserveSig = false)]
        private static extern void DwmEnableComposition(bool bEnable);

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, uint dwAttribute, ref IntPtr pvAttribute, uint cbAttribute);

        public static void EnableComposition(bool enable)
        {
            if ( Environment.OSVersion.Version.Major < 6 )
            {
                return;
            }

            DwmEnableComposition(enable);
        }

        public static void SetWindowAttribute(Window window, GlassHelper.DWMWINDOWATTRIBUTE windowAttribute, IntPtr pvAttribute)
        {
            if (Environment.OSVersion.Version.Major < 6 || window == null)
            {
                return;
            }

            // The window's handle is taken at call time, and the value is passed by reference as
            // the attribute data.
            DwmSetWindowAttribute(new WindowInteropHelper(window).Handle, (uint)windowAttribute, ref pvAttribute, 4);
        }

        public static bool ExtendGlassFrame(IntPtr hwnd, Thickness margin)
        {
            // On older systems this returns false before the handle is checked, so there a zero
            // handle does not throw.
            if (Environment.OSVersion.Version.Major < 6)
            {
                return false;
            }

            // Is DWM Composition Enabled?
            if (!DwmIsCompositionEnabled())
                return false;
            // No Window handle?
            if (hwnd == IntPtr.Zero)
                throw new InvalidOperationException("The Window must be shown before extending glass.");

            // Make the background become "glass"
            HwndSource.FromHwnd(hwnd).CompositionTarget.BackgroundColor = Colors.Transparent;

            // Set Margins
            MARGINS margins = new MARGINS(margin);

            // Extend Glass!
            DwmExtendFrameIntoClientArea(hwnd, ref margins);

            return true;
        }

        /// <summary>
        /// Transparent glass also needs the WPF window's own Background to be transparent; this
        /// overload sets that and then calls the handle overload.
        /// </summary>
        public static bool ExtendGlassFrame(Window window, Thickness margin)
        {
            IntPtr hWnd = new WindowInteropHelper(window).Handle;

            // The handle is zero until the window has been shown, so this overload throws even
            // where the handle overload would return false.
            if (hWnd == IntPtr.Zero)
                throw new InvalidOperationException("The Window must be shown before extending glass.");

            if (!IsCompositionEnabled())
                return false;

            // Set the background to transparent
            window.Background = Brushes.Transparent;

            return ExtendGlassFrame(hWnd, margin);
        }

        public static bool IsCompositionEnabled()
        {
            // Returns false on older systems instead of calling into dwmapi.
            if ( Environment.OSVersion.Version.Major < 6)
            {
                return false;
            }
            return DwmIsCompositionEnabled();
        }
    }
}
