/*
 * Backs two borderless window styles with their event handlers: the title area drags the window,
 * the buttons minimize, toggle maximize and close, and a corner grip hands resizing to the system.
 * Each handler finds its window as the TemplatedParent of the element that raised the event, so it
 * does nothing for elements outside the window template. On Loaded the sizing border bit is
 * cleared from the native window style, and every size change clips the window to a rounded
 * rectangle measured in device pixels.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;

using IxbeRia.Win32;

namespace IxbeRia.Resources.Themes
{
  /// <summary>
  /// Interaction logic for ObbevikWindowStyle.xaml
  /// </summary>
  public partial class ObbevikWindowStyle : ResourceDictionary
  {
    public ObbevikWindowStyle()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Width, height and radii are truncated to whole pixels, so 799.6 becomes 799. setWindowResult
    /// starts at 0 so that every path that does not end in a successful SetWindowRgn reaches the
    /// delete in the finally block.
    /// </summary>
    public static void SetRoundRectRegion(IntPtr hWnd, double width, double height, double radiusX, double radiusY)
    {
      if (hWnd == IntPtr.Zero)
      {
        return;
      }

      int setWindowResult = 0;
      IntPtr windowRegion = IntPtr.Zero;
      try
      {
        // using the CreateRoundRectRgn() instead of Rectangle for removing the shadow remains and round Edges
        windowRegion = API.CreateRoundRectRgn(new Int32Rect(0, 0, (int)width, (int)height), (int)radiusX, (int)radiusY);
        // Apparently, the system owns the windowRegion upon successful call of SetWindowRgn.
        setWindowResult = API.SetWindowRgn(hWnd, windowRegion, true);
      }
      finally
      {
        if (setWindowResult == 0) // if SetWindowRgn fails, the region is still owned here and has to be deleted.
        {
          API.DeleteObject(windowRegion);
        }
      }
    }
    /// <summary>
    /// Reads the style, clears only the WS_THICKFRAME bit and writes the rest back, so the system
    /// stops drawing a sizing border and the corner grip becomes the way to resize; for example
    /// 0x00CF0000 becomes 0x00CB0000.
    /// </summary>
    public void SetClassAndWindowStyles(IntPtr hWnd)
    {
      // remove the sizing border from the window style
      const int GWL_STYLE = -16;
      const int WS_THICKFRAME = 0x00040000;
      IntPtr handle = API.GetWindowLongPtr(hWnd, GWL_STYLE);
      API.SetWindowLongPtr(hWnd, GWL_STYLE, new IntPtr(handle.ToInt32() & ~WS_THICKFRAME));
    }
    /// <summary>
    /// The handlers sit on elements inside the Window ControlTemplate, whose TemplatedParent is the
    /// window; any other sender yields null.
    /// </summary>
    private Window WindowFromFrameworkElement(object obj)
    {
      FrameworkElement element = obj as FrameworkElement;
      if (element == null || element.TemplatedParent == null)
      {
        return null;
      }

      return element.TemplatedParent as Window;
    }
    private HwndSource HwndSourceFromWindow(Window window)
    {
      if (window == null)
      {
        return null;
      }

      WindowInteropHelper helper = new WindowInteropHelper(window);
      IntPtr hWnd = helper.Handle;
      return HwndSource.FromHwnd(hWnd);
    }
    private void CloseWindow(object sender, RoutedEventArgs e)
    {
      Window window = WindowFromFrameworkElement(sender);
      if (window == null)
      {
        return;
      }

      window.Close();
    }

    private void MinimizeWindow(object sender, RoutedEventArgs e)
    {
      Window window = WindowFromFrameworkElement(sender);
      if (window == null)
      {
        return;
      }

      window.WindowState = WindowState.Minimized;
    }

    private void StartShowContextHelp(object sender, RoutedEventArgs e)
    {
    }

    private void MaximizeWindow(object sender, RoutedEventArgs e)
    {
      Window window = WindowFromFrameworkElement(sender);
      if (window == null)
      {
        return;
      }

      if (window.WindowState == WindowState.Maximized)
      {
        window.WindowState = WindowState.Normal;
      }
      else
      {
        window.WindowState = WindowState.Maximized;
      }
    }

    /// <summary>
    /// Wired to MouseLeftButtonDown, so the left button is down, as DragMove requires.
    /// </summary>
    private void MouseDown(object sender, MouseButtonEventArgs e)
    {
      Window window = WindowFromFrameworkElement(sender);
      if (window == null)
      {
        return;
      }

      window.DragMove();
    }

    private void windowResizeGrip_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (e.ButtonState != MouseButtonState.Pressed)
      {
        return;
      }

      Window window = WindowFromFrameworkElement(sender);
      if (window == null)
      {
        return;
      }

      HwndSource hwndSource = HwndSourceFromWindow(window);
      if (hwndSource == null)
      {
        return;
      }

      // begin resizing the window
      const int WM_SYSCOMMAND = 0x0112;
      const int SC_SIZE = 0xF000;
      const int WM_LBUTTONUP = 0x0202;
      API.SendMessage(hwndSource.Handle, WM_SYSCOMMAND, (IntPtr)(SC_SIZE + (int)SizingAction.BottomRight), IntPtr.Zero);
      // finish mouse processing
      API.SendMessage(hwndSource.Handle, WM_LBUTTONUP, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// Attached to Loaded in both styles, when the native handle already exists.
    /// </summary>
    private void SourceInitialized(object sender, EventArgs e)
    {
      Window window = sender as Window;
      if (window == null)
      {
        return;
      }

      HwndSource hwndSource = HwndSourceFromWindow(window);
      if (hwndSource == null)
      {
        return;
      }

      SetClassAndWindowStyles(hwndSource.Handle);
      window.InvalidateVisual();
    }

    private void SizeChanged(object sender, EventArgs e)
    {
      Window window = sender as Window;
      if (window == null)
      {
        return;
      }
      HwndSource source = HwndSourceFromWindow(window);
      if (source == null)
      {
        return;
      }

      // ActualWidth and ActualHeight are in device-independent units; at 144 DPI an 800 by 600
      // window becomes 1200 by 900 pixels, while the radius 6 is passed unscaled.
      Point deviceSize = source.CompositionTarget.TransformToDevice.Transform(new Point(window.ActualWidth, window.ActualHeight));
      SetRoundRectRegion(source.Handle, deviceSize.X, deviceSize.Y, 6, 6);
    }

    private enum SizingAction { Left = 1, Right = 2, Top = 3, TopLeft = 4, TopRight = 5, Bottom = 6, BottomLeft = 7, BottomRight = 8 }
  }
}
