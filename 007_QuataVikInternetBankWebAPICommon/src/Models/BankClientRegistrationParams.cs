/*
 * Holds a set of registration-related values, each exposed as a plain read/write property over a
 * private backing field. No property validates its value or affects another. The constructor is
 * the only logic: it puts every property into an explicit unset state (null, false, or an enum's
 * NotSet member) through the property setters. Callers create an instance and assign the
 * properties they need; any property they leave alone keeps its unset value.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class BankClientRegistrationParams
    {
        private string _ClientCode;
        private string _IpAddress;
        private RegistrationFailedStep _FailedStep;
        private BankClientRegistrationInformationOption _SelectedClientBankInformationOption;
        private string _ClientBankInformation;
        private SystemType _SystemType;
        /// <summary>
        /// DateFrom and DateTo are nullable so that null can mean no value. The class never
        /// compares them, so an instance with DateFrom later than DateTo is accepted as is.
        /// </summary>
        private DateTime? _DateFrom;
        private DateTime? _DateTo;
        private ClientStatus _ClientStatus;
        private string _Mobile;
        /// <summary>
        /// Nullable so that null, which is distinct from Guid.Empty, can mark the value as absent.
        /// </summary>
        private Guid? _GroupId;
        private string _Passport;
        private bool _ShowOnlyIsBiometricCheckPassed;

        /// <summary>
        /// Assigns through the properties rather than the fields, so any logic later added to a
        /// setter also runs at construction. The enum properties are set to NotSet explicitly
        /// because an unassigned enum field holds the value zero, and zero means NotSet only if
        /// that member is defined as zero. The null and false assignments repeat what the runtime
        /// already gives and keep the whole unset state visible in one place.
        /// </summary>
        public BankClientRegistrationParams()
        {
            ClientCode = null;
            IpAddress = null;
            FailedStep = RegistrationFailedStep.NotSet;
            SelectedClientBankInformationOption = BankClientRegistrationInformationOption.NotSet;
            ClientBankInformation = null;
            SystemType = SystemType.NotSet;
            DateFrom = null;
            DateTo = null;
            ClientStatus = ClientStatus.NotSet;
            Mobile = null;
            GroupId = null;
            Passport = null;
            // False by default; the property is a plain flag and nothing in this class reacts to
            // it.
            ShowOnlyIsBiometricCheckPassed = false;
        }

        public string ClientCode
        {
            get
            {
                return _ClientCode;
            }
            set
            {
                _ClientCode = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return _IpAddress;
            }
            set
            {
                _IpAddress = value;
            }
        }

        public RegistrationFailedStep FailedStep
        {
            get
            {
                return _FailedStep;
            }
            set
            {
                _FailedStep = value;
            }
        }

        public BankClientRegistrationInformationOption SelectedClientBankInformationOption
        {
            get
            {
                return _SelectedClientBankInformationOption;
            }
            set
            {
                _SelectedClientBankInformationOption = value;
            }
        }

        public string ClientBankInformation
        {
            get
            {
                return _ClientBankInformation;
            }
            set
            {
                _ClientBankInformation = value;
            }
        }

        public SystemType SystemType
        {
            get
            {
                return _SystemType;
            }
            set
            {
                _SystemType = value;
            }
        }

        public DateTime? DateFrom
        {
            get
            {
                return _DateFrom;
            }
            set
            {
                _DateFrom = value;
            }
        }

        public DateTime? DateTo
        {
            get
            {
                return _DateTo;
            }
            set
            {
                _DateTo = value;
            }
        }

        public ClientStatus ClientStatus
        {
            get
            {
                return _ClientStatus;
            }
            set
            {
                _ClientStatus = value;
            }
        }

        public string Mobile
        {
            get
            {
                return _Mobile;
            }
            set
            {
                _Mobile = value;
            }
        }

        public Guid? GroupId
        {
            get
            {
                return _GroupId;
            }
            set
            {
                _GroupId = value;
            }
        }

        public string Passport
        {
            get
            {
                return _Passport;
            }
            set
            {
                _Passport = value;
            }
        }

        public bool ShowOnlyIsBiometricCheckPassed
        {
            get
            {
                return _ShowOnlyIsBiometricCheckPassed;
            }
            set
            {
                _ShowOnlyIsBiometricCheckPassed = value;
            }
        }
    }
}
