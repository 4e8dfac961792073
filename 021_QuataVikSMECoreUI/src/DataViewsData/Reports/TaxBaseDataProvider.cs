/*
 * Abstract base for tax-document report views: a subclass fixes the caption, document type,
 * status, direction and filter parameters, and this class does the rest. GetSchema builds the grid
 * columns (the sum columns depend on the document type) and attaches the subclass's parameters.
 * ExecuteAsync loads documents from the tax service client, either by a filtered search built from
 * Param or by explicit ids, and turns each one into a DataRow. DataContract gives views the row
 * field names as constants, and TaxParameter is the parameter type that subclasses return from
 * GetParameters.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.TaxService.Enums;
using Ardalis.SmartEnum;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TaxModels = QuataVik.TaxService.Models;

namespace QuataVik.SME.Core.UI.DataViewsData.Reports
{
    /// <summary>
    /// Базовая модель заполнения данных для молей фильтров отчетов.
    /// Обеспечивает подгрузку данных и формирует возможность выбора параметров для поиска и отображения их в разрезе колонок.
    /// </summary>
    public abstract class TaxBaseDataProvider() : DataProvider<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>(null)
    {
        /// <summary>
        /// Used as the schema caption in GetSchema.
        /// </summary>
        public abstract string Caption { get; }
        /// <summary>
        /// Decides which sum columns GetSchema adds and whether ExecuteAsync reads InvoiceType or
        /// AccDocType. It is also passed as a search filter.
        /// </summary>
        public abstract TaxDocType TaxDocType { get; }
        public abstract Status TaxDocStatus { get; }
        /// <summary>
        /// Passed as a search filter. It also decides which document address becomes the supplier
        /// address and which becomes the buyer address in each row.
        /// </summary>
        public abstract ReceivedOrSubmittedType ReceivedOrSubmittedType { get; }

        /// <summary>
        /// Builds a new schema on each call. Name comes from the base provider and Caption from the
        /// subclass.
        /// </summary>
        public override Schema GetSchema()
        {
            var schema = new Schema
            {
                Name = Name,
                Caption = Caption
            };

            // Columns shared by every document type. Later Add calls append after these, so list
            // order is the order of the columns in the schema.
            var columns = new List<Column>
            {
                new() { Name = "CreationDate", Caption = Resources.CreationDate, Source = "CreationDate", Type = SupportedType.DateTime, Format = "dd/MM/yy HH:mm"},
                new() { Name = "SubmitDate", Caption = Resources.SubmissionDate, Source = "SubmitDate", Type = SupportedType.DateTimeNullable, Format = "dd/MM/yy HH:mm"},
                new() { Name = "SupplyDate", Caption = Resources.SupplyDate, Source = "SupplyDate", Type = SupportedType.DateOnlyNullable},
                new() { Name = "TaxSerialNumber", Caption = Resources.TaxSerialNumber, Source = "TaxSerialNumber", Type = SupportedType.String},
                new() { Name = "BuyerTin", Caption = Resources.BuyerTaxCode, Source = "BuyerTin", Type = SupportedType.String},
                new() { Name = "BuyerName", Caption = Resources.BuyerName, Source = "BuyerName", Type = SupportedType.String},
                new() { Name = "SupplierTin", Caption = Resources.SupplierTaxCode, Source = "SupplierTin", Type = SupportedType.String},
                new() { Name = "SupplierName", Caption = Resources.SupplierName, Source = "SupplierName", Type = SupportedType.String},
            };
            // Account documents get a single sum column, the amount without VAT, labelled with the
            // generic value caption.
            if (TaxDocType == TaxDocType.AccDoc) columns.Add(new Column { Name = "SumWithoutVAT", Caption = Resources.Value, Source = "SumWithoutVAT", Type = SupportedType.DecimalForPrintDecOptions, FooterSum = true });

            // Invoice
            if (TaxDocType == TaxDocType.Invoice)
            {
                // Invoices get three footer-summed columns instead: total, turnover without VAT
                // and VAT. A type that is neither AccDoc nor Invoice gets no sum column at all.
                columns.Add(new Column { Name = "Sum", Caption = Resources.TotalSum, Source = "Sum", Type = SupportedType.DecimalForPrintDecOptions, FooterSum = true });
		        columns.Add(new Column { Name = "SumWithoutVAT", Caption = Resources.TheTurn + " " + Resources.WithoutVAT, Source = "SumWithoutVAT", Type = SupportedType.DecimalForPrintDecOptions, FooterSum = true });
                columns.Add(new Column { Name = "VATSum", Caption = Resources.OptionsVAT, Source = "VATSum", Type = SupportedType.DecimalForPrintDecOptions, FooterSum = true });
            }
            columns.Add(new Column { Name = "TaxDocInnerTypeName", Caption = Resources.TypeWord, Source = "TaxDocInnerTypeName", Type = SupportedType.String });
            columns.Add(new Column { Name = "IsCorrectionDoc", Caption = Resources.CorrectionInvoice, Source = "IsCorrectionDoc", Type = SupportedType.Boolean });
            columns.Add(new Column { Name = "BehalfOfName", Caption = Resources.InvoiceProcedureName, Source = "BehalfOfName", Type = SupportedType.String });
            columns.Add(new Column { Name = "Status", Caption = Resources.InvalidationTypeName, Source = "Status", Type = SupportedType.String });
            columns.Add(new Column { Name = "SubStatusName", Caption = Resources.MarkingStatus, Source = "SubStatusName", Type = SupportedType.String });
            columns.Add(new Column { Name = "ReceivedOrSubmitted", Caption = Resources.EInvoicingReceivedOrSubmitted, Source = "ReceivedOrSubmitted", Type = SupportedType.String });
            columns.Add(new Column { Name = "FinalUse", Caption = Resources.FinalUse, Source = "FinalUse", Type = SupportedType.Boolean });
            columns.Add(new Column { Name = "CoSignDate", Caption = Resources.SignDate, Source = "CoSignDate", Type = SupportedType.DateTimeNullable, Format = "dd/MM/yy HH:mm" });
            columns.Add(new Column { Name = "CancelledDate", Caption = Resources.CancelledDate, Source = "CancelledDate", Type = SupportedType.DateTime, Format = "dd/MM/yy HH:mm" });
            columns.Add(new Column { Name = "CancelResponseDate", Caption = Resources.CanceleApproveDate, Source = "CancelResponseDate", Type = SupportedType.DateTime, Format = "dd/MM/yy HH:mm" });
            columns.Add(new Column { Name = "AdditionalData", Caption = Resources.AdditionalData, Source = "AdditionalData", Type = SupportedType.String });
            columns.Add(new Column { Name = "SupplierTaxRegimeCaption", Caption = Resources.TaxRegime, Source = "SupplierTaxRegimeCaption", Type = SupportedType.String });
            columns.Add(new Column { Name = "SupplierTaxRegimeStart", Caption = Resources.TaxRegimeStart, Source = "SupplierTaxRegimeStart", Type = SupportedType.DateTimeNullable });
            schema.Columns = columns;

            // The parameter list comes from the subclass and is fetched again on every GetSchema
            // call.
            schema.Parameters = GetParameters();

            return schema;
        }

        /// <summary>
        /// Returns one row per document fetched. When keys are given, only those documents are
        /// loaded and the Param filters are ignored.
        /// </summary>
        public override async Task<DataProviderResult<DataRow>> ExecuteAsync(Param param, ExecutionSettings settings,
           List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null, CancellationToken cancellationToken = default)
        {
            var result = new DataProviderResult<DataRow>
            {
                Rows = []
            };

            List<TaxModels.TaxDoc> docs;
            // A null keys list means a normal report run: a filtered search combining the
            // subclass's fixed type, status and direction with the user's Param values.
            if (keys == null)
            {
                // Each DateOnly? bound is converted with ToDateTime. The literal arguments after
                // SupplyEndDate are the same on every call, so only the three subclass properties,
                // the Param fields and TaxDocTypes change between runs.
                docs = await UI.Settings.TaxService.Client.Invoice.GetListAsync(
              ReceivedOrSubmittedType,
              TaxDocStatus,
              TaxDocType,
              param.CreationStartDate.ToDateTime(),
              param.CreationEndDate.ToDateTime(),
              param.SubmitStartDate.ToDateTime(),
              param.SubmitEndDate.ToDateTime(),
              param.SupplierTin,
              param.SupplierName,
              param.BuyerTin,
              param.BuyerName,
              param.TaxSerialNumber,
              param.SupplyStartDate.ToDateTime(),
              param.SupplyEndDate.ToDateTime(),
              0,
              0,
              "createdAt",
              false,
              CorrectionState.None,
              ApprovalState.None,
              false,
              CancellationState.None,
              param.TaxDocTypes,
              SupplierTaxRegime.None,
              cancellationToken);
            }
            else
            {
                // Each key is unboxed to Guid, so any key that is not a boxed Guid throws
                // InvalidCastException. This path makes a synchronous call and does not use the
                // cancellation token.
                docs = UI.Settings.TaxService.Client.Invoice.GetInvoiceList([.. keys.Select(p => (Guid) p)]);
            }

            // Rows are added in the order the service returns the documents. An empty list leaves
            // Rows empty.
            foreach (var doc in docs)
            {
                // Holds the inner document type as the decimal text of its enum value, or "" when
                // it is None. For example, an InvoiceType whose underlying value is 2 becomes "2".
                var type = "";
                if (TaxDocType == TaxDocType.Invoice)
                {
                    // The provider's TaxDocType, not the document itself, picks which of the two
                    // enum fields is read.
                    type = doc.InvoiceType != InvoiceType.None ? Convert.ToString((int)doc.InvoiceType) : "";
                }
                else
                {
                    type = doc.AccDocType != AccDocType.None ? Convert.ToString((int)doc.AccDocType) : "";
                }
                // Convert.ToBoolean on an enum converts its underlying number, so any
                // CorrectionState with a nonzero value counts as a correction document.
                var isCorrectionDoc = Convert.ToBoolean(doc.CorrectionState);

                // CreatedAt must have a value, because .Value is read unconditionally. The three
                // sums are negated only when ShowOutSumsAsNegatives is on, the document is a
                // correction, and its CorrectionType is Decreasing. For example, Total 1200 gives
                // Sum -1200 in that case and 1200 otherwise. FromValue and FromName throw when no
                // smart-enum entry matches, and FromName is case-sensitive here.
                // ReceivedOrSubmitted is decided per document by comparing BuyerTin with the
                // client's own Tin, independently of the ReceivedOrSubmittedType property.
                result.Rows.Add(new DataRow
                {
                    ISN = doc.Id,
                    CorrectionState = doc.CorrectionState,
                    IsCorrectionDoc = isCorrectionDoc,
                    CreationDate = doc.CreatedAt.Value,
                    SupplyDate = doc.DeliveredAt.ToDateOnly(),
                    SubmitDate = doc.IssuedAt,
                    CoSignDate = doc.ApprovedAt,
                    TaxSerialNumber = doc.SerialNo,
                    SupplierTin = doc.SupplierTin,
                    SupplierName = doc.SupplierName,
                    SupplierAddress = ReceivedOrSubmittedType == ReceivedOrSubmittedType.Received ? doc.DeliveryAddress : doc.DestinationAddress,
                    BuyerTin = doc.BuyerTin,
                    BuyerName = doc.BuyerName,
                    BuyerBusinessAddress = ReceivedOrSubmittedType == ReceivedOrSubmittedType.Received ? doc.DestinationAddress : doc.DeliveryAddress,
                    SumWithoutVAT = param.ShowOutSumsAsNegatives && isCorrectionDoc && doc.CorrectionType == CorrectionType.Decreasing ?
                        -Convert.ToDecimal(doc.TotalWithoutVat) : Convert.ToDecimal(doc.TotalWithoutVat),
                    VATSum = param.ShowOutSumsAsNegatives && isCorrectionDoc && doc.CorrectionType == CorrectionType.Decreasing ?
                        -Convert.ToDecimal(doc.TotalVatAmount) : Convert.ToDecimal(doc.TotalVatAmount),
                    Sum = param.ShowOutSumsAsNegatives && isCorrectionDoc && doc.CorrectionType == CorrectionType.Decreasing ?
                        -Convert.ToDecimal(doc.Total) : Convert.ToDecimal(doc.Total),
                    TaxDocInnerType = type,
                    TaxDocInnerTypeName = !string.IsNullOrWhiteSpace(type) ? TaxAccAndInvoiceDocsTypeSE.FromValue(type).Caption : "",
                    BehalfOfName = doc.SortCaption,
                    Status = doc.StatusCaption,
                    SubStatusName = doc.SubStatusCaption,
                    FinalUse = doc.FinalUse,
                    ApprovalState = doc.ApprovalState != ApprovalState.None ? TaxInvoiceApprovalStateSE.FromName(Convert.ToString(doc.ApprovalState), false).Caption : "",
                    ReceivedOrSubmitted = doc.BuyerTin == UI.Settings.TaxService.Client.Tin ? TaxDocReceivedOrSubmittedSE.Received.Caption : TaxDocReceivedOrSubmittedSE.Submitted.Caption,
                    CancelledDate = doc.CancelledAt,
                    CancelResponseDate = doc.CancellationResponseAt,
                    AdditionalData = doc.AdditionalInfo,
                    SupplierTaxRegimeCaption = doc.SupplierTaxRegimeCaption,
                    SupplierTaxRegimeStart = doc.SupplierTaxRegimeStart.ToDateOnly()
                });
            }
            // The result only ever has Rows set.
            return result;
        }      

        /// <summary>
        /// Names of the row fields, as the views name their grid columns.
        /// </summary>
        public static class DataContract
        {
            /// <summary>
            /// Built with nameof, so renaming a DataRow property updates these constants. Only some
            /// row fields have an entry here.
            /// </summary>
            public static class FieldName
            {
                public const string BuyerName = nameof(DataRow.BuyerName);
                public const string BuyerTin = nameof(DataRow.BuyerTin);
                public const string CancelResponseDate = nameof(DataRow.CancelResponseDate);
                public const string CancelledDate = nameof(DataRow.CancelledDate);
                public const string CoSignDate = nameof(DataRow.CoSignDate);
                public const string CreationDate = nameof(DataRow.CreationDate);
                public const string FinalUse = nameof(DataRow.FinalUse);
                public const string ReceivedOrSubmitted = nameof(DataRow.ReceivedOrSubmitted);
                public const string Status = nameof(DataRow.Status);
                public const string SubStatusName = nameof(DataRow.SubStatusName);
                public const string SubmitDate = nameof(DataRow.SubmitDate);
                public const string SupplierAddress = nameof(DataRow.SupplierAddress);
                public const string SupplierName = nameof(DataRow.SupplierName);
                public const string SupplierTaxRegimeCaption = nameof(DataRow.SupplierTaxRegimeCaption);
                public const string SupplierTaxRegimeStart = nameof(DataRow.SupplierTaxRegimeStart);
                public const string SupplierTin = nameof(DataRow.SupplierTin);
                public const string TaxSerialNumber = nameof(DataRow.TaxSerialNumber);
            }
        }

        #region DataRow
        /// <summary>
        /// One report row per tax document. It implements IMatchedUpdateKey by comparing a key with
        /// ISN.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            /// <summary>
            /// The document Id. The same value is expected as a key in ExecuteAsync's keys list and
            /// in Matched.
            /// </summary>
            public Guid ISN { get; set; }

            /// <summary>
            /// Text form of the numeric inner type, or "" when the type is None.
            /// TaxDocInnerTypeName holds its caption.
            /// </summary>
            public string TaxDocInnerType { get; set; }
            public string TaxDocInnerTypeName { get; set; }
            /// <summary>
            /// Derived from CorrectionState when the row is built; it controls whether the sums can
            /// be negated.
            /// </summary>
            public bool IsCorrectionDoc { get; set; }
            public CorrectionState CorrectionState { get; set; }

            public string TaxSerialNumber { get; set; }
            public string Status { get; set; }
            /// <summary>
            /// Caption of the approval state, or "" when it is None. GetSchema defines no column
            /// for it.
            /// </summary>
            public string ApprovalState { get; set; }
            public string BehalfOfName { get; set; }
            public string SubStatusName { get; set; }
            public bool FinalUse { get; set; }
            public string AdditionalData { get; set; }

            public string SupplierTin { get; set; }
            public string SupplierName { get; set; }
            /// <summary>
            /// Filled from DeliveryAddress for received reports and DestinationAddress otherwise.
            /// BuyerBusinessAddress takes the other one. Neither has a schema column.
            /// </summary>
            public string SupplierAddress { get; set; }
            public string BuyerTin { get; set; }
            public string BuyerName { get; set; }
            public string BuyerBusinessAddress { get; set; }
            /// <summary>
            /// Поле SumWithoutVAT
            /// </summary>
            public decimal SumWithoutVAT { get; set; }
            /// <summary>
            /// Поле VATSum
            /// </summary>
            public decimal VATSum { get; set; }
            /// <summary>
            /// Поле Sum
            /// </summary>
            public decimal Sum { get; set; }
            /// <summary>
            /// Поле CreationDate
            /// </summary>
            public DateTime? CreationDate { get; set; }
            /// <summary>
            /// Поле SupplyDate
            /// </summary>
            public DateOnly? SupplyDate { get; set; }
            /// <summary>
            /// Поле SubmitDate
            /// </summary>
            public DateTime? SubmitDate { get; set; }
            /// <summary>
            /// Поле CoSignDate
            /// </summary>
            public DateTime? CoSignDate { get; set; }
            /// <summary>
            /// Поле CancelledDate
            /// </summary>
            public DateTime? CancelledDate { get; set; }
            /// <summary>
            /// Поле CancelResponseDate
            /// </summary>
            public DateTime? CancelResponseDate { get; set; }
            /// <summary>
            /// Holds the Received or Submitted caption, chosen by matching BuyerTin against the
            /// client's Tin.
            /// </summary>
            public string ReceivedOrSubmitted { get; set; }
            public string SupplierTaxRegimeCaption { get; set; }
            /// <summary>
            /// Date-only form of the document's regime start, while its schema column is declared
            /// as a nullable DateTime type.
            /// </summary>
            public DateOnly? SupplierTaxRegimeStart { get; set; }

            /// <summary>
            /// Unboxes the key to Guid, so a null key throws NullReferenceException and a key of
            /// another type throws InvalidCastException.
            /// </summary>
            public bool Matched(object key) => (Guid)key == ISN;
        }
        #endregion

        /// <summary>
        /// User filter values for the search. A null date means no value is given for that bound,
        /// and the text filters default to "" instead of null.
        /// </summary>
        public class Param
        {
            public DateOnly? CreationStartDate { get; set; }
            public DateOnly? CreationEndDate { get; set; }
            public DateOnly? SubmitStartDate { get; set; }
            public DateOnly? SubmitEndDate { get; set; }
            public string SupplierTin { get; set; } = "";
            public string SupplierName { get; set; } = "";
            public string BuyerTin { get; set; } = "";
            public string BuyerName { get; set; } = "";
            public string TaxSerialNumber { get; set; } = "";
            public DateOnly? SupplyStartDate { get; set; }
            public DateOnly? SupplyEndDate { get; set; }
            /// <summary>
            /// Passed to the search as-is. It has no initializer, so it is null unless set.
            /// </summary>
            public List<short> TaxDocTypes { get; set; }

            /// <summary>
            /// Affects only decreasing correction documents. Their three sums are shown as negative
            /// values so that footer totals subtract them.
            /// </summary>
            public bool ShowOutSumsAsNegatives { get; set; }
        }

        /// <summary>
        /// Supplies the parameters that GetSchema attaches to the schema.
        /// </summary>
        public abstract IEnumerable<TaxParameter> GetParameters();

        /// <summary>
        /// Adds a default value and a display format to the base Parameter. Both are fixed by the
        /// constructor.
        /// </summary>
        public class TaxParameter(string name, string caption, SupportedType type, object defaultValue = null, string format = "")
			: QuataVik.SME.Common.Models.Data.Parameter(name, caption, type)
		{
			/// <summary>
			/// Null unless given. It can only be set through the constructor.
			/// </summary>
			public object DefaultValue { get; private set; } = defaultValue;

            /// <summary>
            /// Defaults to "". Like DefaultValue, it can only be set through the constructor.
            /// </summary>
            public string Format { get; private set; } = format;
        }
    }
}
