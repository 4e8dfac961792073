/*
 * Declares the BonusScale provider, whose rows are keyed and matched by ScaleRowID alone, while
 * GetCode and GetName return empty strings.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class BonusScaleDataProvider(TradeClient client) : DataProvider<BonusScaleDataProvider.DataRow, BonusScaleDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public short ScaleRowID { get; set; }

            public decimal BeginSum { get; set; }

            public decimal EndSum { get; set; }

            public decimal Percent { get; set; }

            public decimal Point { get; set; }

            public decimal TS { get; set; }

            public object GetKey()
            {
                // The short ID is widened and boxed as an int, so the key object is a boxed Int32,
                // not an Int16.
                return (int)this.ScaleRowID;
            }

            public string GetCode()
            {
                return "";
            }

            public string GetName()
            {
                return "";
            }

            public bool Matched(object key)
            {
                // Convert.ToInt16 accepts the boxed int from GetKey where an unboxing cast would
                // not: for ID 7, GetKey gives boxed int 7, which converts to short 7 and matches,
                // while (short)key would throw InvalidCastException. A numeric key outside the
                // short range throws OverflowException.
                return ScaleRowID == Convert.ToInt16(key);
            }
        }

        public class Param
        {
        }

        public override string Name => "BonusScale";
    }
}
