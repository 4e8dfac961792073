/*
 * Represents one open-credit offer as plain properties: its date, code, name, amount, currency,
 * application type and group codes with display names, interest rate, duration and end date.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class OpenCreditOffer
    {
        #region Fields

        /// <summary>
        /// Date and EndDate are non-nullable, so unset values read as DateTime.MinValue, and
        /// nothing checks that EndDate comes after Date.
        /// </summary>
        private DateTime _Date;
        private string _Code;
        private string _Name;
        private decimal _Amount;
        /// <summary>
        /// Currency is a free-form string with no format check.
        /// </summary>
        private string _Currency;
        /// <summary>
        /// Each type or group code has a separate name property that is stored as given, not looked
        /// up from the code.
        /// </summary>
        private string _ApplicationType;
        private string _ApplicationTypeName;
        private string _ApplicationGroup;
        private string _ApplicationGroupName;
        private InterestRate _InterestRate;
        private Duration _Duration;
        private DateTime _EndDate;

        #endregion

        public DateTime Date { get => _Date; set => _Date = value; }

        public string Code { get => _Code; set => _Code = value; }

        public string Name { get => _Name; set => _Name = value; }

        public decimal Amount { get => _Amount; set => _Amount = value; }

        public string Currency { get => _Currency; set => _Currency = value; }

        public string ApplicationType { get => _ApplicationType; set => _ApplicationType = value; }

        public string ApplicationTypeName { get => _ApplicationTypeName; set => _ApplicationTypeName = value; }

        public string ApplicationGroup { get => _ApplicationGroup; set => _ApplicationGroup = value; }

        public string ApplicationGroupName { get => _ApplicationGroupName; set => _ApplicationGroupName = value; }

        public InterestRate InterestRate { get => _InterestRate; set => _InterestRate = value; }

        /// <summary>
        /// EndDate is stored independently and is not computed from Date plus Duration.
        /// </summary>
        public Duration Duration { get => _Duration; set => _Duration = value; }
        public DateTime EndDate { get => _EndDate; set => _EndDate = value; }
    }
}
