/*
 * Describes a report of received accounting documents by overriding TaxBaseDataProvider members.
 * It pairs the Approved status with the Received kind, unlike the submitted providers, which pair
 * Issued with Submitted. Its string filters are keyed by supplier, where the submitted and
 * cancelled providers key them by buyer. It adds a boolean ShowOutSumsAsNegatives parameter. The
 * class keeps no state.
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
    public class ReceivedAccDocsDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier, kept separate from the localized caption.
        /// </summary>
        public override string Name => "ReceivedAccDocs";
        
        public override string Caption => DataProviderTypeSE.TaxServiceAccDocsReceived.Caption;
        
        public override TaxDocType TaxDocType => TaxDocType.AccDoc;
        /// <summary>
        /// Received documents are matched on the Approved status, not on a status named Received.
        /// </summary>
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Approved;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Received;
        
        /// <summary>
        /// A new array is built on each call, so the date defaults follow
        /// HostingEnvironment.DateBegin and DateEnd at call time. Submission and supply periods use
        /// two-digit day, month and year. SupplierTin, SupplierName and TaxSerialNumber are free
        /// strings. The last entry is a boolean, its label about correction-document sums, and its
        /// default of false leaves the sign of those sums unchanged unless set.
        /// </summary>
        public override IEnumerable<TaxParameter> GetParameters() =>
            new[]
            {
                new TaxParameter("SubmitStartDate", Resources.SubmissionDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new TaxParameter("SubmitEndDate", Resources.SubmissionDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new TaxParameter("SupplyStartDate", Resources.SupplyDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new TaxParameter("SupplyEndDate", Resources.SupplyDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new TaxParameter("SupplierTin", Resources.SupplierTaxCode, SupportedType.String),
                new TaxParameter("SupplierName", Resources.SupplierName, SupportedType.String),
                new TaxParameter("TaxSerialNumber", Resources.TaxSerialNumber, SupportedType.String),
                new TaxParameter("TaxDocTypes", Resources.TypeWord, SupportedType.DocTypes),
                new TaxParameter("ShowOutSumsAsNegatives", Resources.ShowCorrectionDocSummsAsNegatives, SupportedType.Boolean, false)
            };
    }
}
