namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Կազմակերպության կամ անհատի կարգավիճակը ըստ իրավաբանական կարգավիճակի
/// </summary>
[SmartEnumProviderSupport(1, "LegalStatuses")]
public class LegalStatusTypeSE : ASSmartEnum<LegalStatusTypeSE, string>
{
    /// <summary>
    /// These constants equal the values of the instances below, which are built from them. That
    /// lets the codes be used in switch cases and keeps the two in step.
    /// </summary>
    public const string LegalEntityConst = "1";
    public const string FizEntityConst = "2";
    public const string IndividualEntityConst = "3";

    /// <summary>
    /// Կազմակերպության կամ անհատի կարգավիճակը ըստ իրավաբանական կարգավիճակի 
    /// </summary>
    public LegalStatusTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    /// 1 - Իրավաբանական անձ
    /// </summary>
    public static readonly LegalStatusTypeSE LegalEntity = new(name: nameof(LegalEntity),
        value: LegalEntityConst,
        caption: () => Resources.LegalEntity
    );

    /// <summary>
    /// 2 - Ֆիզիկական անձ
    /// </summary>
    public static readonly LegalStatusTypeSE FizEntity = new(name: nameof(FizEntity),
        value: FizEntityConst,
        caption: () => Resources.FizPerson
    );

    /// <summary>
    /// 3 - Անհատ ձեռնարկատեր
    /// </summary>
    public static readonly LegalStatusTypeSE IndividualEntity = new(name: nameof(IndividualEntity),
        value: IndividualEntityConst,
        caption: () => Resources.PrivateEntity
    );
}
