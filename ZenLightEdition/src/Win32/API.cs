/*
 * Declares the user32, gdi32 and shell32 functions, structures and constants that the program calls
 * directly: window activation and placement, the non-client painting of the main window, window
 * regions and styles, and the caption drag. Each declaration follows the native layout, so field
 * order and sizes must stay as they are. FLASHWINFO and FlashWindowEx stand in
 * IxbeRia.Util.AppActivation.
 */
namespace IxbeRia.Win32
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows;

    public static class API
    {
        /// <summary>
        /// Passed as fuOptions to ExtTextOut, it fills the clipping rectangle with the colour last
        /// set by SetBkColor; with a cbCount of 0 only that fill is drawn.
        /// </summary>
        public const int ETO_OPAQUE = 0x0002;

        public enum WMessages
        {
            WM_GETMINMAXINFO = 0x0024,
            WM_ERASEBKGND = 0x0014,
            WM_NCPAINT = 0x0085,
            WM_NCLBUTTONDOWN = 0x00A1
        }

        /// <summary>
        /// Flags for GetDCEx. Window returns a device context for the whole window, so the
        /// non-client area can be painted.
        /// </summary>
        [Flags]
        public enum DeviceContextValues : uint
        {
            Window = 0x00000001,
            ParentClip = 0x00000020,
            UseStyle = 0x00010000
        }

        public enum HitTestValues
        {
            /// <summary>
            /// Sending WM_NCLBUTTONDOWN with this value after ReleaseCapture makes Windows treat
            /// the click as one on the title bar, so it starts a caption drag.
            /// </summary>
            HTCAPTION = 2
        }

        /// <summary>
        /// Right and Bottom are exclusive edges, so the width is Right minus Left.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// WM_GETMINMAXINFO passes a pointer to this structure in lParam; a handler reads it, edits
        /// the sizes and writes it back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        /// <summary>
        /// length must hold the structure's size before SetWindowPlacement is called. The size is 4
        /// + 4 + 4 + 8 + 8 + 16, which gives 44 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPLACEMENT
        {
            public int length;
            public int flags;
            public int showCmd;
            public POINT minPosition;
            public POINT maxPosition;
            public RECT normalPosition;
        }

        [DllImport("user32.dll")]
        public static extern bool AllowSetForegroundWindow(int dwProcessId);

        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        /// <summary>
        /// A device context from this call must be handed back through ReleaseDC with the same
        /// window handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hrgnClip, DeviceContextValues flags);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Once this call succeeds, the system owns hRgn, so the caller must not pass it to
        /// DeleteObject afterwards.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr")]
        public static extern IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        public static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        /// <summary>
        /// crColor is a COLORREF laid out as 0x00BBGGRR, so pure red is 0x0000FF.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SetBkColor(IntPtr hdc, int crColor);

        /// <summary>
        /// cbCount is a count of characters, not bytes. lpDx may be null, which uses the font's
        /// default spacing.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        public static extern bool ExtTextOut(IntPtr hdc, int X, int Y, uint fuOptions, [In] ref RECT lprc, string lpString, uint cbCount, int[] lpDx);

        /// <summary>
        /// Each region returned here must be freed with DeleteObject, unless it is given to
        /// SetWindowRgn.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(int x1, int y1, int x2, int y2, int cx, int cy);

        /// <summary>
        /// The native call takes the corners and the size of the corner ellipse, so each radius is
        /// doubled.
        /// </summary>
        public static IntPtr CreateRoundRectRgn(Int32Rect rect, int radiusX, int radiusY)
        {
            // For example, X=10, Y=20, Width=100, Height=50 and radii 8 and 8 give the native call
            // (10, 20, 110, 70, 16, 16).
            return CreateRoundRectRgn(rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height, 2 * radiusX, 2 * radiusY);
        }

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// The returned handle is a status, not a real handle: any value greater than 32 means
        /// success.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);
    }
}
