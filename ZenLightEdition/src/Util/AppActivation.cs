/*
 * Keeps the program to a single instance. The first copy creates a named event and stores its main
 * window handle in shared memory. A later copy finds the event already exists, reads the handle,
 * and brings that window forward by restoring and flashing it. IsAppRunning's constructor must run
 * first because it sets the static name used for both the event and the shared memory. The first
 * copy must call SaveWindowHandle once its window has a handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Threading;
using IxbeRia.Win32;

namespace IxbeRia.Util
{
    public class AppActivation : MarshalByRefObject, IAppActivation
    {
        #region members --------------------------------------------------------- 
        /// <summary>
        /// Mirrors the Win32 FLASHWINFO structure; field order and sizes must stay as declared
        /// because FlashWindowEx reads it by layout.
        /// </summary>
        public struct FLASHWINFO
        {
            public UInt32 cbSize;
            public IntPtr hwnd;
            public UInt32 dwFlags;
            public UInt32 uCount;
            public UInt32 dwTimeout;
        }

        public const UInt32 FLASHW_ALL = 0x00000003;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern Int16 FlashWindowEx(ref FLASHWINFO pwfi);

        private Window applicationWindow;

        public Window ApplicationWindow
        {
            get { return applicationWindow; }
            set { applicationWindow = value; }
        }

        #endregion members

        #region IAppActivation Members --------------------------------------------

        /// <summary>
        /// Needs ApplicationWindow to be set first. Restores a minimized window, then flashes its
        /// caption and taskbar button twice; a dwTimeout of 0 uses the default cursor blink rate.
        /// </summary>
        public void Activate()
        {
            applicationWindow.Activate();

            if (applicationWindow.WindowState == WindowState.Minimized)
            {
                applicationWindow.WindowState = WindowState.Normal;
            }

            IntPtr handle = new WindowInteropHelper(applicationWindow).Handle;
            FLASHWINFO info = new FLASHWINFO();
            info.cbSize = (UInt32)Marshal.SizeOf(info);
            info.hwnd = handle;
            info.dwFlags = FLASHW_ALL;
            info.uCount = 2;
            info.dwTimeout = 0;
            FlashWindowEx(ref info);
        }
        #endregion IApplicationActivate Members
    }

    /// <summary>
    /// Application main tools
    /// </summary>
    public class IsAppRunning : MarshalByRefObject
    {
        #region members
		/// <summary>
		/// Static but set by the constructor, so the static handle methods use the name from the
		/// most recently constructed instance.
		/// </summary>
		private static string appName;
        private AppActivation remAppActivation;

        private static SharedMemory FileMappedWindowHandle = new SharedMemory();
        /// <summary>
        /// The first copy keeps this open so the named event goes on existing and later copies
        /// detect it; in a later copy it is closed and left null.
        /// </summary>
        private static EventWaitHandle AppEvent = null;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name"></param>
        public IsAppRunning(string Name)
        {
            appName = Name;
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~IsAppRunning()
        {
        }

        #region public member functions

        public void ApplicationWindow(Window window)
        {
            if (remAppActivation == null)
            {
                remAppActivation = new AppActivation();
            }
            remAppActivation.ApplicationWindow = window;
        }

        /// <summary>
        /// Writes the handle at the start of the mapping named by appName, where GetWindowHandle
        /// reads it back as one pointer-sized value.
        /// </summary>
        public unsafe static void SaveWindowHandle(IntPtr Handle)
        {
            FileMappedWindowHandle.MapSharedMem(1, appName);
            byte* _addr = FileMappedWindowHandle.Address;
            IntPtr[] _handles = new IntPtr[] { Handle };
            fixed (IntPtr* _HandlesArray = _handles)
            {
                *((IntPtr*)_addr) = *_HandlesArray;
            }
        }

        public unsafe static IntPtr GetWindowHandle()
        {
            FileMappedWindowHandle.OpenMapping(1, appName);
            IntPtr[] _handles = new IntPtr[] { IntPtr.Zero };
            byte* _addr = FileMappedWindowHandle.Address;
            fixed (IntPtr* _HandlesArray = _handles)
            {
                *_HandlesArray = *((IntPtr*)_addr);
            }
            return _handles[0];
        }

        public bool AppRunning()
        {

            string _eventName;
            // On Windows NT 4.0 the name is used without the Global\ prefix. Elsewhere the prefix
            // puts the event in the global namespace, so copies in other sessions see it too.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT
                && System.Environment.OSVersion.Version.Major == 4
                && System.Environment.OSVersion.Version.Minor == 0)
            {
                _eventName = "GlobalSingleInstApp_";
            }
            else
            {
                _eventName = "Global\\SingleInstApp_";
            }
            _eventName += appName;

            bool _bCreated;
            AppEvent = new EventWaitHandle(false, EventResetMode.ManualReset, _eventName, out _bCreated);
            // A false _bCreated means another copy already made the event; closing and nulling
            // AppEvent records that, so the method returns true.
            if (!_bCreated)
            {
                AppEvent.Close();
                AppEvent = null;
            }
            if (AppEvent == null)
            {
                // application is already running, activate its window
                IntPtr _hWnd = IntPtr.Zero;
                try
                {
                    // Any failure while reading or using the stored handle is swallowed, and the
                    // method still returns true. If the stored handle is no longer a window, a
                    // message box is shown instead.
                    _hWnd = GetWindowHandle();
                    if (API.IsWindow(_hWnd))
                    {
                        API.SetForegroundWindow(_hWnd);
                        if (API.IsIconic( _hWnd))
                        {
                            API.ShowWindow(_hWnd, 9); //restore
                        }
                        AppActivation.FLASHWINFO info = new AppActivation.FLASHWINFO();
                        info.cbSize = (uint)Marshal.SizeOf(info);
                        info.hwnd = _hWnd;
                        info.dwFlags = AppActivation.FLASHW_ALL;  
                        info.uCount = 2;
                        info.dwTimeout = 0;
                        AppActivation.FlashWindowEx(ref info);
                    }
                    else
                    {
                        MessageBox.Show("The application is already running",
                        appName, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                catch (Exception)
                {
                    // don't show error
                }
            }
            return (AppEvent == null);
        }
        #endregion
    }
}
