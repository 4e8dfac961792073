/*
 * Lists bonus-card transactions fetched from the discount server as a data view: GetSchema
 * declares thirteen columns bound by property name to DataRow, and Execute fills those rows.
 * Execute forwards the Param filter (card number, optional date range, deleted flag) to
 * DiscountServerService, optionally narrows the server rows to the requested keys, then converts
 * them to DataRow with TransformToLocalType. DataRow's Matched lets a caller find a row again by
 * its TransactionISN, which is a Guid.
 */
using QuataVik.Cloud.Client.Discount;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.Services;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider;

public class BonusTransactionsDataProvider : DataProvider<BonusTransactionsDataProvider.DataRow, BonusTransactionsDataProvider.Param>
{
    public override string Name => "BonusTransactions";

    public BonusTransactionsDataProvider() : base(null) { }

    public override Schema GetSchema()
    {
        // Each column's Name equals the DataRow property named in Source through nameof, so
        // renaming a property moves the binding but leaves the Name string as it was. Only Sum has
        // FooterSum set, so DocSum gets no footer total. OpTypeCode, DocTypeCode and
        // TransactionISN travel in each row without a column of their own.
        return new Schema
        {
            Name = Name,
            Caption = Resources.BonusTransactions,
            Columns =
            [
                new() { Name = "CardNumber", Caption = Resources.DiscountCardCode, Source = nameof(DataRow.CardNumber), Type = SupportedType.String },
                new() { Name = "TransactionDate", Caption = Resources.TransactionDate, Source = nameof(DataRow.TransactionDate), Type = SupportedType.DateTime },
                new() { Name = "Sum", Caption = SME.Common.Resources.Summa, Source = nameof(DataRow.Sum), Type = SupportedType.Decimal, FooterSum = true },
                new() { Name = "OpType", Caption = SME.Common.Resources.Operation, Source = nameof(DataRow.OpType), Type = SupportedType.String },
                new() { Name = "IsDeleted", Caption = SME.Common.Resources.Deleted, Source = nameof(DataRow.IsDeleted), Type = SupportedType.Boolean },
                new() { Name = "DocDate", Caption = Resources.DocumentDate, Source = nameof(DataRow.DocDate), Type = SupportedType.DateOnly },
                new() { Name = "DocTypeCaption", Caption = SME.Common.Resources.TypeWord, Source = nameof(DataRow.DocTypeCaption), Type = SupportedType.String },
                new() { Name = "DocNumber", Caption = SME.Common.Resources.DocNumber, Source = nameof(DataRow.DocNumber), Type = SupportedType.String },
                new() { Name = "DocSum", Caption = Resources.DocumentSum, Source = nameof(DataRow.DocSum), Type = SupportedType.Decimal, },
                new() { Name = "User", Caption = Resources.ASTradeUser, Source = nameof(DataRow.User), Type = SupportedType.String },
                new() { Name = "FingerPrint", Caption = Resources.FingerPrint, Source = nameof(DataRow.FingerPrint), Type = SupportedType.String },
                new() { Name = "CashCode", Caption = SME.Common.Resources.Cash, Source = nameof(DataRow.CashCode), Type = SupportedType.String },
                new() { Name = "ShiftNumber", Caption = Resources.CashierShiftNum, Source = nameof(DataRow.ShiftNumber), Type = SupportedType.String }
            ]
        };
    }

    public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
    {
        var result = new DataProviderResult<DataRow>();
        // StartDate and EndDate are nullable and are forwarded as they are. The fourth argument is
        // fixed at true on every call, while ShowDeleted comes from the caller.
        var rows = DiscountServerService.GetTransactionsList(param.CardNumber, param.StartDate, param.EndDate, true, param.ShowDeleted);
        // With keys null every fetched row is kept. Otherwise a row stays only if its ISN is in
        // keys, tested with List.Contains, which scans the list. For example, 500 rows against 20
        // keys cost up to 10,000 comparisons. The server still returns the full filtered set
        // before this narrowing.
        if (keys != null)
        {
            rows = rows.Where(t => keys.Contains(t.ISN)).ToList();
        }
        result.Rows = DiscountServerService.TransformToLocalType(rows);
        return result;
    }

    public class DataRow : ExtendableRow, IMatchedUpdateKey
    {
        public DateTime TransactionDate { get; set; }
        public decimal Sum { get; set; }
        public byte OpTypeCode { get; set; }
        public string OpType { get; set; }
        public bool IsDeleted { get; set; }
        public DateOnly DocDate { get; set; }
        public short? DocTypeCode { get; set; }
        public string DocTypeCaption { get; set; }
        public string DocNumber { get; set; } = "";
        public decimal DocSum { get; set; }
        public Guid TransactionISN { get; set; }
        public string User { get; set; }
        public string FingerPrint { get; set; }
        public string CardNumber { get; set; } = "";
        public string CashCode { get; set; }
        public string ShiftNumber { get; set; }

        /// <summary>
        /// The key must be a boxed Guid. The cast throws InvalidCastException for any other type,
        /// and unboxing a null key throws NullReferenceException. A match depends on TransactionISN
        /// alone.
        /// </summary>
        bool IMatchedUpdateKey.Matched(object key)
        {
            return (Guid)key == TransactionISN;
        }
    }

    public class Param
    {
        public DateOnly? StartDate { get; set; }
        public DateOnly? EndDate { get; set; }
        public string CardNumber { get; set; }
        public bool ShowDeleted { get; set; }
    }
}
