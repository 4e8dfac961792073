/*
 * Short-valued base smart enum with no instances of its own. Its protected constructor lets
 * derived classes define them.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(8, "TreeDefs")]
[SmartEnumPartial(SmartEnumType.Base)]
public class SubsystemTypesSE : ASSmartEnum<SubsystemTypesSE, short>
{
    protected SubsystemTypesSE(string name, short value, Func<string> caption) : base(name, value, caption)
    {
    }
}
