/*
 * Describes currency rows keyed and coded by Curr and named by Caption, also carrying unit and
 * cent names; the parameter carries a currency and a WithOutNCC flag.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class CurrencyDataProvider : DataProvider<CurrencyDataProvider.DataRow, CurrencyDataProvider.Param>
{
    public CurrencyDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "Currency";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Curr { get; set; }
        public string Caption { get; set; }
        public string UnitName { get; set; }
        public string CentName { get; set; }
        public object GetKey()
        {
            return Curr;
        }
        public string GetCode()
        {
            return Curr;
        }
        public string GetName()
        {
            return Caption;
        }
        /// <summary>
        /// Uses the key's string form, so a null key throws NullReferenceException rather than
        /// failing to match.
        /// </summary>
        public bool Matched(object key)
        {
            return key.ToString() == Curr;
        }
    }

	    public class Param : ExtendableParameter
	    {
        /// <summary>
        /// Both members keep their defaults, null and false, unless they are set.
        /// </summary>
        public string Currency { get; set; }
        public bool WithOutNCC { get; set; }
	    }
	}
