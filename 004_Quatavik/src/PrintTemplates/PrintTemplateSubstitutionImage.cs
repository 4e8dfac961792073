/*
 * Describes one image substitution: its marker name, the source file name and bytes, and the size
 * to insert it at. CompareTo puts longer names first, and
 * ImageSubstitutions.GetSortedByLengthSubstitutions uses it with Array.Sort.
 */
using System;

namespace QuataVik.PrintTemplates;

public class PrintTemplateSubstitutionImage : IComparable<PrintTemplateSubstitutionImage>
{
    #region [ Constructors ]

    public PrintTemplateSubstitutionImage(string name, string fileName = "", byte[] file = null, decimal width = 0, decimal height = 0)
    {
        this.Name = name;
        this.FileName = fileName;
        this.File = file;
        this.Width = width;
        this.Height = height;
    }

    #endregion

    #region [ Properties ]

    public string Name { get; }
    public decimal Width { get; set; }
    public decimal Height { get; set; }
    public byte[] File { get; set; }
    public string FileName { get; set; }

    #endregion

    #region [ Methods ]
    
    /// <summary>
    /// For example, "LogoLarge" sorts before "Logo", and names of equal length fall back to string
    /// CompareTo. A null other, or one with a null Name, returns -1.
    /// </summary>
    public int CompareTo(PrintTemplateSubstitutionImage other)
    {
        if (other == null || other.Name == null)
        {
            return -1;
        }
        var result = -Name.Length.CompareTo(other.Name.Length);
        return result == 0 ? Name.CompareTo(other.Name) : result;
    }
    #endregion
}
