/*
 * A theme dictionary that keeps the first instance ever built as a shared copy; Instance returns
 * it, creating one on first use, while later instances still load but are not shared.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace IxbeRia.Resources.Themes
{
    /// <summary>
    /// Interaction logic for StandardTheme.xaml
    /// </summary>
    public partial class StandardTheme : ResourceDictionary
    {
        static ResourceDictionary sharedInstance = null;

        public StandardTheme()
        {
            this.InitializeComponent();
            if (sharedInstance == null)
                sharedInstance = this;
        }

        public static ResourceDictionary Instance
        {
            get
            {
                if (sharedInstance == null)
                    sharedInstance = new StandardTheme();
                return sharedInstance;
            }
        }

    }
}
