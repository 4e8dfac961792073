/*
 * Lists partner statuses for B2B as a byte-valued smart enum with resource captions. Values run
 * without gaps from 0 Active to 14 WithdrawnFromAccountingHMK, then jump to 254 NotFound and 255
 * NotExist at the top of the byte range, leaving 15 to 253 unassigned. NotExist is the only member
 * whose caption is an empty string rather than a resource text.
 */
namespace QuataVik.SME.Common.SmartEnums;

public class PartnerStatusInB2BSE : ASSmartEnum<PartnerStatusInB2BSE, byte>
{
    /// <summary>
    /// Protected, so only this class and classes derived from it can create members; the caption
    /// delegate goes to the base unchanged.
    /// </summary>
    protected PartnerStatusInB2BSE(string name, byte value, Func<string> caption) : base(name, value, caption)
    {
    }

    public static readonly PartnerStatusInB2BSE Active = new(nameof(Active), value: 0,
        caption: () => Resources.Partnerb2bStatusActive);

    public static readonly PartnerStatusInB2BSE NewRegistered = new(nameof(NewRegistered), value: 1,
        caption: () => Resources.Partnerb2bStatusNewRegistered);

    public static readonly PartnerStatusInB2BSE TmpInactive = new(nameof(TmpInactive), value: 2,
        caption: () => Resources.Partnerb2bStatusTmpInactive);

    public static readonly PartnerStatusInB2BSE Liquidated = new(nameof(Liquidated), value: 3,
        caption: () => Resources.Partnerb2bStatusLiquidated);

    public static readonly PartnerStatusInB2BSE Liquidating = new(nameof(Liquidating), value: 4,
        caption: () => Resources.Partnerb2bStatusLiquidating);

    public static readonly PartnerStatusInB2BSE LiquidatedAffiliated = new(nameof(LiquidatedAffiliated), value: 5,
        caption: () => Resources.Partnerb2bStatusLiquidatedAffiliated);

    public static readonly PartnerStatusInB2BSE LiquidatedMerged = new(nameof(LiquidatedMerged), value: 6,
        caption: () => Resources.Partnerb2bStatusLiquidatedMerged);

    public static readonly PartnerStatusInB2BSE Bankrupt = new(nameof(Bankrupt), value: 7,
        caption: () => Resources.Partnerb2bStatusBankrupt);

    public static readonly PartnerStatusInB2BSE Dead = new(nameof(Dead), value: 8,
        caption: () => Resources.Partnerb2bStatusDead);

    public static readonly PartnerStatusInB2BSE ProvidedByMistake = new(nameof(ProvidedByMistake), value: 9,
        caption: () => Resources.Partnerb2bStatusProvidedByMistake);

    public static readonly PartnerStatusInB2BSE ExclusionFromRegister = new(nameof(ExclusionFromRegister), value: 10,
        caption: () => Resources.Partnerb2bStatusExclusionFromRegister);

    public static readonly PartnerStatusInB2BSE Reorganized = new(nameof(Reorganized), value: 11,
        caption: () => Resources.Partnerb2bStatusReorganized);

    public static readonly PartnerStatusInB2BSE SpinOff = new(nameof(SpinOff), value: 12,
        caption: () => Resources.Partnerb2bStatusSpinOff);

    public static readonly PartnerStatusInB2BSE Bankrupting = new(nameof(Bankrupting), value: 13,
        caption: () => Resources.Partnerb2bStatusBankrupting);

    public static readonly PartnerStatusInB2BSE WithdrawnFromAccountingHMK = new(nameof(WithdrawnFromAccountingHMK),
        value: 14,
        caption: () => Resources.WithdrawnFromAccountingHMK);

    /// <summary>
    /// 254 and 255 are the two highest byte values, kept apart from the status numbers 0 to 14.
    /// </summary>
    public static readonly PartnerStatusInB2BSE NotFound = new(nameof(NotFound), value: 254,
        caption: () => Resources.Partnerb2bStatusNotFound);

    /// <summary>
    /// Its caption returns string.Empty, so wherever this member's caption is shown, the text is
    /// blank.
    /// </summary>
    public static readonly PartnerStatusInB2BSE NotExist = new(nameof(NotExist), value: 255,
        caption: () => string.Empty);
}
