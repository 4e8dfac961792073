/*
 * Describes a report of draft accounting documents by overriding TaxBaseDataProvider members. It
 * sets the document type to AccDoc, and the status and received-or-submitted kind to Draft. Unlike
 * the submitted, received and cancelled providers, it filters by creation date instead of
 * submission date. The class keeps no state, and each member is recomputed on access.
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
    public class DraftAccDocsDataProvider : TaxBaseDataProvider
    {
        /// <summary>
        /// Literal identifier; the caption comes separately from the DataProviderTypeSE entry.
        /// </summary>
        public override string Name => "DraftAccDocs";
        
        public override string Caption => DataProviderTypeSE.TaxServiceAccDocsDraft.Caption;
        
        public override TaxDocType TaxDocType => TaxDocType.AccDoc;
        /// <summary>
        /// Draft status is paired with the Draft received-or-submitted kind.
        /// </summary>
        public override QuataVik.TaxService.Enums.Status TaxDocStatus => QuataVik.TaxService.Enums.Status.Draft;
        public override ReceivedOrSubmittedType ReceivedOrSubmittedType => ReceivedOrSubmittedType.Draft;
        
        /// <summary>
        /// A fresh array on each call, with seven entries. The creation and supply periods default
        /// to HostingEnvironment.DateBegin and DateEnd as they stand at call time. There is no
        /// TaxSerialNumber or ShowOutSumsAsNegatives entry.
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
