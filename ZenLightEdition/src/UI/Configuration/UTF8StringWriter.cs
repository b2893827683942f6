/*
 * A StringWriter that reports UTF-8 as its encoding, so an XmlSerializer or XmlWriter writing into
 * it declares utf-8 rather than utf-16.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Text;

namespace IxbeRia.UI.Configuration
{   //  override the default string writer to use UTF8
    public class UTF8StringWriter : StringWriter
    {
        public override string ToString()
        {
            return base.ToString();
        }
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
