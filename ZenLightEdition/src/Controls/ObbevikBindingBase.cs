/*
 * Static shortcuts to the running ObbevikApplication and its ObjectNamespace. Both are read from
 * ObbevikApplication.Current on every access, so nothing is cached here.
 */
using System.Windows;

using IxbeRia.App;
using IxbeRia.Core;

namespace IxbeRia.Controls
{
    public static class ObbevikBindingBase
    {
        public static ObjectNamespace ObjectNamespace
        {
            get
            {
                return ObbevikApplication.Current.ObjectNamespace;
            }
        }

        public static ObbevikApplication CurrentApplication
        {
            get
            {
                return ObbevikApplication.Current;
            }
        }

        /// <summary>
        /// Returns the same ObjectNamespace as the ObjectNamespace property, under another name.
        /// </summary>
        public static ObjectNamespace DataContexts
        {
            get
            {
                return ObbevikApplication.Current.ObjectNamespace;
            }
        }
    }
}
