/*
 * Lays children out left to right in rows, starting a new row when the next child's desired width
 * would overflow the available width, and stretches each row's children so the row fills the whole
 * panel width. MeasureOverride and ArrangeOverride apply the same fold test to the same desired
 * sizes, so the rows placed in arrange match the rows measured. arrangeLine places one finished
 * row. Neither override calls the Grid base, so row and column definitions play no part in the
 * layout. A child wider than the panel always gets a row of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Arranges and displays child elements in rows and columns using absolut sized children.  
    /// </summary>
    public class AutoMultiColumnPanel : Grid
    {
        /// <summary>
        /// Points the default style key at this type, so theme style lookup uses
        /// AutoMultiColumnPanel as the key.
        /// </summary>
        static AutoMultiColumnPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AutoMultiColumnPanel), new FrameworkPropertyMetadata(typeof(AutoMultiColumnPanel)));
        }

        public AutoMultiColumnPanel()
        {
        }

        /// <summary>
        /// Custom measure procedure
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Sums the row heights and takes the widest row as the desired width. Example:
            // constraint width 300 and children 100, 150 and 120 wide and 20 high. 100+150 fits,
            // but 250+120 exceeds 300, so the rows are [100,150] and [120] and the result is 250
            // by 40. With an infinite constraint width nothing ever folds and all children form
            // one row.
            Size panelDesiredSize = new Size();
            Size lineDesiredSize = new Size();

            // Measure child. Children collection may be added, removed or re-ordered during measure.
            UIElementCollection children = this.InternalChildren;
            for (int i = 0; i < children.Count; i++) 
            {
                UIElement child = children[i];
			    
                // Measure the child against the constraint
                child.Measure(constraint);
                Size childDesiredSize = child.DesiredSize;
			    
                // Fold to new line if childDesiredSize is too long to fit current line.
                if (lineDesiredSize.Width + childDesiredSize.Width > constraint.Width) 
                {
                    // Closes the current row: its width may raise the panel width, and its height
                    // is added.
                    panelDesiredSize.Width = Math.Max(lineDesiredSize.Width, panelDesiredSize.Width);
                    panelDesiredSize.Height += lineDesiredSize.Height;
				    
                    // Put the child to new line
                    lineDesiredSize = childDesiredSize;
                    // An oversize child counts as a complete row at once and the line restarts
                    // empty. When the oversize child is the first child, the row closed just
                    // before it is empty and adds zero height.
                    if (childDesiredSize.Width > constraint.Width) 
                    {
                        // If the child is too longer than the constraint, it's displayed in single line
                        panelDesiredSize.Width = Math.Max(childDesiredSize.Width, panelDesiredSize.Width);
                        panelDesiredSize.Height += childDesiredSize.Height;
					    
                        // Put this panel to newest line
                        lineDesiredSize = new Size();
                    }
                } 
                else 
                {
                    // Keep arranging the children along the current line
                    lineDesiredSize.Width += childDesiredSize.Width;
                    // A row is as high as its tallest child.
                    lineDesiredSize.Height = Math.Max(childDesiredSize.Height, lineDesiredSize.Height);
                }
            }
		    
            // Accumulate the desired size
            panelDesiredSize.Width = Math.Max(lineDesiredSize.Width, panelDesiredSize.Width);
            // The last open row is never closed inside the loop, so it is added here. With no
            // children the result is 0 by 0.
            panelDesiredSize.Height += lineDesiredSize.Height;
		    
            return panelDesiredSize;
        }

        /// <summary>
        /// Custom arrange 
        /// </summary>
        /// <param name="arrangeBounds"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Repeats the measure fold test on each child's DesiredSize, so it relies on the
            // measure pass having run. start marks the first child of the open row and y the top
            // of that row.
            int start = 0;
            Size lineDesiredSize = new Size();
			double y = 0.0;
			
            // Arrange children. Children collection may be added, removed or re-ordered during arrange.
            UIElementCollection children = this.InternalChildren;
            for (int i = 0; i < children.Count; i++) 
            {
                Size childDesiredSize = children[i].DesiredSize;
			    
                // Fold to new line if childDesiredSize is too long to fit current line.
                if (lineDesiredSize.Width + childDesiredSize.Width > arrangeBounds.Width) 
                {
                    // Places children start to i-1 as a finished row. For an oversize first child
                    // this range is empty, and arrangeLine then places nothing.
                    arrangeLine(y, lineDesiredSize.Height, start, i, arrangeBounds.Width);

                    // Make the next vertical coordinate to arrange the child
                    y += lineDesiredSize.Height;

                    // Reset the line
                    lineDesiredSize = childDesiredSize;
                    // The oversize child gets its own row, and arrangeLine scales it to the panel
                    // width. For example, a child 400 wide in a 300 panel is scaled by 0.75 to
                    // 300.
                    if (childDesiredSize.Width > arrangeBounds.Width) 
                    {
                        // Put this child in single line
                        arrangeLine(y, childDesiredSize.Height, i, i + 1, arrangeBounds.Width);
					    
                        // Make the next vertical coordinate to arrange the child
                        y += childDesiredSize.Height;
					    
                        // Reset the line
                        lineDesiredSize = new Size();
                        start = i + 1;
                        // The next row begins after the oversize child, so the start = i below
                        // must be skipped.
                        continue;
                    }
				    
                    // From this child, arrange the line
                    start = i;
                } 
                else 
                {
                    // Keep arranging the children along the current line
                    lineDesiredSize.Width += childDesiredSize.Width;
                    lineDesiredSize.Height = Math.Max(childDesiredSize.Height, lineDesiredSize.Height);
                }
            }

            // Arrange the rest of the children
            if (start < children.Count) 
            {
                // Places the final row, unless the last child was an oversize one that already
                // ended its row.
                arrangeLine(y, lineDesiredSize.Height, start, children.Count, arrangeBounds.Width);
            }
            // Reports the full given size, whatever height the rows used.
            return arrangeBounds;
        }

        /// <summary>
        /// Arrange the child with the specified <paramref name="y"/> and 
        /// <paramref name="lineHeight"/> expanding all children over entire <paramref name="panelWidth"/>
        /// </summary>
        private double arrangeLine(double y, double lineHeight, int start, int end, double panelWidth) 
        {
            // Scales every width in the row by panelWidth / totalWidth so the row spans exactly
            // the panel width, then places the children side by side. Example: widths 100 and 150
            // in a 300 panel give a stretch of 1.2, so the children are 120 wide at x 0 and 180
            // wide at x 120.
            double x = 0;
            UIElementCollection children = this.InternalChildren;
		    
            // Preserve the widths of all children in this line.
            int count = end - start;
            // The widths are gathered first because the stretch factor needs the row total before
            // any child is placed.
            double[] childWidths = new double[count];
            int wCounter = 0;
		    
            // Store the desired width     
            double totalWidth = 0;
            for (int i = start; i < end; i++) 
            {
                UIElement child = children[i];
                childWidths[wCounter] = child.DesiredSize.Width;
                totalWidth += childWidths[wCounter];
                wCounter++;
            }
		    
            // Calculate the width adjust parameter 
            if (totalWidth > 0) 
            {
                // When all widths are zero the scaling is skipped, which avoids a division by
                // zero, and the children are placed with zero width.
                double stretch = panelWidth / totalWidth;
			    
                // Adjust the width according to the stretch parameter
                wCounter = 0;
                for (; wCounter < count; wCounter++) 
                {
                    childWidths[wCounter] *= stretch;
                }
            }
		    
            // Arrange child against this line along with available width
            wCounter = 0;
            for (int i = start; i < end; i++) 
            {
                UIElement child = children[i];
                // Every child in the row gets the full row height, which is the height of its
                // tallest child.
                child.Arrange(new Rect(x, y, childWidths[wCounter], lineHeight));
                x += childWidths[wCounter];
                wCounter++;
            }

            // Return the x-coordinate
            return x;
        }
    }
}
