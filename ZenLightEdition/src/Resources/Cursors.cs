/*
 * Loads custom mouse cursors from resources embedded in this assembly and caches them by name.
 * Every public property passes its own name to GetCursor, which builds the manifest resource name,
 * opens that stream, constructs a Cursor and keeps it in a shared dictionary, so later reads
 * return the same instance. Animated cursors are looked up with the .ani extension and static ones
 * with .cur. A resource that is missing or cannot be read as a cursor yields null and is never
 * cached, so each later read tries again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Input;
using System.IO;

namespace IxbeRia.Resources
{
    public static class Cursors
    {

        /// <summary>
        /// Cache keyed by the bare cursor name without extension; it holds only cursors that were
        /// built without error.
        /// </summary>
        private static Dictionary<string, Cursor> mifCursors;

        static Cursors()
        {
            mifCursors = new Dictionary<String, Cursor>();
        }

        /// <summary>
        /// Static cursor, resolved as the name plus .cur.
        /// </summary>
        private static Cursor GetCursor(string cursorString)
        {
            return GetCursor(cursorString, false);
        }

        /// <summary>
        /// Animated cursor, resolved as the name plus .ani.
        /// </summary>
        private static Cursor GetAnimatedCursor(string cursorString)
        {
            return GetCursor(cursorString, true);
        }

        /// <summary>
        /// Returns the cached cursor if there is one, otherwise loads and caches it; returns null
        /// when the assembly or the resource is not found or when construction throws
        /// ArgumentException.
        /// </summary>
        private static Cursor GetCursor(string cursorString, bool animated)
        {
            if (mifCursors.ContainsKey(cursorString))
            {
                return mifCursors[cursorString];
            }

            // Get Assembly
            Assembly asm = Assembly.GetAssembly(typeof(Cursors));
            if (asm == null)
            {
                return null;
            }
            // The resource name is the fixed prefix plus the name plus the extension; for example,
            // ZoomIn, not animated, gives "IxbeRia.Resources.Cursors.ZoomIn.cur", and the
            // embedded file must carry exactly that name.
            String resourcePath = "IxbeRia.Resources.Cursors." + cursorString;
            if (animated)
            {
                resourcePath += ".ani";
            }
            else
            {
                resourcePath += ".cur";
            }

            // The using block closes the stream on every path out, including the caught exception.
            using (Stream cursorStream = asm.GetManifestResourceStream(resourcePath))
            {
                // No embedded resource has that name.
                if (cursorStream == null)
                {
                    return null;
                }
                try
                {
                    // An ArgumentException here skips the Add, so a bad resource leaves no cache
                    // entry and falls through to null.
                    Cursor cursor = new Cursor(cursorStream);
                    mifCursors.Add(cursorString, cursor);
                    return cursor;
                }
                catch (System.ArgumentException)
                {
                    cursorStream.Position = 0;
                }
            }
            return null;
        }

        /// <summary>
        /// Property names are also the names MIFCursorExtension resolves by reflection from markup,
        /// so renaming one breaks those markup references.
        /// </summary>
        public static Cursor ActiveWorker
        {
            get { return GetAnimatedCursor("ActiveWorker"); }
        }

        /// <summary>
        /// Each property below reads its same-named resource; the first read loads it and later
        /// reads hit the cache.
        /// </summary>
        public static Cursor Crosshair
        {
            get { return GetCursor("Crosshair"); }
        }

        public static Cursor DragNESW
        {
            get { return GetCursor("DragNESW"); }
        }

        public static Cursor DragNS
        {
            get { return GetCursor("DragNS"); }
        }

        public static Cursor DragNWSE
        {
            get { return GetCursor("DragNWSE"); }
        }

        public static Cursor DragWE
        {
            get { return GetCursor("DragWE"); }
        }

        public static Cursor HandDefault
        {
            get { return GetCursor("HandDefault"); }
        }

        public static Cursor HandGrab
        {
            get { return GetCursor("HandGrab"); }
        }

        public static Cursor HandLink
        {
            get { return GetCursor("HandLink"); }
        }

        public static Cursor HandMove
        {
            get { return GetCursor("HandMove"); }
        }

        public static Cursor MoveObject
        {
            get { return GetCursor("MoveObject"); }
        }

        public static Cursor SelectAnchorPoint
        {
            get { return GetCursor("SelectAnchorPoint"); }
        }

        public static Cursor SelectBezierCurve
        {
            get { return GetCursor("SelectBezierCurve"); }
        }

        public static Cursor SelectDefault
        {
            get { return GetCursor("SelectDefault"); }
        }

        public static Cursor SelectLineSegment
        {
            get { return GetCursor("SelectLineSegment"); }
        }

        public static Cursor SelectSeperate
        {
            get { return GetCursor("SelectSeperate"); }
        }

        #region PenToolCursors

        /// <summary>
        /// Pen tool cursors follow the same name-to-resource rule.
        /// </summary>
        public static Cursor PenToolAddPoint
        {
            get { return GetCursor("PenToolAddPoint"); }
        }

        public static Cursor PenToolCloseShape
        {
            get { return GetCursor("PenToolCloseShape"); }
        }

        public static Cursor PenToolDefault
        {
            get { return GetCursor("PenToolDefault"); }
        }

        public static Cursor PenToolDeletePoint
        {
            get { return GetCursor("PenToolDeletePoint"); }
        }


        #endregion


        public static Cursor Text1
        {
            get { return GetCursor("Text1"); }
        }

        public static Cursor Text2
        {
            get { return GetCursor("Text2"); }
        }

        public static Cursor TurnNES
        {
            get { return GetCursor("TurnNES"); }
        }

        public static Cursor TurnNESE
        {
            get { return GetCursor("TurnNESE"); }
        }

        public static Cursor TurnNSE
        {
            get { return GetCursor("TurnNSE"); }
        }

        public static Cursor TurnNSW
        {
            get { return GetCursor("TurnNSW"); }
        }

        public static Cursor TurnNWNE
        {
            get { return GetCursor("TurnNWNE"); }
        }

        public static Cursor TurnNWS
        {
            get { return GetCursor("TurnNWS"); }
        }

        public static Cursor TurnNWSW
        {
            get { return GetCursor("TurnNWSW"); }
        }

        public static Cursor TurnSWSE
        {
            get { return GetCursor("TurnSWSE"); }
        }



        /// <summary>
        /// Animated, so this resolves to Working.ani.
        /// </summary>
        public static Cursor Working
        {
            get { return GetAnimatedCursor("Working"); }
        }

        public static Cursor ZoomIn
        {
            get { return GetCursor("ZoomIn"); }
        }

        public static Cursor ZoomOut
        {
            get { return GetCursor("ZoomOut"); }
        }
    }
}
