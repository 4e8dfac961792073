/*
 * Declares the PurchasesByParties report provider as a DataProvider over its nested DataRow and
 * Param types, and passes the TradeClient straight to the base constructor. DataRow is a flat set
 * of purchase-line values with party document details, and Param is the filter set. No member here
 * runs logic apart from the fixed Name string, so editing a property changes only the shape of a
 * row or a request.
 */
using System;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    public class PurchasesByPartiesDataProvider : DataProvider<PurchasesByPartiesDataProvider.DataRow, PurchasesByPartiesDataProvider.Param>
    {
        public override string Name { get => "PurchasesByParties"; }

        public PurchasesByPartiesDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            public DateOnly Date { get; set; }
            public string DocNum { get; set; }
            public string DocTypeCaption { get; set; }
            public string Storage { get; set; }
            public string CorrObjectCode { get; set; }
            public string CorrObjectCaption { get; set; }
            public decimal Quantity { get; set; }
            public decimal Cost { get; set; }
            public decimal CostSummWithVAT { get; set; }
            public string Comment { get; set; }
            public string PartyContractCaption { get; set; }
            /// <summary>
            /// Nullable, unlike Date, so a row can hold no usable date at all.
            /// </summary>
            public DateOnly? PartyDocUsableDate { get; set; }
            public string PartyDocCountryCode { get; set; }
            public string PartyDocCountry { get; set; }
            public string PartyDocProducerCode { get; set; }
            public string PartyDocProducer { get; set; }
            public string PartyDocPropertyType1 { get; set; }
            public string PartyDocPropertyValue1 { get; set; }
            public string PartyDocPropertyType2 { get; set; }
            public string PartyDocPropertyValue2 { get; set; }
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string Storage { get; set; }
            /// <summary>
            /// Both ids default to -1 rather than 0, so a Param built without setting them carries
            /// -1 for each.
            /// </summary>
            public int MTID { get; set; } = -1;
            public int SupplierID { get; set; } = -1;
        }
    }
}
