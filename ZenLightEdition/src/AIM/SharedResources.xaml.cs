/*
 * Keeps one process-wide instance of these resources. The first instance constructed, whether from
 * XAML or through Instance, becomes the shared one, and Instance creates one on demand if none
 * exists yet.
 */
using System.Windows;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaktionslogik für SharedResources.xaml
    /// </summary>
    public partial class SharedResources : ResourceDictionary
	{
        private static ResourceDictionary sharedInstance;
        public SharedResources()
		{
			this.InitializeComponent();
            // Later instances still load their resources but never replace the shared one.
            if (null == sharedInstance)
            {
                sharedInstance = this;
            }
        }
        static public ResourceDictionary Instance
        {
            get
            {
                if (null == sharedInstance)
                {
                    sharedInstance = new SharedResources();
                }
                return sharedInstance;
            }
        }
	}

}
