/*
 * A viewer page panel whose ViewerVisibility comes from a binding to its DataContext, using the
 * property path held in VisibilityBinding. Each DataContext change rebuilds that binding. When the
 * context becomes null the binding is cleared, and the value drops back to the Collapsed default.
 * Every change of ViewerVisibility raises ViewerPageVisibilityChanged, so listeners learn when the
 * page should appear or disappear.
 */
using System;

using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace IxbeRia.AIM
{
	public partial class AimViewer : StackPanel
	{
		#region AimViewer

        #region Events

        /// <summary>
        /// Raised with empty EventArgs after each change of ViewerVisibility; handlers read the new
        /// value from the sender.
        /// </summary>
        public event EventHandler ViewerPageVisibilityChanged;
        
        #endregion Events
        
        #region Constructor
        
        public AimViewer()
		{
            InitializeComponent();

            // DataContextChanged also fires for a context inherited from a parent, so the binding
            // follows inherited data too.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(AimViewer_DataContextChanged);

        }

        /// <summary>
        /// VisibilityBinding is read only here, so changing it later has no effect until the
        /// DataContext changes again.
        /// </summary>
        private void AimViewer_DataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e
            )
        {
           // it is important that the viewer visibility is bound to the
            // same Source as the visibility binding is used on (the view model)
            if (DataContext == null)
            {
                // Clearing the binding returns ViewerVisibility to Collapsed, so the page hides
                // together with the loss of its data, and the change callback still fires.
                BindingOperations.ClearBinding(this, ViewerVisibilityProperty);
                return;
            }

            Binding bindingSource = new Binding(VisibilityBinding);
            // The explicit Source pins the binding to this DataContext object; a new context is
            // picked up by running this handler again.
            bindingSource.Source = DataContext;
            // SetBinding replaces any earlier binding on the property, so the binding to the
            // previous context does not stay active.
            BindingOperations.SetBinding(this, ViewerVisibilityProperty, bindingSource);
        }

        #endregion Constructor
        
        #region Own methods

        #region Property changed methods
        
        /// <summary>
        /// Static callback required by the dependency property metadata; it forwards to the
        /// instance whose value changed.
        /// </summary>
        private static void ViewerVisibilityChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e
            )
        {
            ((AimViewer)d).UpdateViewerVisibilityChanged();
        }

        #endregion

        #region Invokation methods

        private void UpdateViewerVisibilityChanged()
        {
            // The event is raised only when at least one handler is attached.
            if (ViewerPageVisibilityChanged != null)
                ViewerPageVisibilityChanged(this, new EventArgs());
        }
        
        #endregion
        
        #endregion Own methods

        #endregion AimViewer
        
        #region Properties

        #region Text
        
        /// <summary>
        /// Text, ViewSource, IconSource and SelectedBinding store plain strings with empty defaults
        /// and no change callback, so setting them triggers nothing in this class.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
 
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text",
                typeof(string),
                typeof(AimViewer),
                new PropertyMetadata(
                    "")
                );

        #endregion

        #region ViewSource

        public string ViewSource
        {
            get { return (string)GetValue(ViewSourceProperty); }
            set { SetValue(ViewSourceProperty, value); }
        }

        public static readonly DependencyProperty ViewSourceProperty =
            DependencyProperty.Register(
                "ViewSource",
                typeof(string),
                typeof(AimViewer),
                new PropertyMetadata(
                    "")
                );

        #endregion

        #region IconSource

        public string IconSource
        {
            get { return (string)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register(
                "IconSource",
                typeof(string),
                typeof(AimViewer),
                new PropertyMetadata(
                    "")
                );

        #endregion

        #region VisibilityBinding

        /// <summary>
        /// Property path, resolved against the DataContext, for the ViewerVisibility binding.
        /// </summary>
        public string VisibilityBinding
        {
            get { return (string)GetValue(VisibilityBindingProperty); }
            set { SetValue(VisibilityBindingProperty, value); }
        }

        public static readonly DependencyProperty VisibilityBindingProperty =
            DependencyProperty.Register(
                "VisibilityBinding",
                typeof(string),
                typeof(AimViewer),
                new PropertyMetadata(
                    "")
                );

        #endregion

        #region SelectedBinding

        public string SelectedBinding
        {
            get { return (string)GetValue(SelectedBindingProperty); }
            set { SetValue(SelectedBindingProperty, value); }
        }

        public static readonly DependencyProperty SelectedBindingProperty =
            DependencyProperty.Register(
                "SelectedBinding",
                typeof(string),
                typeof(AimViewer),
                new PropertyMetadata(
                    "")
                );

        #endregion

        #region ViewerVisibility

        /// <summary>
        /// There is no setter: the value comes from the binding built in the DataContext handler or
        /// from the Collapsed default.
        /// </summary>
        public Visibility ViewerVisibility
        {
            get { return (Visibility)GetValue(ViewerVisibilityProperty); }
        }

        /// <summary>
        /// The Collapsed default keeps the page hidden until bound data says otherwise. The
        /// callback turns every change into the event.
        /// </summary>
        public static readonly DependencyProperty ViewerVisibilityProperty =
            DependencyProperty.Register(
                "ViewerVisibility",
                typeof(Visibility),
                typeof(AimViewer),
                new PropertyMetadata(
                    Visibility.Collapsed,
                    new PropertyChangedCallback(ViewerVisibilityChanged)
                    )
                );

        #endregion

	    #endregion Properties
	}
}
