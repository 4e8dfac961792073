/*
 * Describes one account transaction for JSON and COM consumers: two dates, debit and credit
 * amounts each with an AMD counterpart, and text about the operation and its counterparty. Apart
 * from DocumentIDString, every member is an unchecked field-backed property.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// The fixed Guid and AutoDual give a stable COM identity, with an interface generated from the
    /// public members in declaration order. Reordering or adding members therefore alters what COM
    /// clients see.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("B18C6C72-F22B-4A00-947C-188269F7EEAA")]
    public class AccountTransaction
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
        /// CreationDate and OperationDate go through different converter types, DateTimeConverter
        /// and DateConverter. Each date can be formatted on its own, and changing one converter
        /// leaves the other date alone.
        /// </summary>
        [JsonConverter(typeof(DateTimeConverter))]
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
        /// Amounts are decimals that default to zero. Nothing here relates DebitAmount to
        /// DebitAmountAMD, or debit to credit, so one row can carry both or neither.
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
        /// This is omitted from JSON when null. The string members above have no null setting, so
        /// they follow the serializer's settings.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Guid? DocumentID
        {
            get => _DocumentID;
            set => _DocumentID = value;
        }

        /// <summary>
        /// Read-only text form of DocumentID: a set Guid gives its standard hyphenated 36-character
        /// form, and null gives an empty string, so this never returns null. Having no setter, it
        /// is written to JSON but never read back.
        /// </summary>
        public string DocumentIDString => DocumentID.HasValue ? DocumentID.ToString() : String.Empty;
    }
}
