/*
 * Stores application and workspace settings as a tree of ConfigNode objects, where each entry is
 * addressed by a section and a name and keeps its data in a child named Value. Typed Set overloads
 * all funnel into one private Set that writes the value and raises ValueChanged, while typed
 * getters read through Get and fall back to a default. Load and SaveAs bind the tree to a file,
 * and Save rewrites that file. Window layout lives under the Windows section: StoreAllWindows
 * saves each keyed open window plus a pipe-separated list of keys, and RestoreAllWindows reads
 * them back and reapplies position, size and state.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.IO;
using IxbeRia.Core;
using IxbeRia.Interface;
using IxbeRia.Win32;


namespace IxbeRia.App
{
    #region ValueChanged

    /// <summary>
    /// Identifies the entry changed by Profile.Set through its section and name; the new value is
    /// not carried and must be read back from the Profile.
    /// </summary>
    public class ValueChangedArgs : EventArgs
  {
    private string section;
    private string name;

    public ValueChangedArgs(string section, string name)
    {
      this.name = name;
      this.section = section;
    }

    public string Section
    {
      get { return section; }
      set { section = value; }
    }
	
    public string Name
    {
      get { return name; }
      set { name = value; }
    }
  }

  #endregion ValueChanged

  public class Profile
  {
    #region Fields

    /// <summary>
    /// Held only here; the root node's key is set separately in the constructor, so changing Key
    /// does not rename the tree.
    /// </summary>
    private string key = "Profile";
    /// <summary>
    /// Set by Load or SaveAs; Save writes to whichever of them ran last.
    /// </summary>
    private string fileName;
    /// <summary>
    /// Root of the settings tree; every entry lives at section/name/Value below it.
    /// </summary>
    private ConfigNode configNode = new ConfigNode();

    private ValueChangedHandler valueChanged;
    #endregion Fields

    public event ValueChangedHandler ValueChanged
    {
      add { valueChanged += value; }
      remove { valueChanged -= value; }
    }

    #region Construction and Destruction

    public Profile()
    {
      configNode.Key = "Profile";
    }
    #endregion //Construction and Destruction

    #region Methods

    /// <summary>
    /// A missing file is created from the current tree, while an existing one is merged into the
    /// tree already held, so loading two files combines their entries. An IOException is
    /// swallowed only when creating a missing file; other exceptions reach the caller.
    /// </summary>
    public void Load(string file)
    {
      fileName = file;
      try
      {
        if (!File.Exists(fileName))
        {
          configNode.SaveAs(fileName);
        }
        else
        {
          configNode.MergeFile(fileName);
        }
      }
      catch (IOException)
      {
        if (File.Exists(fileName))
          throw;
      }
    }

    /// <summary>
    /// IOException is ignored, so a failed write gives no sign to the caller.
    /// </summary>
    public void Save()
    {
      try
      {
        configNode.SaveAs(fileName);
      }
      catch (IOException)
      {
      }
    }

    public void SaveAs(string fileName)
    {
      try
      {
        this.fileName = fileName;
        configNode.SaveAs(this.fileName);
      }
      catch (IOException)
      {
      }
    }

    public void Set(string section, string name, bool value)
    {
      Set(section, name, value, null);
    }

    public void Set(string section, string name, int value)
    {
      Set(section, name, value, null);
    }

    public void Set(string section, string name, long value)
    {
      Set(section, name, value, null);
    }

    public void Set(string section, string name, double value)
    {
      Set(section, name, value, null);
    }

    public void Set(string section, string name, string value)
    {
      Set(section, name, value, null);
    }

    public void Set(string section, string name, ConfigNode value)
    {
      Set(section, name, null, value);
    }

    /// <summary>
    /// All typed overloads end here: a non-null objectValue is stored as the Value node's value,
    /// otherwise the Value node's children are replaced by nodeValue. Only null separates the two
    /// branches, so the string overload called with null takes the node branch.
    /// </summary>
    private void Set(string section, string name, object objectValue, ConfigNode nodeValue)
    {
      // Set passes false here where Get passes true; a null node ends the call with nothing
      // written and no event raised.
      ConfigNode nameNode = configNode.OpenChildNode(section + "/" + name, false);
      if (nameNode == null)
        return;

      // Do not remove the Value section from the configNode
      // otherwise the intensity in the laserControl will be deleted
      ConfigNode valueNode = nameNode.OpenChildNode("Value", false);
      if (valueNode == null)
        return;

      if (objectValue != null)
      {
        valueNode.Value = objectValue;
      }
      else
      {
        ConfigNodeCollection childNodes = valueNode.ChildNodes;
        if (childNodes != null)
        {
          valueNode.ChildNodes.Clear();
        }
        valueNode.AddChildNode(nodeValue);
      }

      // Raised only after a value was written, with the section and name that were set.
      if (valueChanged != null)
        valueChanged(this, new ValueChangedArgs(section, name));
    }

    /// <summary>
    /// Returns the default when the section/name/Value node cannot be opened; otherwise conversion
    /// is left to ConfigNode.
    /// </summary>
    public bool GetBool(string section, string name, bool defaultvalue)
    {
      ConfigNode valueNode = this.Get(section, name);
      if (valueNode == null)
        return defaultvalue;

      return valueNode.GetBoolValue();
    }

    /// <summary>
    /// The short overloads supply false, 0 or an empty string as the default.
    /// </summary>
    public bool GetBool(string section, string name)
    {
      return this.GetBool(section, name, false);
    }

    public int GetInt(string section, string name, int defaultvalue)
    {
      ConfigNode valueNode = this.Get(section, name);
      if (valueNode == null)
        return defaultvalue;

      return valueNode.GetIntValue();
    }

    public int GetInt(string section, string name)
    {
      return this.GetInt(section, name, 0);
    }

    public long GetLong(string section, string name, long defaultvalue)
    {
      ConfigNode valueNode = this.Get(section, name);
      if (valueNode == null)
        return defaultvalue;

      return valueNode.GetLongValue();
    }

    public long GetLong(string section, string name)
    {
      return this.GetLong(section, name, 0);
    }

    public double GetDouble(string section, string name, double defaultvalue)
    {
      ConfigNode valueNode = this.Get(section, name);
      if (valueNode == null)
        return defaultvalue;

      return valueNode.GetDoubleValue();
    }

    public double GetDouble(string section, string name)
    {
      return this.GetDouble(section, name, 0);
    }

    public string GetString(string section, string name, string defaultvalue)
    {
      ConfigNode valueNode = this.Get(section, name);
      if (valueNode == null)
        return defaultvalue;

      return valueNode.GetStringValue();
    }

    public string GetString(string section, string name)
    {
      return this.GetString(section, name, String.Empty);
    }

    /// <summary>
    /// Returns the Value node itself, whose children are what Set stored when it was given a
    /// ConfigNode.
    /// </summary>
    public ConfigNode GetConfigNode(string section, string name, ConfigNode defaultvalue)
    {
      ConfigNode valueNode = Get(section, name);
      if (valueNode == null)
        return defaultvalue;

      return valueNode;
    }

    public ConfigNode GetConfigNode(string section, string name)
    {
      return this.GetConfigNode(section, name, null);
    }

    /// <summary>
    /// Opens section/name and then its Value child; for example section Windows and name Main give
    /// Windows/Main/Value.
    /// </summary>
    private ConfigNode Get(string section, string name)
    {
      ConfigNode nameNode = configNode.OpenChildNode(section + "/" + name, true);
      if (nameNode == null)
        return null;

      ConfigNode valueNode = nameNode.OpenChildNode("Value", true);
      if (valueNode == null)
        return null;

      return valueNode;
    }

    /// <summary>
    /// String-only indexer form: reading an absent entry yields an empty string.
    /// </summary>
    public string this[string section, string name]
    {
      get { return GetString(section, name); }

      set { Set(section, name, value); }
    }

    /// <summary>
    /// Removing a section from the configuration-file is not supported.
    /// </summary>
    public void Remove(string section, string name)
    {
      // Returns quietly if section/name cannot be opened or the root has no child collection;
      // otherwise it throws NotSupportedException.
      ConfigNode nameNode = configNode.OpenChildNode(section + "/" + name, true);
      if (nameNode == null)
        return;

      ConfigNodeCollection childNodes = this.configNode.ChildNodes;
      if (childNodes == null)
        return;

      throw new NotSupportedException("Remove not yet implemented");
    }

    /// <summary>
    /// Restore position and size of a window
    /// </summary>
    /// <param name="window"></param>
    public void RestoreWindow(Window window)
    {
      // A window without an IObbevikUIObject key or IObbevikWindowCreator type, or without a stored entry,
      // is left untouched.
      if (window == null)
        return;

      string keyName = GetWindowKey(window);
      if (keyName == null || keyName.Length < 1)
        return;

      ConfigNode node = this.GetConfigNode("Windows", keyName);
      if (node == null)
        return;

      // The stored value holds one child named WindowPosition, as written by StoreWindow.
      ConfigNode windownNode = node.OpenChildNode("WindowPosition", true);
      if (windownNode == null)
        return;

      Rect newSize = new Rect();
      newSize.Width = 0;
      newSize.Height = 0;            

      // Stays Normal with a zero-size rectangle when no Location node exists.
      WindowState lastWindowState = WindowState.Normal;

      ConfigNode locationNode = windownNode.OpenChildNode("Location", true);
      if (locationNode != null)
      {
        newSize.X = locationNode.GetDoubleValue("Left");
        newSize.Y = locationNode.GetDoubleValue("Top");
        newSize.Width = locationNode.GetDoubleValue("Width");
        newSize.Height = locationNode.GetDoubleValue("Height");
        // The state is stored as the WindowState enum's int value: 0 Normal, 1 Minimized, 2
        // Maximized.
        lastWindowState = (WindowState)locationNode.GetIntValue("WindowState");
      }

      // For a maximized or minimized window the normal-state rectangle is taken from RestoreBounds
      // instead of Location.
      if (lastWindowState == WindowState.Maximized || lastWindowState == WindowState.Minimized)
      {
        ConfigNode restoreBoundsNode = windownNode.OpenChildNode("RestoreBounds", true);
        if (restoreBoundsNode != null)
        {
          newSize.X = restoreBoundsNode.GetDoubleValue("Left");
          newSize.Y = restoreBoundsNode.GetDoubleValue("Top");
          newSize.Width = restoreBoundsNode.GetDoubleValue("Width");
          newSize.Height = restoreBoundsNode.GetDoubleValue("Height");
        }
      }

      // Ensure that the window is somewhere visible            
      newSize = IxbeRia.Utilities.Helpers.ValidateWindowRectangle(newSize, 40);

      // Manual startup location keeps WPF from replacing the Left and Top set below.
      window.WindowStartupLocation = WindowStartupLocation.Manual;

      try
      {
        // The normal rectangle is handed to Win32 SetWindowPlacement; showCmd 1 shows it normal
        // and 3 maximized, so a stored Minimized state reopens as normal.
        API.WINDOWPLACEMENT placement = new API.WINDOWPLACEMENT();
        placement.showCmd = 1; // SW_SHOWNORMAL
        placement.length = Marshal.SizeOf(typeof(API.WINDOWPLACEMENT));
        placement.flags = 0;

        IntPtr hwnd;

        // RECT takes left, top, right and bottom, so right and bottom are X+Width and Y+Height
        // truncated to int. Example: Left 100, Top 50, Width 800, Height 600 give 100, 50, 900,
        // 650.
        placement.normalPosition = new API.RECT(
        (int)newSize.Location.X,
        (int)newSize.Location.Y,
        (int)(newSize.Location.X + newSize.Width),
        (int)(newSize.Location.Y + newSize.Height));

        if (lastWindowState == WindowState.Maximized)
        {
          window.WindowState = lastWindowState;
          placement.showCmd = 3; // SW_SHOWMAXIMIZED
        }

        // WindowInteropHelper.Handle is IntPtr.Zero before the window's native handle exists; any
        // exception in this block is ignored, and the WPF properties below still apply.
        hwnd = new System.Windows.Interop.WindowInteropHelper(window).Handle;
        API.SetWindowPlacement(hwnd, ref placement);
      }
      catch
      {
      }

      window.Left = newSize.Location.X;
      window.Top = newSize.Location.Y;

      // Only dimensions not sized by content are set: SizeToContent.Width sets Height, Height sets
      // Width, Manual sets both and WidthAndHeight sets neither.
      if (window.SizeToContent == System.Windows.SizeToContent.Width)
      {
        window.Height = newSize.Height;
      }
      else if (window.SizeToContent == System.Windows.SizeToContent.Height)
      {
        window.Width = newSize.Width;
      }
      else if (window.SizeToContent == System.Windows.SizeToContent.Manual)
      {
        window.Width = newSize.Width;
        window.Height = newSize.Height;
      }
    }

    /// <summary>
    /// Builds a fresh WindowPosition node with RestoreBounds and Location children and stores it as
    /// the Windows/&lt;key&gt; value, replacing what was there. Returns the key, or null for a
    /// window without one so StoreAllWindows can leave it out.
    /// </summary>
    public string StoreWindow(Window window)
    {
      if (window == null)
        return null;

      ConfigNode node = new ConfigNode();
      if (node == null)
        return null;

      string windowKey = GetWindowKey(window);
      if (windowKey == null || windowKey.Length < 1)
        return null;

      node.Key = "WindowPosition";

      ConfigNode restoreBoundsNode = node.OpenChildNode("RestoreBounds", false);
      if (restoreBoundsNode != null)
      {
        restoreBoundsNode.SetValue("Left", window.RestoreBounds.X);
        restoreBoundsNode.SetValue("Top", window.RestoreBounds.Y);
        restoreBoundsNode.SetValue("Width", window.RestoreBounds.Width);
        restoreBoundsNode.SetValue("Height", window.RestoreBounds.Height);
      }

      ConfigNode locationNode = node.OpenChildNode("Location", false);
      if (locationNode != null)
      {
        locationNode.SetValue("Left", window.Left);
        locationNode.SetValue("Top", window.Top);
        // ActualWidth and ActualHeight record the rendered size rather than any requested Width
        // and Height.
        locationNode.SetValue("Width", window.ActualWidth);
        locationNode.SetValue("Height", window.ActualHeight);

        // RestoreWindow reads this int back to choose between Location and RestoreBounds.
        locationNode.SetValue("WindowState", (int)window.WindowState);
      }

      Set("Windows", windowKey, node);

      return windowKey;
    }

    /// <summary>
    /// Only windows already open in Application.Current.Windows are restored; stored keys with no
    /// matching open window are skipped.
    /// </summary>
    public void RestoreAllWindows()
    {
      string windowNames = this.GetString("Windows", "WindowsToRestore");
      if (windowNames == null || windowNames.Length < 1)
        return;

      // Example: A|B| splits into A, B and an empty entry, which the loop skips.
      string[] Names = windowNames.Split('|');
      foreach (string keyName in Names)
      {
        if (keyName == null || keyName.Length < 1)
          continue;

        bool windowFound = false;

        // The first open window whose key equals the stored key in a case-sensitive comparison is
        // restored.
        foreach (Window child in Application.Current.Windows)
        {
          string namespaceName = this.GetWindowKey(child);
          if (!string.IsNullOrEmpty(namespaceName) && string.Compare(namespaceName, keyName) == 0)
          {
            RestoreWindow(child);
            windowFound = true;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Each keyed window is followed by a separator, so windows A and B give A|B|; windows without
    /// a key are left out.
    /// </summary>
    public void StoreAllWindows()
    {
      string windowName = "";
      foreach (Window child in Application.Current.Windows)
      {
        string strName = StoreWindow(child);
        if (strName != null && strName.Length >= 1)
          windowName = windowName + strName + "|";
      }

      // Like every Set this changes only the tree; Save must be called to write it to the file.
      Set("Windows", "WindowsToRestore", windowName);
    }
    #endregion Methods

    #region helper

    /// <summary>
    /// IObbevikUIObject's Key takes precedence over IObbevikWindowCreator's InstanceType; any other window
    /// has no key and is neither stored nor restored.
    /// </summary>
    internal string GetWindowKey(Window window)
    {
      if (window is IObbevikUIObject)
        return (window as IObbevikUIObject).Key;
      else if (window is IObbevikWindowCreator)
      {
        IObbevikWindowCreator windowCreator = (window as IObbevikWindowCreator);
        return windowCreator.InstanceType;
      }

      return null;
    }
    #endregion helper

    #region Properties

    public string Key
    {
      get { return key; }
      set { key = value; }
    }
    #endregion Properties

  }
}
