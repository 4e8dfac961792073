/*
 * Byte-valued smart enum of partner presence: 0 NotExist, 1 ExistAndIsNotActor, 2 IsActor. It has
 * no captions, and its private constructor limits instances to this class.
 */
namespace QuataVik.SME.Common.SmartEnums;

public class PartnerStateInB2BSE : ASSmartEnum<PartnerStateInB2BSE, byte>
{
    private PartnerStateInB2BSE(string name, byte value) : base(name, value)
    {
    }

    public static readonly PartnerStateInB2BSE NotExist = new(nameof(PartnerStateInB2BSE.NotExist), 0);

    public static readonly PartnerStateInB2BSE ExistAndIsNotActor =
        new(nameof(PartnerStateInB2BSE.ExistAndIsNotActor), 1);

    public static readonly PartnerStateInB2BSE IsActor = new(nameof(PartnerStateInB2BSE.IsActor), 2);
}
