/*
 * Holds display colours keyed by bank, each written as # plus six hex digits for red, green and
 * blue, a form CSS and most UI toolkits accept.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class AttachedCardColor
{
    /// <summary>
    /// The hex digits are uppercase, so a case-sensitive comparison with a lowercase colour string
    /// does not match.
    /// </summary>
    public const string ABB = "#E30005";
    public const string AlrabexBank = "#72BF44";
    public const string AraratBank = "#FAB914";
    public const string ArmSwissBank = "#003B78";
    public const string ByblosBank = "#513069";
    public const string ConverseBank = "#002366";
    public const string AlronorBank = "#6400DC";
    public const string ACBABank = "#18A183";
    public const string ArdshinBank = "#203D8C";
    public const string InecoBank = "#085D35";
    public const string AEB = "#104B83";
    public const string ArtsakhBank = "#266D4F";
    public const string HSBC = "#E12524";
    public const string IDBank = "#E9862F";
    public const string Unibank = "#02296A";
    public const string FentevexBank = "#56D1E6";
}
