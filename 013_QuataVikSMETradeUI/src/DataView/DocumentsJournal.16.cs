/*
 * Copies the values chosen in the documents journal parameters dialog into the owning view, and
 * validates the chosen periods. Which keys are read depends on the view's journal-kind flags, so
 * each kind of journal picks up only the filters that apply to it. DialogValidation checks the
 * main period and the deletion period before the dialog is accepted.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.TaxService.Models.Invoices;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.DataRow;
using Param = QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.Param;

namespace QuataVik.SME.Trade.UI.DataView
{
    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DataRow, Param>
    {

        private partial class DataViewDialog : DataViewParametersDialogWindow
        {
            /// <summary>
            /// Reads each dialog value by its key and writes it to the matching view property. The
            /// flag checks decide which keys are touched, so a value is read only for a journal
            /// kind that has that filter. For example, a reconciliation statement journal skips
            /// DocTypes, CurrCode, EmplCode and DocStates but still takes PartnerCode and DocOwner.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.StartDate = (DateOnly?)this["DateBegin"];
                _dataView.EndDate = (DateOnly?)this["DateEnd"];
                // Deletion dates are read only for the deleted-documents journal.
                if (_dataView._isDeletedDocJournal)
                {
                    _dataView.DelStartDate = (DateOnly?)this["DelStartDate"];
                    _dataView.DelEndDate = (DateOnly?)this["DelEndDate"];
                }
                if (!_dataView._isReceivedTaxInvoices)
                {
                    if (!_dataView._isPurchaseOrderDocs
                        && !_dataView._isSentInvoicesForPayment
                        && !_dataView._isReconciliationStatementDoc
                        && !_dataView._isBillDocuments)
                    {
                        _dataView.DocTypeParam = (string)this["DocTypes"];

                    }
                    if (!_dataView._isTransportationDocuments)
                    {
                        // ECR check and online document journals take payment, storage and sign
                        // options instead of a currency. Every other journal except reconciliation
                        // statements takes a currency code.
                        if (_dataView._isECRCheckDocuments || _dataView._isOnlineDocsDataView)
                        {
                            _dataView.ShowPayments = (bool)this["ShowPayments"];
                            _dataView.StorageCode = (string)this["StorageCode"];
                            _dataView.ShowOutSummsAsNegatives = (bool)this["ShowOutSummsAsNegatives"];
                        }
                        else if (!_dataView._isReconciliationStatementDoc)
                        {
                            _dataView.CurrCode = (string)this["CurrCode"];
                        }

                        if (_dataView._isTaxInvoicesDocument)
                        {
                            _dataView.ShowOutSummsAsNegatives = (bool)this["ShowOutSummsAsNegatives"];
                        }
                        if (_dataView._isECRCheckDocuments || _dataView._isCashDocsDataView || _dataView._isOnlineDocsDataView)
                        {
                            _dataView.CashCode = (string)this["CashCode"];
                        }
                        _dataView.PartnerCode = (string)this["PartnerCode"];
                        if (_dataView._isWithGoodsFilter)
                        {
                            _dataView.GoodCode = (string)this["GoodCode"];
                        }
                        if (!_dataView._isSentInvoicesForPayment && !_dataView._isReconciliationStatementDoc)
                        {
                            _dataView.EmplCode = (string)this["EmplCode"];
                        }
                    }
                    // Deleted documents, sent payment invoices and reconciliation statements read
                    // no state value.
                    if (!_dataView._isDeletedDocJournal && !_dataView._isSentInvoicesForPayment && !_dataView._isReconciliationStatementDoc)
                    {
                        _dataView.DocState = (string)this["DocStates"];
                    }

                }
                else
                {
                    // Received tax invoices read only the negative-sums option here, besides the
                    // dates above.
                    _dataView.ShowOutSummsAsNegatives = (bool)this["ShowOutSummsAsNegatives"];
                }
                if (!_dataView._isReceivedTaxInvoices)
                {
                    _dataView.DocOwner = (string)this["DocOwner"];
                }
            }

            /// <summary>
            /// Runs the base checks first, then checks both periods. The deletion controls are read
            /// with ?., so a null control passes null values. Any exception is reported through
            /// Settings.ErrorHandler and marks the dialog invalid instead of escaping.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                    ValidationService.ValidateWrongPeriod(_delDateBegin?.EditValue, _delDateEnd?.EditValue, true);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                    args.isValid = false;
                }
            }
        }
    }
}
