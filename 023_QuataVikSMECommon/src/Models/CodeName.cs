/*
 * Holds a code and name pair. The derived CodeNameWithSelection adds an IsSelected flag. Both
 * offer a parameterless constructor and one that sets every property.
 */
namespace QuataVik.SME.Common.Models;

public class CodeName
{
    public CodeName() { }

    public CodeName(string code, string name)
    {
        Code = code;

        Name = name;
    }

    public string Code { get; set; }

    public string Name { get; set; }
}

public class CodeNameWithSelection : CodeName
{
    public CodeNameWithSelection() { }

    public CodeNameWithSelection(string code, string name, bool isSelected): base(code, name)
    {
        IsSelected = isSelected;
    }

    public bool IsSelected { get; set; }
}
