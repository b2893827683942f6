/*
 * Attribute carrying a single read-only flag, IsSupported, for advanced mode, fixed when the
 * attribute is applied.
 */
using System;

namespace IxbeRia.Attributes
{
    public class SupportsAdvancedModeAttribute : Attribute
    {
        public readonly bool IsSupported;

        public SupportsAdvancedModeAttribute(bool isSupported)
        {
            IsSupported = isSupported;
        }
    }
}
