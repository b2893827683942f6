/*
 * Starts the viewer process. Main builds the App, sets MainWindow.xaml as the startup page and
 * calls the custom Run, which exits early when another copy is already running. Otherwise Run
 * initializes the shared AimApplication, shows a splash screen when the options allow it, runs the
 * WPF loop and finally closes any splash that is still open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using IxbeRia.AIM;
using IxbeRia.Controls;
using IxbeRia.Win32;
using IxbeRia.Util;
using System.IO;

namespace AIMApplication
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public class App : Application
	{
		String commandLine;
		IxbeRia.Controls.SplashScreen splash;

		private App()
		{
			API.AllowSetForegroundWindow(-1);
		}

		/// <summary>
		/// This private Run hides Application.Run, so the app.Run() call in Main reaches this
		/// method.
		/// </summary>
		private int Run()
		{
			Uri uri = Current.StartupUri;
			// StartupUri points to a dummy page during the single-instance check and is restored
			// only when no other copy is running. Returning 0 skips base.Run entirely.
			Current.StartupUri = new Uri("/ZenLightEdition;Component/windows/DummyStartup.xaml", UriKind.Relative);
			IsAppRunning isAppRunning = new IsAppRunning(typeof(App).Assembly.GetName().Name);
			if (isAppRunning.AppRunning())
			{
				return 0;
			}
			Current.StartupUri = uri;

			// Subscribed before Initialize because Initialize raises OptionsLoaded synchronously.
			AimApplication.Current.OptionsLoaded += obbevikApplication_OptionsLoaded;
			String appPath = Path.GetDirectoryName(GetType().Assembly.Location);
			AimApplication.Current.Initialize(appPath, GetType().Assembly.GetName().Name, this);
			int result = base.Run();

			DisposeSplashScreen();

			return result;
		}

		protected override void OnStartup(StartupEventArgs e)
		{
			AimApplication.Current.CatchUnhandledExceptions();
			commandLine = null;
			// Joins the arguments with single spaces, so ["-f", "img.tif"] gives "-f img.tif".
			// With no arguments, CommandLine becomes null, which replaces the text Initialize
			// built.
			if (e.Args.Length > 0)
			{
				foreach (String arg in e.Args)
				{
					if (commandLine != null)
					{
						commandLine += " ";
					}
					commandLine += arg;
				}
			}
			AimApplication.Current.CommandLine = commandLine;

		}

		internal void DisposeSplashScreen()
		{
			if (splash == null)
			{
				return;
			}

			splash.Close();
			splash = null;
		}

		private void obbevikApplication_OptionsLoaded(object sender, EventArgs e)
		{
			if ((AimApplication.Current as AimApplication).Options.GetOption("ShowSplashScreen", true))
			{
				// MainWindowCompleted is subscribed only when a splash exists, so its handler can
				// use splash without a null check.
				AimApplication.Current.MainWindowCompleted += obbevikApplication_MainWindowCompleted;
				splash = new IxbeRia.Controls.SplashScreen();
				splash.Show();
			}
			else
			{
					(AimApplication.Current as AimApplication).SplashClosed();
			}
		}

		private void obbevikApplication_MainWindowCompleted(object sender, EventArgs e)
		{
			// Closed is hooked before CloseSplash so that SplashClosed still runs once the splash
			// has closed.
			splash.Closed += new EventHandler(splash_Closed);
			splash.CloseSplash();
		}

		void splash_Closed(object sender, EventArgs e)
		{
			(AimApplication.Current as AimApplication).SplashClosed();
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public void InitializeComponent() {
			this.StartupUri = new System.Uri("windows/MainWindow.xaml", System.UriKind.Relative);
		}

		[System.STAThreadAttribute()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public static void Main()
		{
			App app = new App();
			app.InitializeComponent();
			app.Run();
		}
	}
}
