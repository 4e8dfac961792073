/*
 * Describes a report of submitted tax invoices by overriding TaxBaseDataProvider members. It pairs
 * the Invoice type with the Issued status and the Submitted kind. Its nine parameters match the
 * submitted accounting-document provider key for key: submission and supply periods, buyer TIN and
 * name, serial number, document types and the ShowOutSumsAsNegatives flag. The class keeps no
 * state.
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
    public class SubmittedTaxInvoicesDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier; the localized caption comes from the DataProviderTypeSE entry below.
        /// </summary>
        public override string Name => "SubmittedTaxInvoices";

        public override string Caption => DataProviderTypeSE.TaxServiceTaxInvoicesSubmitted.Caption;

        /// <summary>
        /// Invoice is the only difference from the submitted accounting-document provider.
        /// </summary>
        public override TaxDocType TaxDocType => TaxDocType.Invoice;
        /// <summary>
        /// Issued status paired with the Submitted kind, as in the accounting-document counterpart.
        /// </summary>
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Issued;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Submitted;
        
        /// <summary>
        /// A new array is built on each call, so the date defaults read
        /// HostingEnvironment.DateBegin and DateEnd at that time. Both date pairs use two-digit
        /// day, month and year. BuyerTin, BuyerName and TaxSerialNumber are free strings, and
        /// TaxDocTypes uses the DocTypes kind. ShowOutSumsAsNegatives is a boolean defaulting to
        /// false, labelled as showing correction-document sums as negatives.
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
                new TaxParameter("TaxDocTypes", Resources.TypeWord, SupportedType.DocTypes),
                new TaxParameter("ShowOutSumsAsNegatives", Resources.ShowCorrectionDocSummsAsNegatives, SupportedType.Boolean, false)
            };
    }
}
