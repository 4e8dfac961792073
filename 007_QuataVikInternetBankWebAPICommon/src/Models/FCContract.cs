/*
 * Describes one contract's state: payment and contract currencies, an integer status, name,
 * details, amounts, a debt date and a nested CreditDebtInfo. It has no logic. Its nullable members
 * let a contract report a missing value apart from zero or a default date.
 */
using System;
using QuataVik.OnlineBanking.Common;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FCContract
    {
        // Fields
        private string _Currency;
        private string _PaymentCurrency;
        private int _Status;
        private string _ContractName;
        private string _Details;
        /// <summary>
        /// Nullable, so null means no remainder was supplied, which differs from an explicit 0.
        /// </summary>
        private decimal? _PrincipalRemainder;
        private DateTime? _DebtDate;
        /// <summary>
        /// Unlike PrincipalRemainder, Total cannot be null and reads 0 until set.
        /// </summary>
        private decimal _Total;
        /// <summary>
        /// The reference is held exactly as given, so it is null until assigned and is shared with
        /// whoever set it.
        /// </summary>
        private CreditDebtInfo _DebtInfo;

        // Methods
        public FCContract()
        {
        }

        // Properties
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        public string PaymentCurrency
        {
            get { return _PaymentCurrency; }
            set { _PaymentCurrency = value; }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string ContractName
        {
            get { return _ContractName; }
            set { _ContractName = value; }
        }

        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        public decimal? PrincipalRemainder
        {
            get { return _PrincipalRemainder; }
            set { _PrincipalRemainder = value; }
        }

        public DateTime? DebtDate
        {
            get { return _DebtDate; }
            set { _DebtDate = value; }
        }

        public decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        public CreditDebtInfo DebtInfo
        {
            get { return _DebtInfo; }
            set { _DebtInfo = value; }
        }
    }

}
