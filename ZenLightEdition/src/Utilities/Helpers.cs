/*
 * Creates objects from an assembly and type name given as text, caching the last assembly loaded.
 * UI elements are built this way from "assembly;type[;controlData]" strings and are then placed in
 * a WindowFrame, which is created the same way. Frames are reused or numbered by a key stored
 * through IObbevikUIObject. Standalone helpers copy byte ranges through pinned pointers, keep a window
 * rectangle on a screen, and shorten long paths for display. The TRACE define keeps the
 * Trace.WriteLine and Trace.Assert calls compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxbeRia.Interface;

namespace IxbeRia.Utilities
    {
    /// <summary>
    /// General helper functions for loading UI parts, window handling and path display.
    /// </summary>
    public class Helpers
        {
        /// <summary>
        /// Last assembly loaded by ObjectFromString, shared by all callers. lastAssemblyName is set
        /// only after a load succeeds, so a name that failed to load is tried again on the next
        /// call.
        /// </summary>
        static Assembly lastAssembly;
        static string lastAssemblyName;

        public Helpers()
            {
            }

        /// <summary>
        /// Creates an object from an assembly and type name, showing a wait cursor on the owner meanwhile.
        /// </summary>
        public static object ObjectFromString(string assemblyRef, string typeName, FrameworkElement owner)
            {
            // Remembers the owner's cursor so the finally block can put it back even if creation
            // throws.
            Cursor previousCursor = null;
            if (owner != null)
                previousCursor = owner.Cursor;
            object result = null;
            try
                {
                if (owner != null)
                    owner.Cursor = Cursors.Wait;
                result = ObjectFromString(assemblyRef, typeName);
                }
            finally
                {
                if (owner != null)
                    owner.Cursor = previousCursor;
                }
            return result;
            }

        /// <summary>
        /// Creates an object from an assembly and type name.
        /// </summary>
        public static object ObjectFromString(string assemblyRef, string typeName)
            {
            object result = null;
            try
                {
                // The initial null name compares unequal to any non-null name, so the first call
                // always loads, while the same name again reuses the cached assembly.
                if (string.Compare(lastAssemblyName, assemblyRef) != 0)
                    lastAssembly = Assembly.Load(assemblyRef);
                if (lastAssembly != null)
                    {
                    lastAssemblyName = assemblyRef;
                    // Only a public type with a public parameterless constructor can be created
                    // here, matched by case-sensitive name; an unknown type name gives null rather
                    // than an exception.
                    result = lastAssembly.CreateInstance(typeName, false, BindingFlags.Instance | BindingFlags.Public, null, null, null, null);
                    }
                }
            catch (Exception ex)
                {
                // Any failure, such as an assembly that cannot be found, is passed to
                // ObbevikTracer.WriteLine with the assembly, type and message, and null is returned.
                ObbevikTracer.WriteLine("Load {0}{1} - {2}", new object[] { assemblyRef, typeName, ex.Message });
                }
            return result;
            }

        public static UIElement UIElementFromSource(string source)
            {
            return UIElementFromSource(source, null);
            }

        public static Window CreateWindowWithContent(UIElement uiElement)
            {
            // Keys the window by the element's ToString() text and allows only one window per key.
            string key = uiElement.ToString();
            return CreateWindowWithContent(uiElement, false, key);
            }

        public static Window CreateWindowWithContent(UIElement uiElement, bool allowMultipleInstances)
            {
            string key = uiElement.ToString();
            return CreateWindowWithContent(uiElement, allowMultipleInstances, key);
            }

        public static Window CreateWindowWithContent(UIElement uiElement, string uiWindowKey)
            {
            return CreateWindowWithContent(uiElement, false, uiWindowKey);
            }

        /// <summary>
        /// Puts the element into a frame window, or returns the open window with the same key.
        /// </summary>
        public static Window CreateWindowWithContent(UIElement uiElement, bool allowMultipleInstances, string uiWindowKey)
            {
            if (uiElement == null)
                return null;
            if (string.IsNullOrEmpty(uiWindowKey))
                return null;

            // A trailing "__N" asks for instance N and is cut off the key: "Histogram__2" gives
            // requestedInstance 2 and key "Histogram", while "Histogram__x" stays whole because x
            // is not a number.
            int requestedInstance = 0;
            int separatorIndex = uiWindowKey.LastIndexOf("__");
            if (separatorIndex > -1)
                {
                string numberText = uiWindowKey.Substring(separatorIndex + 2);
                int parsedNumber = 0;
                if (int.TryParse(numberText, out parsedNumber))
                    {
                    requestedInstance = parsedNumber;
                    uiWindowKey = uiWindowKey.Substring(0, separatorIndex);
                    }
                }

            // In single-instance mode the first open window whose key equals the stripped key,
            // ignoring case, is returned as it is, and the new element is not placed anywhere.
            if (!allowMultipleInstances)
                {
                foreach (Window window in Application.Current.Windows)
                    {
                    IObbevikUIObject uiObject = window as IObbevikUIObject;
                    if (uiObject != null && string.Compare(uiObject.Key, uiWindowKey, true) == 0)
                        return window;
                    }
                }

            // The frame window is created by name through ObjectFromString; if that fails the
            // result is null.
            Window frame = ObjectFromString("ZenLightEdition", "IxbeRia.Controls.WindowFrame") as Window;
            if (frame == null)
                return null;

            string key = uiWindowKey;
            if (allowMultipleInstances)
                {
                int instance;
                // Without a requested number, the lowest free number from 1 upward is chosen. A
                // number counts as taken when an open window's key starts with "key__N", ignoring
                // case. With "Histogram__1" and "Histogram__2" open, the result is 3.
                if (requestedInstance < 1)
                    {
                    int candidateNumber = 0;
                    bool inUse;
                    do
                        {
                        candidateNumber++;
                        string candidateKey = key + "__" + candidateNumber.ToString();
                        inUse = false;
                        foreach (Window window in Application.Current.Windows)
                            {
                            IObbevikUIObject uiObject = window as IObbevikUIObject;
                            if (uiObject != null && !string.IsNullOrEmpty(uiObject.Key) &&
                                string.Compare(uiObject.Key, 0, candidateKey, 0, candidateKey.Length, true) == 0)
                                {
                                inUse = true;
                                break;
                                }
                            }
                        }
                    while (inUse);
                    instance = candidateNumber;
                    }
                else
                    instance = requestedInstance;
                // The frame key carries the instance number, e.g. "Histogram__3"; an explicitly
                // requested number is used without checking whether such a window is already open.
                key = key + "__" + instance;
                }

            IObbevikUIObject frameObject = frame as IObbevikUIObject;
            if (frameObject != null)
                frameObject.Key = key;
            // The frame is owned by and centered on the application's main window. It is returned
            // without being shown, so the caller decides when to call Show or ShowDialog.
            frame.Owner = Application.Current.MainWindow;
            frame.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            frame.Content = uiElement;
            IObbevikUIObject contentObject = frame.Content as IObbevikUIObject;
            // Content that is itself an IObbevikUIObject gets the frame key plus its own type name,
            // e.g. "Histogram__3__HistogramPanel".
            if (contentObject != null)
                contentObject.Key = key + "__" + frame.Content.GetType().Name;
            return frame;
            }

        /// <summary>
        /// Creates a UI element from a source of the form "assembly;type[;controlData]".
        /// </summary>
        public static UIElement UIElementFromSource(string source, FrameworkElement owner)
            {
            // The timer starts before the empty check, but an empty source returns null without
            // tracing a time.
            MeasTime measTime = new MeasTime();
            if (string.IsNullOrEmpty(source))
                return null;
            UIElement element = null;
            try
                {
                // The first part names the assembly and the second the type; a source without a
                // ';' makes parts[1] throw, which the catch turns into an error TextBlock.
                string[] parts = source.Split(new char[] { ';' });
                object created = ObjectFromString(parts[0], parts[1], owner);
                if (parts.Length > 2)
                    {
                    // An optional third part is passed as a string to a public ControlData
                    // property found by reflection, and is ignored when the type has none. If
                    // nothing was created, this lookup throws and the catch shows the error text.
                    PropertyInfo controlData = created.GetType().GetProperty("ControlData");
                    if (controlData != null)
                        controlData.SetValue(created, parts[2], null);
                    }
                // A result that is not a UIElement is replaced by a TextBlock naming the source,
                // so any non-empty source yields something displayable.
                element = created as UIElement;
                if (element == null)
                    element = new TextBlock() { Text = "Could not load type: " + source };
                }
            catch (Exception ex)
                {
                element = new TextBlock() { Text = source + " " + ex.Message };
                }
            // Traces the text from measTime.StopMessage tagged with the source, for successful and
            // failed loads alike.
            Trace.WriteLine(measTime.StopMessage(1, "C: " + source));
            return element;
            }

        /// <summary>
        /// Copies bytes from one array to another, four bytes at a time where possible.
        /// </summary>
        public static unsafe void Copy(byte[] src, int srcIndex, byte[] dst, int dstIndex, int count)
            {
            // Throws ArgumentException without a message for null arrays, negative indexes or a
            // negative count. It also throws when either array has fewer than count bytes after
            // its index: a 10-byte src with srcIndex 8 and count 3 has only 2 bytes left and
            // fails.
            if (src == null || srcIndex < 0 || dst == null || dstIndex < 0 || count < 0)
                throw new ArgumentException();
            int srcLength = src.Length;
            int dstLength = dst.Length;
            if (srcLength - srcIndex < count || dstLength - dstIndex < count)
                throw new ArgumentException();

            // Pins both arrays so the garbage collector cannot move them while the raw pointers
            // are in use.
            fixed (byte* srcStart = src, dstStart = dst)
                {
                byte* from = srcStart + srcIndex;
                byte* to = dstStart + dstIndex;
                // Copies count / 4 blocks as int, then the count % 4 remaining bytes one by one:
                // count 10 gives two 4-byte moves and two single-byte moves.
                for (int i = 0; i < count / 4; i++)
                    {
                    *((int*)to) = *((int*)from);
                    to += 4;
                    from += 4;
                    }
                for (int i = 0; i < count % 4; i++)
                    {
                    *to = *from;
                    to++;
                    from++;
                    }
                }
            }

        public static Rect ValidateWindowRectangle(Rect rectangleWindow)
            {
            // A negative minVisible means the whole window has to fit on the screen.
            return ValidateWindowRectangle(rectangleWindow, -1d);
            }

        /// <summary>
        /// Moves the rectangle so that at least the given amount of it stays on the screen.
        /// </summary>
        public static Rect ValidateWindowRectangle(Rect rectangleWindow, double minVisible)
            {
            double minWidth, minHeight;
            if (minVisible < 0d)
                {
                minWidth = rectangleWindow.Width;
                minHeight = rectangleWindow.Height;
                }
            else
                minWidth = minHeight = minVisible;

            double screenWidth, screenHeight;
            double screenLeft = 0d;
            double screenTop = 0d;
            System.Windows.Forms.Screen screen = null;
            // With more than one monitor, the screen is the one Screen.FromRectangle picks for the
            // rectangle truncated to whole numbers, and its working area is used. With one
            // monitor, the primary screen's full bounds at origin 0,0 are used.
            if (System.Windows.Forms.SystemInformation.MonitorCount > 1)
                screen = System.Windows.Forms.Screen.FromRectangle(new System.Drawing.Rectangle((int)rectangleWindow.X, (int)rectangleWindow.Y, (int)rectangleWindow.Width, (int)rectangleWindow.Height));

            if (screen != null)
                {
                screenWidth = screen.WorkingArea.Width;
                screenHeight = screen.WorkingArea.Height;
                screenLeft = screen.WorkingArea.Left;
                screenTop = screen.WorkingArea.Top;
                }
            else
                {
                screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                }

            // The right edge may be no further left than minWidth past the screen's left edge, and
            // the bottom no higher than minHeight below its top. Left and top may be no greater
            // than leaves minWidth and minHeight on the screen.
            double minRight = screenLeft + minWidth;
            double minBottom = screenTop + minHeight;
            double maxLeft = screenLeft + screenWidth - minWidth;
            double maxTop = screenTop + screenHeight - minHeight;

            Rect original = rectangleWindow;
            double left = original.Left;
            double top = original.Top;
            // Windows off the top or left are moved first, then the right and bottom caps are
            // applied; the caps run last, so they win when the window is larger than the screen.
            // On a 1920 by 1080 screen at 0,0 with minVisible 50, a window at left 1900 ends at
            // left 1870, leaving 50 units visible.
            if (original.Bottom < minBottom)
                top = minBottom - (original.Bottom - original.Top);
            if (original.Right < minRight)
                left = minRight - (original.Right - original.Left);
            if (top > maxTop)
                top = maxTop;
            if (left > maxLeft)
                left = maxLeft;
            // An unchanged position returns the input; otherwise Offset moves this local copy of
            // the Rect struct, keeping its size.
            if (top == original.Top && left == original.Left)
                return rectangleWindow;
            rectangleWindow.Offset(left - original.Left, top - original.Top);
            return rectangleWindow;
            }

        /// <summary>
        /// Returns the path shortened to at most maxChars characters where possible.
        /// </summary>
        public static string GetPathDisplayName(string fullPathName, int maxChars)
            {
            // A maxChars below 1 turns shortening off, and a path that already fits is returned
            // unchanged.
            if (maxChars < 1 || fullPathName.Length <= maxChars)
                return fullPathName;
            return AbbreviateName(fullPathName, maxChars, true);
            }

        /// <summary>
        /// Keeps a root prefix, either the drive with its first folder or \\server\share, then
        /// "\..." and as many trailing folders plus the file name as fit.
        /// </summary>
        static string AbbreviateName(string canon, int maxChars, bool atLeastName)
            {
            if (maxChars >= canon.Length)
                return canon;

            string fileName = Path.GetFileName(canon);
            // If even the file name does not fit, atLeastName returns the name alone, else an
            // empty string. GetPathDisplayName always sets atLeastName, so its result can then be
            // longer than maxChars.
            if (maxChars < fileName.Length)
                {
                if (!atLeastName)
                    return "";
                return fileName;
                }

            // rest begins after the first two characters, the drive letter and colon; for a path
            // starting with two backslashes it is cut back to the backslash after the server name.
            string rest = canon.Substring(2);
            if (string.Compare(canon, 0, "\\\\", 0, 2) == 0)
                {
                int serverEnd = rest.IndexOf('\\');
                if (serverEnd > -1)
                    rest = rest.Substring(serverEnd);
                Trace.Assert(rest.Length > 0);
                }
            Trace.Assert(string.Compare(rest, 0, "\\", 0, 1) == 0);

            // When more than the drive and a backslash come before the file name, the first folder
            // (or share) moves into the prefix, so rest again starts with a backslash.
            if (canon.Length - fileName.Length > 3)
                {
                rest = rest.Substring(1);
                int folderEnd = rest.IndexOf('\\');
                if (folderEnd > -1)
                    rest = rest.Substring(folderEnd);
                Trace.Assert(rest.Length > 0);
                }
            Trace.Assert(string.Compare(rest, 0, "\\", 0, 1) == 0);

            int prefixLength = canon.Length - rest.Length;
            // The shortest useful form needs the prefix, the four characters "\...", and a
            // backslash with the file name; if even that does not fit, only the file name is
            // returned.
            if (maxChars < prefixLength + 5 + fileName.Length)
                return fileName;

            Trace.Assert(prefixLength + rest.Length > maxChars);
            // Drops leading folders of rest one at a time until the prefix, "\..." and rest fit.
            // It stops at "\name" at the latest, which the check above guarantees will fit.
            while (prefixLength + 4 + rest.Length > maxChars)
                {
                rest = rest.Substring(1);
                int folderEnd = rest.IndexOf('\\');
                if (folderEnd > -1)
                    rest = rest.Substring(folderEnd);
                Trace.Assert(rest.Length > 0);
                }
            // For example, "C:\Users\me\Documents\Projects\file.txt" (39 characters) with maxChars
            // 25 has prefix "C:\Users", and rest shrinks to "\file.txt", giving
            // "C:\Users\...\file.txt".
            return canon.Substring(0, prefixLength) + "\\..." + rest;
            }
        }
    }
