/*
 * Describes a table cell whose item type, given as assembly and type names, and whose properties,
 * by index, are read out through ref string arguments.
 */
using System;

namespace IxbeRia.Controls
{
    public interface IComplexTableServer
    {
        bool GetItem(ref string Assembly, ref string Type);
        int NumberProperties { get; }
        object GetProperty(int index, ref string Property);
    }
}
