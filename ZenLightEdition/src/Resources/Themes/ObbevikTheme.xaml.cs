/*
 * Supplies a theme dictionary with window button and title bar handlers and a process-wide shared
 * instance. Each handler expects its sender, a Button or the title TextBlock, to sit in a Window's
 * control template, and it acts on that window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace IxbeRia.Resources.Themes
{
  public partial class ObbevikTheme : ResourceDictionary
  {
    private const int WM_NCLBUTTONDOWN = 0xA1;
    private const int HTCAPTION = 0x2;
    /// <summary>
    /// Holds the first ObbevikTheme ever constructed, whether it came through Instance or
    /// elsewhere; Instance creates one only if none exists yet.
    /// </summary>
    static ResourceDictionary sharedInstance = null;

    public ObbevikTheme()
    {
      InitializeComponent();
      if (sharedInstance == null)
      {
        sharedInstance = this;
      }
    }

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool ReleaseCapture();

    [DllImport("user32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

    private void CloseWindow(object sender, RoutedEventArgs e)
    {
      Button button = sender as Button;
      Window window = button.TemplatedParent as Window;
      window.Close();
    }

    private void MaximizeWindow(object sender, RoutedEventArgs e)
    {
      Button button = sender as Button;
      Window window = button.TemplatedParent as Window;
      // Any state other than Normal, including Minimized, switches back to Normal.
      if (window.WindowState == WindowState.Normal)
      {
        window.WindowState = WindowState.Maximized;
      }
      else
      {
        window.WindowState = WindowState.Normal;
      }
    }

    private void MinimizeWindow(object sender, RoutedEventArgs e)
    {
      Button button = sender as Button;
      Window window = button.TemplatedParent as Window;
      window.WindowState = WindowState.Minimized;
    }

    private void MouseDown(object sender, MouseButtonEventArgs e)
    {
      TextBlock textBlock = sender as TextBlock;
      Window window = textBlock.TemplatedParent as Window;
      // A double click toggles between normal and maximized. A single press releases WPF's mouse
      // capture and sends WM_NCLBUTTONDOWN with HTCAPTION, so the system treats it as a press on a
      // native caption and runs its own move loop.
      if (e.ClickCount == 2)
      {
        if (window.WindowState == WindowState.Normal)
        {
          window.WindowState = WindowState.Maximized;
        }
        else
        {
          window.WindowState = WindowState.Normal;
        }
      }
      else
      {
        WindowInteropHelper helper = new WindowInteropHelper(window);
        IntPtr hWnd = helper.Handle;
        ReleaseCapture();
        SendMessage(hWnd, WM_NCLBUTTONDOWN, (IntPtr)HTCAPTION, (IntPtr)0);
      }
    }

    public static ResourceDictionary Instance
    {
      get
      {
        if (sharedInstance == null)
        {
          sharedInstance = new ObbevikTheme();
        }
        return sharedInstance;
      }
    }
  }
}
