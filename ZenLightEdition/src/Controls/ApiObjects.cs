/*
 * Declares enums for direction, grip button positions and action button positions, plus a
 * four-integer rectangle struct with sequential layout for native interop.
 */
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using IxbeRia.BusinessObjects;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Direction
    /// </summary>
    public enum Direction
    {
        Left,
        Right,
        Up,
        Down,
        /// <summary>
        /// None is the last value (4), so a zero-initialised Direction is Left, not None.
        /// </summary>
        None
    }

    /// <summary>
    /// GripButtonPosition
    /// </summary>
    public enum GripButtonPosition
    {
        gripButtonPositionTopLeft,
        gripButtonPositionTopMiddle,
        gripButtonPositionTopRight,
        gripButtonPositionLeftMiddle,
        gripButtonPositionRightMiddle,
        gripButtonPositionBottomLeft,
        gripButtonPositionBottomMiddle,
        gripButtonPositionBottomRight
    }

    /// <summary>
    /// ActionButtonPosition
    /// </summary>
    public enum ActionButtonPosition
    {
        left,
        middle,
        right,

        top,
        flat,
        bottom,

        leftTop,
        rightTop,
        leftBottom,
        rightBottom,

        alone
    }

    /// <summary>
    /// ApiRect
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ApiRect
    {
        /// <summary>
        /// Sequential layout keeps the four ints in declared order (left, top, right, bottom), so
        /// the struct marshals as four consecutive 32-bit integers.
        /// </summary>
        public int left;
        public int top;
        public int right;
        public int bottom;


    }
}
