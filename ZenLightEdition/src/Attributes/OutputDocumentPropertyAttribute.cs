/*
 * Attribute that tags a member as an output document property and stores the given type string.
 */
using System;

namespace IxbeRia.Attributes
{
    public class OutputDocumentPropertyAttribute : Attribute
    {
        public readonly string Type;

        public OutputDocumentPropertyAttribute(string type)
        {
            Type = type;
        }
    }
}
