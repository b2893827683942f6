/*
 * Holds four point lists named Red, Green, Blue and Black as dependency properties. Each starts as
 * null because its metadata supplies no default value. The constructor loads the markup and then
 * calls FakeInit.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    public partial class ObbevikHistoControl
    {

        #region Fields

        /// <summary>
        /// No change callback is registered. Changing items inside an existing list raises no
        /// property change, so only assigning a new list through the property notifies bindings.
        /// </summary>
        public static readonly DependencyProperty RedProperty = DependencyProperty.Register("Red",			typeof(IList<Point>), typeof(ObbevikHistoControl), new UIPropertyMetadata());
        public static readonly DependencyProperty BlueProperty = DependencyProperty.Register("Blue",		typeof(IList<Point>), typeof(ObbevikHistoControl), new UIPropertyMetadata());
        public static readonly DependencyProperty GreenProperty = DependencyProperty.Register("Green",		typeof(IList<Point>), typeof(ObbevikHistoControl), new UIPropertyMetadata());
        public static readonly DependencyProperty BlackProperty = DependencyProperty.Register("Black",		typeof(IList<Point>), typeof(ObbevikHistoControl), new UIPropertyMetadata());

        public ObbevikHistoControl()
        {
            // InitializeComponent runs before FakeInit, so the markup's elements already exist
            // when later construction steps run.
            InitializeComponent();
            FakeInit();
        }
        #endregion Fields

        //---------------------------------------------------------------------
        #region Properties

        public IList<Point> Red
        {
            get { return (IList<Point>)GetValue(RedProperty); }
            set { SetValue(RedProperty, value); }
        }
        public IList<Point> Green
        {
            get { return (IList<Point>)GetValue(GreenProperty); }
            set { SetValue(GreenProperty, value); }
        }
        public IList<Point> Blue
        {
            get { return (IList<Point>)GetValue(BlueProperty); }
            set { SetValue(BlueProperty, value); }
        }
        public IList<Point> Black
        {
            get { return (IList<Point>)GetValue(BlackProperty); }
            set { SetValue(BlackProperty, value); }
        }

        #endregion Properties
        public void FakeInit()
        {

            List<Point> test_dot = new List<Point>(100);


            List<Point> test_dot2 = new List<Point>(100);


            List<Point> test_dot3 = new List<Point>(100);

        }
    }
}
