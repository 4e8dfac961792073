/*
 * Carries a user's profile: login name, first and last name, birth date, passport and contact
 * details, a bank security question and answer, flags for email and SMS verification, a security
 * provider name, a nullable passport auto-update flag, a bank password, and photo fields. All
 * members are plain stored values. The photo flags and the photo bytes are separate fields, and
 * nothing here keeps them consistent with one another.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class UserInfo
    {
        private string _UserName;
        private string _FirstName;
        private string _LastName;
        /// <summary>
        /// The birth date is kept as a string, so no date parsing or format check happens here.
        /// </summary>
        private string _BirthDate;
        private string _Passport;
        private string _Mobile;
        private string _Email;
        /// <summary>
        /// The field type is fully qualified, while the BankQuestion property names it through the
        /// using directive. Both refer to the same enum.
        /// </summary>
        private QuataVik.OnlineBanking.Common.Enums.BankQuestion _BankQuestion;
        private string _BankAnswer;
        /// <summary>
        /// Email and SMS verification are independent flags, so either, both or neither may be
        /// allowed.
        /// </summary>
        private bool _AllowUserVerificationByEmail;
        private bool _AllowUserVerificationBySMS;
        private string _SecurityProvider;
        /// <summary>
        /// Nullable, giving three states: null for no value, true, or false.
        /// </summary>
        private bool? _IsPassportUpdateAutomatically;
        private string _BankPassword;

        /// <summary>
        /// HasPhoto is set on its own and is not derived from UserPhoto, so it can disagree with
        /// whether photo bytes are present.
        /// </summary>
        private bool _HasPhoto;
        private byte[] _UserPhoto;
        private bool _DeletePhoto;
        
        public UserInfo()
        {
            // Assigning null matches the default a nullable field already has, so a new instance
            // starts in the no-value state.
            IsPassportUpdateAutomatically = null;
        }

        public string UserName
        {
            get { return _UserName; }
            set
            {
                _UserName = value;
            }
        }
        public string FirstName
        {
            get { return _FirstName; }
            set
            {
                _FirstName = value;
            }
        }
        public string LastName
        {
            get { return _LastName; }
            set
            {
                _LastName = value;
            }
        }
        public string BirthDate
        {
            get { return _BirthDate; }
            set
            {
                _BirthDate = value;
            }
        }
        public string Passport
        {
            get { return _Passport; }
            set
            {
                _Passport = value;
            }
        }
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                _Mobile = value;
            }
        }
        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
            }
        }
        public BankQuestion BankQuestion
        {
            get { return _BankQuestion; }
            set
            {
                _BankQuestion = value;
            }
        }
        public string BankAnswer
        {
            get { return _BankAnswer; }
            set
            {
                _BankAnswer = value;
            }
        }
        public bool AllowUserVerificationByEmail
        {
            get { return _AllowUserVerificationByEmail; }
            set
            {
                _AllowUserVerificationByEmail = value;
            }
        }
        public bool AllowUserVerificationBySMS
        {
            get { return _AllowUserVerificationBySMS; }
            set
            {
                _AllowUserVerificationBySMS = value;
            }
        }
        public string SecurityProvider        
        {
            get { return _SecurityProvider; }
            set
            {
                _SecurityProvider = value;
            }
        }
        public bool? IsPassportUpdateAutomatically
        {
            get { return _IsPassportUpdateAutomatically; }
            set
            {
                _IsPassportUpdateAutomatically = value;
            }
        }
        public string  BankPassword
        {
            get { return _BankPassword; }
            set
            {
                _BankPassword = value;
            }
        }
        public bool  HasPhoto
        {
            get { return _HasPhoto; }
            set
            {
                _HasPhoto = value;
            }
        }
        /// <summary>
        /// The setter keeps the array reference it receives, so a caller who later changes that
        /// array changes the stored photo too.
        /// </summary>
        public byte[]  UserPhoto
        {
            get { return _UserPhoto; }
            set
            {
                _UserPhoto = value;
            }
        }
        /// <summary>
        /// DeletePhoto is a separate flag and does not clear UserPhoto or HasPhoto here.
        /// </summary>
        public bool DeletePhoto
        {
            get { return _DeletePhoto; }
            set
            {
                _DeletePhoto = value;
            }
        }
    }
}
