/*
 * Static helpers behind context-menu commands on a documents journal view. They cover choosing a
 * document type and opening a new document, moving goods between segments, switching documents
 * between draft and processed states, renumbering draft order numbers, and batch-creating
 * received-service documents from received tax invoices. Most commands follow one shape: take
 * input from a dialog or from the selected or focused rows of the current view panel, and send a
 * request through the document service or DataProcessingRequestHelper. They then gather per-item
 * errors in an EnumerateErrorsReportViewer, refresh the affected rows and show the viewer only
 * when it holds errors.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.DPR;
using QuataVik.SME.Trade.Common.Models.Other;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Client;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Common.Enums;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Helpers;

public partial class InitContextFunctionsHelper
{
    /// <summary>
    /// Returns null if the drop-down has no values, if the browser is closed without a choice, or
    /// if any exception occurs, after passing it to Settings.ErrorHandler, so callers must check
    /// for null. The chosen row's value member is a string that is parsed as a short and then
    /// mapped through DocumentTypeSE.FromValue.
    /// </summary>
    public static DocumentTypeSE ChooseDocTypeFromMenu(List<short> docTypes)
    {
        try
        {
            DocumentType dropDown = new(docTypes);
            // An empty list skips the browser entirely and falls through to the null result.
            if (dropDown.ParametersProvider.Values.Count != 0)
            {
                ModalBrowser modalBrowser = new(dropDown) { Owner = Settings.HostingEnvironment, WindowStartupLocation = WindowStartupLocation.CenterScreen };
                if (modalBrowser.Show())
                {
                    return DocumentTypeSE.FromValue(short.Parse(dropDown.ValueMember(modalBrowser.SelectedRowIndex)));
                }
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }

        return null;
    }

    /// <summary>
    /// Does nothing when no type was chosen. The created document is cast to TradeDocument, so the
    /// chosen type must produce one, and it opens in edit mode attached to the current panel's id.
    /// </summary>
    public static void CreateNewDocFromMenu(List<short> docTypes)
    {
        DocumentTypeSE docTypeSE = ChooseDocTypeFromMenu(docTypes);
        if (docTypeSE != null)
        {
            Settings.DocumentService.ShowWindow((TradeDocument)Settings.DocumentService.Create(docTypeSE), WindowViewMode.Edit, Settings.HostingEnvironment.CurrentViewPanel.Id);
        }
    }

    /// <summary>
    /// Both drop-downs list segments. Their codes go into a single request together with every
    /// passed goods code, so the server applies the add and remove to all goods at once.
    /// </summary>
    public static void ChangeGoodsBySegments(List<string> goodsCodes)
    {
        DialogWindow dialog = new()
        {
            Caption = QuataVik.SME.Trade.Common.Resources.GoodsBySegment
        };
        DropDownControl dropDownMain = dialog.AddDropDownControl("AddToSegment", QuataVik.SME.Trade.Common.Resources.AddToSegment, new DropDown.Segments());
        DropDownControl dropDownType = dialog.AddDropDownControl("RemoveFromSegment", QuataVik.SME.Trade.Common.Resources.RemoveFromSegment, new DropDown.Segments());
        if ((bool)dialog.ShowDialog())
        {
            EnumerateErrorsReportViewer errorViewer = new(QuataVik.SME.Common.Resources.StateChangeComment, "ChangeGoodsBySegments");
            GoodsBySegmentsSelectedChangeRequestModel requestModel = new()
            {
                GoodsCodes = goodsCodes,
                AddToSegmentCode = dropDownMain.Code,
                RemoveFromSegmentCode = dropDownType.Code
            };
            GoodsBySegmentsSelectedChangeResponseModel responseModel = DataProcessingRequestHelper.Execute<GoodsBySegmentsSelectedChangeRequestModel, GoodsBySegmentsSelectedChangeResponseModel>(DPRType.Other, "GoodsBySegmentsSelectedChange", requestModel);
            // Each returned exception becomes one line in the error viewer. The information
            // message below is shown whether or not errors were reported.
            if (responseModel.Exceptions is not null && responseModel.Exceptions.Count != 0)
            {
                foreach (GoodsBySegmentsChangeResponseModel errorItem in responseModel.Exceptions)
                {
                    errorViewer.AddError(errorItem.Exception.Message);
                }
            }

            if (errorViewer.HasErrors)
            {
                errorViewer.Show();
            }

            QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.SelectedMaterialsAddToSegment, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);

        }
    }

    /// <summary>
    /// Returns false for a null or empty list. For one document, the document type's definition
    /// decides what happens: if it allows storing as a draft, a confirmation naming the type's
    /// caption is shown, with No as the default. Otherwise ASException is thrown instead of
    /// returning false. For several documents, a general confirmation is shown and per-document
    /// failures go to the error viewer. The result is true once the user confirms, even if some
    /// documents failed.
    /// </summary>
    public static bool ChangeDocState(List<Guid> isns, DocumentStateSE state)
    {
        bool isDone = false;
        if (isns is null || isns.Count == 0)
        {
            return false;
        }

        if (isns.Count == 1)
        {
            DefinitionMappingsService.TryResolveDocumentDefinition(Settings.DocumentService.GetDocType(isns[0]), out DocDefinition docDef);
            if (docDef.AllowStoreAsDraft)
            {
                if (QuataVik.SME.Core.UI.MessageBox.Show(string.Format(state == DocumentStateSE.Draft ? QuataVik.SME.Common.Resources.ConfDocDraft : QuataVik.SME.Common.Resources.ConfProcDrDoc, docDef.FullCaption), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // The wait cursor covers both the state change and the refresh of the single
                    // row.
                    Mouse.OverrideCursor = Cursors.Wait;
                    Settings.DocumentService.ChangeDocState(isns[0], state, false);
                    Settings.HostingEnvironment.CurrentViewPanel.Update(isns[0]);
                    Mouse.OverrideCursor = null;
                    isDone = true;
                }

            }
            else
            {
                throw new QuataVik.SME.Core.UI.ASException(QuataVik.SME.Common.Resources.UnnecessaryMakeThisOperation);
            }


        }
        else
        {
            if (QuataVik.SME.Core.UI.MessageBox.Show(state == DocumentStateSE.Draft ? QuataVik.SME.Common.Resources.ConfSelDocDraft : QuataVik.SME.Common.Resources.ConfSelDocProc, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                EnumerateErrorsReportViewer errorsViewer = new(QuataVik.SME.Common.Resources.StateChangeComment, "ChangeDocStateErrors");
                // All selected ISNs are refreshed below, including those that failed, so the panel
                // reflects what actually changed.
                Settings.DocumentService.ChangeDocState(isns, state, false, errorsViewer);
                Settings.HostingEnvironment.CurrentViewPanel.Update(isns.Cast<object>().ToList());
                if (errorsViewer.HasErrors)
                {
                    errorsViewer.Show();
                }

                isDone = true;
            }
        }

        return isDone;
    }

    /// <summary>
    /// Only rows in Draft state are sent, each carrying its ISN, date and current order number.
    /// opType tells the server how to renumber. Non-draft rows are dropped without notice, and the
    /// request is sent even when no draft row remains.
    /// </summary>
    public static void EditDocumentOrderNumbers(ChangeDocOrderNumTypesSE opType)
    {
        List<ChangeDocumentOrderNumbersProperties> properties = new();
        EnumerateErrorsReportViewer errorsViewer = new(QuataVik.SME.Common.Resources.EditErrors, "EditSelectedErrors");
        List<DocumentsJournalDataProvider.DataRow> rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DocumentsJournalDataProvider.DataRow>().ToList();

        foreach (var doc in rows)
        {
            if (doc.DocState == DocumentStateSE.Draft.Value)
            {
                properties.Add(new ChangeDocumentOrderNumbersProperties() { ISN = doc.ISN, DocDate = doc.DocDate, DocOrderNum = doc.OrderNum });
            }
        }

        ChangeDocumentOrderNumbersRequestModel requestModel = new()
        {
            Properties = properties,
            OpType = opType
        };

        DocumentEditFieldsResponseModel responseModel = DataProcessingRequestHelper.Execute<ChangeDocumentOrderNumbersRequestModel, DocumentEditFieldsResponseModel>(DPRType.Other, "TradeChangeDocumentOrderNumbers", requestModel);

        if (responseModel.Exceptions != null && responseModel.Exceptions.Count != 0)
        {
            foreach (var errorItem in responseModel.Exceptions)
            {
                // Each error carries the document's ISN, so the viewer can point to the document
                // that failed.
                errorsViewer.AddError(errorItem.Exception.Message, errorItem.DocISN);
            }
        }

        var dataPanel = Settings.HostingEnvironment.CurrentViewPanel;
        {
            // Every selected row is refreshed, including non-draft rows that were not sent.
            dataPanel.Update(rows.Select(x => x.ISN).Cast<object>().ToList());
            if (errorsViewer.HasErrors)
            {
                errorsViewer.Show();
            }
        }
    }

    /// <summary>
    /// For each selected journal row, loads the document as a ReceivedTaxInvoice and builds a
    /// ReceivedService from its service lines. The cast throws for other document types, which
    /// stops the loop after any documents already stored. The starting number is read once and
    /// advanced only after a successful store.
    /// </summary>
    public static void GroupCreateNewReceivedServices()
    {
        string ReceivedServiceNumber = Settings.ParametersService.ReceivedServiceNumber();
        List<Guid> docIsns = new();

        foreach (var row in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DocumentsJournalDataProvider.DataRow>().ToList())
        {
            Document document = Settings.DocumentService.Load(row.ISN, row.DocType, false, false);
            ReceivedTaxInvoice receivedTaxInvoice = (ReceivedTaxInvoice)document;
            ReceivedService receivedService = Settings.DocumentService.Create<ReceivedService>(DocumentTypeSE.ReceivedService.Value);
            receivedService.OwnerID = Settings.LoginService.UserId;
            receivedService.Owner = Settings.LoginService.UserName;

            receivedService.BaseISN = receivedTaxInvoice.ISN;
            receivedService.DocNum = ReceivedServiceNumber;

            // When the invoice Type equals 3, each row's excise is added to its sum further down.
            bool isElecrTypeDoc = receivedTaxInvoice.Type == Convert.ToInt16("3");
            receivedService.DocDate = receivedTaxInvoice.DocDate;

            // Takes the first partner marked as a supplier whose tax code matches the invoice's
            // supplier TIN. When none is found, the partner and contract stay unset. A partner
            // with no default contract gets a null contract code.
            var supplier = TradeSettings.TradeCacheService.Partner.GetList(p => p.TaxCode == receivedTaxInvoice.SupplierTIN && p.Supplier).FirstOrDefault();
            if (supplier is not null)
            {
                receivedService.PartnerContractGroup.PartnerCode = supplier.PartCode;
                PartnerCacheRow.ContractRow defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(supplier, null);
                receivedService.PartnerContractGroup.ContractCode = defaultContract?.Contract;
            }

            receivedService.ExportedType = TaxInvoicesWriteTypesSE.TaxInvExportFormElectronic.Value;

            // For the two listed series, the VAT type must be without-VAT or zero-VAT, and it
            // falls back to CostWithoutVAT. Any other series requires with-VAT or inclusive-VAT,
            // falling back to CostWithVAT. A value already in the allowed pair is kept.
            if (receivedTaxInvoice.Series.InList("Բ", "B"))
            {
                if (!receivedService.VATType.InList(VatTypesSE.CostWithoutVAT.Value, VatTypesSE.CostZeroVAT.Value))
                {
                    receivedService.VATType = VatTypesSE.CostWithoutVAT.Value;
                }
            }
            else
            {
                if (!receivedService.VATType.InList(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithInVAT.Value))
                {
                    receivedService.VATType = VatTypesSE.CostWithVAT.Value;
                }
            }

            receivedService.InvoiceNumber = receivedTaxInvoice.Series + receivedTaxInvoice.TaxNumber;
            receivedService.Comment = receivedTaxInvoice.AdditionalInfo;

            foreach (var taxtedDocumentGoodsRow in receivedTaxInvoice.Items)
            {
                // Rows with a blank item code, and rows that are not services, are skipped.
                if (!String.IsNullOrWhiteSpace(taxtedDocumentGoodsRow.ItemCode) && taxtedDocumentGoodsRow.ItemType == ItemTypesSE.Services.Value)
                {
                    // A zero quantity becomes 1, which keeps the per-unit division below from
                    // dividing by zero. Other quantities are truncated, not rounded, to three
                    // decimals: 2.34567 becomes 2345.67 after multiplying by 1000, 2345 after
                    // truncation, then 2.345. The VAT flag is set when the invoice row has
                    // positive VAT.
                    ReceivedService.ReceivedServiceSpecificationRow receivedServiceRow = new()
                    {
                        ServCode = taxtedDocumentGoodsRow.ItemCode,
                        Quantity = taxtedDocumentGoodsRow.Quantity == 0 ? 1 : Math.Truncate(taxtedDocumentGoodsRow.Quantity * 1000) / 1000,
                        VAT = taxtedDocumentGoodsRow.SumVAT > 0

                    };

                    // The inclusive-VAT type takes the gross TotalSum, and every other type takes
                    // the net Sum, both rounded to two places.
                    if (receivedService.VATType == VatTypesSE.CostWithInVAT.Value)
                    {
                        receivedServiceRow.Summa = taxtedDocumentGoodsRow.TotalSum.RoundAs(2);

                    }
                    else
                    {
                        receivedServiceRow.Summa = taxtedDocumentGoodsRow.Sum.RoundAs(2);

                    }

                    if (isElecrTypeDoc)
                    {
                        receivedServiceRow.Summa += taxtedDocumentGoodsRow.Excise.RoundAs(2);
                    }

                    // Both prices come from the row sum divided by quantity and rounded to two
                    // places. For example, a sum of 100 over quantity 3 gives 33.33.
                    receivedServiceRow.PriceVAT = (receivedServiceRow.Summa / receivedServiceRow.Quantity).RoundAs(2);
                    receivedServiceRow.Price = (receivedServiceRow.Summa / receivedServiceRow.Quantity).RoundAs(2);
                    
                    if (receivedService.VATType != "2")
                    {
                        receivedServiceRow.PriceVAT = receivedServiceRow.Price;
                    }

                    // Document totals add the invoice row's VAT and TotalSum rather than the row's
                    // computed Summa. Any excise added to a row therefore does not reach Summ.
                    receivedService.SummVAT += taxtedDocumentGoodsRow.SumVAT;
                    receivedService.Summ += taxtedDocumentGoodsRow.TotalSum;

                    // If the service code is not in the material cache, id, name and units stay
                    // unset, but the row is still added.
                    MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(receivedServiceRow.ServCode);
                    if (material is not null)
                    {
                        receivedServiceRow.ServID = material.Id;
                        receivedServiceRow.ServName = material.Caption;
                        receivedServiceRow.UnitCode = taxtedDocumentGoodsRow.UnitCodeFromDirectory;
                        receivedServiceRow.UnitBrief = taxtedDocumentGoodsRow.UnitBriefFromDirectory;
                        receivedServiceRow.UnitFraction = true;
                    }

                    receivedService.ReceivedServiceList.Add(receivedServiceRow);

                }
            }

            // An invoice that yields no service rows is not stored and does not use up a number.
            // After each store, the number is advanced with NextDocNum(12) and saved at once, so
            // the next invoice gets the following number and the saved parameter already matches
            // if a later iteration throws.
            if (receivedService.ReceivedServiceList.Count != 0)
            {
                Settings.DocumentService.Store(receivedService, new StoreRequest());
                ReceivedServiceNumber = receivedService.DocNum.NextDocNum(12);
                Settings.ParametersService.ReceivedServiceNumber_set(ReceivedServiceNumber);
                // The source invoice's ISN is recorded, not the new document's. The refresh below
                // therefore updates the invoices, and the count below is the number of invoices
                // that produced a document.
                docIsns.Add(row.ISN);

            }
        }

        Settings.HostingEnvironment.CurrentViewPanel.Update(docIsns.Cast<object>().ToList());

        QuataVik.SME.Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.CreatedDocCount, docIsns.Count));

    }
}
