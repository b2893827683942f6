/*
 * Markup extension that lets layout markup name a cursor; ProvideValue uses reflection to find the
 * public static property of that name on the Cursors class and returns its value.
 */
using System;
using System.Windows.Input;
using System.Windows.Markup;
using System.Reflection;

namespace IxbeRia.Resources
{
    [MarkupExtensionReturnType(typeof(Cursor))]
    public class MIFCursorExtension : MarkupExtension
    {
        public MIFCursorExtension() { }
        public MIFCursorExtension(string cursorName)
        {
            _cursorName = cursorName;
        }

        /// <summary>
        /// ConstructorArgument ties this property to the constructor parameter, so the positional
        /// form and Member= both set the same name.
        /// </summary>
        [ConstructorArgument("cursorName")]
        public string Member 
        {
            get { return _cursorName; }
            set { _cursorName = value; }
        }
        private string _cursorName;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // A missing or empty name makes loading the markup fail.
            if (string.IsNullOrEmpty(_cursorName))
            {
                throw new InvalidOperationException(String.Format("MarkupExtensionStaticMember"));
            }

            // Resolve static fields and properties on demand
            Type type = typeof(IxbeRia.Resources.Cursors);
            if (type == null)
            {
                return null;
            }
            // An unknown name yields null rather than an exception.
            PropertyInfo property = type.GetProperty(_cursorName);
            if (property == null)
            {
                return null;
            }
            MethodInfo methodInfo = property.GetGetMethod();
            if (methodInfo == null)
            {
                return null;
            }
            object value = methodInfo.Invoke(type, null);
            return value;
        }
    }
}
