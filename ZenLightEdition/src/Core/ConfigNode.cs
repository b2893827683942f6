/*
 * One node of a settings tree: a key, an optional value and child nodes found by key. Paths such
 * as "Windows/MainFrame" walk down the children one key at a time. OpenChildNode with mustExist
 * true only finds; with false it creates the nodes that are missing. A tree is kept in an XML file
 * with one Node element per node, its Key, its Value as invariant text and the value's type, so a
 * value comes back as the type it was stored with; a Value without a Type is read as text.
 * MergeFile adds a file's nodes to the tree, replacing the values of nodes that exist already.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using IxbeRia.Utilities;

namespace IxbeRia.Core
{
    public class ConfigNode
    {
        private string key;
        private object value;
        private ConfigNodeCollection childNodes = new ConfigNodeCollection();

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public ConfigNodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        public void AddChildNode(ConfigNode node)
        {
            childNodes.Add(node);
        }

        /// <summary>
        /// Returns the node at the end of a '/'-separated path, or null where mustExist is true
        /// and a node on the path is missing.
        /// </summary>
        public ConfigNode OpenChildNode(string path, bool mustExist)
        {
            ConfigNode node = this;
            foreach (string part in path.Split('/'))
            {
                node = node.ChildNode(part, mustExist);
                if (node == null)
                {
                    return null;
                }
            }
            return node;
        }

        /// <summary>
        /// The child with this key; a missing one is null where mustExist is true and is added
        /// otherwise.
        /// </summary>
        private ConfigNode ChildNode(string key, bool mustExist)
        {
            ConfigNode child = childNodes.Find(key);
            if (child == null && !mustExist)
            {
                child = new ConfigNode();
                child.Key = key;
                AddChildNode(child);
            }
            return child;
        }

        public bool GetBoolValue()
        {
            return ObbevikConverters.ObjectToBool(value);
        }

        public int GetIntValue()
        {
            return ObbevikConverters.ObjectToInt(value);
        }

        public long GetLongValue()
        {
            return ObbevikConverters.ObjectToLong(value);
        }

        public double GetDoubleValue()
        {
            return ObbevikConverters.ObjectToDouble(value, 0.0, true);
        }

        public string GetStringValue()
        {
            return ObbevikConverters.ObjectToString(value, String.Empty);
        }

        /// <summary>
        /// Value of the child named name; 0 when there is none.
        /// </summary>
        public int GetIntValue(string name)
        {
            ConfigNode node = OpenChildNode(name, true);
            return node == null ? 0 : node.GetIntValue();
        }

        public double GetDoubleValue(string name)
        {
            ConfigNode node = OpenChildNode(name, true);
            return node == null ? 0.0 : node.GetDoubleValue();
        }

        public void SetValue(string name, int value)
        {
            OpenChildNode(name, false).Value = value;
        }

        public void SetValue(string name, double value)
        {
            OpenChildNode(name, false).Value = value;
        }

        public void SaveAs(string fileName)
        {
            ToXml().Save(fileName);
        }

        public void MergeFile(string fileName)
        {
            Merge(XElement.Load(fileName));
        }

        private XElement ToXml()
        {
            XElement element = new XElement("Node");
            if (key != null)
            {
                element.SetAttributeValue("Key", key);
            }
            if (value != null)
            {
                element.SetAttributeValue("Type", Type.GetTypeCode(value.GetType()).ToString());
                element.SetAttributeValue("Value", Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            foreach (ConfigNode child in childNodes)
            {
                element.Add(child.ToXml());
            }
            return element;
        }

        private void Merge(XElement element)
        {
            XAttribute text = element.Attribute("Value");
            if (text != null)
            {
                XAttribute type = element.Attribute("Type");
                value = type == null ? text.Value
                    : Convert.ChangeType(text.Value, Enum.Parse<TypeCode>(type.Value), CultureInfo.InvariantCulture);
            }
            foreach (XElement childElement in element.Elements("Node"))
            {
                ChildNode((string)childElement.Attribute("Key"), false).Merge(childElement);
            }
        }
    }
}
