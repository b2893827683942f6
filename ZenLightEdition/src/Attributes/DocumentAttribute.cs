/*
 * Attribute that records a document's file extensions as a single string, stored exactly as
 * passed.
 */
using System;

namespace IxbeRia.Attributes
{
    public class DocumentAttribute : Attribute
    {
        public readonly string Extensions;

        public DocumentAttribute(string extensions)
        {
            Extensions = extensions;
        }
    }
}
