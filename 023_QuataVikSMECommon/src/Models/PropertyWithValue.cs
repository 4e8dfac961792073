/*
 * Holds a name and a string value, which can be set through the constructor or through the
 * properties.
 */
namespace QuataVik.SME.Common.Models;

public class PropertyWithValue
{
    public PropertyWithValue() { }

    public PropertyWithValue(string name, string value)
    {
        Name = name;

        Value = value;
    }

    public string Name { get; set; }

    public string Value { get; set; }
}
