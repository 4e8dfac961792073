/*
 * Describes a report of submitted accounting documents by overriding TaxBaseDataProvider members.
 * It pairs the AccDoc type with the Issued status and the Submitted kind. Its nine parameters add
 * ShowOutSumsAsNegatives to the buyer-keyed set that the cancelled providers use. The class keeps
 * no state, and each member is recomputed on access.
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
    public class SubmittedAccDocsDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier; the caption is taken from the DataProviderTypeSE entry.
        /// </summary>
        public override string Name => "SubmittedAccDocs";

        public override string Caption => DataProviderTypeSE.TaxServiceAccDocsSubmitted.Caption;

        public override TaxDocType TaxDocType => TaxDocType.AccDoc;
        /// <summary>
        /// Submitted documents are matched on the Issued status.
        /// </summary>
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Issued;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Submitted;

        /// <summary>
        /// The collection expression and the target-typed new() produce the same nine TaxParameter
        /// entries as the explicit array in the submitted-invoice provider. The list is rebuilt on
        /// each call, so the date defaults follow HostingEnvironment.DateBegin and DateEnd at that
        /// moment. Dates show two-digit day, month and year. The final boolean parameter defaults
        /// to false.
        /// </summary>
        public override IEnumerable<TaxParameter> GetParameters() =>
            [
                new("SubmitStartDate", Resources.SubmissionDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new("SubmitEndDate", Resources.SubmissionDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new("SupplyStartDate", Resources.SupplyDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new("SupplyEndDate", Resources.SupplyDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new("BuyerTin", Resources.SupplierTaxCode, SupportedType.String),
                new("BuyerName", Resources.SupplierName, SupportedType.String),
                new("TaxSerialNumber", Resources.TaxSerialNumber, SupportedType.String),
                new("TaxDocTypes", Resources.TypeWord, SupportedType.DocTypes),
                new("ShowOutSumsAsNegatives", Resources.ShowCorrectionDocSummsAsNegatives, SupportedType.Boolean, false)
            ];
    }
}
