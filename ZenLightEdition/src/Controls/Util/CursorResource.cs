/*
 * Keeps one shared cache of cursors keyed by name. Each cursor is loaded from a .cur resource in
 * the IxbeRia.Controls assembly on first request and reused afterwards; a failed load falls
 * back to the arrow cursor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace IxbeRia.Controls.Util
{
    /// <summary>
    /// A singleton that provides a dictionary of useful cursors we want to show to the user.
    /// </summary>
    public class CursorResource
    {
        /// <summary>
        /// Holds each loaded cursor under its key. Cursors.Arrow is also stored for keys that
        /// failed to load, so a failed key is never retried.
        /// </summary>
        private Dictionary<string, Cursor> cursors;
        private static CursorResource staticInstance;

        /// <summary>
        /// Constructor.
        /// </summary>
        private CursorResource()
        {
            cursors = new Dictionary<string, Cursor>();
        }

        /// <summary>
        /// The singleton instance of this object.
        /// </summary>
        public static CursorResource Instance
        {
            get
            {
                // The instance is created on the first access.
                if (staticInstance == null)
                {
                    staticInstance = new CursorResource();
                }
                return staticInstance;
            }
        }

        /// <summary>
        /// Gets a cursor for the given key.
        /// </summary>
        /// <param name="key">The string representation of the requested cursor. For example: 'Paint', 'Custom_Crosshair', 'Drop'</param>
        /// <returns>The Cursor we found at the specified key.</returns>
        public Cursor this[string key]
        {
            get
            {
                Cursor cursor = null;
                // A null key makes TryGetValue throw ArgumentNullException.
                cursors.TryGetValue(key, out cursor);
                if (cursor == null)
                {
                    // Load never returns null, so every key requested once stays cached.
                    cursors[key] = cursor = Load(key);
                }
                return cursor;
            }
        }

        /// <summary>
        /// Loads the given Cursor.
        /// </summary>
        private Cursor Load(string key)
        {
            try
            {
                // Example: the key 'Paint' becomes the pack URI
                // ZenLightEdition;component/Paint.cur.
                System.Uri myUri = new Uri("ZenLightEdition;component/" + key + ".cur", UriKind.RelativeOrAbsolute);
                using (Stream myStream = Application.GetResourceStream(myUri).Stream)
                {
                    return new Cursor(myStream);
                }
            }
            catch
            {
                // Any exception while resolving, opening or reading the resource yields the
                // standard arrow cursor.
                return Cursors.Arrow;
            }
        }
    }
}
