/*
 * Lists partner statuses in the tax program as a string-valued smart enum with two-digit codes and
 * resource captions. The codes are not contiguous: 00, 01 and 02, then 10, 12 to 15 and 18 to 21,
 * so codes such as "05", "11" or "16" have no member. These codes differ from the byte numbers of
 * PartnerStatusInB2BSE; Active, for example, is "01" here and 0 there, and this class defines no
 * conversion between the two.
 */
namespace QuataVik.SME.Common.SmartEnums;

public class PartnerStatusInTaxProgramSE : ASSmartEnum<PartnerStatusInTaxProgramSE, string>
{
    /// <summary>
    /// Protected, so new members can only come from this class or a derived one; the arguments go
    /// to the base unchanged.
    /// </summary>
    protected PartnerStatusInTaxProgramSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    /// Codes are text, so "0" or "1" does not equal "00" or "01".
    /// </summary>
    public static readonly PartnerStatusInTaxProgramSE NewRegistered = new(nameof(NewRegistered), value: "00",
        caption: () => Resources.NewRegistered);

    public static readonly PartnerStatusInTaxProgramSE Active = new(nameof(Active), value: "01",
        caption: () => Resources.Active);

    public static readonly PartnerStatusInTaxProgramSE Bankrupt = new(nameof(Bankrupt), value: "02",
        caption: () => Resources.Bankrupt);

    public static readonly PartnerStatusInTaxProgramSE Dissolved = new(nameof(Dissolved), value: "10",
        caption: () => Resources.Dissolved);

    public static readonly PartnerStatusInTaxProgramSE Died = new(nameof(Died), value: "12",
        caption: () => Resources.Died);

    public static readonly PartnerStatusInTaxProgramSE IncorrectlyProvided = new(nameof(IncorrectlyProvided),
        value: "13",
        caption: () => Resources.IncorrectlyProvided);

    public static readonly PartnerStatusInTaxProgramSE DissolvedMerged = new(nameof(DissolvedMerged), value: "14",
        caption: () => Resources.DissolvedMerged);

    public static readonly PartnerStatusInTaxProgramSE DissolvedUnited = new(nameof(DissolvedUnited), value: "15",
        caption: () => Resources.DissolvedUnited);

    public static readonly PartnerStatusInTaxProgramSE TimedSuspended = new(nameof(TimedSuspended), value: "18",
        caption: () => Resources.TimedSuspended);

    public static readonly PartnerStatusInTaxProgramSE DissolvedProcess = new(nameof(DissolvedProcess), value: "19",
        caption: () => Resources.DissolvedProcess);

    public static readonly PartnerStatusInTaxProgramSE ExtractedFromAccounting = new(nameof(ExtractedFromAccounting),
        value: "20",
        caption: () => Resources.ExtractedFromAccounting);

    public static readonly PartnerStatusInTaxProgramSE InRiskOfBankruptcy = new(nameof(InRiskOfBankruptcy),
        value: "21",
        caption: () => Resources.InRiskOfBankruptcy);
}
