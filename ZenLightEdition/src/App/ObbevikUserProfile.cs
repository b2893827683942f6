/*
 * Manages named workspace configurations, each saved as <name>.xml in a per-user folder under
 * LocalApplicationData, and exposes itself as an ICommand so menus can trigger load, save and
 * delete by a string parameter. Loading merges the file into
 * ObbevikApplication.Current.CurrentUserProfile and asks the main window to apply it. Saving first
 * asks the main window to copy its settings into that profile and then writes it. The last used
 * name goes into the application Profile under Profiles/LastProfile so the constructor can reopen
 * it, and a most-recent-first list is mirrored in the current user's registry. The constructor
 * needs ObbevikApplication.Current and its Profile to be ready, and the main window must implement
 * IObbevikMainWindow for the save and delete dialogs.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;

using IxbeRia.Interface;
using IxbeRia.Core;

namespace IxbeRia.App
{
  /// Implementing actual User Profile -->
  public class ObbevikUserProfile : ICommand, INotifyPropertyChanged
  {
    // Implementing the Command Interface
    // to remove the access to this Profile class
    // from the MainMenu. It work via the Execute-method and dispatches
    // for different commands 

    // -- Commandinterface and evenhandler -->

    // Commanddispatcher on which commands to execute -->
    public void Execute(Object parameter)
    {
      // The parameter is matched against exact, case-sensitive strings; any other value, including
      // null or a non-string, does nothing, and the called method's return value is discarded.
      if (parameter as string == "LoadProfile")
        LoadProfile();
      else if (parameter as string == "SaveProfile")
        SaveProfile();
      else if (parameter as string == "DeleteProfile")
        DeleteProfile();
    }

    // Dispatches if a selected command can execute -->
    public bool CanExecute(Object parameter)
    {
      // Profiles can be always saved, loaded or deleted
      return true;
    }

    // Add and remove eventhandler
    public event EventHandler CanExecuteChanged;
    /// <summary>
    /// Raised with a null property name by CurrentProfile and DeleteProfile, which WPF binding
    /// treats as all properties of this object having changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Built once in the constructor as LocalApplicationData, then companyName, then key; every
    /// profile is a file &lt;name&gt;.xml directly inside it.
    /// </summary>
    private string userDataPath;
    /// The path where to store and load profile files -->

    protected string currentProfile;
    /// Actual profile read from listbox selection -->
    public string CurrentProfile
    {
      // Records any non-empty name in the recent list, even if it is unchanged, and then notifies
      // all bindings; CurrentProfileString shares the field but ignores empty or unchanged names
      // and never raises PropertyChanged.
      set
      {
        currentProfile = value;
        SetRecentSetting(value);
        if( PropertyChanged != null )
        {
          PropertyChanged( this, new PropertyChangedEventArgs( null ) );
        }
      }
      get { return currentProfile; }
    }

    /// <summary>
    /// Set by the UI before DeleteProfile runs and independent of the current profile.
    /// </summary>
    protected string deleteProfileString;
    /// Profile actually selecet for deleting -->
    public string DeleteProfileString
    {
      set { deleteProfileString = value; }
      get { return deleteProfileString; }
    }

    /// <summary>
    /// These two names form the last two folder levels of userDataPath.
    /// </summary>
    protected string key = "Workspace_Configuration";
    protected string companyName = "Carl Zenlelio";
    public string CurrentProfileString
    {
      set
      {
        // An empty string is ignored, so the current name cannot be cleared through this setter;
        // clearing has to go through CurrentProfile.
        if (value != "" && currentProfile != value)
        {
          currentProfile = value;
          SetRecentSetting(value);
        }
      }
      get
      {
        return currentProfile;
      }
    }

    /// <summary>
    /// Filled by ReadUserDataDirectory with file names without extension; that method clears and
    /// refills this same instance, so bindings stay attached unless the setter swaps it.
    /// </summary>
    private ObservableCollection<string> currentProfiles = new ObservableCollection<string>();
    ///  the current profile list -->	
    public ObservableCollection<string> Profiles
    {
      set
      {
        currentProfiles = value;
      }
      get
      {
        return currentProfiles;
      }
    }

    ///  the current recent list -->	
    private ObservableCollection<string> recentConfigs;
    /// <summary>
    /// Null until LoadRecentList runs; while it is null SetRecentSetting does nothing, so the
    /// constructor's own profile selection does not reorder the registry list.
    /// </summary>
    public ObservableCollection<string> RecentList
    {
      set
      {
        recentConfigs = value;
      }
      get
      {
        return recentConfigs;
      }
    }

    #region recent list handling

    /// <summary>
    /// Read System registeryvalue for the recent configurations
    /// </summary>
    /// <returns></returns>
    public bool LoadRecentList()
    {
      // Prepare list
      if (recentConfigs == null)
        recentConfigs = new ObservableCollection<string>();
      // Try to read available configurations from Windows Registry
      for (long i = 0; i < 10; i++)
      {
        // Values RecentWorkspaceConfigs0 to RecentWorkspaceConfigs9 are read in order, so at most
        // ten entries load, and they are appended, so a second call duplicates the list.
        string Key = "HKEY_CURRENT_USER\\Software\\Carl Zenlelio Jena GmbH\\LsmAcquisitionUserInterface\\Setting\\";
        string sValue = (string)Registry.GetValue(Key, "RecentWorkspaceConfigs" + i.ToString(), "");
        // Registry.GetValue returns null when the key is absent and the given empty default when
        // only the value is absent; either ends the list, so a gap hides all later entries.
        if (sValue == null) break;
        if (sValue == "") break;

        recentConfigs.Add(sValue);
      }
      return true;
    }


    /// <summary>
    /// Write recent configuration to registry
    /// </summary>
    /// <param name="pName"></param>
    /// <returns></returns>
    private bool SetRecentSetting(string pName)
    {
      if (recentConfigs == null || string.IsNullOrEmpty(pName))
        return true;

      // Moves the name to the front: every existing copy is removed, walking backward so RemoveAt
      // does not shift unvisited items, then the name is inserted at index 0. Example: [A, B, C]
      // with B gives [B, A, C].
      string sName = pName;
      int index = recentConfigs.Count;
      while (--index >= 0)
      {
        if (recentConfigs[index] == sName)
          recentConfigs.RemoveAt(index);
      }
      recentConfigs.Insert(0, sName);

      // Save to registry
      index = 0;
      // The whole list is rewritten as values 0 to Count-1; a null entry keeps its place but its
      // registry value is left as it was. The list is not trimmed, so entries past the tenth are
      // written though LoadRecentList reads only ten.
      for (; index < recentConfigs.Count; index++)
      {
        string Key = "HKEY_CURRENT_USER\\Software\\Carl Zenlelio Jena GmbH\\LsmAcquisitionUserInterface\\Setting\\";
        if (recentConfigs[index] != null)
          Registry.SetValue(Key, "RecentWorkspaceConfigs" + index.ToString(), recentConfigs[index]);
      }
      return true;
    }
    #endregion recentlist handling

    // Constructor setting up useful defaults for the next session -->
    public ObbevikUserProfile()
    {
      userDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
      userDataPath = Path.Combine(userDataPath, companyName);
      userDataPath = Path.Combine(userDataPath, key);

      // Reading the folder first fills Profiles; errors are swallowed there, so a missing folder
      // just leaves the list empty.
      ReadUserDataDirectory();

      // The last used profile is reopened only if its file still exists.
      string lastCurrentProfile = ObbevikApplication.Current.Profile.GetString("Profiles", "LastProfile", "");
      if (lastCurrentProfile != "")
      {
        string fileName = Path.Combine(userDataPath, lastCurrentProfile + ".xml");
        if (true == File.Exists(fileName))
        {
          // Both setters are used: LoadProfile reads CurrentProfileString, and CurrentProfile
          // notifies bindings.
          CurrentProfileString = lastCurrentProfile;
          CurrentProfile = lastCurrentProfile;
          LoadProfile();
        }
      }

      // Loaded last, so none of the setter calls above touch the recent list or the registry.
      LoadRecentList();

    }

    /// Load user profile from file. file name is the current profile -->	
    public bool LoadProfile()
    {
      System.Windows.Input.Mouse.SetCursor(Cursors.Wait);

      string str = CurrentProfileString;

      // LastProfile is stored and saved before the file check, so a name whose file is missing is
      // still remembered as last used.
      ObbevikApplication.Current.Profile.Set("Profiles", "LastProfile", str);
      ObbevikApplication.Current.Profile.Save();

      if (str == "" || str == null)
        return false;

      str = Path.Combine(userDataPath, str + ".xml");

      if (!File.Exists(str))
      {
        return false;
      }

      try
      {
        // Profile.Load merges the file into the existing CurrentUserProfile tree; the main window
        // then pulls its settings from it if it implements IObbevikMainWindow.
        ObbevikApplication.Current.CurrentUserProfile.Load(str);
        if (Application.Current.MainWindow is IObbevikMainWindow)
        {
          (Application.Current.MainWindow as IObbevikMainWindow).AllSettingsFromUserProfile();
        }
      }
      catch (Exception)
      {
        // Any failure while loading or applying replaces the shared profile with an empty Profile,
        // and the method still returns true.
        ObbevikApplication.Current.CurrentUserProfile = new Profile();
      }

      System.Windows.Input.Mouse.SetCursor(Cursors.Arrow);
      return true;
    }
    // Save the overall user profile -->
    public bool SaveProfile()
    {
      //retrieve the eneter profile name
      string newProfile = CurrentProfileString;
      // The dialog edits newProfile in place, starting from the current name; a result of 0 means
      // the user cancelled.
      long result = (Application.Current.MainWindow as IObbevikMainWindow).ObbevikSimpleInputShow("Save current workspace configuration as", "configuration", ref newProfile);

      //if cancel is pressed return
      if (result == 0)
        return false;


      // The new name becomes current and moves to the top of the recent list before the overwrite
      // question, so answering No still leaves it selected.
      CurrentProfileString = newProfile;
      CurrentProfile = newProfile;

      string tmpCurrentProfile = CurrentProfileString;
      string lastCurrentProfile = tmpCurrentProfile;

      // Example: the name Test gives the path userDataPath\Test.xml.
      tmpCurrentProfile = Path.Combine(userDataPath, tmpCurrentProfile + ".xml");

      // create user data path, if not exists -->
      if (Directory.Exists(userDataPath) == false)
        Directory.CreateDirectory(userDataPath);

      if (lastCurrentProfile == "" || lastCurrentProfile == null)
      {

        return false;
      }

      if (File.Exists(tmpCurrentProfile))
      {
        MessageBoxResult retvalue = (Application.Current.MainWindow as IObbevikMainWindow).ObbevikMessageBoxShow(string.Format("Overwrite {0}?", CurrentProfileString), "Warning", MessageBoxButton.YesNo, MessageBoxImage.Question);
        if (retvalue != MessageBoxResult.Yes)
          return false;
      }

      // Read overall settings and internal configuration values to UserProfile -->
      (Application.Current.MainWindow as IObbevikMainWindow).AllSettingsToUserProfile();
      // Save actual settings and values to the selected XML profile -->
      ObbevikApplication.Current.CurrentUserProfile.SaveAs(tmpCurrentProfile);

      // The main window's settings were copied into CurrentUserProfile before SaveAs wrote it;
      // rereading the folder adds a newly created file to Profiles.
      ReadUserDataDirectory();

      // Saved to the application profile so the constructor reopens this configuration next
      // session.
      ObbevikApplication.Current.Profile.Set("Profiles", "LastProfile", lastCurrentProfile);
      ObbevikApplication.Current.Profile.Save();

      if (CurrentProfileString == null)
      {
        CurrentProfile = "";
      }
      else
      {
        // Reassigning through CurrentProfile raises PropertyChanged so bound views pick up the
        // refreshed list and name.
        CurrentProfile = CurrentProfileString.Clone() as string;
      }
      return true;

    }
    // Delete overall user profiles -->
    public bool DeleteProfile()
    {
      // Works on DeleteProfileString, not the current profile; confirmation is asked only when the
      // file exists, and File.Delete does nothing for a missing file.
      string str = DeleteProfileString;


      if (str == "" || str == null)
      {
        return false;
      }

      str = Path.Combine(userDataPath, str + ".xml");

      if (File.Exists(str))
      {
        //ask if user is sure to delete the profile -->
        MessageBoxResult retvalue = (Application.Current.MainWindow as IObbevikMainWindow).ObbevikMessageBoxShow(string.Format("Delete {0}?", DeleteProfileString), "Warning", MessageBoxButton.YesNo, MessageBoxImage.Question);
        if (retvalue != MessageBoxResult.Yes)
          return false;
      }

      File.Delete(str);

      //check if infos regarding current profile have to be cleared
      if (DeleteProfileString.CompareTo(CurrentProfileString) == 0)
      {
        // If the deleted profile was current, only the CurrentProfile assignment clears it,
        // because the other setter ignores empty names.
        CurrentProfileString = "";
        CurrentProfile = "";
      }


      ReadUserDataDirectory();

      // LastProfile is cleared on every deletion, even when a profile other than the current one
      // was deleted.
      ObbevikApplication.Current.Profile.Set("Profiles", "LastProfile", "");
      ObbevikApplication.Current.Profile.Save();

      if (PropertyChanged != null)
      {
        PropertyChanged( this, new PropertyChangedEventArgs( null ) );
      }
      return true;
    }

    // Read saved profiles -->	  
    public bool ReadUserDataDirectory()
    {
      try
      {
        // The current name is kept and reassigned after the scan, which raises PropertyChanged and
        // moves it to the top of the recent list.
        string tmpCurrentProfile = CurrentProfileString;
        // Directory.GetFiles throws if the folder does not exist yet; the empty catch then returns
        // true with Profiles unchanged, since Clear has not run.
        string[] fileList = Directory.GetFiles(userDataPath);
        currentProfiles.Clear();

        string fileName = null;
        foreach (string fileFullName in fileList)
        {
          fileName = Path.GetFileName(fileFullName);
          // Files whose extension is not .xml, in any letter case, are skipped.
          if (!string.Equals(Path.GetExtension(fileFullName), ".xml", StringComparison.OrdinalIgnoreCase))
            continue;

          // Drops the four characters of .xml; for example Demo.xml gives Demo.
          fileName = fileName.Substring(0, fileName.Length - 4);
          currentProfiles.Add(fileName);
        }
        CurrentProfile = tmpCurrentProfile;
        CurrentProfileString = tmpCurrentProfile;
      }
      catch { }

      return true;
    }

    /// <summary>
    /// Get object of this type to be able to use the commands to save, delete, load.
    /// </summary>
    public ICommand CommandInterface
    {
      get
      {
        // Returning this lets XAML bind a command to this object and pass LoadProfile, SaveProfile
        // or DeleteProfile as the command parameter.
        return this;
      }
    }

  }
  /// <summary>
  /// Holds one profile name for display through StringValue; the constructor and the setter write
  /// the same field.
  /// </summary>
  public class PathItem
  {
    public PathItem(string CurrentProfile)
    {
      currentProfileName = CurrentProfile;
    }

    private string currentProfileName;
    /// The string which is displayed by items databinder -->	
    public string StringValue
    {
      set { currentProfileName = value; }
      get { return currentProfileName; }
    }
  }
}
