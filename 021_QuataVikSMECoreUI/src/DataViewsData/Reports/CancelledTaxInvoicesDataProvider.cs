/*
 * Describes a report of cancelled tax invoices by overriding TaxBaseDataProvider members. Its
 * document type is Invoice, and both the status and the received-or-submitted kind are Cancelled.
 * Its parameter list matches the cancelled accounting-document provider key for key. The class
 * keeps no state, and each expression-bodied member is recomputed on every access.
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
    public class CancelledTaxInvoicesDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier, kept apart from the localized caption taken from the
        /// DataProviderTypeSE entry.
        /// </summary>
        public override string Name => "CancelledTaxInvoices";

        public override string Caption => DataProviderTypeSE.TaxServiceTaxInvoicesCancelled.Caption;

        /// <summary>
        /// Invoice is the only difference from the cancelled accounting-document provider, which
        /// uses AccDoc.
        /// </summary>
        public override TaxDocType TaxDocType => TaxDocType.Invoice;
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Cancelled;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Cancelled;
        
        /// <summary>
        /// A new array is built on each call, so the date defaults read
        /// HostingEnvironment.DateBegin and DateEnd at that moment. The submission and supply
        /// periods use dd/MM/yy, meaning two-digit day, month and year. The string filters are
        /// keyed BuyerTin, BuyerName and TaxSerialNumber. Parameters given only a key, a label and
        /// a type carry no default value.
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
