/*
 * Declares tax service operations: saving files, authentication, converting each invoice and
 * accounting document model into one TaxDocument shape, and mapping or importing lists of those
 * documents into report rows.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.TaxService.Models;

namespace QuataVik.SME.Core.UI.HelpClasses
{
    public interface ITaxServiceHelper
    {
        string ShowSaveFileDialog(string fileName);
        /// <summary>
        /// Returns whether authentication succeeded; any failure text comes back through
        /// exceptionMessage.
        /// </summary>
        bool TaxServiceAuthenticationWithSavedUser(out string exceptionMessage);
        bool EnsureTaxServiceAuthenticationCompleted();
        void LogOut();
        /// <summary>
        /// Overloads are chosen at compile time by the argument's static type, so the argument must
        /// be typed as one of the listed concrete model classes.
        /// </summary>
        TaxDocument ConvertTaxInvoiceToTaxDocument(QuataVik.TaxService.Models.Invoices.Good taxInvoice);
        TaxDocument ConvertTaxInvoiceToTaxDocument(QuataVik.TaxService.Models.Invoices.Excise taxInvoice);
        TaxDocument ConvertTaxInvoiceToTaxDocument(QuataVik.TaxService.Models.Invoices.Service taxInvoice);
        TaxDocument ConvertTaxInvoiceToTaxDocument(QuataVik.TaxService.Models.Invoices.VatRefund taxInvoice);
        TaxDocument ConvertTaxInvoiceToTaxDocument(QuataVik.TaxService.Models.Invoices.Leasing taxInvoice);
        TaxDocument ConvertTaxAccDocToTaxDocument(QuataVik.TaxService.Models.AccDocs.AccDocGoods taxAccDoc);
        TaxDocument ConvertTaxAccDocToTaxDocument(QuataVik.TaxService.Models.AccDocs.AccDocTransportation taxAccDoc);
        TaxDocument ConvertTaxAccDocToTaxDocument(QuataVik.TaxService.Models.AccDocs.AccDocServices taxAccDoc);
        TaxDocument ConvertTaxAccDocToTaxDocument(QuataVik.TaxService.Models.AccDocs.AccDocExportEEU taxAccDoc);
        TaxDocument ConvertTaxAccDocToTaxDocument(QuataVik.TaxService.Models.AccDocs.AccDocTraceableG taxAccDoc);

        TaxServiceResponse FindMTMoveDocuments(List<AccDoc> taxDocuments, bool assignTaxNumToDocNum);
        TaxServiceResponse MapTaxDocuments(List<TaxDocument> taxDocuments, DateTime minDate, DateTime maxDate, bool assignTaxNumToDocNum);
        /// <summary>
        /// Defaults: total 0, assignTaxNumToDocNum false and docType 0 when the caller gives only
        /// the ISN, series number and date.
        /// </summary>
        TaxDocumentRepRow AssignTaxDocumentData(Guid isn, string taxSeriaNumber, DateOnly? submitDate, decimal total = 0, bool assignTaxNumToDocNum = false, short docType = 0);
        TaxServiceResponse MapReceivedTaxDocuments(List<TaxDocument> taxDocuments);
        List<TaxDocumentRepRow> ImportTaxDocuments(List<TaxDocument> taxDocuments);

        /// <summary>
        /// rowId defaults to -1 and operation to null when the caller passes neither.
        /// </summary>
        Guid? GetProductTaxISN(Guid? docISN, int itemId, int rowId = -1, string operation = null);
    }
}
