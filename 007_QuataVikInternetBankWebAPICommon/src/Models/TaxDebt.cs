/*
 * One debt row on a tax payment. It holds amounts, its type and display text, the year, the date
 * of the last update, a bank account, an info text and payer details, and a TP keeps a list of
 * these in Rows. There are no JSON attributes, so null strings are written as null.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class TaxDebt
    {
        #region Properties

        public String Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Amount and TaxAmount are separate values. The class does not compute one from the other
        /// or check how they relate.
        /// </summary>
        public Decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        public Decimal TaxAmount
        {
            get { return _TaxAmount; }
            set { _TaxAmount = value; }
        }

        /// <summary>
        /// Kept as text, so the class neither parses nor checks the date format. Callers that
        /// compare or sort rows by date must parse it themselves.
        /// </summary>
        public String LastUpdateDate
        {
            get { return _LastUpdateDate; }
            set { _LastUpdateDate = value; }
        }

        public String Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        /// <summary>
        /// The year is also a string, so sorting rows by it compares text, not numbers.
        /// </summary>
        public String Year
        {
            get { return _Year; }
            set { _Year = value; }
        }

        /// <summary>
        /// A string account reference. It is not checked against the payment's own account.
        /// </summary>
        public String BankAccount
        {
            get { return _BankAccount; }
            set { _BankAccount = value; }
        }

        /// <summary>
        /// Nothing ties DisplayTaxDebtType to this enum. Whoever fills the row must set both and
        /// keep them matching.
        /// </summary>
        public TaxDebtType TaxDebtType
        {
            get { return _TaxDebtType; }
            set { _TaxDebtType = value; }
        }

        public String DisplayTaxDebtType
        {
            get { return _DisplayTaxDebtType; }
            set { _DisplayTaxDebtType = value; }
        }

        public String TaxPayerName
        {
            get { return _TaxPayerName; }
            set { _TaxPayerName = value; }
        }

        public String TaxPayerAddress
        {
            get { return _TaxPayerAddress; }
            set { _TaxPayerAddress = value; }
        }

        #endregion

        #region Private Members

        private String _Id;
        private Decimal _Amount;
        private Decimal _TaxAmount;
        private String _LastUpdateDate;
        private String _Info;
        private String _Year;
        private String _BankAccount;
        private TaxDebtType _TaxDebtType;
        private String _DisplayTaxDebtType;
        private String _TaxPayerName;
        private String _TaxPayerAddress;

        #endregion
    }
}
