/*
 * Attribute that tags a member as an input document property and stores the given type string.
 */
using System;

namespace IxbeRia.Attributes
{
    public class InputDocumentPropertyAttribute : Attribute
    {
        public readonly string Type;

        public InputDocumentPropertyAttribute(string type)
        {
            Type = type;
        }
    }
}
