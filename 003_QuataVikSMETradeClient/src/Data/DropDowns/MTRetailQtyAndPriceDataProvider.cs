/*
 * Declares the MTRetailQtyAndPrice provider, which returns bare quantity and price rows, with no
 * key or match support. The parameter carries an item code, a storage, an optional date and a unit
 * coefficient.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class MTRetailQtyAndPriceDataProvider(TradeClient client) : DataProvider<MTRetailQtyAndPriceDataProvider.DataRow, MTRetailQtyAndPriceDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow
        {
            public decimal Quantity { get; set; }
            public decimal Price { get; set; }
        }

        public class Param
        {
            public string MTCode { get; set; }
            public string Storage { get; set; }
            public DateOnly? Date { get; set; }
            public decimal UnitCoef { get; set; }
        }

        public override string Name => "MTRetailQtyAndPrice";
    }
}
