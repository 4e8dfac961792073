/*
 * Carries the overdraft figures of one account for AccountDetails: three dates and four amounts,
 * with no logic between them.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AccountOverdraftInfo
    {
        /// <summary>
        /// The dates are nullable, so a missing date can stay empty, while the decimal amounts
        /// default to 0, and a 0 cannot be told apart from an amount that was never set.
        /// </summary>
        public DateTime? RepaymentDate { get => _RepaymentDate; set => _RepaymentDate = value; }
        public DateTime? SigningDate { get => _SigningDate; set => _SigningDate = value; }
        public decimal ContractAmount { get => _ContractAmount; set => _ContractAmount = value; }     
        public decimal UsedAmount { get => _UsedAmount; set => _UsedAmount = value; }
        public DateTime? DebtDate { get => _DebtDate; set => _DebtDate = value; }
        public decimal DebtAmount { get => _DebtAmount; set => _DebtAmount = value; }
        public decimal DebtInterestAmount { get => _DebtInterestAmount; set => _DebtInterestAmount = value; }

        private DateTime? _RepaymentDate;
        private DateTime? _SigningDate;
        private decimal _ContractAmount;    
        private decimal _UsedAmount;
        private DateTime? _DebtDate;
        private decimal _DebtAmount;
        private decimal _DebtInterestAmount;
    }
}
