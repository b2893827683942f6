/*
 * Shows the channels as a row of joined buttons. On every measure pass it finds the container of
 * the item buttons named nameButton and counts them. It then sets each button's ButtonPosition and
 * margin: the first is left, the last is right, those between are middle, and a single button is
 * alone. The negative left margin on every button but the first makes neighbours overlap by one
 * unit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.AIM
{
    public partial class AimChannelsSelector : System.Windows.Controls.UserControl
    {
        #region Constructor / Dispose
        
        public AimChannelsSelector()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        #endregion

        #region Properties

        #region Channels

        /// <summary>
        /// Registered without a change callback or layout flags, so setting Channels does not
        /// itself run the button update.
        /// </summary>
        public static readonly DependencyProperty ChannelsProperty =
            DependencyProperty.Register(
                "Channels",
                typeof(DataItems),
                typeof(AimChannelsSelector),
                new System.Windows.UIPropertyMetadata()
            );

        public DataItems Channels
        {
            get { return (DataItems)GetValue(ChannelsProperty); }
            set { SetValue(ChannelsProperty, value); }
        }
        
        #endregion
        
        #endregion Properties
        
        #region Own methods

        #region UserControl events
        
        protected override Size MeasureOverride(Size availableSize)
        {
            // Updating positions and margins before base.MeasureOverride means the content is then
            // measured with the new margins.
            ChannelListChanged();

            return base.MeasureOverride(availableSize);
        }
        
        #endregion

        #region ChannelListChanged

        private void ChannelListChanged()
		{
            if (channelList == null)
                return;

            // The search starts at the element named channelListPanel inside channelList's visual
            // tree. Without that element the method does nothing.
            DependencyObject root = IxbeRia.Utilities.VisualTreeHelperEx.FindVisualChild(
                channelList,
                "channelListPanel");
            
            if (root == null)
                return;

            //search for child which has visual childs
            DependencyObject panel;
            Controls.ObbevikActionButton button;
            int count = 0;
            // Walks down through nodes that have exactly one child, stopping at the first node
            // with several children, which is taken as the buttons' container. Reaching a leaf
            // instead means no such node exists, and the direct children of channelList are used.
            do
            {
                if (root == null)
                    break;

                count = VisualTreeHelper.GetChildrenCount(root);
                if (count > 1)
                    break;
                if (count < 1)
                {
                    root = channelList;
                    break;
                }
                root = VisualTreeHelper.GetChild(root, 0);

            } while (true);
            
            // Falls back to channelList when the descent ends without a node.
            if (root == null) root = channelList;

            if(root != null)
            {
                int visibleChildren = 0;
                string buttonName = "nameButton";

                // The first pass only counts the buttons, because the last one can be recognised
                // only once the total is known.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); ++i)
                {
                    panel = VisualTreeHelper.GetChild(root, i);
                    if (panel != null)
                    {
                        button = panel as Controls.ObbevikActionButton;
                        // A direct child that is a button with another name is not counted itself;
                        // its subtree is searched for nameButton instead.
                        if (button != null && button.Name != buttonName)
                            button = null;

                        if (button == null)
                            button = IxbeRia.Utilities.VisualTreeHelperEx.FindVisualChild(
                                panel,
                                buttonName
                                ) as Controls.ObbevikActionButton;

                        if (button != null)
                        {
                            visibleChildren++;
                        }
                    }

                }
                
                // Example: three matching items give a count of 3, so the buttons become left,
                // middle and right with left margins 0, -1 and -1.
                count = visibleChildren;
                // visibleChildren is reused as the index among matching buttons; children without
                // a matching button do not advance it.
                visibleChildren = 0;
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); ++i)
                {
                    panel = VisualTreeHelper.GetChild(root, i);
                    if (panel != null)
                    {
                        button = panel as Controls.ObbevikActionButton;
                        if (button != null && button.Name != buttonName)
                            button = null;

                        if (button == null)
                            button = IxbeRia.Utilities.VisualTreeHelperEx.FindVisualChild(
                                panel,
                                buttonName
                                ) as Controls.ObbevikActionButton;

                        if (button != null)
                        {
                            // A single button takes the alone position and no overlap.
                            if (count == 1)
                            {
                                button.ButtonPosition = Controls.ActionButtonPosition.alone;
                                button.Margin = new Thickness(0, 0, 0, 0);
                            }
                            else if (visibleChildren == 0)
                            {
                                button.ButtonPosition = Controls.ActionButtonPosition.left;
                                button.Margin = new Thickness(0, 0, 0, 0);
                            }
                            else
                            {
                                // The last matching button is right; all others between the first
                                // and last are middle.
                                if(visibleChildren == count - 1)
                                    button.ButtonPosition = Controls.ActionButtonPosition.right;
                                else
                                    button.ButtonPosition = Controls.ActionButtonPosition.middle;
                                // Every button after the first shifts one unit left to overlap its
                                // neighbour's edge.
                                button.Margin = new Thickness(-1, 0, 0, 0);
                            }
                            visibleChildren++;
                        }
                    }
                }
            }
		}

        #endregion ChannelListChanged

        #endregion Own methods
    }
}
