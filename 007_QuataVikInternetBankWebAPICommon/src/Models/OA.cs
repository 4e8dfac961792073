/*
 * Adds to Application the fields for opening an account: currency, account type id and display
 * name, branch code, and goal details.
 */
using QuataVik.OnlineBanking.Common;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class OA : Application
    {
        private string _Currency;
        public string Currency
        {
		get { return _Currency; }
		set { _Currency = value; }
		}
        /// <summary>
        /// Nullable, so an unset type id stays null rather than 0. Amount below works the same way,
        /// while IsGoalAccount falls back to false.
        /// </summary>
        private int? _AccountTypeId;
        public int? AccountTypeId
        {
		get { return _AccountTypeId; }
		set { _AccountTypeId = value; }
		}
        private string _DisplayAccountTypeName;
        public string DisplayAccountTypeName
        {
		get { return _DisplayAccountTypeName; }
		set { _DisplayAccountTypeName = value; }
		}
        /// <summary>
        /// Goal and Amount sit beside IsGoalAccount, but no code here ties them to that flag.
        /// </summary>
        private string _Goal;
        public string Goal
        {
		get { return _Goal; }
		set { _Goal = value; }
		}
        private decimal? _Amount;
        public decimal? Amount
        {
		get { return _Amount; }
		set { _Amount = value; }
		}
        private bool _IsGoalAccount;
        public bool IsGoalAccount
        {
		get { return _IsGoalAccount; }
		set { _IsGoalAccount = value; }
		}
        private string _BranchCode;
        public string BranchCode
        {
		get { return _BranchCode; }
		set { _BranchCode = value; }
		}
    }
}
