/*
 * Provides the application's options and a base application object. Options keeps two ConfigNode
 * trees, one for application settings and one for user settings. Reads check the user tree first,
 * then the application tree, then fall back to the caller's default; writes go only into the user
 * tree and raise PropertyChanged with the option name. Load must run before reads return file
 * values, and it remembers the user file path that SaveUserOptions later writes to. ObbevikApplication
 * is a lazily created shared instance whose virtual services return null unless a subclass
 * overrides them, and it opens a help file at a topic found through an element's InputScope.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using IxbeRia.Core;
using IxbeRia.Utilities;
using Microsoft.Windows.Themes;

namespace IxbeRia.App
{
    /// <summary>
    /// Class <Options> describes options provider
    /// </summary>
    public class Options : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Set by Load even when the file does not exist yet, so SaveUserOptions can create it.
        /// </summary>
        private String userOptionsFileName;

        private String fontFamily;
        public String FontFamily {
          get { return fontFamily; }
          // Raises PropertyChanged so bound UI picks up the font that Load assigns.
          set { fontFamily = value; OnPropertyChanged("FontFamily"); }
        }

        private ConfigNode applicationConfigNode = new ConfigNode();
        private ConfigNode userConfigNode = new ConfigNode();

        public Options()
        {
            // Only the user tree gets a key; the application tree keeps the ConfigNode default.
            userConfigNode.Key = "Options";
        }

        #region public members
        /// <summary>
        /// Access options with given index.
        /// </summary>
        /// <param name="index">name of the options</param>
        /// <returns>value of the option</returns>
        public Object this[string index]
        {
            get
            {
                // Returns null for an unknown option, unlike GetOption, which substitutes a
                // default.
                ConfigNode foundNode = FindNode(index);

                if (foundNode == null)
                {
                    return null;
                }

                return foundNode.Value;
            }
            set
            {
                // Writes into the user tree through the object overload of SetOption.
                SetOption(index, value);
            }
        }

        public AcquisitionMode AcquisitionMode
        {
            // Stored as an int with default 1. The stored int is cast to AcquisitionMode without
            // any range check.
            get { return (AcquisitionMode)GetOption("AcquisitionMode", 1); }
            set { SetOption("AcquisitionMode", (int)value); }
        }

        public Dock DocumentsTabStripPlacement
        {
            // Stored as the int value of Dock, defaulting to Top.
            get { return (Dock)GetOption("DocumentsTabStripPlacement", (int)Dock.Top); }
            set { SetOption("DocumentsTabStripPlacement", (int)value); }
        }

        public int DocumentContainersCount
        {
            get { return GetOption("DocumentContainersCount", 1); }
            set { SetOption("DocumentContainersCount", value); }
        }

        public bool UseTabsInToolArea
        {
            get { return GetOption("UseTabsInToolArea", false); }
            set { SetOption("UseTabsInToolArea", value); }
        }

        public double WorkspaceZoom
        {
            get { return GetOption("WorkspaceZoom", 1.0); }

            set
            {
                // After storing the value, the main window is asked to apply the new zoom; it must
                // implement IObbevikMainWindow.
                SetOption("WorkspaceZoom", value);

                (System.Windows.Application.Current.MainWindow as IxbeRia.Interface.IObbevikMainWindow).UpdateWorkspaceZoom();
            }
        }

        public int GetOption(string name, int defaultValue)
        {
            // Each typed overload boxes its default, looks the option up through the object
            // overload, and passes both the found value and the default to a ObbevikConverters method
            // for conversion.
            return ObbevikConverters.ObjectToInt(GetOption(name, (object)defaultValue), defaultValue);
        }

        public bool GetOption(string name, bool defaultValue)
        {
            return ObbevikConverters.ObjectToBool(GetOption(name, (object)defaultValue), defaultValue);
        }

        public double GetOption(string name, double defaultValue)
        {
            return ObbevikConverters.ObjectToDouble(GetOption(name, (object)defaultValue), defaultValue, true);
        }

        public string GetOption(string name, string defaultValue)
        {
            return ObbevikConverters.ObjectToString(GetOption(name, (object)defaultValue), defaultValue);
        }
        #endregion

        #region private methods
        private object GetOption(string name, object defaultValue)
        {
            ConfigNode foundNode = FindNode(name);

            if (foundNode != null)
            {
                return foundNode.Value;
            }

            // Default value
            return defaultValue;
        }

        private ConfigNode FindNode(string name)
        {
            ConfigNode node = null;

            // Look in user config first
            if (userConfigNode != null)
            {
                // User settings win: the application tree is consulted only when the user tree
                // yields no node.
                node = userConfigNode.OpenChildNode(name, true);
            }

            // Look in application config next
            if (node == null && applicationConfigNode != null)
            {
                node = applicationConfigNode.OpenChildNode(name, true);
            }

            return node;
        }

        public void SetOption(string name, int value)
        {
            SetOption(name, (object)value);
        }
        public void SetOption(string name, bool value)
        {
            SetOption(name, (object)value);
        }
        public void SetOption(string name, double value)
        {
            SetOption(name, (object) value);
        }
        
        /// <summary>
        /// Writes never touch the application tree, so an application value remains as the fallback
        /// beneath any user value.
        /// </summary>
        private void SetOption(string name, object value)
        {
            if (userConfigNode == null)
            {
                return;
            }

            // Opened with false, unlike the true used for lookups in FindNode. If no node comes
            // back, the value is dropped and no notification is raised.
            ConfigNode node = userConfigNode.OpenChildNode(name, false);

            if (node == null)
            {
                return;
            }

            // The notification uses the option name, which matches the property name for wrappers
            // such as WorkspaceZoom, so their bindings refresh.
            node.Value = value;

            // Notify changes...
            OnPropertyChanged(name);
        }

        public void Load(
            string localApplicationOptionsFileName,
            string applicationOptionsFileName,
            string userOptionsFileName)
        {
            // The application file replaces the tree's children. The local application file is
            // then merged into the same tree without clearing, and it is merged even when the
            // application file is missing.
            if (File.Exists(applicationOptionsFileName))
            {
                if (applicationConfigNode.ChildNodes != null)
                {
                    applicationConfigNode.ChildNodes.Clear();
                }

                applicationConfigNode.MergeFile(applicationOptionsFileName);
            }

            if (File.Exists(localApplicationOptionsFileName))
            {
                applicationConfigNode.MergeFile(localApplicationOptionsFileName);
            }

            // Loading user options...
            this.userOptionsFileName = userOptionsFileName;

            // User children are cleared only when a user file exists, so a missing file keeps
            // whatever user settings were already loaded.
            if (File.Exists(userOptionsFileName))
            {
                if (userConfigNode.ChildNodes != null)
                {
                    userConfigNode.ChildNodes.Clear();
                }

                userConfigNode.MergeFile(userOptionsFileName);
            }

        // Read last so it reflects the loaded files; it falls back to Segoe UI when no option is
        // set.
        FontFamily = GetOption("FontFamily", "Segoe UI");

        }

        public void SaveUserOptions()
        {
            if (userConfigNode == null)
            {
                return;
            }

            // Only IOException is swallowed, so a failed save leaves the in-memory options as they
            // were; other exceptions reach the caller.
            try
            {
                userConfigNode.SaveAs(userOptionsFileName);
            }
            catch (IOException)
            {
            }
        }
        #endregion

        #region Events

        #region On property changed

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion
    }

    public class ObbevikApplication
    {
        #region Protected members

        /// <summary>
        /// Protected so a subclass can assign its own instance before Current is first read;
        /// otherwise Current creates a plain ObbevikApplication.
        /// </summary>
        protected static ObbevikApplication application = null;

        #endregion

        #region Public members

        //-------------------------------------------------------
        //-------------------------------------------------------

        public bool globalProMode = false;

        public bool GlobalProMode
        {
          get { return globalProMode; }
          // Raises the helper's event on every set, even when the value does not change.
          set { globalProMode = value; eventHelper.Raise(); }
        }

        //-------------------------------------------------------
        //-------------------------------------------------------

        #endregion

        #region Constructors

        protected ObbevikApplication() { }

        #endregion

        #region Properties

        public EventHelper eventHelper = new EventHelper();

        private static System.Windows.Forms.Control helpParent;

        private static System.Windows.Forms.Control HelpParent
        {
            get
            {
                if (helpParent == null)
                {
                    helpParent = new System.Windows.Forms.Control();
                }
                return helpParent;
            }
        }

        // ************

        public static ObbevikApplication Current
        {
            get
            {
                 
                // Created on first access only.
                if (application == null)
                {
                    application = new ObbevikApplication();
                }

                return application;
            }
        }

         
        /// <summary>
        /// The base versions return null and ignore assignments, so callers get real services only
        /// from a subclass instance.
        /// </summary>
        public virtual Profile Profile { get { return null; } }
        public virtual Profile CurrentUserProfile { get { return null; } set { } }
        public virtual Options Options { get { return null; } }

        public virtual ObjectNamespace ObjectNamespace { get { return null; } }

        public virtual AssemblyAttributeReflector AssemblyAttributeReflector { get { return null; } }


        #endregion

        #region Public methods        
        //-------------------------------------------------------
        public void ShowHelpFile(Object source, string HelpFileName) 
        {
          string helpID = null;
          bool valueIsSet = false;
          // For a FrameworkElement, walks up the visual tree until it finds an element with an
          // InputScope or reaches a parent that is not a FrameworkElement. A
          // FrameworkContentElement is checked only by itself.
          if (source != null)
            {
              if (source is FrameworkElement)
              {
                FrameworkElement s = source as FrameworkElement;
                while (s != null && s.InputScope == null)
                {
                  s = System.Windows.Media.VisualTreeHelper.GetParent(s) as FrameworkElement;
                }
                if (s != null && s.InputScope != null && s.InputScope.PhraseList != null && s.InputScope.PhraseList.Count > 0)
                {
                  valueIsSet = true;
                  // The topic is the name of the first phrase in that InputScope.
                  helpID = (s.InputScope.PhraseList[0] as InputScopePhrase).Name;
                }
              }
              else if (source is FrameworkContentElement)
              {
                FrameworkContentElement s = source as FrameworkContentElement;
                if (s != null && s.InputScope != null && s.InputScope.PhraseList != null && s.InputScope.PhraseList.Count > 0)
                {
                  valueIsSet = true;
                  helpID = (s.InputScope.PhraseList[0] as InputScopePhrase).Name;
                }
              }
            }
          if (valueIsSet)
          {
            // A leading HelpID: prefix (7 characters) is stripped, so HelpID:Intro becomes Intro.
            if (helpID.IndexOf("HelpID:") == 0) helpID = helpID.Substring(7);
            // A shared Windows Forms control is passed as the parent. Without a help ID, the file
            // opens at its default page.
            System.Windows.Forms.Help.ShowHelp(HelpParent, HelpFileName, System.Windows.Forms.HelpNavigator.Topic, helpID);
          }
          else System.Windows.Forms.Help.ShowHelp(HelpParent, HelpFileName);
        }

        //-------------------------------------------------------
        //-------------------------------------------------------

        #endregion
    }
}
