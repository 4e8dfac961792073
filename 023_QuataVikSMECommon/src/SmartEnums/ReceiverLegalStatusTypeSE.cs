
/*
 * Two legal status kinds with one-character string codes "1" and "2", also exposed as constants
 * for compile-time use. Captions come from Resources on each delegate call, and the provider
 * attribute records length 1 under LegalStatuses.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "LegalStatuses")]
public class ReceiverLegalStatusTypeSE : ASSmartEnum<ReceiverLegalStatusTypeSE, string>
{
    public const string LegalEntityConst = "1";
    public const string FizEntityConst = "2";

    public ReceiverLegalStatusTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    public static readonly ReceiverLegalStatusTypeSE LegalEntity = new(nameof(LegalEntity), LegalEntityConst, () => Resources.LegalEntityPE);
    public static readonly ReceiverLegalStatusTypeSE FizEntity = new(nameof(FizEntity), FizEntityConst, () => Resources.FizPerson);
}
