/*
 * Describes one account transaction with the same members as AccountTransaction, exposed to JSON
 * and COM. The difference is that both CreationDate and OperationDate are written through
 * DateConverter. All members except DocumentIDString are unchecked field-backed properties.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// This Guid differs from AccountTransaction's, so COM sees the two as separate classes.
    /// AutoDual builds the interface from public members in declared order, so member order must
    /// stay fixed for existing COM clients.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("61C4D637-FE47-48CE-BBE1-19EFCF503EE2")]
    public class AccountTransactionOldModel
    {
        private DateTime _CreationDate;
        private DateTime _OperationDate;
        private decimal _DebitAmount;
        private decimal _DebitAmountAMD;
        private decimal _CreditAmount;
        private decimal _CreditAmountAMD;
        private string _Currency;
        private string _OperationType;
        private string _Comment;
        private string _CorrespondentAccount;
        private string _CorrespondentName;
        private string _DocumentNumber;
        private string _TransactionID;
        private Guid? _DocumentID;

        /// <summary>
        /// CreationDate uses DateConverter here, the same converter as OperationDate, whereas
        /// AccountTransaction sends its CreationDate through DateTimeConverter.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime CreationDate
        {
            get => _CreationDate;
            set => _CreationDate = value;
        }

        [JsonConverter(typeof(DateConverter))]
        public DateTime OperationDate
        {
            get => _OperationDate;
            set => _OperationDate = value;
        }

        /// <summary>
        /// Decimal amounts default to zero, and no rule links the debit and credit pairs or their
        /// AMD counterparts.
        /// </summary>
        public decimal DebitAmount
        {
            get => _DebitAmount;
            set => _DebitAmount = value;
        }

        public decimal DebitAmountAMD
        {
            get => _DebitAmountAMD;
            set => _DebitAmountAMD = value;
        }

        public decimal CreditAmount
        {
            get => _CreditAmount;
            set => _CreditAmount = value;
        }

        public decimal CreditAmountAMD
        {
            get => _CreditAmountAMD;
            set => _CreditAmountAMD = value;
        }

        public string Currency
        {
            get => _Currency;
            set => _Currency = value;
        }

        public string OperationType
        {
            get => _OperationType;
            set => _OperationType = value;
        }

        public string Comment
        {
            get => _Comment;
            set => _Comment = value;
        }

        public string CorrespondentAccount
        {
            get => _CorrespondentAccount;
            set => _CorrespondentAccount = value;
        }

        public string CorrespondentName
        {
            get => _CorrespondentName;
            set => _CorrespondentName = value;
        }

        public string DocumentNumber
        {
            get => _DocumentNumber;
            set => _DocumentNumber = value;
        }

        public string TransactionID
        {
            get => _TransactionID;
            set => _TransactionID = value;
        }

        /// <summary>
        /// This is left out of JSON when null. The string members above carry no null setting and
        /// follow the serializer's configuration.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Guid? DocumentID
        {
            get => _DocumentID;
            set => _DocumentID = value;
        }

        /// <summary>
        /// Returns the Guid's hyphenated 36-character form when DocumentID is set, and an empty
        /// string otherwise. As a getter-only member it is serialized but ignored on input.
        /// </summary>
        public string DocumentIDString => DocumentID.HasValue ? DocumentID.ToString() : String.Empty;

    }
}
