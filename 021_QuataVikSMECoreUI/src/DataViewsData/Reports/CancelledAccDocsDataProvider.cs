/*
 * Describes a report of cancelled accounting documents by overriding TaxBaseDataProvider members
 * with fixed values and a parameter list. It sets the document type to AccDoc, and both the status
 * and the received-or-submitted kind to Cancelled. The class keeps no state, and each
 * expression-bodied member is re-evaluated on every access.
 */
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.TaxService.Enums;

namespace QuataVik.SME.Core.UI.DataViewsData.Reports
{
    public class CancelledAccDocsDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier, separate from the localized caption that comes from the
        /// DataProviderTypeSE entry below.
        /// </summary>
        public override string Name => "CancelledAccDocs";
        
        public override string Caption => DataProviderTypeSE.TaxServiceAccDocsCancelled.Caption;
        
        public override TaxDocType TaxDocType => TaxDocType.AccDoc;
        /// <summary>
        /// The status and the received-or-submitted kind use matching Cancelled values; the draft,
        /// received and submitted providers pair their own values the same way.
        /// </summary>
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Cancelled;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Cancelled;
        
        /// <summary>
        /// A new array is built on each call, so the date defaults come from
        /// HostingEnvironment.DateBegin and DateEnd at that moment. Submission and supply periods
        /// each get a start and end pair, formatted with two-digit day, month and year. Buyer TIN,
        /// buyer name and serial number are free strings, and TaxDocTypes uses the DocTypes kind.
        /// </summary>
        public override IEnumerable<TaxParameter> GetParameters() =>
            new[]
            {
                new TaxParameter("SubmitStartDate", Resources.SubmissionDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new TaxParameter("SubmitEndDate", Resources.SubmissionDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new TaxParameter("SupplyStartDate", Resources.SupplyDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new TaxParameter("SupplyEndDate", Resources.SupplyDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new TaxParameter("BuyerTin", Resources.SupplierTaxCode, SupportedType.String),
                new TaxParameter("BuyerName", Resources.SupplierName, SupportedType.String),
                new TaxParameter("TaxSerialNumber", Resources.TaxSerialNumber, SupportedType.String),
                new TaxParameter("TaxDocTypes", Resources.TypeWord, SupportedType.DocTypes)
            };
    }
}
