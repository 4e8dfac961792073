using System;

namespace QuataVik.SME.Core.UI.Directories;

/// <summary>
/// Tags a class with a single directory type number for directory dialog windows.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class DirectoryWindowAttribute : Attribute
{
    public short DirectoryType { get; }
    public DirectoryWindowAttribute(short directoryType) 
        => DirectoryType = directoryType;
}
