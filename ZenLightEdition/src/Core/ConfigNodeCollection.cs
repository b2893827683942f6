/*
 * Keeps ConfigNode objects in insertion order in an untyped list and finds them by key with a
 * case-insensitive comparison under one fixed culture. Add never checks for duplicates, so a key
 * lookup returns the first match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxbeRia.Core
{
    [Serializable]
    [XmlInclude(typeof(ConfigNode))]
    public class ConfigNodeCollection : IEnumerable
    {
        private static StringComparer cp = StringComparer.Create(new System.Globalization.CultureInfo(1033), true);
        private ArrayList nodes = new ArrayList();

        public ConfigNodeCollection()
        {

        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        /// <summary>
        /// Linear scan that returns null when nothing matches; the string indexer goes through
        /// here.
        /// </summary>
        public ConfigNode Find(string key)
        {
            foreach (ConfigNode node in nodes)
            {
                if (0 == cp.Compare(key, node.Key))
                    return node;
            }
            return null;
        }
        public ConfigNode this[string index]
        {
            get
            {
                return Find(index);
            }
        }
        /// <summary>
        /// The "as" cast gives null for a non-ConfigNode entry; an index out of range throws.
        /// </summary>
        public ConfigNode this[int index]
        {
            get
            {
                return nodes[index] as ConfigNode;
            }
        }

        public void Add(ConfigNode node)
        {
            nodes.Add(node);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public void Remove(Object obj)
        {
            // Removes the first equal entry, and does nothing when there is none.
            nodes.Remove(obj);
        }
    }
}
