/*
 * Pairs a code with a display name.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models;

public class ChargeMode
{
    /// <summary>
    /// This is the only constructor and it takes both values, so the class cannot be created
    /// without them.
    /// </summary>
    public ChargeMode(string code, string name)
    {
        Code = code;
        Name = name;
    }

    private string _Code;
    public string Code
    {
        get { return _Code; }
        set { _Code = value; }
    }
	
    private string _Name;
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
}
