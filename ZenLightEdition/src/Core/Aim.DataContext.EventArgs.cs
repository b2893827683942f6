/*
 * Event arguments carrying one string key, given to the constructor or set later through
 * ContextKey; the parameterless constructor leaves it null.
 */
using System;
using IxbeRia.Core;

namespace IxbeRia.Core
{
    /// <summary>
    /// Event raised by the Data Context
    /// </summary>
    public class RequestDataContextEventArgs : EventArgs
    {
        private string contextKey;

        /// <summary>
        /// Event args constructor
        /// </summary>
        public RequestDataContextEventArgs()
            : base()
        { }
        /// <summary>
        /// Event args constructor
        /// </summary>
        /// <param name="contextKey">
        /// Key identifing an object in the dt
        /// </param>
        public RequestDataContextEventArgs(string contextKey)
            : base()
        { 
            this.contextKey = contextKey;
        }

        /// <summary>
        /// Writable, so a handler can change the key on the same args instance it was passed.
        /// </summary>
        public string ContextKey
        {
            get { return contextKey;}
            set { contextKey = value; }
        }

    }
}
