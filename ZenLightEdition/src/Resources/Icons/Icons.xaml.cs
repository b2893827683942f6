/*
 * Code-behind for icon controls whose look is defined in their XAML markup. Each constructor only
 * calls InitializeComponent, which loads that markup, so an instance has no content without it.
 * The Overlay classes are the drawing-tool icons that the shape converters create, a new one for
 * each bound value, and size to 36 by 24. The base classes differ: UserControl, ContentControl or
 * Viewbox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolheaderPosition.xaml
    /// </summary>
    public partial class ToolheaderPosition : UserControl
    {
        public ToolheaderPosition()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for ToolheaderMethods.xaml
    /// </summary>
    public partial class ToolheaderMethods : ContentControl
    {
        public ToolheaderMethods()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for Position.xaml
    /// </summary>
    public partial class Position : Viewbox
    {
        /// <summary>
        /// Derives from Viewbox, so the content from its markup is scaled to whatever size its
        /// parent gives it.
        /// </summary>
        public Position()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for TabsMaintain.xaml
    /// </summary>
    public partial class TabsMaintain : ContentControl
    {
        public TabsMaintain()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for OverlayCylinder.xaml
    /// </summary>
    public partial class OverlayCylinder : UserControl
    {
        /// <summary>
        /// Created by IntToShapeConverter for the CylinderShape code.
        /// </summary>
        public OverlayCylinder()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for OverlayClosedArrow.xaml
    /// </summary>
    public partial class OverlayClosedArrow : UserControl
    {
        /// <summary>
        /// Created by IntToShapeConverter for the ClosedArrowShape code.
        /// </summary>
        public OverlayClosedArrow()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for OverlayCircle.xaml
    /// </summary>
    public partial class OverlayCircle : UserControl
    {
        /// <summary>
        /// Created by both shape converters, from the CircleShape code or from the name "Circle".
        /// </summary>
        public OverlayCircle()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for OpenImagesUpdated.xaml
    /// </summary>
    public partial class OpenImagesUpdated : UserControl
    {
        public OpenImagesUpdated()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for OpenImagesGraph.xaml
    /// </summary>
    public partial class OpenImagesGraph : ContentControl
    {
        public OpenImagesGraph()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for OpenImagesBigView.xaml
    /// </summary>
    public partial class OpenImagesBigView : UserControl
    {
        public OpenImagesBigView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for MiscellaneousZoom.xaml
    /// </summary>
    public partial class MiscellaneousZoom : ContentControl
    {
        public MiscellaneousZoom()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for MiscellaneousShowXYCoordinate.xaml
    /// </summary>
    public partial class MiscellaneousShowXYCoordinate : ContentControl
    {
        public MiscellaneousShowXYCoordinate()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for ImageViews3DView.xaml
    /// </summary>
    public partial class ImageViews3DView : ContentControl
    {
        public ImageViews3DView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for GeneralSystemWarning.xaml
    /// </summary>
    public partial class GeneralSystemWarning : ContentControl
    {
        public GeneralSystemWarning()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for ActionNewDocumentFind.xaml
    /// </summary>
    public partial class ActionNewDocumentFind : UserControl
    {
        /// <summary>
        /// As a UserControl, it takes its whole content from the markup that InitializeComponent
        /// loads.
        /// </summary>
        public ActionNewDocumentFind()
        {
            InitializeComponent();
        }
    }

}
