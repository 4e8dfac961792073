/*
 * Lists accounting documents in Issued tax status and adds a context action that assigns tax
 * serial data to the chosen rows. For each selected or focused row, the action first asks the tax
 * service helper to assign the document directly. If that reports nothing imported or throws, the
 * action fetches the full document according to its inner type and tries again through a matching
 * helper call. The results from both paths become rows of one report, and the report is shown
 * after every row is processed, with assigned and not-assigned totals in its header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models.AccDocs;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Core.UI.DataViews.Reports;

[DataView(Common.SmartEnums.DataProviderTypeSE.SubmittedAccDocsConst)]
public class SubmittedAccDocs : TaxBase
{
    public override TaxDocType TaxDocType => TaxDocType.AccDoc;
    public override Status TaxDocStatus => Status.Issued;

    public SubmittedAccDocs()
    {
        DataProvider = new SubmittedAccDocsDataProvider();
        AddParameters();
        
        FillColumnsFromDataProvider();
    }

	public override string HelpId => "e-Invoicing_WriteOutAccountingDoc";
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        // The base setup runs first, and the hides below are applied on top of it.
        base.BeforeLoadData(dvp);
        // The supplier's identity, address and tax regime columns are hidden here, along with the
        // creation, cancellation and ReceivedOrSubmitted columns.
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CreationDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTin, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierName, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierAddress, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeCaption, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.SupplierTaxRegimeStart, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.FinalUse, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CancelledDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.CancelResponseDate, false);
        dvp.Set_ColumnVisible(TaxBaseDataProvider.DataContract.FieldName.ReceivedOrSubmitted, false);

        // The submit-date sort, newest first, is set only when the panel has no sort yet.
        if (!dvp.IsSorted)
            dvp.Set_ColumnSortOrder(TaxBaseDataProvider.DataContract.FieldName.SubmitDate,
                DevExpress.Data.ColumnSortOrder.Descending);
    }

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();

        var currentViewPanel = Settings.HostingEnvironment.CurrentViewPanel;
        
        // The assign action is added only when the current panel has a focused row. With no
        // focused row, only the base context functions remain.
        if (currentViewPanel.FocusedRow() != null)
            currentViewPanel.AddContextFunction("ContextFunctions", "AssignTaxAccDocumentData",
                Resources.AssignSeriaNumber, () => AssignTaxAccDocumentData());
    }
    
    /// <summary>
    /// Works in three stages: a dialog for the AssignTaxInvNumToDocNum option, a loop over the rows
    /// against the tax service, and a report. The method stops after the dialog unless the dialog
    /// returns true and tax-service authentication completes.
    /// </summary>
    protected virtual void AssignTaxAccDocumentData()
    {
        List<AssignTaxInvNumsRepRow> assignedAccDocs;
        // Set only in the catch below, from the exception message. It is used as SerialNumReason
        // for result rows built on the direct path.
        string reason = "";
        bool isAssigned;

        // These counts go into the report header. numOfAssigned goes up by one for each direct
        // success and by each fallback's AssignedCount, while numOfNotAssigned goes up only from
        // fallbacks. For example, take three rows: one imported directly, one falling back with
        // AssignedCount 1 and NotAssignedCount 0, and one whose inner type matches none of the
        // branches. They give 2 assigned and 0 not assigned.
        uint numOfAssigned = 0;
        uint numOfNotAssigned = 0;

        // One InvoiceDetails instance is refilled for every row, and that same instance is passed
        // into each TaxServiceItems built from it.
        InvoiceDetails invoiceDetails = new InvoiceDetails();

        var dlg = new DialogWindow { Name = "AssignTaxInvNums", Caption = Resources.AssignTaxInvNums };
        dlg.MinWidth = 450;
        var group = dlg.AddHorizontalLayoutGroup();
        dlg.AddStoreValuesButton(group);
        dlg.AddBooleanControl(group, "AssignTaxInvNumToDocNum", Resources.AssignTaxInvNumToDocNum);

        // Processing continues only when ShowDialog's result converts to true.
        if (System.Convert.ToBoolean(dlg.ShowDialog()))
        {
            var assignTaxInvNum = (bool) dlg["AssignTaxInvNumToDocNum"];
            // The rows are read from the current view panel after the dialog is confirmed.
            var items = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<TaxBaseDataProvider.DataRow>();

            if (Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
            {
                // Each row adds one result row. The exception is a row that falls back with an
                // inner type none of the three branches match, which adds nothing.
                assignedAccDocs = [];

                // Becomes true as soon as any row goes through the transportation fallback. The
                // report viewer receives this flag.
                bool hasTransportationDocs = false;
                
                foreach (TaxBaseDataProvider.DataRow row in items)
                {
                    // Stays null when the direct call, or anything before it in the try, throws.
                    // The fallback branches check it when choosing which result row to report.
                    TaxDocumentRepRow taxDocumentRepRow = null;

                    try
                    {
                        isAssigned = false;

                        // If SupplyDate gives no date, .Value throws inside the try, and the row
                        // goes to the fallback.
                        invoiceDetails.Date = row.SupplyDate.ToDateTime().Value;
                        invoiceDetails.TaxCode = row.BuyerTin;
                        // The buyer's TIN fills both TaxCode and Passport.
                        invoiceDetails.Passport = row.BuyerTin;
                        invoiceDetails.Sum = row.SumWithoutVAT;

                        // The direct attempt receives the row's ISN, tax serial number, submit
                        // date, sum without VAT and the dialog's option.
                        taxDocumentRepRow = Settings.TaxServiceHelper.AssignTaxDocumentData(row.ISN,
                            row.TaxSerialNumber,
                            row.SubmitDate.ToDateOnly(), row.SumWithoutVAT, assignTaxInvNum);

                        // Only Imported counts as success. When Imported is false and nothing was
                        // thrown, isAssigned stays false, and the row falls back with
                        // taxDocumentRepRow set.
                        if (taxDocumentRepRow.Imported)
                        {
                            var item = new TaxServiceItems
                            {
                                InvoiceDetails = invoiceDetails,
                                IsAssigned = taxDocumentRepRow.Imported,
                                DocNumbers = taxDocumentRepRow.Imported ? row.TaxSerialNumber : "",
                                SerialNumReason = reason
                            };
                            assignedAccDocs.Add(TaxServiceHelper.BuildResultRow(item));
                            numOfAssigned++;
                            isAssigned = true;
                        }
                    }
                    catch (Exception e)
                    {
                        isAssigned = false;
                        reason = e.Message;
                    }

                    // The fallback picks its branch by TaxDocInnerType. None of the branches is
                    // inside the try, so an exception here leaves the method before the report is
                    // shown.
                    if (!isAssigned)
                    {
                        if(row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value)
                        {
                            // For goods, the full document is fetched by ISN and converted before
                            // it is matched.
                            var accDocGoods = Settings.TaxService.Client.AccDocGoods.Get(row.ISN);
                            var taxDoc = Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument(accDocGoods);
                        
                            // MapTaxDocuments receives this one document, with DeliveredAt as both
                            // the start and the end of the range.
                            var resp = Settings.TaxServiceHelper.MapTaxDocuments([taxDoc], 
                                                            accDocGoods.DeliveredAt, accDocGoods.DeliveredAt, assignTaxNumToDocNum:assignTaxInvNum);
                            
                            // If the fallback assigned nothing or the direct call threw, the
                            // fallback's first item is reported. Otherwise the row is reported
                            // from the direct result together with its SeralNum_Reason. The
                            // fallback's counts are added in both cases.
                            if (resp.AssignedCount == 0 || taxDocumentRepRow is null)
                            {
                                assignedAccDocs.Add(TaxServiceHelper.BuildResultRow(resp.Items[0]));
                            }
                            else if(taxDocumentRepRow is not null)
                            {
                                var item = new TaxServiceItems
                                {
                                    InvoiceDetails = invoiceDetails,
                                    IsAssigned = taxDocumentRepRow.Imported,
                                    DocNumbers = taxDocumentRepRow.Imported ? row.TaxSerialNumber : "",
                                    SerialNumReason = taxDocumentRepRow.SeralNum_Reason
                                };
                                assignedAccDocs.Add(TaxServiceHelper.BuildResultRow(item));
                            }
                            numOfAssigned += resp.AssignedCount;
                            numOfNotAssigned += resp.NotAssignedCount;
                        }
                        else if(row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.AccDocTransportation.Value)
                        {
                            // For transportation, an AccDoc is built from the grid row and the
                            // fetched document's items, with no conversion step.
                            var accDocTransportation = Settings.TaxService.Client.AccDocTransportation.Get(row.ISN);

                            var accDoc = new AccDoc();

                            hasTransportationDocs = true;

                            accDoc.DocDate = row.SupplyDate.ToDateTime().Value;
                            accDoc.SubmissionDate = row.SubmitDate.ToDateOnly();
                            // The tax serial number is split into series and number using the Left
                            // and Mid string extensions.
                            accDoc.TaxSeries = row.TaxSerialNumber.Left(1);
                            accDoc.TaxNumber = row.TaxSerialNumber.Mid(2);
                            // The total quantity is the sum of the items' Quantity values, and
                            // RowCount is the number of items.
                            accDoc.TotalQuantity = accDocTransportation.Items.Sum(x => x.Quantity);
                            accDoc.RowCount = accDocTransportation.Items.Count;
                            accDoc.AdditionalData = accDocTransportation.AdditionalInfo;
                            
                            // FindMTMoveDocuments receives this one document and the dialog's
                            // option. The report row is then chosen by the same rule as for goods.
                            var resp = Settings.TaxServiceHelper.FindMTMoveDocuments([accDoc],
                                                                assignTaxInvNum);
                            
                            if (resp.AssignedCount == 0 || taxDocumentRepRow is null)
                            {
                                assignedAccDocs.Add(TaxServiceHelper.BuildResultRow(resp.Items[0]));
                            }
                            else if(taxDocumentRepRow is not null)
                            {
                                var item = new TaxServiceItems
                                {
                                    InvoiceDetails = invoiceDetails,
                                    IsAssigned = taxDocumentRepRow.Imported,
                                    DocNumbers = taxDocumentRepRow.Imported ? row.TaxSerialNumber : "",
                                    SerialNumReason = taxDocumentRepRow.SeralNum_Reason
                                }; 
                                assignedAccDocs.Add(TaxServiceHelper.BuildResultRow(item));
                            }
                            numOfAssigned += resp.AssignedCount;
                            numOfNotAssigned += resp.NotAssignedCount;
                        }
                        else if(row.TaxDocInnerType == TaxAccAndInvoiceDocsTypeSE.AccDocServices.Value)
                        {
                            // For services, the document goes through the same convert, map and
                            // choose steps as goods, with its own DeliveredAt as both ends of the
                            // range.
                            var accServices = Settings.TaxService.Client.AccDocServices.Get(row.ISN);
                            var taxDoc = Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument(accServices);

                            var resp = Settings.TaxServiceHelper.MapTaxDocuments([taxDoc], 
                                                            accServices.DeliveredAt, accServices.DeliveredAt, assignTaxNumToDocNum:assignTaxInvNum);
                            
                            if (resp.AssignedCount == 0 || taxDocumentRepRow is null)
                            {
                                assignedAccDocs.Add(TaxServiceHelper.BuildResultRow(resp.Items[0]));
                            }
                            else if(taxDocumentRepRow is not null)
                            {
                                var item = new TaxServiceItems
                                {
                                    InvoiceDetails = invoiceDetails,
                                    IsAssigned = taxDocumentRepRow.Imported,
                                    DocNumbers = taxDocumentRepRow.Imported ? row.TaxSerialNumber : "",
                                    SerialNumReason = taxDocumentRepRow.SeralNum_Reason
                                }; 
                                assignedAccDocs.Add(TaxServiceHelper.BuildResultRow(item));
                            }
                            numOfAssigned += resp.AssignedCount;
                            numOfNotAssigned += resp.NotAssignedCount;
                        }
                    }
                }

                // The header holds three entries in order: the caption, the assigned count and the
                // not-assigned count.
                List<string> resultHeader =
                [
                    Resources.AssignTaxInvNums + " " + Resources.EInvoicing, Convert.ToString(numOfAssigned),
                    Convert.ToString(numOfNotAssigned)
                ];

                // The caption joins two resources with a space, so the method returns here only
                // when both resources are empty or whitespace, and the report is then not shown.
                if (System.String.IsNullOrWhiteSpace(resultHeader[0])) return;

                var repViewer =
                    new TaxDocumentReportViewer.AssignInvNumReportViewer(resultHeader, assignedAccDocs, hasTransportationDocs);
                repViewer.Show();
            }
        }
    }
}
