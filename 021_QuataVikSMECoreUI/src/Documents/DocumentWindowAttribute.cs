/*
 * Marks a class, at most once, with a short document-type code that is exposed through the
 * read-only DocType property.
 */
using System;

namespace QuataVik.SME.Core.UI.Documents
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class DocumentWindowAttribute : Attribute
    {
        public DocumentWindowAttribute(short docType)
        {
            DocType = docType;
        }

        public short DocType { get; }
    }

}
