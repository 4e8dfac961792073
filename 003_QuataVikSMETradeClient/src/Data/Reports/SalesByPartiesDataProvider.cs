/*
 * Declares the SalesByParties report provider as a DataProvider over its nested DataRow and Param
 * types, with the TradeClient passed straight to the base constructor. A row pairs a sale line
 * (document, partner, quantity, prices with and without VAT) with details of the party document
 * the goods came from. Param narrows the report by a required date range, a storage, and optional
 * ids for goods, supplier and buyer. Nothing here runs logic apart from the fixed Name string.
 */
using System;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    public class SalesByPartiesDataProvider : DataProvider<SalesByPartiesDataProvider.DataRow, SalesByPartiesDataProvider.Param>
    {
        public override string Name { get => "SalesByParties"; }

        public SalesByPartiesDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// This date and the other two row dates are nullable, while both Param dates are
            /// non-nullable and default to DateOnly.MinValue.
            /// </summary>
            public DateOnly? DocDate { get; set; }
            public string DocNum { get; set; }
            public string OpName { get; set; }
            public string Storage { get; set; }
            public string PartnerCode { get; set; }
            public string PartnerCaption { get; set; }
            public decimal Quantity { get; set; }
            public decimal SalePrice { get; set; }
            public decimal SaleSumm { get; set; }
            public decimal SalePriceWithVAT { get; set; }
            public decimal SaleSummWithVAT { get; set; }
            public string Comment { get; set; }
            public DateOnly? IncomeDate { get; set; }
            /// <summary>
            /// The party strings start empty, but the document and partner strings above them start
            /// null, so code reading both groups has to handle both cases.
            /// </summary>
            public string PartyPartCaption { get; set; } = string.Empty;
            public string PartyContractCaption { get; set; } = string.Empty;
            public string PartyDocNum { get; set; } = string.Empty;
            public string PartyDocType { get; set; } = string.Empty;
            public DateOnly? PartyDocUsableDate { get; set; }
            public string PartyDocCountryCode { get; set; } = string.Empty;
            public string PartyDocCountry { get; set; } = string.Empty;
            public string PartyDocProducerCode { get; set; } = string.Empty;
            public string PartyDocProducer { get; set; } = string.Empty;
            public string PartyDocPropertyType1 { get; set; } = string.Empty;
            public string PartyDocPropertyValue1 { get; set; } = string.Empty;
            public string PartyDocPropertyType2 { get; set; } = string.Empty;
            public string PartyDocPropertyValue2 { get; set; } = string.Empty;
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string Storage { get; set; }
            /// <summary>
            /// All three ids default to -1 rather than 0, so a Param that never sets them carries
            /// -1 for each.
            /// </summary>
            public int MTID { get; set; } = -1;
            public int SupplierID { get; set; } = -1;
            public int BuyerId { get; set; } = -1;
        }
    }
}
