
/*
 * Two residency kinds with codes "1" and "2", kept both as constants and as member values, which
 * must stay equal. Captions are read from Resources only when the delegate runs.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Residency")]
public class ResidencyTypeSE : ASSmartEnum<ResidencyTypeSE, string>
{
    public const string ResidentConst = "1";
    public const string NotResidentConst = "2";

    public ResidencyTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    public static readonly ResidencyTypeSE Resident = new(nameof(Resident), ResidentConst, () => Resources.Resident);
    public static readonly ResidencyTypeSE NotResident = new(nameof(NotResident), NotResidentConst, () => Resources.NotResident);
}
