/*
 * Describes an overdraft: contract and used amounts, debt and debt interest, with nullable dates
 * for signing, repayment and debt.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class AccountOverdraftInfo
    {
        public DateTime? RepaymentDate { get; set; }
        public DateTime? SigningDate { get; set; }
        public decimal ContractAmount { get; set; }
        public decimal UsedAmount { get; set; }
        public DateTime? DebtDate { get; set; }
        public decimal DebtAmount { get; set; }
        public decimal DebtInterestAmount { get; set; }
    }
}
