/*
 * Declares seven report providers, each a DataProvider over its own nested DataRow and Param, with
 * the TradeClient passed straight to the base constructor. They fall into operations reports
 * (bonus and partner, with rows built on TradeOperationDataRow), balance-at-a-date reports,
 * turnover-over-a-range reports, and a payment-order journal whose row extends
 * TradeDocumentDataRow. The three partner-based providers attach cache rows to their rows and
 * override ReferenceValue to answer lookups from them. The bonus providers carry no cache rows.
 * Remains Params take a single Date, turnover Params a start and end date, and operations Params
 * nullable dates plus a document ISN.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    /// <summary>
    /// Bonus operations report: one row per operation, with the summary split into SummIn and
    /// SummOut beside DbCr.
    /// </summary>
    public class BonusOperationsDataProvider : DataProvider<BonusOperationsDataProvider.DataRow, BonusOperationsDataProvider.Param>
    {
        public override string Name { get => "BonusOperations"; }

        public BonusOperationsDataProvider(TradeClient client) : base(client) { }

        /// <summary>
        /// Built on TradeOperationDataRow and, unlike the partner operations row, it does not
        /// override ReferenceValue.
        /// </summary>
        public class DataRow : TradeOperationDataRow
        {
            public string OpCode { get; set; }
            public DateOnly Date { get; set; }
            public string DocNum { get; set; }
            public string DocTypeCaption { get; set; }
            public int PartId { get; set; }
            public string PartCode { get; set; }
            public string PartName { get; set; }
            public string TaxCode { get; set; }
            public string ContractName { get; set; }
            public string PartnerGroup { get; set; }
            public bool DbCr { get; set; }
            public decimal Summ { get; set; }
            public decimal SummIn { get; set; }
            public decimal SummOut { get; set; }
            public string Comment { get; set; }
            public string UserName { get; set; }
            public string Owner { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// Nullable dates allow either end of the range to be left unset, and DocISN stays
            /// Guid.Empty unless a single document is chosen.
            /// </summary>
            public DateOnly? StartDate { get; set; }
            public DateOnly? EndDate { get; set; }
            public string PartnerGroup { get; set; }
            public string PartnerCode { get; set; }
            public string Contract { get; set; }
            public string DocType { get; set; }
            public Guid DocISN { get; set; }
        }
    }

    /// <summary>
    /// Bonus balances at a single date, one row per partner and, when DetailsByContracts is set,
    /// per contract.
    /// </summary>
    public class BonusRemainsDataProvider : DataProvider<BonusRemainsDataProvider.DataRow, BonusRemainsDataProvider.Param>
    {
        public override string Name { get => "BonusRemains"; }

        public BonusRemainsDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// Defaults to -1 and the strings to empty, so an unfilled row reads "" rather than
            /// null.
            /// </summary>
            public int PartID { get; set; } = -1;
            public string PartCode { get; set; } = string.Empty;
            public string PartName { get; set; } = string.Empty;
            public string ContractCode { get; set; } = string.Empty;
            public string ContractName { get; set; } = string.Empty;
            public DateOnly? ContractDate { get; set; }
            public string PartnerGroup { get; set; } = string.Empty;
            public string TaxCode { get; set; } = string.Empty;
            public string Address { get; set; } = string.Empty;
            public string Phone { get; set; } = string.Empty;
            public decimal RemNCC { get; set; }
        }

        public class Param
        {
            public DateOnly Date { get; set; }
            public string PartnerGroup { get; set; }
            public string PartnerCode { get; set; }
            public string Contract { get; set; }
            public bool DetailsByContracts { get; set; }
            public bool ShowPartnerData { get; set; }
        }
    }

    /// <summary>
    /// Bonus turnover over a date range: each row holds a start balance, incoming and outgoing
    /// turnover, and an end balance, all in the NCC columns.
    /// </summary>
    public class BonusTurnOverDataProvider : DataProvider<BonusTurnOverDataProvider.DataRow, BonusTurnOverDataProvider.Param>
    {
        public override string Name { get => "BonusTurnOver"; }

        public BonusTurnOverDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            public int PartID { get; set; }
            public string PartCode { get; set; }
            public string PartName { get; set; }
            public string PartGroup { get; set; }
            public string ContractCode { get; set; }
            public string ContractName { get; set; }
            public decimal StartRemNCC { get; set; }
            public decimal TurnOverInNCC { get; set; }
            public decimal TurnOverOutNCC { get; set; }
            public decimal EndRemNCC { get; set; }
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string PartnerGroup { get; set; }
            public string PartnerCode { get; set; }
            public string Contract { get; set; }
            public bool DetailsByContracts { get; set; }
        }
    }

    /// <summary>
    /// Partner operations report. Each row carries amounts in both NCC and currency, plus an
    /// optional partner cache row for reference lookups.
    /// </summary>
    public class PartnersOperationsDataProvider : DataProvider<PartnersOperationsDataProvider.DataRow, PartnersOperationsDataProvider.Param>
    {
        public override string Name { get => "PartnersOperations"; }

        public PartnersOperationsDataProvider(TradeClient client) : base(client) { }

        public class DataRow : TradeOperationDataRow
        {
            public string OpCode { get; set; }
            public DateOnly Date { get; set; }
            public string DocNum { get; set; }
            public string DocTypeCaption { get; set; }
            public int PartId { get; set; }
            public string PartCode { get; set; }
            public string PartName { get; set; }
            public string TaxCode { get; set; }
            public string ContractName { get; set; }
            public string PartnerGroup { get; set; }
            public string CurrCode { get; set; }
            public bool DbCr { get; set; }
            public decimal Summ { get; set; }
            public decimal CurrSumm { get; set; }
            public decimal SummIn { get; set; }
            public decimal CurrSummIn { get; set; }
            public decimal SummOut { get; set; }
            public decimal CurrSummOut { get; set; }
            public string Comment { get; set; }
            public string UserName { get; set; }
            public string Owner { get; set; }
            /// <summary>
            /// The only source ReferenceValue consults; if it is null, every lookup returns null.
            /// </summary>
            public PartnerCacheRow PartnerCacheRow { get; set; }

            /// <summary>
            /// Ignores any prefix and hands the full source string to PartnerCacheRow, so any
            /// source name reaches the partner cache.
            /// </summary>
            public override object ReferenceValue(string name, string source)
            {
                if (PartnerCacheRow != null)
                {
                    return PartnerCacheRow.GetReferenceValue(source);
                }
                return null;
            }
        }

        public class Param
        {
            public DateOnly? StartDate { get; set; }
            public DateOnly? EndDate { get; set; }
            public Guid DocISN { get; set; }
            public string PartnerGroup { get; set; }
            public string PartnerCode { get; set; }
            public string Contract { get; set; }
            public string CurrCode { get; set; }
            /// <summary>
            /// Shared with the other partner reports, together with CurrCode, to pass currency
            /// choices as plain strings.
            /// </summary>
            public string ReportCurrTypes { get; set; }
            public string DocType { get; set; }
        }
    }

    /// <summary>
    /// Partner balances at a single date, in NCC and in the row's currency.
    /// </summary>
    public class PartnersRemainsDataProvider : DataProvider<PartnersRemainsDataProvider.DataRow, PartnersRemainsDataProvider.Param>
    {
        public override string Name { get => "PartnersRemains"; }

        public PartnersRemainsDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            public int PartID { get; set; }
            public string PartCode { get; set; }
            public string PartName { get; set; }
            /// <summary>
            /// Stored as a byte, so a status code must fall in 0 to 255.
            /// </summary>
            public byte B2BStatusCode { get; set; }
            public string B2BStatusName { get; set; }
            public string ContractCode { get; set; }
            public string ContractName { get; set; }
            public DateOnly? ContractDate { get; set; }
            public string CurrCode { get; set; }
            public decimal RemNCC { get; set; }
            public decimal RemCurr { get; set; }
            public PartnerCacheRow PartnerCacheRow { get; set; }
            /// <summary>
            /// Typed as the contract row nested in PartnerCacheRow, and read by ReferenceValue for
            /// sources starting with "Contract".
            /// </summary>
            public PartnerCacheRow.ContractRow ContractCacheRow { get; set; }

            /// <summary>
            /// Sources starting with "Partner" go to PartnerCacheRow, and those starting with
            /// "Contract" go to ContractCacheRow, each receiving the full source string; the test
            /// is case-sensitive. Any other prefix, or a matching prefix whose cache row is null,
            /// returns null. Source must be non-null, because StartsWith is called on it.
            /// </summary>
            public override object ReferenceValue(string name, string source)
            {
                if (source.StartsWith("Partner"))
                {
                    if (PartnerCacheRow != null)
                    {
                        return PartnerCacheRow.GetReferenceValue(source);
                    }
                }
                else if (source.StartsWith("Contract"))
                {
                    if (ContractCacheRow != null)
                    {
                        return ContractCacheRow.GetReferenceValue(source);
                    }
                }
                return null;
            }
        }

        public class Param
        {
            public DateOnly Date { get; set; }
            public string PartnerGroup { get; set; }
            public string PartnerCode { get; set; }
            public string Contract { get; set; }
            public string CurrCode { get; set; }
            public string ReportCurrTypes { get; set; }
            public bool DetailsByContracts { get; set; }
        }
    }

    /// <summary>
    /// Partner turnover over a date range. Each row gives start and end balances and turnover
    /// broken into operation kinds, every figure in both NCC and currency.
    /// </summary>
    public class PartnersTurnOverDataProvider : DataProvider<PartnersTurnOverDataProvider.DataRow, PartnersTurnOverDataProvider.Param>
    {
        public override string Name { get => "PartnersTurnOver"; }

        public PartnersTurnOverDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            public int PartID { get; set; }
            public string PartCode { get; set; }
            public string PartName { get; set; }
            public string PartGroup { get; set; }
            public string ContractCode { get; set; }
            public string ContractName { get; set; }
            public string CurrCode { get; set; }
            public decimal StartRemCurr { get; set; }
            public decimal StartRemNCC { get; set; }
            public decimal TurnOverInCurr { get; set; }
            public decimal TurnOverOutCurr { get; set; }
            public decimal TurnOverInNCC { get; set; }
            public decimal TurnOverOutNCC { get; set; }
            public decimal OverHeadExpSumOutNCC { get; set; }
            public decimal OverHeadExpSumOutCurr { get; set; }
            public decimal SupRetSumNCC { get; set; }
            public decimal SupRetSumCurr { get; set; }
            public decimal RealizSumNCC { get; set; }
            public decimal RealizSumCurr { get; set; }
            public decimal OtherSumInNCC { get; set; }
            public decimal OtherSumInCurr { get; set; }
            public decimal CustPaySumNCC { get; set; }
            public decimal CustPaySumCurr { get; set; }
            public decimal CustRetSumNCC { get; set; }
            public decimal CustRetSumCurr { get; set; }
            public decimal MtInSumNCC { get; set; }
            public decimal MtInSumCurr { get; set; }
            public decimal OtherSumOutNCC { get; set; }
            public decimal OtherSumOutCurr { get; set; }
            public decimal EndRemCurr { get; set; }
            public decimal EndRemNCC { get; set; }
            public PartnerCacheRow PartnerCacheRow { get; set; }

            /// <summary>
            /// Like the operations row, this sends every source string to PartnerCacheRow
            /// regardless of prefix, and returns null when no cache row is attached.
            /// </summary>
            public override object ReferenceValue(string name, string source)
            {
                if (PartnerCacheRow != null)
                {
                    return PartnerCacheRow.GetReferenceValue(source);
                }
                return null;
            }
        }

        public class Param
        {
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string PartnerGroup { get; set; }
            public string PartnerCode { get; set; }
            public string Contract { get; set; }
            public string CurrCode { get; set; }
            public string ReportCurrTypes { get; set; }
            public bool DetailsByContracts { get; set; }
            /// <summary>
            /// These flags and DetailsByContracts are plain values with no logic attached in this
            /// file.
            /// </summary>
            public bool DetailsByOperations { get; set; }
            public bool ShowAlsoZeroRows { get; set; }
        }
    }

    /// <summary>
    /// Payment-order journal: each row extends TradeDocumentDataRow with payer and receiver
    /// accounts, the payment aim, an exported-to-bank flag and partner identifiers.
    /// </summary>
    public class PayOrdJournalDataProvider : DataProvider<PayOrdJournalDataProvider.DataRow, PayOrdJournalDataProvider.Param>
    {
        public override string Name { get => "PayOrdJournal"; }

        public PayOrdJournalDataProvider(TradeClient client) : base(client) { }

        public class DataRow : TradeDocumentDataRow
        {
            public string PayerAcc { get; set; }
            public string ReceiverAcc { get; set; }
            public string Receiver { get; set; }
            public string PaymentAim { get; set; }
            public bool ExportedToBank { get; set; }
            public int PartID { get; set; }
            public string PartCode { get; set; }
            public string PartTaxCode { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// Non-nullable dates default to DateOnly.MinValue when not set. PartnerCode is the
            /// only other filter.
            /// </summary>
            public DateOnly StartDate { get; set; }
            public DateOnly EndDate { get; set; }
            public string PartnerCode { get; set; }
        }
    }
}
