/*
 * Pairs an account id with an integer index. Both default to 0, and no range or uniqueness is
 * checked.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class UserAccountIndex
    {
        private int _AccountId;
        private int _Index;

        public UserAccountIndex()
        {
        }
        public int AccountId { get => _AccountId; set => _AccountId = value; }
        public int Index { get => _Index; set => _Index = value; }
    }
}
