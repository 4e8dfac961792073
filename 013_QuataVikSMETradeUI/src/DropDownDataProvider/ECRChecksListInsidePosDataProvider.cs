/*
 * Lists cash-register check documents for a POS drop-down by querying the ECR check documents
 * journal. Execute copies the caller's date, currency, cash desk, shift and state filters into a
 * journal parameter, restricts it to three document types and asks for payment totals. Each
 * returned document becomes a DataRow. Rows whose type is 38 or 15 get every amount negated, so
 * footer sums net these documents against the others. The nested DataRow also carries a document
 * key (ISN) and a key-matching method alongside the displayed columns.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class ECRChecksListInsidePOSDataProvider : DataProvider<ECRChecksListInsidePOSDataProvider.DataRow, ECRChecksListInsidePOSDataProvider.Param>
    {
        public override string Name => "ECRChecksListInsidePOSDataProvider";

        public ECRChecksListInsidePOSDataProvider() : base(null)
        {

        }

        public override Schema GetSchema()
        {
            return new Schema()
            {
                Name = Name,
                Caption = Resources.ECRChecksJournal,
                Columns =
                [
                    new()
                    {
                        // DocType and DocTypeName both use the TypeWord caption: one shows the
                        // numeric type, the other its name.
                        Name = "DocDate",
                        Caption = Resources.DateWord,
                        Source = "DocDate",
                    },
                    new()
                    {
                        Name = "DocNum",
                        Caption = Resources.DocNumber,
                        Source = "DocNum",
                    },
                    new()
                    {
                        Name = "ECRCheckNum",
                        Caption = Resources.ECRCheckNum,
                        Source = "ECRCheckNum",
                    },
                    new()
                    {
                        Name = "DocTypeName",
                        Caption = Resources.TypeWord,
                        Source = "DocTypeName",
                    },
                    new()
                    {
                        Name = "DocType",
                        Caption = Resources.TypeWord,
                        Source = "DocType",
                    },
                    new()
                    {
                        Name = "Summ",
                        Caption = Resources.Summa,
                        Source = "Summ",
                        Format = DecimalExtension.GetCurrencyFormat(16, 2),
                        Type = SupportedType.Decimal,
                        FooterSum = true,
                    },
                    new()
                    {
                        Name = "SummaCash",
                        Caption = Resources.CashSum,
                        Source = "SummaCash",
                        Format = DecimalExtension.GetCurrencyFormat(16, 2),
                        Type = SupportedType.Decimal,
                        FooterSum = true,
                    },
                    new()
                    {
                        Name = "SummaBank",
                        Caption = Resources.PlCardSum,
                        Source = "SummaBank",
                        Format = DecimalExtension.GetCurrencyFormat(16, 2),
                        Type = SupportedType.Decimal,
                        FooterSum = true,
                    },
                    new()
                    {
                        Name = "SummaryOfOtherSums",
                        Caption = Resources.OtherPayment,
                        Source = "SummaryOfOtherSums",
                        Format = DecimalExtension.GetCurrencyFormat(16, 2),
                        Type = SupportedType.Decimal,
                        FooterSum = true

                    },
                ],
            };
        }

        public override DataProviderResult<ECRChecksListInsidePOSDataProvider.DataRow> Execute(ECRChecksListInsidePOSDataProvider.Param param, ExecutionSettings settings, System.Collections.Generic.List<object> keys = null, bool withoutAccessCheck = false, System.Collections.Generic.HashSet<string> columns = null)
        {
            var result = new DataProviderResult<ECRChecksListInsidePOSDataProvider.DataRow>();

            // A new trade client and journal provider are created on every call; nothing is cached
            // between calls.
            var journalDataProvider = new ECRCheckDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
            // The caller's filter values are passed through unchanged. ShowPayments is set so the
            // journal returns the per-payment amounts copied below.
            DocumentsJournalDataProvider.Param documentsJournalParam = new()
            {
                StartDate = param.StartDate,
                EndDate = param.EndDate,
                CurrCode = param.CurrCode,
                CashCode = param.CashCode,
                ShiftNumber = param.ShiftNumber,
                DocState = param.DocState,
                ShowPayments = true,
                ReportType = ReportTypesSE.ECRCheckDocument.Value
            };
            // Document types go to the journal as a comma-separated string built from the three
            // enum values.
            documentsJournalParam.DocType = string.Join(",", new HashSet<short>
            {
                DocumentTypeSE.MTBill.Value,
                DocumentTypeSE.MTBillReturn.Value,
                DocumentTypeSE.MTReturnFromCustomer.Value
            });

            foreach (var doc in journalDataProvider.GetRows(documentsJournalParam))
            {
                var row = new DataRow()
                {
                    ISN = doc.ISN,
                    DocNum = doc.DocNum,
                    DocDate = doc.DocDate,
                    DocType = doc.DocType,
                    DocTypeName = doc.DocTypeName,
                    ECRCheckNum = doc.ECRCheckNum

                };

                // Documents of type 38 or 15 are stored with reversed sign. Example: a type-15
                // document with Summ 100 gives row.Summ -100, so a 250 sale plus that row totals
                // 150 in the footer.
                if (row.DocType == 38 || row.DocType == 15)
                {
                    // All six amounts are negated together, so SummaryOfOtherSums, which is
                    // derived from three of them, is negative as well.
                    row.Summ = -doc.Summ;
                    row.SummaCash = -doc.SummaCash;
                    row.SummaBank = -doc.SummaBank;
                    row.SummaPrePay = -doc.SummaPrePay;
                    row.SummaBonus = -doc.SummaBonus;
                    row.SummaCredit = -doc.SummaCredit;
                }
                else
                {
                    row.Summ = doc.Summ;
                    row.SummaCash = doc.SummaCash;
                    row.SummaBank = doc.SummaBank;
                    row.SummaPrePay = doc.SummaPrePay;
                    row.SummaBonus = doc.SummaBonus;
                    row.SummaCredit = doc.SummaCredit;
                }

                // Rows keep the order the journal returned them in; no sort is applied here.
                result.Rows.Add(row);
            }

            return result;
        }

        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// Document key returned by GetDocISN and compared by Matched.
            /// </summary>
            public Guid ISN { get; set; }
            public string DocNum { get; set; }
            public DateOnly DocDate { get; set; }

            public short DocType { get; set; }
            public string DocTypeName { get; set; }

            public decimal Summ { get; set; }
            public decimal SummaCash { get; set; }
            public decimal SummaBank { get; set; }
            public decimal SummaPrePay { get; set; }
            public decimal SummaBonus { get; set; }
            public decimal SummaCredit { get; set; }
            /// <summary>
            /// Computed, not stored, so it always follows the three component amounts. For example,
            /// prepay 10, bonus 5 and credit 0 give 15.
            /// </summary>
            public decimal SummaryOfOtherSums => SummaPrePay + SummaBonus + SummaCredit;
            public Guid GetDocISN()
            {
                return ISN;
            }

            /// <summary>
            /// Virtual, so a derived row type can report a different document type.
            /// </summary>
            public virtual short GetDocType()
            {
                return DocType;
            }

            public bool Matched(object key)
            {
                // Unboxes key as a Guid; a key of any other type throws InvalidCastException, and
                // a null key throws NullReferenceException.
                var keyISN = (Guid)key;
                return keyISN == ISN;
            }
            /// <summary>
            /// Defaults to an empty string, so the row never holds null unless the journal supplies
            /// null.
            /// </summary>
            public string ECRCheckNum { get; set; } = "";
        }

        public class Param
        {
            /// <summary>
            /// Nullable dates are forwarded as they are.
            /// </summary>
            public DateOnly? StartDate { get; set; }
            public DateOnly? EndDate { get; set; }
            /// <summary>
            /// String filters default to empty strings and are forwarded as they are.
            /// </summary>
            public string CurrCode { get; set; } = "";
            public string CashCode { get; set; } = "";
            public string ShiftNumber { get; set; } = "";
            public string DocState { get; set; } = "";
        }
    }
}
