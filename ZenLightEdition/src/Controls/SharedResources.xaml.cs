/*
 * Keeps one process-wide ResourceDictionary of shared resources. The first SharedResources built,
 * whether from XAML or through Instance, becomes the shared instance. Later instances still load
 * their resources but never replace it.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
    {
    public partial class SharedResources : ResourceDictionary
        {
        static ResourceDictionary sharedInstance;

        /// <summary>
        /// Initializes a new instance of the SharedResources class.
        /// Load Shared Resources Function.
        /// </summary>
        public SharedResources()
            {
            InitializeComponent();
            if (sharedInstance == null)
                sharedInstance = this;
            }

        public static ResourceDictionary Instance
            {
            get
                {
                // Builds an instance on first use when none has been created from XAML yet.
                if (sharedInstance == null)
                    sharedInstance = new SharedResources();
                return sharedInstance;
                }
            }
        }
    }
