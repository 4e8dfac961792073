/*
 * Handles the journal's context actions on the focused or selected rows. These actions create
 * child documents, move a document's order number within its day, edit the cash register check
 * numbers stored on a document, reprint a receipt or template on the register of the document's
 * cash desk, and start an e-invoicing export. Each action reads rows from
 * HostingEnvironment.CurrentViewPanel, works through Settings.DocumentService, the trade client or
 * helper classes, and then refreshes only the affected row with Update(ISN). Several actions route
 * any exception to Settings.ErrorHandler rather than letting it escape. The printing path shares
 * the _ecr field: it must be connected and logged into before printing, and logged out and
 * disconnected afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView.Reports;
using QuataVik.SME.Trade.UI.Helpers;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DataRow = QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.DataRow;
using Param = QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.Param;

namespace QuataVik.SME.Trade.UI.DataView
{
    //Журналы по документам, общий класс для всех журналов документов
    public abstract partial class DocumentsJournal<R, P> : DocumentDataView<DataRow, Param>
    {
        /// <summary>
        /// Builds a new document of type childDocType based on the journal rows, after running
        /// checks that apply when the focused row is a received tax invoice.
        /// </summary>
        protected override void CreateChildDocument(short childDocType)
        {
            // The base implementation runs first, before any selection is read or any validation
            // is done here.
            base.CreateChildDocument(childDocType);

            // Uses the selected rows, or the focused row when nothing is selected; the count
            // decides below whether group creation is used.
            var rows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataRow>().ToList();
            // The focused row drives the validation and the single-document path, so the checks
            // look at this row even when several rows are selected.
            DataRow row = (DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();

            // Any exception, including the ASException validation failures thrown below, goes to
            // Settings.ErrorHandler and stops creation.
            try
            {
                #region PreValidationBeforeDocumentBasedOn

                //Если не введен код транзакции поставщика из КСЕС у выделенной строчки спецификации СФ
                Document doc = Settings.DocumentService.Load(row.ISN, row.DocType, false, false);
                // The checks below run only for a focused received tax invoice; other document
                // types go straight to creation.
                if (row.DocType == (short)DocumentTypeSE.ReceivedTaxInvoice)
                {
                    // If documents were already created from this invoice, the user must confirm;
                    // answering No, which is also the default button, cancels creation.
                    if (row.CreatedDocsCount != 0)
                        if (MessageBox.Show(QuataVik.SME.Common.Resources.AlreadyDocBased, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo,
                                MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                            return;

                    // When the loaded document is not a ReceivedTaxInvoice, creation stops with
                    // BaseDocNotExist.
                    if (doc is ReceivedTaxInvoice recTI)
                    {
                        // Only the first item with an empty or whitespace ItemCode triggers a
                        // prompt, so the user is asked at most once per invoice.
                        foreach (ReceivedTaxInvoice.SpecificationRow item in recTI.Items)
                        {
                            if (string.IsNullOrWhiteSpace(item.ItemCode))
                            {
                                // Yes leaves the loop and continues with creation despite the
                                // missing codes; No falls through to the return and cancels.
                                if (MessageBox.Show(QuataVik.SME.Common.Resources.ExistsRowsWithoutCodeMapping, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo,
                                        MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.No)
                                    break;
                                return;
                            }
                        }
                    }
                    else
                        throw new ASException(QuataVik.SME.Common.Resources.BaseDocNotExist);

                    //ПРОВЕРИТЬ ВСЕ ВЫБРАННЫЕ СТРОЧКИ ИЗ СФ На ТО Что они корректиры
                    foreach (var item in rows)
                    {
                        // Every selected row is reloaded as a received tax invoice, so the
                        // corrector rule is checked across the whole selection and not only the
                        // focused row.
                        doc = Settings.DocumentService.Load(item.ISN, (short)DocumentTypeSE.ReceivedTaxInvoice, false, false);
                        if (doc is ReceivedTaxInvoice recTax)
                        {
                            // Corrector invoices may only produce MTReturnToSupplier, and ordinary
                            // invoices may never produce it. For example, selecting one corrector
                            // and one ordinary invoice throws for either choice of child type.
                            if (recTax.IsCorrector)
                            {
                                //Только Корректирующая накладная
                                if (childDocType != (short)DocumentTypeSE.MTReturnToSupplier)
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.CreateRetToSuppForCorrInv);
                            }
                            else
                            {
                                //Обычная СФ создать Корректирующую накладную нельзя.
                                if (childDocType == (short)DocumentTypeSE.MTReturnToSupplier)
                                    throw new ASException(QuataVik.SME.Trade.Common.Resources.ReturnToSuppvalidate);
                            }
                        }
                    }
                }

                #endregion

                #region "GroupCreation"


                //Если выбрано несколько СФ И надо создавать меткод Создания услуги ИЛИ Полупродукт, то запускаем свое создание

                if (_isReceivedTaxInvoices
                    && childDocType == (short)DocumentTypeSE.ReceivedService
                    && rows.Count > 1)
                {
                    // Group creation is used only when _isReceivedTaxInvoices is set and more than
                    // one row is selected; one row falls to the single-document path at the end.
                    InitContextFunctionsHelper.GroupCreateNewReceivedServices();
                }
                else if (_isReceivedTaxInvoices
                    && (childDocType == (short)DocumentTypeSE.MTIncome || childDocType == (short)DocumentTypeSE.MTIncomeRetail)
                    && rows.Count > 1)
                {
                    // Both MTIncome and MTIncomeRetail use the same group routine, which receives
                    // the chosen type.
                    InitContextFunctionsHelper.GroupCreateNewMTIncomes((DocumentTypeSE)childDocType);
                }
                else if (childDocType == (short)DocumentTypeSE.CashOut
                    && rows.Count > 1)
                {
                    // Cash-out and payment-order group creation do not depend on
                    // _isReceivedTaxInvoices; they need only more than one row.
                    InitContextFunctionsHelper.GroupCreateNewCashOutDoc();
                }
                else if (childDocType == (short)DocumentTypeSE.PayOrd
                    && rows.Count > 1)
                {
                    // When no group branch matches, a single document is created from the focused
                    // row's ISN and linked to the current panel's Id.
                    InitContextFunctionsHelper.GroupCreateNewPayOrderDoc();
                }
                else
                    #endregion
                    CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, row.ISN, HostingEnvironment.CurrentViewPanel.Id);
            }
            catch (Exception e)
            {
                // Errors are reported through the shared handler rather than rethrown, so the
                // context action itself never fails.
                Settings.ErrorHandler(e);
            }
        }

        /// <summary>
        /// Opens a dialog to edit the focused document's day order number and refreshes that row
        /// only when the dialog returns true.
        /// </summary>
        private void ChangeDocumentOrderNumber()
        {
            // The pattern match skips the action when no row is focused or the focused row is not
            // a DataRow.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() is DataRow fr)
            {
                ChangeDayOrderWindow cd = new ChangeDayOrderWindow(fr.ISN);
                // Invoke returns a nullable bool; .Value assumes the dialog always produces a
                // result.
                if (cd.Invoke().Value)
                    HostingEnvironment.CurrentViewPanel.Update(fr.ISN);
            }
        }

        #region InitContextFunctions

        /// <summary>
        /// Moves the selected documents to the start of their day through the shared helper,
        /// reporting any error.
        /// </summary>
        private void BringToDayBegin()
        {
            try
            {
                // The helper works out which rows are affected; only the BringToDayBegin mode is
                // chosen here.
                InitContextFunctionsHelper.EditDocumentOrderNumbers(ChangeDocOrderNumTypesSE.BringToDayBegin);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// The same as BringToDayBegin, except that the helper is told to move documents to the end
        /// of their day.
        /// </summary>
        private void BringToDayEnd()
        {
            try
            {
                InitContextFunctionsHelper.EditDocumentOrderNumbers(ChangeDocOrderNumTypesSE.BringToDayEnd);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Moves the focused document one step earlier by taking the previous free order number on
        /// its date.
        /// </summary>
        private void DocumentOrderNumberUp()
        {
            try
            {
                DataRow row = (DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (row != null)
                {
                    // The service looks up the free number from the document's ISN, its current
                    // OrderNum and its DocDate; a separate trade client is created for each call.
                    var order = TradeSettings.CreateTradeClient().CommonServices.GetPreviousFreeOrderNumber(row.ISN, row.OrderNum, row.DocDate);
                    {
                        // When the service returns the current number there is nowhere to move, so
                        // nothing is saved and the row is not refreshed.
                        if (order != row.OrderNum)
                        {
                            // The false flag here, with true in DocumentOrderNumberDown, is the
                            // only difference between the two change calls.
                            TradeSettings.CreateTradeClient().CommonServices.ChangeDocumentOrderNumber(row.ISN, order, false);
                            HostingEnvironment.CurrentViewPanel.Update(row.ISN);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// The mirror of DocumentOrderNumberUp: it takes the next free order number and moves the
        /// document later within its day.
        /// </summary>
        private void DocumentOrderNumberDown()
        {
            try
            {
                DataRow row = (DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (row != null)
                {
                    // If the returned number equals row.OrderNum, the document is left unchanged,
                    // as in the up case.
                    var order = TradeSettings.CreateTradeClient().CommonServices.GetNextFreeOrderNumber(row.ISN, row.OrderNum, row.DocDate);
                    if (order != row.OrderNum)
                    {
                        TradeSettings.CreateTradeClient().CommonServices.ChangeDocumentOrderNumber(row.ISN, order, true);
                        HostingEnvironment.CurrentViewPanel.Update(row.ISN);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        #endregion

        #region ECR

        /// <summary>
        /// Lets the user fill in register check numbers on cash-related documents whose stored
        /// numbers equal the literal "XXXXXXXX", then saves only the edited properties.
        /// </summary>
        private void ChangeECRCheckNum()
        {
            DataRow row = (DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            // Only bills, bill returns, cash-in, cash-out and customer returns are handled; any
            // other document type makes the action do nothing.
            if (new short[] { (short)DocumentTypeSE.MTBill, (short)DocumentTypeSE.MTBillReturn
                    , (short)DocumentTypeSE.CashIn, (short)DocumentTypeSE.CashOut, (short)DocumentTypeSE.MTReturnFromCustomer
                }.Contains(row.DocType))
            {
                // The document is loaded as a TradeDocument; its TS value is passed on with each
                // change request below.
                TradeDocument doc = (TradeDocument)Settings.DocumentService.Load(row.ISN, false, false);
                if (doc != null)
                {
                    List<PropertyWithValue> props = new List<PropertyWithValue>();
                    // ecrCheckNum2 and check2Name keep their empty initial values for cash-in,
                    // cash-out and customer returns, because only bills and bill returns carry a
                    // second, prepayment check number.
                    string ecrCheckNum = "", ecrCheckNum2 = "", prop1Name, check2Name = "";
                    // For each type this picks the stored check value and the property name that
                    // will be sent back in PropertyWithValue. Cash-out and customer returns use
                    // their return-check property.
                    switch (row.DocType)
                    {
                        case short t when t == (short)DocumentTypeSE.MTBill:
                            ecrCheckNum = ((MTBill)doc).ECRCheckNum;
                            ecrCheckNum2 = ((MTBill)doc).PrePaymentECRCheckNum;
                            prop1Name = nameof(MTBill.ECRCheckNum);
                            check2Name = nameof(MTBill.PrePaymentECRCheckNum);
                            break;
                        case short t when t == (short)DocumentTypeSE.MTBillReturn:
                            ecrCheckNum = ((MTBillReturn)doc).ECRCheckNum;
                            ecrCheckNum2 = ((MTBillReturn)doc).PrePaymentECRCheckNum;
                            prop1Name = nameof(MTBillReturn.ECRCheckNum);
                            check2Name = nameof(MTBillReturn.PrePaymentECRCheckNum);
                            break;
                        case short t when t == (short)DocumentTypeSE.CashIn:
                            ecrCheckNum = ((CashIn)doc).ECRCheckNum;
                            prop1Name = nameof(CashIn.ECRCheckNum);
                            break;
                        case short t when t == (short)DocumentTypeSE.CashOut:
                            ecrCheckNum = ((CashOut)doc).ECRReturnCheckNum;
                            prop1Name = nameof(CashOut.ECRReturnCheckNum);
                            break;
                        case short t when t == (short)DocumentTypeSE.MTReturnFromCustomer:
                            ecrCheckNum = ((MTReturnFromCustomer)doc).ECRReturnCheckNum;
                            prop1Name = nameof(MTReturnFromCustomer.ECRReturnCheckNum);
                            break;
                        default: return;
                    }

                    // Editing is refused when neither value equals "XXXXXXXX". For single-number
                    // documents the empty second value never matches, so for example a CashIn is
                    // editable only when its one number is "XXXXXXXX".
                    if (ecrCheckNum != "XXXXXXXX" && ecrCheckNum2 != "XXXXXXXX")
                    { //Если условие идет и первые и 2-е условия
                        MessageBox.Show(QuataVik.SME.Common.Resources.RowChangedWhenEdited);
                        return;
                    }

                    //Делаем чтобы у пользователя была возможность изменить

                    DialogWindow dw = new DialogWindow();
                    // Only the first number equals "XXXXXXXX", so the dialog shows only that
                    // editor, limited to 8 characters and prefilled with the current value.
                    if (ecrCheckNum == "XXXXXXXX" && ecrCheckNum2 != "XXXXXXXX")
                    {
                        TextEditExt ecrCheckNumEditor = dw.AddStringControl("ECRCheckNum", QuataVik.SME.Common.Resources.ECRCheckNum, 8, false, false, "");

                        dw.Caption = QuataVik.SME.Common.Resources.ChangeECRCheckNum;
                        ecrCheckNumEditor.Text = ecrCheckNum;
                        // ShowDialog returns a nullable bool; the change is sent only when it
                        // returns true.
                        if (dw.ShowDialog().Value)
                        {
                            string changeEcrCheckNum = Convert.ToString(dw["ECRCheckNum"]);
                            props.Add(new PropertyWithValue(prop1Name, changeEcrCheckNum));
                            // This sends a single property; empty strings passed for the second
                            // argument leave it blank in every branch.
                            ECRHelpers.ChangeDocECRCheckInfo(changeEcrCheckNum, string.Empty, doc.ISN, props, doc.TS, true);
                            HostingEnvironment.CurrentViewPanel.Update(row.ISN);
                        }
                    }
                    else if (ecrCheckNum2 == "XXXXXXXX" && ecrCheckNum != "XXXXXXXX")
                    {
                        // Only the prepayment number equals "XXXXXXXX", so only the second editor
                        // is shown and saved under check2Name.
                        TextEditExt prePaymentECRCheckNum = dw.AddStringControl("ECRCheckNum2", QuataVik.SME.Trade.Common.Resources.PrePaymentECRCheckNum, 8, false, false, "");

                        dw.Caption = QuataVik.SME.Common.Resources.ChangeECRCheckNum;
                        prePaymentECRCheckNum.Text = ecrCheckNum2;
                        if (dw.ShowDialog().Value)
                        {
                            string changeEcrCheckNum = Convert.ToString(dw["ECRCheckNum2"]);
                            props.Add(new PropertyWithValue(check2Name, changeEcrCheckNum));
                            ECRHelpers.ChangeDocECRCheckInfo(changeEcrCheckNum, string.Empty, doc.ISN, props, doc.TS, true);
                            HostingEnvironment.CurrentViewPanel.Update(row.ISN);
                        }
                    }
                    else if (ecrCheckNum == "XXXXXXXX" && ecrCheckNum2 == "XXXXXXXX")
                    {
                        // Both numbers equal "XXXXXXXX", so both editors are shown in one dialog
                        // and each value is saved in its own request.
                        TextEditExt ecrCheckNumEditor = dw.AddStringControl("ECRCheckNum", QuataVik.SME.Common.Resources.ECRCheckNum, 8, false, false, "");

                        dw.Caption = QuataVik.SME.Common.Resources.ChangeECRCheckNum;
                        ecrCheckNumEditor.IsEnabled = ecrCheckNum == "XXXXXXXX";
                        ecrCheckNumEditor.Text = ecrCheckNum;

                        // The second editor uses the key ECRCheckNum2, which is how its value is
                        // read back after the dialog closes.
                        TextEditExt prePaymentECRCheckNum = dw.AddStringControl("ECRCheckNum2", QuataVik.SME.Trade.Common.Resources.PrePaymentECRCheckNum, 8, false, false, "");
                        prePaymentECRCheckNum.IsEnabled = ecrCheckNum2 == "XXXXXXXX";
                        prePaymentECRCheckNum.Text = ecrCheckNum2;

                        if (dw.ShowDialog().Value)
                        {
                            string changeEcrCheckNum = Convert.ToString(dw["ECRCheckNum"]);
                            string changeEcrCheckNum2 = Convert.ToString(dw["ECRCheckNum2"]);
                            props.Add(new PropertyWithValue(prop1Name, changeEcrCheckNum));
                            //Выпоняем два раза одинаковый запрос, что бы получить TS у doca
                            doc.TS = ECRHelpers.ChangeDocECRCheckInfo(changeEcrCheckNum, string.Empty, doc.ISN, props, doc.TS, true);
                            // The second request sends a new property list, so the first property
                            // is cleared first and is not sent again.
                            props.Clear();
                            props.Add(new PropertyWithValue(check2Name, changeEcrCheckNum2));
                            ECRHelpers.ChangeDocECRCheckInfo(changeEcrCheckNum2, string.Empty, doc.ISN, props, doc.TS, true);
                            HostingEnvironment.CurrentViewPanel.Update(row.ISN);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reprints the last receipt from the register linked to the focused document's cash desk.
        /// </summary>
        private void ECRPrintLastCheckDuplicate()
        {
            ECRPrintLastCheckDuplicateOrTemplate(false);
        }

        /// <summary>
        /// Prints the register's template instead of the last receipt, using the same connection
        /// and login sequence.
        /// </summary>
        private void ECRPrintCheckTemplate()
        {
            ECRPrintLastCheckDuplicateOrTemplate(true);
        }

        /// <summary>
        /// Finds the cash desk for the focused document, checks the desk's register operator
        /// settings, then connects, logs in and prints. Cleanup in the finally block undoes only
        /// the steps that succeeded.
        /// </summary>
        private void ECRPrintLastCheckDuplicateOrTemplate(bool printTemplate)
        {
            // Without a current panel there is no row to read, so the action ends without any
            // message.
            if (HostingEnvironment.CurrentViewPanel == null)
                return;

            // These flags record how far the register session got, so the finally block knows
            // whether to log out and disconnect.
            bool ECRInit = false, operatorLogin = false;
            try
            {
                DataRow row = (DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (row != null)
                {
                    // For document types not listed below, cashDesk stays empty and the cash
                    // lookup is made with an empty code.
                    string cashDesk = "";
                    switch (row.DocType)
                    {
                        case short t when t == (short)DocumentTypeSE.MTBill:
                            if (Settings.DocumentService.Load(row.ISN, false, false) is MTBill mTBill)
                                cashDesk = mTBill.CashDesk;
                            break;
                        case short t when t == (short)DocumentTypeSE.CashIn:
                            if (Settings.DocumentService.Load(row.ISN, false, false) is CashIn cashIn)
                                cashDesk = cashIn.CashDesk;
                            break;
                        case short t when t == (short)DocumentTypeSE.CashOut:
                            if (Settings.DocumentService.Load(row.ISN, false, false) is CashOut cashOut)
                                cashDesk = cashOut.CashDesk;
                            break;
                        case short t when t == (short)DocumentTypeSE.MTReturnFromCustomer:
                            if (Settings.DocumentService.Load(row.ISN, false, false) is MTReturnFromCustomer mtReturn)
                                cashDesk = mtReturn.CashDesk;
                            break;
                        case short t when t == (short)DocumentTypeSE.MTBillReturn:
                            if (Settings.DocumentService.Load(row.ISN, false, false) is MTBillReturn mTBillReturn)
                                cashDesk = mTBillReturn.CashDesk;
                            break;
                    }

                    // The desk is looked up in the trade cash cache; when it is not found,
                    // NotInKassa is thrown with the desk code.
                    var cah = TradeSettings.TradeCacheService.Cash.GetItem(cashDesk, false);
                    if (cah == null)
                        throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.NotInKassa, cashDesk));

                    //Если не указанно имя оператора или пароль оператора, то вывести сообщение
                    if (string.IsNullOrWhiteSpace(cah.ECROperator) || string.IsNullOrWhiteSpace(cah.ECROperatorPassword))
                    {
                        // A missing operator or password stops the action with an informational
                        // message rather than an error.
                        MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.ValidateECROperatorOrECROperatorPin, cashDesk), QuataVik.SME.Common.Resources.ECRPrintLastCheckDuplicate, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    //и выйти или отменить печатание
                    if (!cah.ECROperator.IsNumeric())
                    {
                        // The operator must be numeric because int.Parse is used on it at login; a
                        // non-numeric value is reported as a register setup failure.
                        MessageBox.Show(QuataVik.SME.Common.Resources.ECRInitFailed, QuataVik.SME.Common.Resources.ECRPrintLastCheckDuplicate, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    // InitECR receives _ecr by reference and may replace or clear it; a null
                    // result means the register could not be set up for this desk.
                    ECRHelpers.InitECR(ref _ecr, cashDesk);
                    if (_ecr == null)
                    {
                        MessageBox.Show(QuataVik.SME.Common.Resources.ECRInitFailed, QuataVik.SME.Common.Resources.ECRPrintLastCheckDuplicate, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    // Each flag is set only after its call returns, so a failed Connect leaves
                    // both flags false and the finally block does nothing.
                    _ecr.Connect();
                    ECRInit = true;
                    // Login must follow Connect; if login throws, operatorLogin stays false and
                    // cleanup only disconnects.
                    _ecr.OperatorLogin(int.Parse(cah.ECROperator), cah.ECROperatorPassword);
                    operatorLogin = true;

                    // The printTemplate argument chooses between the template and the last-receipt
                    // reprint.
                    if (printTemplate)
                        _ecr.PrintTemplate();
                    else
                        _ecr.PrintLastReceipt();
                }
            }
            catch (ECRException ex)
            {
                // Register errors are wrapped in an ASException carrying only the register's
                // message before reporting.
                Settings.ErrorHandler(new ASException(ex.Message));
            }
            catch (Exception ex)
            {
                // Any other failure, including the ASException for an unknown desk, goes to the
                // handler unchanged.
                Settings.ErrorHandler(ex);
            }
            finally
            {
                // Logout comes before disconnect. Errors here are swallowed so that cleanup never
                // hides the outcome already reported.
                try
                {
                    if (ECRInit)
                    {
                        if (operatorLogin)
                            _ecr.OperatorLogout();
                        _ecr.DisConnect();
                    }
                }
                catch
                {
                    //Игнорировать финализирующие
                }
            }
        }

        #endregion

        #region "E-Taxnet"

        /// <summary>
        /// Calls the shared e-invoicing export with false.
        /// </summary>
        private void ExportInvoiceForEInvoicing()
        {
            ExportInvoicesForEInvoicing(false);
        }

        /// <summary>
        /// Calls the same export with true; the flag is the only difference from
        /// ExportInvoiceForEInvoicing.
        /// </summary>
        private void ExportAccDocsForEInvoicing()
        {
            ExportInvoicesForEInvoicing(true);
        }

        #endregion
    }
}
