/*
 * Attribute naming a data context entry by key, with an optional priority. Priority stays 0 when
 * the one-argument constructor is used.
 */
using System;

namespace IxbeRia.Attributes
{
    public class DataContextEntryAttribute : Attribute
    {
        public readonly string Key;

        public readonly int Priority;

        public DataContextEntryAttribute(string key)
        {
            Key = key;
        }

        public DataContextEntryAttribute(string key, int priority)
        {
            Key = key;
            Priority = priority;
        }
    }
}
