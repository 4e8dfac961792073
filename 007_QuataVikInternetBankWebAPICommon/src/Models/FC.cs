/*
 * Extends AccountPayment with contract-related data: a contract number and details, a passport
 * number, an integer status, two flags and a FriendCreditSearchType value. Every member is a plain
 * get/set over a private field. There is no validation, and nothing is set beyond what the base
 * constructor sets.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FC : AccountPayment
    {
        // Fields
        private string _ContractNo;
        private string _ContractDetails;
        private string _PassportNo;
        /// <summary>
        /// Kept as a raw int, so no range is enforced here and any value a caller assigns is stored
        /// as is.
        /// </summary>
        private int _ContractStatus;
        /// <summary>
        /// Both flags read false until a caller sets them, and nothing in this class ties them to
        /// PassportNo or ContractNo.
        /// </summary>
        private bool _IsPassportNumberRequiredToGetContract;
        private bool _CanGetContract;
        private FriendCreditSearchType _FriendCreditSearchType;

        // Methods
        public FC()
            : base()
        {
        }

        // Properties

        public string ContractNo
        {
            get { return _ContractNo; }
            set { _ContractNo = value; }
        }

        public string ContractDetails
        {
            get { return _ContractDetails; }
            set { _ContractDetails = value; }
        }

        public string PassportNo
        {
            get { return _PassportNo; }
            set { _PassportNo = value; }
        }

        public int ContractStatus
        {
            get { return _ContractStatus; }
            set { _ContractStatus = value; }
        }

        public bool IsPassportNumberRequiredToGetContract
        {
            get { return _IsPassportNumberRequiredToGetContract; }
            set { _IsPassportNumberRequiredToGetContract = value; }
        }

        public bool CanGetContract
        {
            get { return _CanGetContract; }
            set { _CanGetContract = value; }
        }

        public FriendCreditSearchType FriendCreditSearchType
        {
            get { return _FriendCreditSearchType; }
            set { _FriendCreditSearchType = value; }
        }
    }

}
