/*
 * Describes exchange rate rows, one per currency and date, each with a rate and a base; the
 * parameter carries a currencies string and an optional start and end date.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class RatesOfExchangeDataProvider : DataProvider<RatesOfExchangeDataProvider.DataRow, RatesOfExchangeDataProvider.Param>
{
    public RatesOfExchangeDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "RatesOfExchange";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public DateOnly Date { get; set; }
        public string Curr { get; set; }
        public decimal Rate { get; set; }
        public decimal Base { get; set; }
        public bool Matched(object key)
        {
            // Matches only when both currency and date are equal; a key of any other type throws
            // InvalidCastException on the cast.
            RatesOfExchangeRowKey k = (RatesOfExchangeRowKey)key;
            return k.Currency == Curr && k.Date == Date;
        }

        public object GetKey()
        {
            return new RatesOfExchangeRowKey{Date = Date, Currency = Curr};
        }

        public string GetCode()
        {
            return "";
        }

        public string GetName()
        {
            return "";
        }

        /// <summary>
        /// Declares no equality override, so two keys holding the same date and currency are still
        /// different objects to == and Equals; compare them through Matched.
        /// </summary>
        public class RatesOfExchangeRowKey
        {
            public DateOnly Date { get; set; }
            public string Currency { get; set; }
        }
    }
	    public class Param : ExtendableParameter
	    {
        public string Currencies { get; set; }
        public DateOnly? StartDate { get; set; }
        public DateOnly? EndDate { get; set; }
	    }
	}
