namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kind of institution: a bank as zero, or a credit organization.
/// </summary>
public enum FinancialInstitution : byte
{
    Bank = 0,
    CreditOrganization
}
