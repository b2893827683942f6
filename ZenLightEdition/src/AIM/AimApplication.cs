/*
 * Acts as the single application object for the viewer. A lazily created instance holds the
 * options, the profiles, the data paths, the open documents and a service distributor that creates
 * windows by key. Initialize must run once, before the dispatcher loop starts. It builds the
 * paths, loads the options and raises OptionsLoaded, merges the theme dictionaries, loads the
 * native viewer and passes this object to it as the command distributor. The native side then
 * calls the IAimCommandDistributor members, which forward to serviceDistributor. When the
 * application exits, Uninitialize saves the settings and detaches the viewer.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ZenLightEditionUI.Interop;
using IxbeRia.App;
using IxbeRia.AIM;
using IxbeRia.Core;
using IxbeRia.Interface;
using IxbeRia.Utilities;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Reflection;
using System.IO;
using System.Windows.Resources;
using System.Windows.Markup;
using ZenLightEditionViewerUI.Interop;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
	public class AimApplication : ObbevikApplication, IAimCommandDistributor
	{
		/// <summary>
		/// Backing delegate for CurrentDocumentChanged. The accessors below are
		/// MethodImplOptions.Synchronized, so they lock on this instance, and concurrent subscribe
		/// and unsubscribe calls cannot lose a handler.
		/// </summary>
		event EventHandler currentDocumentChanged;

		public event EventHandler CurrentDocumentChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { currentDocumentChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { currentDocumentChanged -= value; }
		}

		/// <summary>
		/// Raised by NotifyOptionsLoaded once Initialize has tried to load the options, even when
		/// that load failed.
		/// </summary>
		event EventHandler optionsLoaded;

		public event EventHandler OptionsLoaded
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { optionsLoaded += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { optionsLoaded -= value; }
		}

		/// <summary>
		/// Raised at the end of MainWindowInitialized, after the main window has taken its settings
		/// from the user profile.
		/// </summary>
		event EventHandler mainWindowCompleted;

		public event EventHandler MainWindowCompleted
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mainWindowCompleted += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mainWindowCompleted -= value; }
		}

		/// <summary>
		/// Both native entry points are named CreateInstance and differ only in their DLL.
		/// Initialize picks one by pointer size, because a process can only load a DLL built for
		/// its own bitness.
		/// </summary>
		[DllImport("AimLightEdition5532.dll", EntryPoint = "CreateInstance")]
		public static extern IntPtr CreateInstance32([MarshalAs(UnmanagedType.Interface)] out object Root);
		[DllImport("AimLightEdition5564.dll", EntryPoint = "CreateInstance")]
		public static extern IntPtr CreateInstance64([MarshalAs(UnmanagedType.Interface)] out object Root);

		/// <summary>
		/// Gives Options and Profile non-null values from construction on; Initialize later
		/// replaces both with fresh instances.
		/// </summary>
		public AimApplication()
		{
			options = new Options();
			profile = new Profile();
		}

		/// <summary>
		/// The first access creates the single instance and stores it in the base class's static
		/// application field. Every later call returns that same object, so App can subscribe to
		/// its events before Initialize runs.
		/// </summary>
		new public static AimApplication Current
		{
			get
			{
				if (_AimApplication == null)
				{
					_AimApplication = new AimApplication();
					ObbevikApplication.application = _AimApplication;
					ObbevikApplication.application = _AimApplication;
				}
				return _AimApplication;
			}
		}

		public string CommandLine
		{
			get { return commandLine; }
			set { commandLine = value; }
		}

		/// <summary>
		/// Created on first read, so the collection is never null for bindings.
		/// </summary>
		public ObservableCollection<DataSourceProvider> Documents
		{
			get
			{
				if (documents == null)
				{
					documents = new ObservableCollection<DataSourceProvider>();
				}
				return documents;
			}
		}

		public DataSourceProvider CurrentDocument
		{
			get { return currentDocument; }
			set
			{
				// Assigning the same reference again returns here, so CurrentDocumentChanged fires
				// only on a real change, including a change to null.
				if (currentDocument == value)
				{
					return;
				}
				currentDocument = value;
				if (currentDocumentChanged != null)
				{
					currentDocumentChanged(this, new EventArgs());
				}
			}
		}

		public override Profile Profile
		{
			get { return profile; }
		}

		public override Profile CurrentUserProfile
		{
			get { return currentUserProfile; }
			set { currentUserProfile = value; }
		}

		public string ProfileSaveInputString
		{
			get { return profileSaveInputString; }
			set { profileSaveInputString = value; }
		}

		public long ProfileSaveRetValue
		{
			get { return profileSaveRetValue; }
			set { profileSaveRetValue = value; }
		}

		public override Options Options
		{
			get { return options; }
		}

		public override AssemblyAttributeReflector AssemblyAttributeReflector
		{
			get { return assemblyAttributeReflector; }
		}

		public override ObjectNamespace ObjectNamespace
		{
			get { return objectNamespace; }
		}

		public ObbevikUIServiceDistributor ServiceDistributor
		{
			get { return serviceDistributor; }
		}

		/// <summary>
		/// Call once, before the dispatcher loop starts. A second call replaces the options,
		/// profile and namespace objects and appends the process arguments to commandLine again.
		/// </summary>
		public virtual void Initialize(string rootPath, string appKey, Application parent)
		{
			executablePath = rootPath;
			// Settings live under the roaming application-data folder and user data under the
			// Documents folder; the profile folder is Profiles\Default below the settings folder.
			applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			applicationDataPath = System.IO.Path.Combine(applicationDataPath, "Carl Zenlelio");
			applicationDataPath = System.IO.Path.Combine(applicationDataPath, "AimApplication");

			userDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			userDataPath = System.IO.Path.Combine(userDataPath, "Carl Zenlelio");
			userDataPath = System.IO.Path.Combine(userDataPath, "AimApplication");
			userDataPath = System.IO.Path.Combine(userDataPath, "Data");

			defaultProfilePath = System.IO.Path.Combine(applicationDataPath, "Profiles");
			defaultProfilePath = System.IO.Path.Combine(defaultProfilePath, "Default");
			if (!String.IsNullOrEmpty(defaultProfilePath))
			{
				// Creates every missing level of the path and does nothing when it already exists,
				// so the Options.xml and Profile.xml paths below always have a folder.
				Directory.CreateDirectory(defaultProfilePath);
			}

			options = new Options();
			profile = new Profile();
			currentUserProfile = new Profile();
			objectNamespace = new ObjectNamespace();
			assemblyAttributeReflector = new AssemblyAttributeReflector();

			// A failed options load is only traced. NotifyOptionsLoaded still fires afterwards, so
			// subscribers such as the splash-screen logic read whatever Options holds.
			try
			{
				Options.Load("", System.IO.Path.Combine(executablePath, "Options.xml"), System.IO.Path.Combine(defaultProfilePath, "Options.xml"));
			}
			catch (Exception e)
			{
				ObbevikTracer.WriteLine(e.Message);
			}
			NotifyOptionsLoaded();
			// Unlike the options load, this call is not inside a try block, so any exception it
			// throws propagates to the caller of Initialize.
			Profile.Load(System.IO.Path.Combine(defaultProfilePath, "Profile.xml"));

			// Saves the settings through Uninitialize when the WPF application shuts down.
			Application.Current.Exit += ExitHandler;

			// Environment.GetCommandLineArgs includes the executable path as its first element.
			// For app.exe -f img.tif the loop yields "app.exe -f img.tif", appended after any
			// existing text. App.OnStartup runs later and replaces CommandLine with a string that
			// holds only the arguments.
			foreach (string arg in Environment.GetCommandLineArgs())
			{
				if (!String.IsNullOrEmpty(commandLine))
				{
					commandLine += " ";
				}
				commandLine += arg;
			}

			// Builds a new root dictionary whose merged list holds the existing application
			// resources first, then the theme, the control styles and the AIM styles. WPF searches
			// merged dictionaries from last to first, so a key defined in a later dictionary wins.
			ResourceDictionary dictcontainer = new ResourceDictionary();
			ResourceDictionary current = Application.Current.Resources;
			if (current != null)
			{
				dictcontainer.MergedDictionaries.Add(current);
			}

			// A result that is null or not a ResourceDictionary is skipped, so a missing theme
			// leaves the earlier resources in effect.
			ResourceDictionary obbevikTheme = Helpers.ObjectFromString("ZenLightEdition", "IxbeRia.Resources.Themes.ObbevikTheme") as ResourceDictionary;
			if (obbevikTheme != null)
			{
				dictcontainer.MergedDictionaries.Add(obbevikTheme);
			}

			ResourceDictionary controlsStyles = Helpers.ObjectFromString("ZenLightEdition", "IxbeRia.Controls.SharedResources") as ResourceDictionary;
			if (controlsStyles != null)
			{
				dictcontainer.MergedDictionaries.Add(controlsStyles);
			}

			ResourceDictionary aimStyles = Helpers.ObjectFromString("ZenLightEdition", "IxbeRia.AIM.SharedResources") as ResourceDictionary;
			if (aimStyles != null)
			{
				dictcontainer.MergedDictionaries.Add(aimStyles);
			}
			Application.Current.Resources = dictcontainer;

			serviceDistributor = new ObbevikUIServiceDistributor();

			// OK, call to AIM 5.5 API
			object object55 = null;
			// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. For any other size,
			// object55 stays null.
			if (IntPtr.Size == 8)
			{
				CreateInstance64(out object55);
			}
			else if (IntPtr.Size == 4)
			{
				CreateInstance32(out object55);
			}
			// guiServer stays null if no object came back or if the object lacks
			// IAimViewerGuiServer; later code checks for that.
			guiServer = object55 as IAimViewerGuiServer;

			serviceDistributor = new ObbevikUIServiceDistributor();
			objectNamespace.RegisterDataContext("Application", this);
			objectNamespace.RegisterDataContext("ServiceDistributor", serviceDistributor.GetServiceInstance(0));

			//WindowCreators
			serviceDistributor.RegisterWindowCreator(new AimMessageBoxWindowCreator());
			serviceDistributor.RegisterWindowCreator(new AimTimedMessageBoxWindowsCreator());
			serviceDistributor.RegisterWindowCreator(new AimAboutWindowCreator());
			serviceDistributor.RegisterWindowCreator(new ObbevikUiImageDocumentWindowCreator());
			serviceDistributor.RegisterWindowCreator(new AimSimpleInputWindowCreator2());
			serviceDistributor.RegisterWindowCreator(new AimSimpleInputWindowCreator2());
			serviceDistributor.RegisterWindowCreator(new AimDyeDatabaseWindowCreator());
			serviceDistributor.RegisterWindowCreator(new AimFileExportWindowCreator());
			serviceDistributor.RegisterWindowCreator(new AimOverlayCoordinateLabelWindowCreator());
			serviceDistributor.RegisterWindowCreator(new AimRemainingOperationsWindowCreator());
			serviceDistributor.RegisterWindowCreator(new AimCloseAllImageWindowsCreator());

			// Make App object available to GUI
			if (guiServer != null)
			{
				// Passes this object, which implements IAimCommandDistributor, to the native
				// viewer. This happens last, after the distributor and its window creators exist.
				guiServer.ServiceDistributor = this;
			}
		}

		/// <summary>
		/// Runs from ExitHandler on shutdown. The options and profile are saved first, then the
		/// viewer's reference to this object is cleared before guiServer is dropped.
		/// </summary>
		public virtual void Uninitialize()
		{
			Options.SaveUserOptions();
			Profile.Save();

			if (guiServer != null)
			{
				guiServer.ServiceDistributor = null;
			}

			GC.Collect();
			guiServer = null;
		}

		public void SplashClosed()
		{
		}

		/// <summary>
		/// Applies the saved user-profile settings to the main window when it implements
		/// IObbevikMainWindow, then raises MainWindowCompleted, which App uses to close the splash
		/// screen.
		/// </summary>
		public void MainWindowInitialized()
		{
			if (Application.Current.MainWindow is IObbevikMainWindow)
			{
				(Application.Current.MainWindow as IObbevikMainWindow).AllSettingsFromUserProfile();
			}

			if (mainWindowCompleted != null)
			{
				mainWindowCompleted(this, new EventArgs());
			}
		}

		/// <summary>
		/// Called synchronously inside Initialize, so handlers must be attached before Initialize
		/// runs, as App.Run does.
		/// </summary>
		protected void NotifyOptionsLoaded()
		{
			if (optionsLoaded != null)
			{
				optionsLoaded(this, new EventArgs());
			}
		}

		protected void ExitHandler(object sender, ExitEventArgs e)
		{
			Uninitialize();
		}

		public long ObbevikSimpleInputShow(string caption, string message, ref string input)
		{
			serviceDistributor.CreateInstance("SimpleInput2", 0);

			return 0;
		}

		/// <summary>
		/// Keys are compared case-insensitively. An unknown key leaves handled false, so the caller
		/// can route it elsewhere. "ApplicationExit" only closes the main window and does nothing
		/// when there is none.
		/// </summary>
		public void DoExecuteCommand(string key, ref bool handled)
		{
			handled = false;

			if (String.Compare(key, "ApplicationExit", true) == 0)
			{
				handled = true;
				if (Application.Current.MainWindow != null)
				{
					Application.Current.MainWindow.Close();
				}
				return;
			}

			if (String.Compare(key, "HelpAbout", true) == 0)
			{
				handled = true;
				serviceDistributor.CreateInstance("AboutWindow", 0);
				return;
			}

			if (String.Compare(key, "Help", true) == 0)
			{
				handled = true;
				// The help file is looked up in the folder of the assembly that defines the
				// running Application subclass.
				ObbevikApplication.Current.ShowHelpFile(null, Path.Combine(Path.GetDirectoryName(Application.Current.GetType().Assembly.Location), "ZenLightEdition.chm"));
				return;
			}
		}

		/// <summary>
		/// Reports the same three keys as DoExecuteCommand as available, so a key added to one
		/// method has to be added to the other as well.
		/// </summary>
		public void DoCanExecuteCommand(string key, ref bool handled)
		{
			handled = false;
			if (String.Compare(key, "ApplicationExit", true) == 0)
			{
				handled = true;
				return;
			}

			if (String.Compare(key, "Help", true) == 0)
			{
				handled = true;
				return;
			}

			if (String.Compare(key, "HelpAbout", true) == 0)
			{
				handled = true;
				return;
			}
		}

		public void CatchUnhandledExceptions()
		{
			// Covers only exceptions raised on the UI dispatcher thread; errors on worker threads
			// reach the user only through ShowThreadError.
			Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(ExceptionHandler);
		}

		protected void ExceptionHandler(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			ShowError(e.Exception);
			// Marking the exception handled keeps the dispatcher loop, and with it the
			// application, running after the message box closes.
			e.Handled = true;
		}

		public delegate void ShowErrorDelegate(Exception e);
		/// <summary>
		/// Marshals to the UI thread with a synchronous Invoke, so the calling thread blocks until
		/// the user dismisses the modal message box.
		/// </summary>
		static public void ShowThreadError(Exception e)
		{
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
				new ShowErrorDelegate(ShowError), e);
		}

		static public void ShowError(Exception e)
		{
			// For a main window titled Viewer, the caption reads "Unhandled exception in Viewer".
			// The body is the message, a newline and the stack trace.
			string caption = "Unhandled exception";
			if (Application.Current.MainWindow != null)
			{
				caption = caption + " in " + Application.Current.MainWindow.Title;
			}
			MessageBox.Show(e.Message + "\n" + e.StackTrace, caption);
		}

		// IAimCommandDistributor
		public void FireChanged(int lHandle)
		{
			// Every IAimCommandDistributor member forwards to serviceDistributor and does nothing,
			// or returns 0, while it is null, that is, before Initialize.
			if (serviceDistributor != null)
			{
				serviceDistributor.FireChanged(lHandle);
			}
		}

		public void FireListChanged(int lHandle)
		{
			if (serviceDistributor != null)
			{
				serviceDistributor.FireListChanged(lHandle);
			}
		}

		public int RegisterCommandServer(string Command, IAimCommandServer pHandler, int instance, int lHandle)
		{
			// Returns 0 when there is no distributor. Otherwise the handler is wrapped in a
			// ObbevikServiceProvider and the handle comes from RegisterProvider.
			int lHandle_ = 0;
			if (serviceDistributor != null)
			{
				ObbevikServiceProvider provider = new ObbevikServiceProvider(pHandler);

				if (provider == null)
				{
					throw new InsufficientMemoryException("XXX");
				}

				lHandle_ = serviceDistributor.RegisterProvider(Command, provider, instance, lHandle);
			}
			return lHandle_;
		}

		public void UnregisterCommandServer(int lHandle)
		{
			if (serviceDistributor != null)
			{
				serviceDistributor.UnregisterProvider(lHandle);
			}
		}

		public int CreateInstance(string InstanceType, int lHandle)
		{
			if (serviceDistributor != null)
			{
				return serviceDistributor.CreateInstance(InstanceType, lHandle);
			}
			return 0;
		}

		public void DestroyInstance(int lHandle)
		{
			if (serviceDistributor != null)
			{
				serviceDistributor.DestroyInstance(lHandle);
			}
		}

		protected String executablePath;
		protected String applicationDataPath;
		protected String userDataPath;
		protected String defaultProfilePath;
		protected String commandLine;
		protected ObbevikUIServiceDistributor serviceDistributor;
		ObservableCollection<DataSourceProvider> documents;
		protected Profile profile;
		protected Profile currentUserProfile;
		protected Options options;
		DataSourceProvider currentDocument;
		string profileSaveInputString;
		long profileSaveRetValue;

		/// <summary>
		/// Field initializers give these two objects values before Initialize, which replaces them.
		/// </summary>
		protected ObjectNamespace objectNamespace = new ObjectNamespace();
		protected AssemblyAttributeReflector assemblyAttributeReflector = new AssemblyAttributeReflector();

		protected static AimApplication _AimApplication;

		/// <summary>
		/// The native viewer interface from CreateInstance. It is null when the DLL returned no
		/// matching object, and after Uninitialize.
		/// </summary>
		IAimViewerGuiServer guiServer;
	}
}
