/*
 * Pairs short text codes with System.IO.Ports.Parity values in an Ardalis smart enum, so a stored
 * code such as "ODD" leads to Odd and from there to Parity.Odd.
 */
using Ardalis.SmartEnum;
using System.IO.Ports;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Նշում է անսարքության ստուգումը կատարելու համար օգտագործվող հավասարության արձանագրումը 
/// </summary>
[SmartEnumProviderSupport(1, "TypeWord")]
public class ParitiesSE : SmartEnum<ParitiesSE, string>
{
    /// <summary>
    /// Public and writable. The members are shared static instances, so an assignment here changes
    /// the parity seen by every user of that member.
    /// </summary>
    public Parity Parity;
    public const string NoneConst = "NO";
    public const string OddConst = "ODD";
    public const string EvenConst = "EVEN";
    public const string MarkConst = "MARK";
    public const string SpaceConst = "SPACE";

    public ParitiesSE(string name, string value, Parity parity) : base(name, value)
    {
        Parity = parity;
    }

    /// <summary>
    /// The code for None is "NO", not "NONE".
    /// </summary>
    public static readonly ParitiesSE None = new(nameof(None), NoneConst, Parity.None);
    public static readonly ParitiesSE Odd = new(nameof(Odd), OddConst, Parity.Odd);
    public static readonly ParitiesSE Even = new(nameof(Even), EvenConst, Parity.Even);
    public static readonly ParitiesSE Mark = new(nameof(Mark), MarkConst, Parity.Mark);
    public static readonly ParitiesSE Space = new(nameof(Space), SpaceConst, Parity.Space);
}
