/*
 * Declares the ReceivedServicesJournal report provider, whose rows extend TradeDocumentDataRow
 * with item, unit and partner columns, quantity, cost, VAT, storage, discount, origin and property
 * fields, and markup and sale price and sum. The parameter sets a date range, a document type and
 * a document state, with optional partner and item codes.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    public class ReceivedServicesJournalDataProvider(TradeClient client) : DataProvider<ReceivedServicesJournalDataProvider.DataRow, ReceivedServicesJournalDataProvider.Param>(client)
    {
        public class DataRow : TradeDocumentDataRow
        {
            public string ItemCode { get; set; }
            public string ItemCaption { get; set; }
            public string Unit { get; set; }
            public string UnitBrief { get; set; }
            public string PartnerCode { get; set; }
            public string PartnerCaption { get; set; }
            public string PartnerTaxCode { get; set; }
            public decimal Quantity { get; set; }
            public decimal Cost { get; set; }
            public bool VAT { get; set; }
            public string VATType { get; set; }
            public string Storage { get; set; }
            public string StorageCaption { get; set; }
            public decimal Discount { get; set; }
            public decimal DiscountPrice { get; set; }
            /// <summary>
            /// UseLife is nullable, so a row may carry no date for it.
            /// </summary>
            public DateOnly? UseLife { get; set; }
            public string Country { get; set; }
            public string Producer { get; set; }
            public string Property1 { get; set; }
            public string Property2 { get; set; }
            public decimal ExtraPercent { get; set; }
            public decimal SalePrice { get; set; }
            public decimal SaleSumma { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// StartDate and EndDate are plain dates with no time part.
            /// </summary>
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string DocType { get; set; }
            /// <summary>
            /// PartnerCode and ItemCode are nullable, unlike DocType and DocState, so they may be
            /// left unset.
            /// </summary>
            public string? PartnerCode { get; set; }
            public string? ItemCode { get; set; }
            public string DocState { get; set; }
        }

        public override string Name => "ReceivedServicesJournal";
    }
}
