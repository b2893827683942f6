/*
 * Holds ConfigNode objects indexed by their Key through KeyedCollection, so adding a second node
 * with the same key throws.
 */
using System;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace IxbeRia.Core
{
    [Serializable]
    [XmlInclude(typeof(ConfigNode))]
    public class ConfigNodeCollection2 : KeyedCollection<string, ConfigNode>
    {
        protected override string GetKeyForItem(ConfigNode item)
        {
            return item.Key;
        }

        /// <summary>
        /// Gives null instead of KeyNotFoundException for an absent key.
        /// </summary>
        public ConfigNode Find(string key)
        {
            if (Contains(key))
                return this[key];
            else
                return null;
        }
    }
}
