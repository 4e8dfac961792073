/*
 * Holds one property tax debt record as independent read/write properties: identifiers, amounts,
 * owner details and vehicle details. The empty constructor assigns nothing. So strings and the
 * list start null, the decimals and PropertyNumber start at zero, and IsJoint starts false. No
 * property is derived from another; each amount, flag and list is stored exactly as set.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PropertyTaxDebt
    {
        public PropertyTaxDebt() { }

        /// <summary>
        /// Kept as an opaque string; nothing here reads or checks its contents.
        /// </summary>
        private string _PersonToken;

        public string PersonToken
        {
            get
            {
                return _PersonToken;
            }
            set
            {
                _PersonToken = value;
            }
        }

        private string _Info;

        public string Info
        {
            get
            {
                return _Info;
            }
            set
            {
                _Info = value;
            }
        }

        /// <summary>
        /// Year is a string rather than a number, so any text is accepted and nothing here parses
        /// or compares years.
        /// </summary>
        private string _Year;

        public string Year
        {
            get
            {
                return _Year;
            }
            set
            {
                _Year = value;
            }
        }

        /// <summary>
        /// DebtAmount and DebtAmountToPay are stored separately and never checked against each
        /// other, so DebtAmountToPay may be larger than, smaller than or equal to DebtAmount.
        /// </summary>
        private decimal _DebtAmount;

        public decimal DebtAmount
        {
            get
            {
                return _DebtAmount;
            }
            set
            {
                _DebtAmount = value;
            }
        }

        private decimal _DebtAmountToPay;

        public decimal DebtAmountToPay
        {
            get
            {
                return _DebtAmountToPay;
            }
            set
            {
                _DebtAmountToPay = value;
            }
        }

        private decimal _FineAmount;

        public decimal FineAmount
        {
            get
            {
                return _FineAmount;
            }
            set
            {
                _FineAmount = value;
            }
        }

        private decimal _FineAmountToPay;

        public decimal FineAmountToPay
        {
            get
            {
                return _FineAmountToPay;
            }
            set
            {
                _FineAmountToPay = value;
            }
        }

        /// <summary>
        /// Amount is not computed from the other figures. With DebtAmountToPay set to 100 and
        /// FineAmountToPay set to 5, Amount still reads 0 until it is assigned, so a caller that
        /// wants their sum must set it.
        /// </summary>
        private decimal _Amount;

        public decimal Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }

        private string _PropertyType;

        public string PropertyType
        {
            get
            {
                return _PropertyType;
            }
            set
            {
                _PropertyType = value;
            }
        }

        private string _BankAccount;

        public string BankAccount
        {
            get
            {
                return _BankAccount;
            }
            set
            {
                _BankAccount = value;
            }
        }

        /// <summary>
        /// A string rather than a DateTime, so its format is whatever the setter was given, and no
        /// date parsing or time zone handling happens here.
        /// </summary>
        private string _LastUpdateDate;

        public string LastUpdateDate
        {
            get
            {
                return _LastUpdateDate;
            }
            set
            {
                _LastUpdateDate = value;
            }
        }

        private string _PropertyOwner;

        public string PropertyOwner
        {
            get
            {
                return _PropertyOwner;
            }
            set
            {
                _PropertyOwner = value;
            }
        }

        /// <summary>
        /// The constructor does not create this list, so it is null until assigned, and code adding
        /// owners must assign a list first. The getter returns the stored list itself, so adding to
        /// it through the getter changes this record.
        /// </summary>
        private List<string> _PropertyJointOwners;

        public List<string> PropertyJointOwners
        {
            get
            {
                return _PropertyJointOwners;
            }
            set
            {
                _PropertyJointOwners = value;
            }
        }

        /// <summary>
        /// Independent of PropertyJointOwners: IsJoint can be true with a null or empty owner list,
        /// and false with owners present.
        /// </summary>
        private bool _IsJoint;

        public bool IsJoint
        {
            get
            {
                return _IsJoint;
            }
            set
            {
                _IsJoint = value;
            }
        }

        private int _PropertyNumber;

        public int PropertyNumber
        {
            get
            {
                return _PropertyNumber;
            }
            set
            {
                _PropertyNumber = value;
            }
        }

        /// <summary>
        /// Share is text, so no fraction arithmetic is done on it here.
        /// </summary>
        private string _Share;
        public string Share
        {
            get
            {
                return _Share;
            }
            set
            {
                _Share = value;
            }
        }

        /// <summary>
        /// A separate decimal that defaults to 0; this class does not subtract it from any amount.
        /// </summary>
        private decimal _Overpay;

        public decimal Overpay
        {
            get
            {
                return _Overpay;
            }
            set
            {
                _Overpay = value;
            }
        }

        /// <summary>
        /// The four vehicle properties stay null until assigned and are not checked against each
        /// other.
        /// </summary>
        private string _VehicleRegistrationCertificateNumber;
        public string VehicleRegistrationCertificateNumber
        {
            get
            {
                return _VehicleRegistrationCertificateNumber;
            }
            set
            {
                _VehicleRegistrationCertificateNumber = value;
            }
        }

        private string _VehicleIdentificationNumber;
        public string VehicleIdentificationNumber
        {
            get
            {
                return _VehicleIdentificationNumber;
            }
            set
            {
                _VehicleIdentificationNumber = value;
            }
        }

        private string _VehicleMake;
        public string VehicleMake
        {
            get
            {
                return _VehicleMake;
            }
            set
            {
                _VehicleMake = value;
            }
        }

        private string _VehicleModel;
        public string VehicleModel
        {
            get
            {
                return _VehicleModel;
            }
            set
            {
                _VehicleModel = value;
            }
        }
    }
}
