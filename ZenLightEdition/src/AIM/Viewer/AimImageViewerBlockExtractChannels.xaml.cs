/*
 * A user control with no logic of its own; the constructor only loads the layout declared in its
 * markup.
 */
namespace IxbeRia.AIM.Viewer
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AimImageViewerBlockExtractChannels.xaml
    /// </summary>
    public partial class AimImageViewerBlockExtractChannels : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AimImageViewerBlockExtractChannels"/> class.
        /// </summary>
        public AimImageViewerBlockExtractChannels()
        {
            // Builds the declared element tree; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
