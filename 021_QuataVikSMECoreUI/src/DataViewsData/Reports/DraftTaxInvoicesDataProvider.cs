/*
 * Describes a report of draft tax invoices by overriding TaxBaseDataProvider members. It sets the
 * document type to Invoice, and the status and received-or-submitted kind to Draft. It uses the
 * same seven parameters as the draft accounting-document provider, filtering by creation date and
 * not submission date. The class keeps no state, and each member is recomputed on access.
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
    public class DraftTaxInvoicesDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier; the localized caption comes from the DataProviderTypeSE entry below.
        /// </summary>
        public override string Name => "DraftTaxInvoices";

        public override string Caption => DataProviderTypeSE.TaxServiceTaxInvoicesDraft.Caption;

        /// <summary>
        /// Invoice is the only difference from the draft accounting-document provider.
        /// </summary>
        public override TaxDocType TaxDocType => TaxDocType.Invoice;
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Draft;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Draft;
        
        /// <summary>
        /// A fresh array is built per call, so the date defaults follow
        /// HostingEnvironment.DateBegin and DateEnd at that moment. The date format gives two-digit
        /// day, month and year. The buyer filters are free strings, and TaxDocTypes takes the
        /// DocTypes kind.
        /// </summary>
        public override IEnumerable<TaxParameter> GetParameters() =>
            new[]
            {
                new TaxParameter("CreationStartDate", Resources.CreationDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new TaxParameter("CreationEndDate", Resources.CreationDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new TaxParameter("SupplyStartDate", Resources.SupplyDatePeriodBegin, SupportedType.DateTime, HostingEnvironment.DateBegin, "dd/MM/yy"),
                new TaxParameter("SupplyEndDate", Resources.SupplyDatePeriodEnd, SupportedType.DateTime, HostingEnvironment.DateEnd, "dd/MM/yy"),
                new TaxParameter("BuyerTin", Resources.SupplierTaxCode, SupportedType.String),
                new TaxParameter("BuyerName", Resources.SupplierName, SupportedType.String),
                new TaxParameter("TaxDocTypes", Resources.TypeWord, SupportedType.DocTypes)
            };
    }
}
