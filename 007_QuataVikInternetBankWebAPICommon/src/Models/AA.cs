/*
 * Stores offer limits, chosen terms, branch fields, account lists and a nested
 * FentevexLoanDetailsInfo on an object derived from Application. Each property reads and writes
 * its own private field with no checks. Rules such as MinTerm not exceeding MaxTerm, or Amount
 * lying between MinAmount and MaxAmount, hold only if the code filling the object keeps them.
 * Amount is the only property with its own serializer rule. The nested Information object and the
 * collections start as null and are stored by reference.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models.Fentevex;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AA : Application
    {
        #region Fields

        private bool _ForceInstitutionsAffiliation;
        private bool _BankSalaryClient;
        private decimal? _Income;
        private IEnumerable<FentevexLoanFile> _Documents;
        /// <summary>
        /// Status reads as the enum's zero value until something sets it.
        /// </summary>
        private OpenCreditTransitionType _Status;
        private string _OfferId;
        /// <summary>
        /// MinTerm and MaxTerm are plain ints with nothing checking that MinTerm &lt;= MaxTerm or
        /// that Duration falls between them.
        /// </summary>
        private int _MinTerm;
        private int _MaxTerm;
        /// <summary>
        /// MinAmount, MaxAmount, InterestRate and Income are nullable, so an absent value is null
        /// rather than 0, and callers must check HasValue before doing arithmetic.
        /// </summary>
        private decimal? _MinAmount;
        private decimal? _MaxAmount;
        private decimal? _InterestRate;
        private DateTime? _OfferValidDate;
        /// <summary>
        /// DefaultFirstPaymentDate is non-nullable, so an unset value reads as DateTime.MinValue,
        /// while OfferValidDate stays null when unset.
        /// </summary>
        private DateTime _DefaultFirstPaymentDate;
        private decimal _Amount;
        private string _Currency;
        private string _ProductTitle;
        private string _ProductLoanEngine;
        private string _ProcuringType;
        private List<FentevexLoanAccountInformation> _Accounts;
        private List<PayerAccountData> _AccountsDatas;
        private FentevexLoanDetailsInfo _Information;
        private string _BranchName;
        private string _BranchShortName;
        private string _BranchAddress;
        private string _BranchCode;
        private int _Duration;
        private short _RepaymentDay;
        private string _AccountNumber;
        private decimal _ActualPercent;
        private bool _HasArbitration;

        #endregion

        public bool ForceInstitutionsAffiliation { get => _ForceInstitutionsAffiliation; set => _ForceInstitutionsAffiliation = value; }

        public bool BankSalaryClient { get => _BankSalaryClient; set => _BankSalaryClient = value; }

        public decimal? Income { get => _Income; set => _Income = value; }

        public IEnumerable<FentevexLoanFile> Documents { get => _Documents; set => _Documents = value; }

        public OpenCreditTransitionType Status { get => _Status; set => _Status = value; }

        public string OfferId { get => _OfferId; set => _OfferId = value; }

        public int MinTerm { get => _MinTerm; set => _MinTerm = value; }

        public int MaxTerm { get => _MaxTerm; set => _MaxTerm = value; }

        public decimal? MinAmount { get => _MinAmount; set => _MinAmount = value; }

        public decimal? MaxAmount { get => _MaxAmount; set => _MaxAmount = value; }

        public decimal? InterestRate { get => _InterestRate; set => _InterestRate = value; }

        public DateTime? OfferValidDate { get => _OfferValidDate; set => _OfferValidDate = value; }

        public DateTime DefaultFirstPaymentDate { get => _DefaultFirstPaymentDate; set => _DefaultFirstPaymentDate = value; }

        /// <summary>
        /// Include makes Newtonsoft.Json write Amount even when it equals 0, overriding a
        /// serializer-wide DefaultValueHandling.Ignore, so an amount of 0 still appears in the
        /// JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public decimal Amount { get => _Amount; set => _Amount = value; }

        public string Currency { get => _Currency; set => _Currency = value; }

        public string ProductTitle { get => _ProductTitle; set => _ProductTitle = value; }

        public string ProductLoanEngine { get => _ProductLoanEngine; set => _ProductLoanEngine = value; }

        public string ProcuringType { get => _ProcuringType; set => _ProcuringType = value; }

        /// <summary>
        /// Accounts and AccountsDatas are separate lists with no link between them. The setter
        /// keeps the caller's list reference, so later changes made through that reference show up
        /// here.
        /// </summary>
        public List<FentevexLoanAccountInformation> Accounts { get => _Accounts; set => _Accounts = value; }

        public List<PayerAccountData> AccountsDatas { get => _AccountsDatas; set => _AccountsDatas = value; }

        public FentevexLoanDetailsInfo Information { get => _Information; set => _Information = value; }

        public string BranchName { get => _BranchName; set => _BranchName = value; }

        /// <summary>
        /// Obsolete only raises a compiler warning where this is used. BranchShortName keeps its
        /// own field, so writing BranchName leaves it unchanged and the reverse.
        /// </summary>
        [Obsolete("Use BranchName instead.")]
        public string BranchShortName { get => _BranchShortName; set => _BranchShortName = value; }

        public string BranchAddress { get => _BranchAddress; set => _BranchAddress = value; }

        public string BranchCode { get => _BranchCode; set => _BranchCode = value; }
        public int Duration { get => _Duration; set => _Duration = value; }
        /// <summary>
        /// RepaymentDay is a short with no range check here.
        /// </summary>
        public short RepaymentDay { get => _RepaymentDay; set => _RepaymentDay = value; }
        public string AccountNumber { get => _AccountNumber; set => _AccountNumber = value; }

        /// <summary>
        /// ActualPercent also exists on Information, and the two values are stored separately with
        /// nothing keeping them equal.
        /// </summary>
        public decimal ActualPercent { get => _ActualPercent; set => _ActualPercent = value; }
        public bool HasArbitration { get => _HasArbitration; set => _HasArbitration = value; }
    }
}
