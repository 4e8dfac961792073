/*
 * Holds the deposit and deposit-transaction records that the Web API exchanges as JSON through
 * Newtonsoft.Json. Both classes are plain property bags, and every property reads and writes its
 * own private field with no checks. Serialization is shaped only by attributes. Dates go through
 * DateConverter, and two nullable amounts are left out of the output when they have no value.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A deposit contract as one mutable object. The empty constructor sets nothing, so strings and
    /// Links start as null and the value types start at their defaults, such as DateTime.MinValue
    /// and 0m, until a caller or the deserializer fills them.
    /// </summary>
    public class Deposit
    {
        #region Fields
        private int _Id;
        private string _ContractNo;
        private string _DisplayContract;
        private string _Category;
        private string _DisplayCategory;
        private string _Currency;
        private string _Name;
        private DateTime _OriginalDate;
        private DateTime _MaturityDate;
        private decimal _OriginalPrincipal;
        /// <summary>
        /// The rate is kept as text, so no arithmetic happens here. Whatever string is assigned is
        /// passed through unchanged.
        /// </summary>
        private string _InterestRate;
        private string _Note;
        private decimal? _OutstandingPrincipal;
        private decimal? _CalculatedInterest;
        private decimal? _TotalInterest;
        private DateTime? _ClosingDate;
        private bool _IsReplenishable;
        private bool _IsCapitalizable;
        private bool _IsExtendable;
        private InterestPayPeriod _PayPeriod;
        private List<Link> _Links;
        private decimal _MaxWithdrawablePercent;
        private bool _IsWithdrawable;
        private bool _IsTerminatable;
        private string _DepositReceiveAccount;
        private string _PercentAmountReceiveAccount;
        #endregion

        public Deposit() { }

        #region Properties

        public int Id { get => _Id; set => _Id = value; }
        public string ContractNo { get => _ContractNo; set => _ContractNo = value; }
        public string DisplayContract { get => _DisplayContract; set => _DisplayContract = value; }
        public string Category { get => _Category; set => _Category = value; }
        public string DisplayCategory { get => _DisplayCategory; set => _DisplayCategory = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public string Name { get => _Name; set => _Name = value; }
        /// <summary>
        /// The JSON text for this date, and for MaturityDate below, comes from DateConverter rather
        /// than from the serializer's default date handling. Both reading and writing depend on
        /// that converter.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime OriginalDate { get => _OriginalDate; set => _OriginalDate = value; }
        [JsonConverter(typeof(DateConverter))]
        public DateTime MaturityDate { get => _MaturityDate; set => _MaturityDate = value; }
        public decimal OriginalPrincipal { get => _OriginalPrincipal; set => _OriginalPrincipal = value; }
        public string InterestRate { get => _InterestRate; set => _InterestRate = value; }
        public string Note { get => _Note; set => _Note = value; }

        /// <summary>
        /// When the value is null the key is left out of the JSON entirely. A client then sees no
        /// OutstandingPrincipal field at all, not an explicit null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OutstandingPrincipal { get => _OutstandingPrincipal; set => _OutstandingPrincipal = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CalculatedInterest { get => _CalculatedInterest; set => _CalculatedInterest = value; }

        /// <summary>
        /// Unlike the two amounts above it, this one has no NullValueHandling setting. A null total
        /// is therefore written as an explicit null, unless the serializer settings say otherwise.
        /// </summary>
        public decimal? TotalInterest { get => _TotalInterest; set => _TotalInterest = value; }

        /// <summary>
        /// This is the only nullable date, and it also has no NullValueHandling setting. So a
        /// deposit without a closing date still carries the key, with DateConverter attached.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime? ClosingDate { get => _ClosingDate; set => _ClosingDate = value; }
        public bool IsReplenishable { get => _IsReplenishable; set => _IsReplenishable = value; }
        public bool IsCapitalizable { get => _IsCapitalizable; set => _IsCapitalizable = value; }
        public bool IsExtendable { get => _IsExtendable; set => this._IsExtendable = value; }
        public InterestPayPeriod PayPeriod { get => _PayPeriod; set => _PayPeriod = value; }
        /// <summary>
        /// Nothing creates this list, so it stays null unless it is assigned. Callers must check
        /// for null before they add to it or loop over it.
        /// </summary>
        public List<Link> Links { get => _Links; set => _Links = value; }
        /// <summary>
        /// The value is stored as given, with no range or sign check. Nothing here ties it to
        /// IsWithdrawable.
        /// </summary>
        public decimal MaxWithdrawablePercent { get => _MaxWithdrawablePercent; set => this._MaxWithdrawablePercent = value; }
        public bool IsWithdrawable { get => _IsWithdrawable; set => _IsWithdrawable = value; }
        public bool IsTerminatable { get => _IsTerminatable; set => _IsTerminatable = value; }
        public string DepositReceiveAccount { get => _DepositReceiveAccount; set => _DepositReceiveAccount = value; }
        public string PercentAmountReceiveAccount { get => _PercentAmountReceiveAccount; set => _PercentAmountReceiveAccount = value; }
        #endregion
    }

    /// <summary>
    /// A single money movement on a deposit, carrying its date, amount, text and currency. It is
    /// another unchecked bag of properties.
    /// </summary>
    public class DepositTransaction
    {
        #region Fields
        private DateTime _OperationDate;
        private decimal _Amount;
        private string _Description;
        private string _Currency;
        #endregion

        public DepositTransaction() { }

        #region Properties

        /// <summary>
        /// This uses the same DateConverter as the Deposit dates, so operation dates and contract
        /// dates share one JSON form.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime OperationDate { get => _OperationDate; set => _OperationDate = value; }

        /// <summary>
        /// The sign is not restricted. Whatever value is assigned, positive, negative or zero, is
        /// kept and serialized unchanged.
        /// </summary>
        public decimal Amount { get => _Amount; set => _Amount = value; }
        public string Description { get => _Description; set => _Description = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        #endregion
    }
}
