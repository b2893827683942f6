/*
 * Holds one whole number as the WPF dependency property IntValue on a Grid that shows nothing of
 * its own, so the value can be bound, styled and read like any other property; it starts at 0.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace IxbeRia.AIM
    {
    /// <summary>
    /// UserControl for simple integer menu selection holder
    /// </summary>
    public partial class AimIntValueHolderControl : Grid
        {
        /// <summary>
        /// The integer value held by the control
        /// </summary>
        public int IntValue
            {
        	// Reads through the dependency property system, so a binding or style set on
        	// IntValueProperty decides the value returned.
        	get { return (int)GetValue(IntValueProperty); }
        	set { SetValue(IntValueProperty, value); }
            }
        /// <summary>
        /// Dependency Property for hold control
        /// </summary>
        public static readonly DependencyProperty IntValueProperty =
                DependencyProperty.Register("IntValue", typeof(int), typeof(AimIntValueHolderControl), new UIPropertyMetadata(0));


        /// <summary>
        /// Initializes a new instance of the AimIntValueHolderControl class.
        /// </summary>
        public AimIntValueHolderControl()
            {
            InitializeComponent();
            }
        }
    }
