/*
 * Gender values are stored as the strings "1" for male and "2" for female, with captions read from
 * resources when requested.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Sex")]
public class GenderSE : ASSmartEnum<GenderSE, string>
{ 
    /// <summary>
    /// Compared as exact strings, so "01" matches neither member.
    /// </summary>
    public const string MaleConst = "1";
    public const string FemaleConst = "2";

    public GenderSE(string name, string value, Func<string> caption) : base(name, value, caption)
    { }

    public static readonly GenderSE Male   = new GenderSE(nameof(Male), MaleConst , () => Resources.SexMale);   // Мужской
    
    public static readonly GenderSE Female = new GenderSE(nameof(Female), FemaleConst, () => Resources.SexFemale);   // Женский
}
