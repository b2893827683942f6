/*
 * Embeds the native image viewer window in WPF as an HwndHost child. When WPF asks for the window,
 * BuildWindowCore takes the viewer object from the owning ImageViewerInterop, passes it the
 * panel's background and foreground colours, creates it under the parent handle and returns its
 * window handle. If that fails, it falls back to an empty static child window. ImageViewerInterop
 * raises pendingCreate before adding the host to its grid and compares windowHandle with the
 * viewer's handle to decide whether the host must be replaced. Scroll bar calls go straight to the
 * viewer and return zeros once viewer has been cleared by destruction or disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using IxbeRia.Utilities;
using ZenLightEditionImageViewer.Interop;


namespace IxbeRia.AIM
{
    public class ImageViewerHost : HwndHost, IDisposable
    {
        #region API

        // System API
        public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        [StructLayout(LayoutKind.Sequential)]
        public class POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class MouseHookStruct
        {
            public POINT pt;
            public int hwnd;
            public int wHitTestCode;
            public int dwExtraInfo;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool DestroyWindow(IntPtr hwnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateWindowEx(int dwExStyle, string lpszClassName, string lpszWindowName, int style, 
           int x, int y, int width, int height, IntPtr hwndParent, IntPtr hMenu, IntPtr hInst, [MarshalAs(UnmanagedType.AsAny)] object pvParam);
            
        public const int WH_MOUSE = 7;
        /// <summary>
        /// WS_CHILD and WS_VISIBLE together form the style of the fallback static window, so it
        /// appears inside the parent without a separate show call.
        /// </summary>
        internal const int WS_CHILD = 0x40000000;
        internal const int WS_VISIBLE = 0x10000000;
        
        #endregion API

        /// <summary>
        /// Viewer object taken from the owning control in BuildWindowCore; it is null before the
        /// window is built and after destroy or dispose, and then both scroll bar methods return at
        /// once.
        /// </summary>
        public AimImageViewer viewer;
        /// <summary>
        /// Handle given to HwndHost: either the native viewer's window or the fallback static
        /// window; zero while no window exists.
        /// </summary>
        public IntPtr windowHandle = IntPtr.Zero;
        /// <summary>
        /// Raised by ImageViewerInterop just before the host is added to its grid and cleared at
        /// the end of BuildWindowCore, so a host whose window is not yet built is not taken for a
        /// stale one.
        /// </summary>
        public bool pendingCreate = false;
        public static Dictionary<IntPtr, ImageViewerHost> hostByWindowHandle = new Dictionary<IntPtr, ImageViewerHost>();
        static int hHook = 0;
        /// <summary>
        /// The delegate handed to SetWindowsHookEx, kept here so that it is not collected while
        /// the hook is installed.
        /// </summary>
        static HookProc mouseHookProc = new HookProc(MouseHookProc);

        private ContentControl contentControl;

        /// <summary>
        /// The control must be an ImageViewerInterop, because BuildWindowCore casts it to read
        /// ViewerObject and also reads its Background and Foreground.
        /// </summary>
        public ImageViewerHost(ContentControl contentControl) {
            this.contentControl = contentControl;
        }

        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
            
            // On message 0x0021 to the hosted window, the host finds its enclosing document
            // container and area controls and asks the area to focus that document; the message
            // always goes on to the base handler afterwards.
            if (msg == 0x0021) {
                DocumentContainerControl documentContainerControl = VisualTreeHelperEx.FindVisualParent(this, typeof(DocumentContainerControl)) as DocumentContainerControl;
                DocumentContainerAreaControl documentContainerAreaControl = VisualTreeHelperEx.FindVisualParent(this, typeof(DocumentContainerAreaControl)) as DocumentContainerAreaControl;
                if (documentContainerControl != null && documentContainerAreaControl != null) {
                    documentContainerAreaControl.UpdateDocumentFocus(documentContainerControl);
                }
            }
            return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
        }

        public static int MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam) {
            MouseHookStruct msgs = (MouseHookStruct)Marshal.PtrToStructure(lParam, typeof(MouseHookStruct));
            if (nCode < 0)
                return CallNextHookEx(hHook, nCode, wParam, lParam);

            if ((int)wParam == 0x202) {
                if (hostByWindowHandle.ContainsKey((IntPtr)msgs.hwnd)) {
                    ImageViewerHost host = hostByWindowHandle[(IntPtr)msgs.hwnd];
                }
            }
            return CallNextHookEx(hHook, nCode, wParam, lParam);
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent) {
            // Reset first, so that any failure inside the try block, such as an invalid cast or a
            // null viewer, leaves zero and triggers the fallback below; a null context also leaves
            // zero.
            windowHandle = IntPtr.Zero;
            try {
                viewer = ((ImageViewerInterop)contentControl).ViewerObject as AimImageViewer;
                IAimImageViewerContext viewerContext = ((IAimImageViewer)viewer).GetContext();
                if (viewerContext != null) {

                    SolidColorBrush brush = contentControl.Background as SolidColorBrush;
                    if (brush != null) {
                        // ToOle gives a Win32 colour value with red in the low byte and no alpha,
                        // so R=0x20, G=0x40, B=0x60 becomes 0x00604020; brushes that are not solid
                        // are not passed on.
                        viewerContext.BackgroundColor = (UInt32)ColorTranslator.ToOle(System.Drawing.Color.FromArgb(1, brush.Color.R, brush.Color.G, brush.Color.B));
                    }

                    brush = contentControl.Foreground as SolidColorBrush;
                    if (brush != null) {
                        viewerContext.TextColor = (UInt32)ColorTranslator.ToOle(System.Drawing.Color.FromArgb(1, brush.Color.R, brush.Color.G, brush.Color.B));
                    }

                    ((IAimImageViewer)viewer).Create(hwndParent.Handle.ToInt32());
                    ((IAimImageViewer)viewer).Move(0, 0, (int)this.ActualWidth, (int)this.ActualHeight);
                    ((IAimImageViewer)viewer).Show(true);

                    // Create, Move and Show must run in that order: the viewer's window exists
                    // only after Create, is sized to the host's actual size truncated to whole
                    // units, and is then shown before its handle is taken for HwndHost.
                    windowHandle = new IntPtr(((IAimImageViewer)viewer).GetWindowHandle());
                }
            }
            catch {
            }
            // Fallback when the viewer window could not be made: a zero-sized static child window,
            // so that HwndHost still receives a valid handle.
            if ( windowHandle == IntPtr.Zero) {
                windowHandle = CreateWindowEx(0, "static", "", WS_CHILD | WS_VISIBLE, 0, 0, 0, 0, hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, 0);
            }
            // Cleared whether or not the viewer window was created, so UpdateDocument can later
            // compare windowHandle with the viewer's handle and replace this host if they differ.
            pendingCreate = false;
            // Each built window is registered for MouseHookProc; the first one installs the mouse
            // hook of this thread.
            hostByWindowHandle[windowHandle] = this;
            if (hHook == 0)
                hHook = SetWindowsHookEx(WH_MOUSE, mouseHookProc, IntPtr.Zero, GetCurrentThreadId());
            return new HandleRef(this, windowHandle);
        }

        protected override void DestroyWindowCore(HandleRef hwnd) {
            // Destroys whichever window BuildWindowCore produced; clearing viewer afterwards makes
            // later scroll bar calls return at once.
            if (windowHandle != IntPtr.Zero) {
                DestroyWindow(windowHandle);
            }
            // The last window destroyed removes the mouse hook again.
            hostByWindowHandle.Remove(windowHandle);
            if (hostByWindowHandle.Count == 0 && hHook != 0) {
                UnhookWindowsHookEx(hHook);
                hHook = 0;
            }
            windowHandle = IntPtr.Zero;
            viewer = null;
        }

        public void SetScrollBarPosition(enumAimImageViewerScrollBar eScrollBar, double scrollBarValue) {
            if (viewer == null)
                return;
            // The viewer takes whole units, so the value is truncated toward zero: 12.9 becomes 12
            // and -0.7 becomes 0.
            int value = (int)scrollBarValue;
            ((IAimImageViewer)viewer).SetScrollbarPosition(eScrollBar, value);
        }

        /// <summary>
        /// The size arguments arrive already multiplied by the workspace zoom and are rounded by
        /// adding 0.5 before truncation, so 12.5 becomes 13 and 12.4 becomes 12; they are written
        /// to the viewer before GetScrollbarProperties is queried.
        /// </summary>
        public void GetScrollBarProperties(enumAimImageViewerScrollBar eScrollBar, double scrollBarSize, double displayWidth, double displayHeight, out double scrollBarMin, out double scrollBarMax, out double scrollBarValue, out double scrollBarViewportSize) {
            if (viewer == null) {
                scrollBarMin = 0;
                scrollBarMax = 0;
                scrollBarValue = 0;
                scrollBarViewportSize = 0;
                return;
            }
            ((IAimImageViewer)viewer).ExternalScrollbarSize = (int)(scrollBarSize + 0.5);
            ((IAimImageViewer)viewer).ExternalDisplayWidth = (int)(displayWidth + 0.5);
            ((IAimImageViewer)viewer).ExternalDisplayHeight = (int)(displayHeight + 0.5);            

            int thumbMin, thumbMax, displayRange, value;
            ((IAimImageViewer)viewer).GetScrollbarProperties(eScrollBar, out thumbMin, out thumbMax, out displayRange, out value);

            // An empty or inverted thumb range means there is nothing to scroll, and every output
            // is then zero; ImageViewerInterop collapses a bar whose minimum is not below its
            // maximum.
            if (thumbMin < thumbMax) {
                scrollBarMin = thumbMin;
                scrollBarMax = thumbMax;
                scrollBarViewportSize = displayRange;
                scrollBarValue = value;
            } else {
                scrollBarMin = 0;
                scrollBarMax = 0;
                scrollBarValue = 0;
                scrollBarViewportSize = 0;
            }
     
        }

        /// <summary>
        /// Only drops the viewer reference, because windows are destroyed through
        /// DestroyWindowCore. As an explicit implementation, this runs for calls made through an
        /// IDisposable reference, while a call on an ImageViewerHost variable binds to HwndHost's
        /// public Dispose.
        /// </summary>
        void IDisposable.Dispose() {
            viewer = null;
        }
    }
}
