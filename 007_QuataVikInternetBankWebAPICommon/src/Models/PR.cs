/*
 * Extends AccountPayment with payer, receiver, receiver bank, intermediary bank and charge
 * details, all stored as independent read/write properties over private fields. The constructor
 * only chains to the base constructor and sets nothing itself. So every string starts null, every
 * bool starts false, and the one enum property starts at its zero value. No property reads or
 * updates another, so this class does nothing to keep related values consistent, such as the
 * receiver bank identifiers with each other.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PR : AccountPayment
    {
        /// <summary>
        /// Explicitly chains to AccountPayment's parameterless constructor. No field of this class
        /// is assigned here, so each keeps the language default for its type.
        /// </summary>
        public PR() : base()
        { }

        /// <summary>
        /// The four payer properties are plain strings with no format or length check.
        /// </summary>
        private string _PayerName;

        public string PayerName
        {
            get
            {
                return _PayerName;
            }
            set
            {
                _PayerName = value;
            }
        }

        /// <summary>
        /// Address, city and country are kept apart rather than as one block, so each can be null
        /// on its own.
        /// </summary>
        private string _PayerAddress;

        public string PayerAddress
        {
            get
            {
                return _PayerAddress;
            }
            set
            {
                _PayerAddress = value;
            }
        }

        private string _PayerCity;

        public string PayerCity
        {
            get
            {
                return _PayerCity;
            }
            set
            {
                _PayerCity = value;
            }
        }

        private string _PayerCountry;

        public string PayerCountry
        {
            get
            {
                return _PayerCountry;
            }
            set
            {
                _PayerCountry = value;
            }
        }

        /// <summary>
        /// Stored as given; nothing here checks its format or ties it to the payer or the receiver.
        /// </summary>
        private string _TaxCode;

        public string TaxCode
        {
            get
            {
                return _TaxCode;
            }
            set
            {
                _TaxCode = value;
            }
        }

        /// <summary>
        /// Kept as a string, so leading zeros or separators in the account value survive unchanged.
        /// </summary>
        private string _ReceiverAcc;

        public string ReceiverAcc
        {
            get
            {
                return _ReceiverAcc;
            }
            set
            {
                _ReceiverAcc = value;
            }
        }

        /// <summary>
        /// ReceiverINN and ReceiverKPP are separate strings; neither is checked against the other
        /// or against ReceiverAcc.
        /// </summary>
        private string _ReceiverINN;

        public string ReceiverINN
        {
            get
            {
                return _ReceiverINN;
            }
            set
            {
                _ReceiverINN = value;
            }
        }

        private string _ReceiverKPP;

        public string ReceiverKPP
        {
            get
            {
                return _ReceiverKPP;
            }
            set
            {
                _ReceiverKPP = value;
            }
        }

        /// <summary>
        /// Receiver address, city and country follow the same split as the payer properties, each a
        /// separate string that may be null.
        /// </summary>
        private string _ReceiverAddress;

        public string ReceiverAddress
        {
            get
            {
                return _ReceiverAddress;
            }
            set
            {
                _ReceiverAddress = value;
            }
        }

        private string _ReceiverCity;

        public string ReceiverCity
        {
            get
            {
                return _ReceiverCity;
            }
            set
            {
                _ReceiverCity = value;
            }
        }

        /// <summary>
        /// ReceiverCountry, ReceivingCountryCode and ReceiverResidenceCountry are three unrelated
        /// properties, and setting one leaves the others as they were. A caller that fills only
        /// ReceiverCountry still sees null in the other two.
        /// </summary>
        private string _ReceiverCountry;

        public string ReceiverCountry
        {
            get
            {
                return _ReceiverCountry;
            }
            set
            {
                _ReceiverCountry = value;
            }
        }

        private string _ReceivingCountryCode;

        public string ReceivingCountryCode
        {
            get
            {
                return _ReceivingCountryCode;
            }
            set
            {
                _ReceivingCountryCode = value;
            }
        }

        private string _ReceiverResidenceCountry;

        public string ReceiverResidenceCountry
        {
            get
            {
                return _ReceiverResidenceCountry;
            }
            set
            {
                _ReceiverResidenceCountry = value;
            }
        }

        /// <summary>
        /// Written with its full namespace because this file has no using directive for
        /// QuataVik.OnlineBanking.Common.Enums. The constructor never assigns it, so it starts as
        /// the ClientStatus value numbered zero, which is NotSet only if that member is defined as
        /// zero.
        /// </summary>
        private QuataVik.OnlineBanking.Common.Enums.ClientStatus _ReceiverLegalStatus;

        public QuataVik.OnlineBanking.Common.Enums.ClientStatus ReceiverLegalStatus
        {
            get
            {
                return _ReceiverLegalStatus;
            }
            set
            {
                _ReceiverLegalStatus = value;
            }
        }

        /// <summary>
        /// Free text stored unchanged; no length limit is applied here.
        /// </summary>
        private string _TransferPurpose;

        public string TransferPurpose
        {
            get
            {
                return _TransferPurpose;
            }
            set
            {
                _TransferPurpose = value;
            }
        }

        /// <summary>
        /// The seven receiver bank properties (BIC, Swift, ID, Name, Address, City, Country) mirror
        /// the seven intermediary bank properties below, one for one. A property added to one group
        /// has no counterpart in the other unless it is added there too.
        /// </summary>
        private string _ReceiverBankBIC;

        public string ReceiverBankBIC
        {
            get
            {
                return _ReceiverBankBIC;
            }
            set
            {
                _ReceiverBankBIC = value;
            }
        }

        /// <summary>
        /// BIC, Swift and ID are three independent identifiers; setting one neither fills nor
        /// clears the others.
        /// </summary>
        private string _ReceiverBankSwift;

        public string ReceiverBankSwift
        {
            get
            {
                return _ReceiverBankSwift;
            }
            set
            {
                _ReceiverBankSwift = value;
            }
        }

        private string _ReceiverBankID;

        public string ReceiverBankID
        {
            get
            {
                return _ReceiverBankID;
            }
            set
            {
                _ReceiverBankID = value;
            }
        }

        private string _ReceiverBankName;

        public string ReceiverBankName
        {
            get
            {
                return _ReceiverBankName;
            }
            set
            {
                _ReceiverBankName = value;
            }
        }

        private string _ReceiverBankAddress;

        public string ReceiverBankAddress
        {
            get
            {
                return _ReceiverBankAddress;
            }
            set
            {
                _ReceiverBankAddress = value;
            }
        }

        private string _ReceiverBankCity;

        public string ReceiverBankCity
        {
            get
            {
                return _ReceiverBankCity;
            }
            set
            {
                _ReceiverBankCity = value;
            }
        }

        private string _ReceiverBankCountry;

        public string ReceiverBankCountry
        {
            get
            {
                return _ReceiverBankCountry;
            }
            set
            {
                _ReceiverBankCountry = value;
            }
        }

        /// <summary>
        /// Intermediary bank details default to null like everything else, so an instance with no
        /// intermediary bank simply leaves all seven unset. Nothing here requires them to be all
        /// set or all null.
        /// </summary>
        private string _IntermediaryBankBIC;

        public string IntermediaryBankBIC
        {
            get
            {
                return _IntermediaryBankBIC;
            }
            set
            {
                _IntermediaryBankBIC = value;
            }
        }

        private string _IntermediaryBankSwift;

        public string IntermediaryBankSwift
        {
            get
            {
                return _IntermediaryBankSwift;
            }
            set
            {
                _IntermediaryBankSwift = value;
            }
        }

        /// <summary>
        /// Held as a string like the receiver bank ID, so it is neither parsed nor range-checked.
        /// </summary>
        private string _IntermediaryBankID;

        public string IntermediaryBankID
        {
            get
            {
                return _IntermediaryBankID;
            }
            set
            {
                _IntermediaryBankID = value;
            }
        }

        private string _IntermediaryBankName;

        public string IntermediaryBankName
        {
            get
            {
                return _IntermediaryBankName;
            }
            set
            {
                _IntermediaryBankName = value;
            }
        }

        private string _IntermediaryBankAddress;

        public string IntermediaryBankAddress
        {
            get
            {
                return _IntermediaryBankAddress;
            }
            set
            {
                _IntermediaryBankAddress = value;
            }
        }

        private string _IntermediaryBankCity;

        public string IntermediaryBankCity
        {
            get
            {
                return _IntermediaryBankCity;
            }
            set
            {
                _IntermediaryBankCity = value;
            }
        }

        private string _IntermediaryBankCountry;

        public string IntermediaryBankCountry
        {
            get
            {
                return _IntermediaryBankCountry;
            }
            set
            {
                _IntermediaryBankCountry = value;
            }
        }

        /// <summary>
        /// Details2, Details3 and Details4 are three independent strings; nothing joins text across
        /// them or splits it between them.
        /// </summary>
        private string _Details2;

        public string Details2
        {
            get
            {
                return _Details2;
            }
            set
            {
                _Details2 = value;
            }
        }

        private string _Details3;

        public string Details3
        {
            get
            {
                return _Details3;
            }
            set
            {
                _Details3 = value;
            }
        }

        private string _Details4;

        public string Details4
        {
            get
            {
                return _Details4;
            }
            set
            {
                _Details4 = value;
            }
        }

        /// <summary>
        /// Charges and ChargeAcc are plain strings, and IsSelfCharged is a separate flag. The class
        /// does not make ChargeAcc depend on IsSelfCharged, so IsSelfCharged can be true while
        /// ChargeAcc is null.
        /// </summary>
        private string _Charges;

        public string Charges
        {
            get
            {
                return _Charges;
            }
            set
            {
                _Charges = value;
            }
        }

        private string _ChargeAcc;

        public string ChargeAcc
        {
            get
            {
                return _ChargeAcc;
            }
            set
            {
                _ChargeAcc = value;
            }
        }

        private bool _IsSelfCharged;

        public bool IsSelfCharged
        {
            get
            {
                return _IsSelfCharged;
            }
            set
            {
                _IsSelfCharged = value;
            }
        }

        /// <summary>
        /// False by default; like every property here it is only stored, and nothing in this class
        /// acts on it.
        /// </summary>
        private bool _IgnoreCommissionChange;

        public bool IgnoreCommissionChange
        {
            get
            {
                return _IgnoreCommissionChange;
            }
            set
            {
                _IgnoreCommissionChange = value;
            }
        }

        /// <summary>
        /// AdditionalInfo through AdditionalInfo6 are six separate strings, all null until
        /// assigned; this class neither combines nor orders them.
        /// </summary>
        private string _AdditionalInfo;
        public string AdditionalInfo
        {
            get
            {
                return _AdditionalInfo;
            }
            set
            {
                _AdditionalInfo = value;
            }
        }

        private string _AdditionalInfo2;
        public string AdditionalInfo2
        {
            get
            {
                return _AdditionalInfo2;
            }
            set
            {
                _AdditionalInfo2 = value;
            }
        }

        private string _AdditionalInfo3;
        public string AdditionalInfo3
        {
            get
            {
                return _AdditionalInfo3;
            }
            set
            {
                _AdditionalInfo3 = value;
            }
        }

        private string _AdditionalInfo4;
        public string AdditionalInfo4
        {
            get
            {
                return _AdditionalInfo4;
            }
            set
            {
                _AdditionalInfo4 = value;
            }
        }

        private string _AdditionalInfo5;
        public string AdditionalInfo5
        {
            get
            {
                return _AdditionalInfo5;
            }
            set
            {
                _AdditionalInfo5 = value;
            }
        }

        private string _AdditionalInfo6;
        public string AdditionalInfo6
        {
            get
            {
                return _AdditionalInfo6;
            }
            set
            {
                _AdditionalInfo6 = value;
            }
        }
    }
}
