/*
 * Gathers static wrappers over WPF's VisualTreeHelper and four recursive searches of the element
 * tree. Each wrapper passes its call straight through, so its results and exceptions are those of
 * VisualTreeHelper. The searches either walk up the visual parents to find an ancestor by type or
 * by name, or walk down depth-first to find a descendant by type or by name. They return the first
 * match, or null if there is none. A downward search uses visual children when an element has any
 * and falls back to logical children when it has none, so content whose template is not yet
 * applied can still be reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;

namespace IxbeRia.Utilities
{
    /// <summary>
    ///  the utility class. It aggregates the extensions of the VisualTreeHelper
    /// </summary>
    public class VisualTreeHelperEx
    {
        #region VisualTreeHelper Extensions

        /// <summary>
        /// the method alias for GetBitmapEffect
        /// </summary>
        public static BitmapEffect GetBitmapEffect(Visual reference)
        {
            return VisualTreeHelper.GetBitmapEffect(reference);
        }

        /// <summary>
        /// the method alias for GetBitmapEffectInput
        /// </summary>
        public static BitmapEffectInput GetBitmapEffectInput(Visual reference)
        {
            return VisualTreeHelper.GetBitmapEffectInput(reference);
        }

        /// <summary>
        /// the method alias for GetChild
        /// </summary>
        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            return VisualTreeHelper.GetChild(reference, childIndex);
        }

        /// <summary>
        /// the method alias for GetChildrenCount
        /// </summary>
        public static int GetChildrenCount(DependencyObject reference)
        {
            return VisualTreeHelper.GetChildrenCount(reference);
        }

        /// <summary>
        /// the method alias for GetClip
        /// </summary>
        public static Geometry GetClip(Visual reference)
        {
            return VisualTreeHelper.GetClip(reference);
        }

        /// <summary>
        /// the method alias for GetContentBounds
        /// </summary>
        public static Rect GetContentBounds(Visual reference)
        {
            return VisualTreeHelper.GetContentBounds(reference);
        }

        /// <summary>
        /// the method alias for GetContentBounds
        /// </summary>
        public static Rect3D GetContentBounds(Visual3D reference)
        {
            return VisualTreeHelper.GetContentBounds(reference);
        }

        /// <summary>
        /// the method alias for GetDescendantBounds
        /// </summary>
        public static Rect GetDescendantBounds(Visual reference)
        {
            return VisualTreeHelper.GetDescendantBounds(reference);
        }

        /// <summary>
        /// the method alias for GetDescendantBounds
        /// </summary>
        public static Rect3D GetDescendantBounds(Visual3D reference)
        {
            return VisualTreeHelper.GetDescendantBounds(reference);
        }

        /// <summary>
        /// the method alias for GetDrawing
        /// </summary>
        public static DrawingGroup GetDrawing(Visual reference)
        {
            return VisualTreeHelper.GetDrawing(reference);
        }

        /// <summary>
        /// the method alias for GetEdgeMode
        /// </summary>
        public static EdgeMode GetEdgeMode(Visual reference)
        {
            return VisualTreeHelper.GetEdgeMode(reference);
        }

        /// <summary>
        /// the method alias for GetOffset
        /// </summary>
        public static Vector GetOffset(Visual reference)
        {
            return VisualTreeHelper.GetOffset(reference);
        }

        /// <summary>
        /// the method alias for GetOpacity
        /// </summary>
        public static double GetOpacity(Visual reference)
        {
            return VisualTreeHelper.GetOpacity(reference);
        }

        /// <summary>
        /// the method alias for GetOpacityMask
        /// </summary>
        public static Brush GetOpacityMask(Visual reference)
        {
            return VisualTreeHelper.GetOpacityMask(reference);
        }

        /// <summary>
        /// the method alias for GetParent
        /// </summary>
        public static DependencyObject GetParent(DependencyObject reference)
        {
            return VisualTreeHelper.GetParent(reference);
        }

        /// <summary>
        /// the alias for GetTransform
        /// </summary>
        public static Transform GetTransform(Visual reference)
        {
            return VisualTreeHelper.GetTransform(reference);
        }

        /// <summary>
        /// the alias for GetXSnappingGuidelines
        /// </summary>
        public static DoubleCollection GetXSnappingGuidelines(Visual reference)
        {
            return VisualTreeHelper.GetXSnappingGuidelines(reference);
        }

        /// <summary>
        /// the alias for GetYSnappingGuidelines
        /// </summary>
        public static DoubleCollection GetYSnappingGuidelines(Visual reference)
        {
            return VisualTreeHelper.GetYSnappingGuidelines(reference);
        }

        /// <summary>
        /// the method alias for HitTest
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="filterCallback"></param>
        /// <param name="resultCallback"></param>
        /// <param name="hitTestParameters"></param>
        public static void HitTest(Visual reference, HitTestFilterCallback filterCallback, HitTestResultCallback resultCallback, HitTestParameters hitTestParameters)
        {
            VisualTreeHelper.HitTest(reference, filterCallback, resultCallback, hitTestParameters);
        }

        /// <summary>
        /// the method alias for HitTest
        /// </summary>
        public static void HitTest(Visual3D reference, HitTestFilterCallback filterCallback, HitTestResultCallback resultCallback, HitTestParameters3D hitTestParameters)
        {
            VisualTreeHelper.HitTest(reference, filterCallback, resultCallback, hitTestParameters);

        }

        /// <summary>
        /// the method finds the first visual parent of the given type
        /// </summary>
        public static DependencyObject FindVisualParent(DependencyObject reference, Type type)
        {
            // A null start yields null instead of an exception.
            if (reference == null)
                return null;

            DependencyObject parent = GetParent(reference);

            // Reaching the root, where GetParent gives null, ends the search without a match.
            if (parent == null)
                return null;

            // Only ancestors are tested, never reference itself. A match may be the exact type or
            // any subclass, so asking for TabControl also finds an AimViewerBlockTabControl.
            if (parent.GetType().Equals(type) || parent.GetType().IsSubclassOf(type))
                return parent;

            // Climbs one level per call, so the recursion depth equals the distance to the match
            // or to the root.
            return FindVisualParent(parent, type);
        }

        /// <summary>
        /// Walks up the visual parents and returns the first FrameworkElement whose Name equals
        /// name. The starting element itself is never tested, and parents that are not
        /// FrameworkElements are passed over because they carry no Name.
        /// </summary>
        public static DependencyObject FindVisualParent(DependencyObject reference, string name)
        {
            if (reference == null)
                return null;

            DependencyObject parent = GetParent(reference);

            if (parent == null)
                return null;

            FrameworkElement parentElement = parent as FrameworkElement;

            if (parentElement == null)
                return FindVisualParent(parent, name);

            // String.Compare with no options is case-sensitive, so "ViewPanel" does not match
            // "viewpanel".
            if (String.Compare(parentElement.Name, name) != 0)
                return FindVisualParent(parent, name);

            return (parent);
        }

        /// <summary>
        /// Depth-first search below reference for a FrameworkElement with the given Name. Children
        /// are visited in index order and the first match at any depth wins, so of two elements
        /// with the same name, the one under the earlier child is returned.
        /// </summary>
        public static DependencyObject FindVisualChild(DependencyObject reference, string name)
        {
            if (reference == null)
                return null;

            int count = (reference is Visual || reference is Visual3D) ? GetChildrenCount(reference) : 0;

            // With no visual children, for example before a template is applied, the logical
            // children are searched instead. Items that are not DependencyObjects, such as plain
            // strings, are skipped.
            if (count < 1)
            {
                IEnumerable children = LogicalTreeHelper.GetChildren(reference);

                foreach (Object obj in children)
                {
                    DependencyObject child = obj as DependencyObject;

                    if (child == null) continue;

                    FrameworkElement fe = obj as FrameworkElement;

                    if (fe != null && fe.Name.Length > 0 && fe.Name == name)
                        return child;

                    DependencyObject result = FindVisualChild(child, name);

                    if (result != null)
                        return result;
                }
            }
            else
            {
                // Each visual child is tested before its own subtree, so a matching child is
                // returned without descending further.
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = GetChild(reference, i);

                    if (child == null) continue;

                    FrameworkElement element = child as FrameworkElement;

                    // Unnamed elements never match, even when name is empty, because of the Length
                    // check.
                    if (element != null && element.Name.Length > 0 && element.Name == name)
                    {
                        return child;
                    }
                    else
                    {
                        DependencyObject result = FindVisualChild(child, name);

                        if (result != null)
                            return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same depth-first order as the name search, but a match needs the exact runtime
        /// type: GetType() == type rejects subclasses, unlike FindVisualParent by type. Only
        /// FrameworkElements can match.
        /// </summary>
        public static DependencyObject FindVisualChild(DependencyObject reference, Type type)
        {
            if (reference == null)
                return null;

            int count = (reference is Visual || reference is Visual3D) ? GetChildrenCount(reference) : 0;

            if (count < 1)
            {
                IEnumerable children = LogicalTreeHelper.GetChildren(reference);

                foreach (Object obj in children)
                {
                    DependencyObject child = obj as DependencyObject;

                    if (child == null) continue;

                    // In this logical branch each child is tested itself before its subtree is
                    // searched.
                    FrameworkElement fe = obj as FrameworkElement;

                    if (fe != null && fe.GetType() == type)
                        return child;

                    DependencyObject result = FindVisualChild(child, type);

                    if (result != null)
                        return result;
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = GetChild(reference, i);

                    if (child == null) continue;

                    FrameworkElement element = child as FrameworkElement;

                    if (element != null && element.GetType() == type)
                    {
                        return child;
                    }
                    else
                    {
                        DependencyObject result = FindVisualChild(child, type);

                        if (result != null)
                            return result;
                    }
                }
            }

            return null;
        }

        #endregion VisualTreeHelper Extensions
    }
}
