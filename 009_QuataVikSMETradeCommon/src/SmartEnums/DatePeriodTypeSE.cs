/*
 * Lists the date period kinds Day, Month, Year and Week as short-valued smart enums whose captions
 * are read from the common resources each time a caption lambda runs.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "TimeMrsUnit")]
    public class DatePeriodTypeSE : ASSmartEnum<DatePeriodTypeSE, short>
    {
        public static readonly DatePeriodTypeSE Day = new DatePeriodTypeSE("Day", 0, () => { return SME.Common.Resources.Day; });
        public static readonly DatePeriodTypeSE Month = new DatePeriodTypeSE("Month", 1, () => { return SME.Common.Resources.Month; });
        public static readonly DatePeriodTypeSE Year = new DatePeriodTypeSE("Year", 2, () => { return SME.Common.Resources.Year; });
        /// <summary>
        /// Week takes value 3 after Year's 2, so the values do not follow period length; compare
        /// instances rather than relying on numeric order.
        /// </summary>
        public static readonly DatePeriodTypeSE Week = new DatePeriodTypeSE("Week", 3, () => { return SME.Common.Resources.Week; });

        public DatePeriodTypeSE(string name, short value, Func<string> captionDelegate)
            : base(name, value, captionDelegate)
        {
        }
    }
}
