/*
 * Pairs a sequence of account transactions with a Period value, forming a latest-transactions
 * result.
 */
using System.Collections.Generic;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AccountLatestTransactions
    {
        private IEnumerable<AccountTransaction> _Transactions;
        private Period _Period;

        public AccountLatestTransactions()
        {
            // Starting with an empty list means a freshly built object yields zero transactions
            // rather than null, though the setter still accepts null.
            Transactions = new List<AccountTransaction>();
        }

        public IEnumerable<AccountTransaction> Transactions
        {
            get => _Transactions;
            set => _Transactions = value;
        }

        public Period Period
        {
            get => _Period;
            set => _Period = value;
        }
    }
}
