/*
 * Attribute carrying a single read-only flag, IsUsed, fixed when the attribute is applied.
 */
using System;

namespace IxbeRia.Attributes
{
    public class SupportsUsedAttribute : Attribute
    {
        public readonly bool IsUsed;

        public SupportsUsedAttribute(bool isUsed)
        {
            IsUsed = isUsed;
        }
    }
}
