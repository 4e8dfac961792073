/*
 * Records one client registration attempt. It holds the client's identity and contact data, how
 * the bank details were supplied, the email and mobile verification results, acceptance of terms,
 * the source IP, the outcome with the step that failed, and a block of biometric fields. That
 * block covers archive status, URL lists, an error text and several pass/fail checks. Every member
 * is a plain field behind a pass-through property. Any ordering between steps, such as setting
 * FailedStep only when registration did not succeed, is left to the callers that fill the object.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class BankClientRegistrationInformation
    {
        /// <summary>
        /// A Guid that defaults to Guid.Empty; nothing here assigns a new one, so the creator must.
        /// </summary>
        private Guid _Id;
        private string _ClientCode;
        private string _Username;
        private string _Email;
        private string _Mobile;
        /// <summary>
        /// This option says how the bank details were given, and ClientBankInformation holds the
        /// matching value. The two are set separately, and nothing keeps them consistent.
        /// </summary>
        private BankClientRegistrationInformationOption _SelectedClientBankInformationOption;
        private string _ClientBankInformation;
        private string _Passport;
        /// <summary>
        /// Email and mobile each keep their own verification result, so one can pass while the
        /// other does not.
        /// </summary>
        private VerificationResult _EmailVerificationResult;
        private VerificationResult _MobileVerificationResult;
        private bool _IsTermsAccepted;
        private string _IpAddress;
        /// <summary>
        /// The success flag and FailedStep are independent fields. A default-constructed object
        /// reads as unsuccessful, with FailedStep at its enum's zero value.
        /// </summary>
        private bool _IsSuccessfullyRegistered;
        private SystemType _SystemType;
        /// <summary>
        /// Defaults to DateTime.MinValue until a caller sets it.
        /// </summary>
        private DateTime _CreationDate;
        private RegistrationFailedStep _FailedStep;

        private string _BiometricIdentificationId;
        /// <summary>
        /// Archive status, the two URL lists and the error message describe the state of the
        /// biometric media. They are updated as separate fields, not through one operation.
        /// </summary>
        private BiometricMediaArchiveStatus _BiometricMediaArchiveStatus;
        /// <summary>
        /// Both URL lists start null because the constructor creates neither. Code that adds to
        /// them must first check for null or assign a new list.
        /// </summary>
        private List<string> _BiometricMediaArchivedUrls;
        private List<string> _BiometricMediaUnarchivedUrls;
        private string _BiometricMediaArchivationErrorMessage;
        /// <summary>
        /// The check results are nullable bools, so null, meaning no result recorded, stays
        /// distinct from a false result.
        /// </summary>
        private bool? _IsBiometricCheckPassed;
        private bool? _IsDocumentCheckPassed;
        private bool? _IsQualityCheckPassed;
        private bool? _IsKYCCheckPassed;
        private ClientStatus _ClientStatus;

        /// <summary>
        /// Leaves every field at its default: strings and lists null, bools false, enums zero.
        /// </summary>
        public BankClientRegistrationInformation()
        {
        }

        public Guid Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
            }
        }
        public string ClientCode
        {
            get { return _ClientCode; }
            set
            {
                _ClientCode = value;
            }
        }
        public string Username
        {
            get { return _Username; }
            set
            {
                _Username = value;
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
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                _Mobile = value;
            }
        }
        public BankClientRegistrationInformationOption SelectedClientBankInformationOption
        {
            get { return _SelectedClientBankInformationOption; }
            set
            {
                _SelectedClientBankInformationOption = value;
            }
        }
        public string ClientBankInformation
        {
            get { return _ClientBankInformation; }
            set
            {
                _ClientBankInformation = value;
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
        public VerificationResult EmailVerificationResult
        {
            get { return _EmailVerificationResult; }
            set
            {
                _EmailVerificationResult = value;
            }
        }
        public VerificationResult MobileVerificationResult
        {
            get { return _MobileVerificationResult; }
            set
            {
                _MobileVerificationResult = value;
            }
        }
        public bool IsTermsAccepted
        {
            get { return _IsTermsAccepted; }
            set
            {
                _IsTermsAccepted = value;
            }
        }
        public string IpAddress
        {
            get { return _IpAddress; }
            set
            {
                _IpAddress = value;
            }
        }
        public bool IsSuccessfullyRegistered
        {
            get { return _IsSuccessfullyRegistered; }
            set
            {
                _IsSuccessfullyRegistered = value;
            }
        }
        public SystemType SystemType
        {
            get { return _SystemType; }
            set
            {
                _SystemType = value;
            }
        }
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set
            {
                _CreationDate = value;
            }
        }
        public RegistrationFailedStep FailedStep
        {
            get { return _FailedStep; }
            set
            {
                _FailedStep = value;
            }
        }

        public string BiometricIdentificationId
        {
            get { return _BiometricIdentificationId; }
            set
            {
                _BiometricIdentificationId = value;
            }
        }
        public BiometricMediaArchiveStatus BiometricMediaArchiveStatus
        {
            get { return _BiometricMediaArchiveStatus; }
            set
            {
                _BiometricMediaArchiveStatus = value;
            }
        }
        /// <summary>
        /// The setter stores the list reference it receives, so later changes the caller makes to
        /// that list show through this property.
        /// </summary>
        public List<string> BiometricMediaArchivedUrls
        {
            get { return _BiometricMediaArchivedUrls; }
            set
            {
                _BiometricMediaArchivedUrls = value;
            }
        }
        public List<string> BiometricMediaUnarchivedUrls
        {
            get { return _BiometricMediaUnarchivedUrls; }
            set
            {
                _BiometricMediaUnarchivedUrls = value;
            }
        }
        public string BiometricMediaArchivationErrorMessage
        {
            get { return _BiometricMediaArchivationErrorMessage; }
            set
            {
                _BiometricMediaArchivationErrorMessage = value;
            }
        }
        public bool? IsBiometricCheckPassed
        {
            get { return _IsBiometricCheckPassed; }
            set
            {
                _IsBiometricCheckPassed = value;
            }
        }
        public bool? IsDocumentCheckPassed
        {
            get { return _IsDocumentCheckPassed; }
            set
            {
                _IsDocumentCheckPassed = value;
            }
        }
        public bool? IsQualityCheckPassed
        {
            get { return _IsQualityCheckPassed; }
            set
            {
                _IsQualityCheckPassed = value;
            }
        }
        public bool? IsKYCCheckPassed
        {
            get { return _IsKYCCheckPassed; }
            set
            {
                _IsKYCCheckPassed = value;
            }
        }
        public ClientStatus ClientStatus
        {
            get { return _ClientStatus; }
            set
            {
                _ClientStatus = value;
            }
        }
    }
}
