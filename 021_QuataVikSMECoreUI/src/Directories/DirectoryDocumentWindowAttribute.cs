/*
 * Attribute that tags a class with the directory type number it handles as a document window; a
 * class can carry only one.
 */
using System;

namespace QuataVik.SME.Core.UI.Directories;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class DirectoryDocumentWindowAttribute : Attribute
{
    public short DirectoryType { get; }
    public DirectoryDocumentWindowAttribute(short directoryType) 
        => DirectoryType = directoryType;
}
