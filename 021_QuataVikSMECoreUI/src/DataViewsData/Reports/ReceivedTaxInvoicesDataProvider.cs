/*
 * Describes a report of received tax invoices by overriding TaxBaseDataProvider members. It pairs
 * the Invoice document type with the Approved status and the Received kind. Its nine parameters
 * are keyed the same as the received accounting-document provider's, including supplier-keyed
 * string filters and the ShowOutSumsAsNegatives flag. The class holds no state, and each member is
 * evaluated again on every access.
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
    public class ReceivedTaxInvoicesDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier; the caption comes from the DataProviderTypeSE entry.
        /// </summary>
        public override string Name => "ReceivedTaxInvoices";

        public override string Caption => DataProviderTypeSE.TaxServiceTaxInvoicesReceived.Caption;

        /// <summary>
        /// Invoice is the only difference from the received accounting-document provider.
        /// </summary>
        public override TaxDocType TaxDocType => TaxDocType.Invoice;
        /// <summary>
        /// Approved status goes with the Received kind, as in the received accounting-document
        /// provider.
        /// </summary>
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Approved;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Received;
        
        /// <summary>
        /// A fresh array is built per call, with date defaults read from
        /// HostingEnvironment.DateBegin and DateEnd at that moment. The dd/MM/yy format gives
        /// two-digit day, month and year. The supplier TIN, name and serial number filters are
        /// strings, and TaxDocTypes uses the DocTypes kind. ShowOutSumsAsNegatives is a boolean
        /// labelled for correction-document sums, with a default of false.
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
