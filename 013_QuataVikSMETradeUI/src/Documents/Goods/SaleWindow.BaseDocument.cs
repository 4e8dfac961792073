/*
 * Turns the sale window into a return and, for a return against a base sale, fills it from that
 * sale. MakeReturnDocument picks the return kind. With an empty code field and a Yes answer, it
 * makes a return without a base (MTReturnFromCustomer). Otherwise it calls
 * SelectBaseSaleForReturn, which finds the base bill's ISN and then loads that bill through
 * LoadMTBillDocument with loadBaseDoc set. The methods share window state: _baseDocISN,
 * _docIsSale, _docType, _defaultCash, _defaultStorage and _materialsRowsList.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuataVik.ECRConnector;
using System.Windows.Input;
using QuataVik.SME.Core.UI;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Windows.Documents;
using DevExpress.Xpf.Bars;
using QuataVik.SME.Common.SmartEnums;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.UI.SmartEnums;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Client.Data;
using Ardalis.SmartEnum;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;


namespace QuataVik.SME.Trade.UI.Documents.Goods {
    public partial class SaleWindow {

        /// <summary>
        /// Switches the window into return mode. If no base sale is chosen, it puts the window back
        /// to a plain sale and leaves the display unchanged.
        /// </summary>
        private void MakeReturnDocument()
        {
            // Cleared first because only the base-document path sets it again, after the base bill
            // is loaded. A return without a base therefore never keeps an earlier base's cash
            // desk.
            _baseDocCash = "";

            // The no-base return is offered only when the code field is empty, and the dialog's
            // default answer is No. A filled code field, or a No answer, goes to the base-sale
            // path.
            if (string.IsNullOrWhiteSpace(CodeTextEdit.Text) && MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnWithoutBase,
                    QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                    MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                // This permission check runs here only in offline mode. A denial throws
                // ASException whose message names the document type's caption.
                if (Settings.IsOffline && !Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTReturnFromCustomer.Value).AllowAdd)
                {
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.DontHavePermissionToCreatePO, DocumentTypeSE.MTReturnFromCustomer.Caption));
                }
                _docIsSale = false;
                _docType = DocumentTypeSE.MTReturnFromCustomer;
            }
            else
            {
                if (Settings.IsOffline && !Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTBillReturn.Value).AllowAdd)
                {
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.DontHavePermissionToCreatePO, DocumentTypeSE.MTBillReturn.Caption));
                }

                // When no base sale is selected, the type is reset to MTBill and the method
                // returns before any return styling is applied.
                if (!SelectBaseSaleForReturn())
                {
                    _docIsSale = true;
                    _docType = DocumentTypeSE.MTBill;
                    return;
                }
            }

            // Theme-dependent colours on the totals area, the number caption and the number mark
            // the window as a return.
            TotalInfo.TotalFill.Fill = Settings.IsDarkTheme
                ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b")
                : (SolidColorBrush)new BrushConverter().ConvertFrom("#ffc7ce");

            SaleHeader.TB_SaleNumCaption.Text = QuataVik.SME.Trade.Common.Resources.ReturnWord + " N ";
            SaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme
                ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376")
                : (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
            SaleHeader.TB_SaleNum.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;
            SetNextDocumentNumber();

            MaterialInfo.TB_GoodName.Text = "";
            MaterialInfo.TB_GoodRowDetail.Text = "";

            // The code field still holds the entered ECR check number here, so the header shows it
            // as the base. For code "123" the text is " (" + Base resource + " 123) ". The field
            // and _realText are then cleared for item entry.
            if (string.IsNullOrWhiteSpace(CodeTextEdit.Text.Trim()) == false)
            {
                SaleHeader.TB_BaseDoc.Text = $" ({QuataVik.SME.Trade.Common.Resources.Base} {CodeTextEdit.Text.Trim()}) ";
                SaleHeader.TB_BaseDoc.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;
                CodeTextEdit.Text = "";
                _realText = "";
            }
            else
            {
                SaleHeader.TB_BaseDoc.Text = "";
            }

            // The title joins the caption and the number, giving the ReturnWord resource, then " N
            // ", then the document number.
            Title = SaleHeader.TB_SaleNumCaption.Text + SaleHeader.TB_SaleNum.Text;

            TotalInfo.TB_FromBonusCaption.Text = QuataVik.SME.Trade.Common.Resources.BonusRestore;

            // Only the two touch-screen modes have a button pad, and in both the return button's
            // caption becomes the Sale resource.
            if (TouchMode == POSScreenModesSE.TouchScreen.Value)
            {
                _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = QuataVik.SME.Trade.Common.Resources.Sale;
            }
            else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
            {
                _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnCaption.Text = QuataVik.SME.Trade.Common.Resources.Sale;
            }
        }

        /// <summary>
        /// Returns true only when a base ISN has been set; in that case it switches to MTBillReturn
        /// and loads the base bill into the window.
        /// </summary>
        private bool SelectBaseSaleForReturn()
        {
            // The search date comes from parsing the status-bar time text; Convert.ToDateTime
            // throws if that text is not a valid date.
            DateOnly baseDocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).Date.ToDateOnly();

            if (string.IsNullOrWhiteSpace(CodeTextEdit.Text) == false)
            {
                // Looks up sale bills (MTBill) by the ECR check number and date, in the local
                // database when offline or through the trade client when online.
                List<Guid> baseDocSaleList = Settings.IsOffline
                    ? Settings.LocalDBDocumentService.GetDocISNByECRN(CodeTextEdit.Text.Trim(), baseDocDate, DocumentTypeSE.MTBill.Value)
                    : TradeSettings.CreateTradeClient().CommonServices.GetDocISNByECRN(CodeTextEdit.Text.Trim(), baseDocDate, DocumentTypeSE.MTBill.Value);

                // Exactly one match is used directly. Offline with several matches, the first is
                // taken, and with none _baseDocISN is left as it was. Online with zero or several
                // matches, the user picks from a browser.
                if (baseDocSaleList.Count == 1)
                {
                    _baseDocISN = baseDocSaleList[0];
                }
                else if (Settings.IsOffline)
                {
                    if (baseDocSaleList.Count > 0)
                    {
                        _baseDocISN = baseDocSaleList[0];
                    }
                }
                else
                {
                    BaseECRCheckDocuments baseECRCheckDocuments = new BaseECRCheckDocuments(CodeTextEdit.Text.Trim(), Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), DocumentTypeSE.MTBill.Value.ToString());
                    if (TouchMode == POSScreenModesSE.Keyboard.Value)
                    {
                        ModalBrowser Mb = new ModalBrowser(baseECRCheckDocuments, false)
                        {
                            Owner = Owner,
                            WindowStartupLocation = WindowStartupLocation.CenterScreen
                        };
                        // A confirmed browser returns true, and the chosen row is read from its
                        // data view at the selected index.
                        if (Mb.Show())
                        {
                            BaseECRCheckDocumentsDataProvider.DataRow row = (BaseECRCheckDocumentsDataProvider.DataRow)Mb.DataView.Data[Mb.SelectedRowIndex];
                            if (row != null)
                            {
                                _baseDocISN = row.ISN;
                            }
                        }
                    }
                    else
                    {
                        TouchGridControl<BaseECRCheckDocumentsDataProvider.DataRow> touchGridControl =
                            new TouchGridControl<BaseECRCheckDocumentsDataProvider.DataRow>(this, baseECRCheckDocuments, "BaseECRCheckDocumentsGrid");

                        // A base is taken only when the dialog result is true and a row is
                        // selected.
                        if (touchGridControl.ShowDialog().Value && touchGridControl.SelectedRow != null)
                        {
                            _baseDocISN = touchGridControl.SelectedRow.ISN;
                        }
                    }
                }
            }
            else
            {
                // Without a code, the user browses processed sale bills dated from 30 days before
                // the status-bar date up to that date.
                IDropDownView dwindow;
                if (Settings.IsOffline)
                {
                    // The offline list is further limited to currency "AMD" and MTBill documents,
                    // with the newest first.
                    dwindow = new LocalDBDocuments {
                        StartDate = baseDocDate.AddDays(-30),
                        EndDate = baseDocDate,
                        CurrCode = "AMD",
                        DocumentState = DocumentStateSE.Processed.Value,
                        DocType = DocumentTypeSE.MTBill.Value.ToString(),
                        OrderByAscedning = false};
                }
                else
                {
                    // The online journal is limited to MTBill and filtered by the current
                    // _partnerCode.
                    DocumentsJournal dj = new DocumentsJournal(this, ReportTypesSE.BillDocument, new HashSet<short> { DocumentTypeSE.MTBill.Value }, true) {
                        StartDate = baseDocDate.AddDays(-30),
                        EndDate = baseDocDate,
                        PartnerCode = _partnerCode,
                        DocState = DocumentStateSE.Processed.ValueUI
                    };
                    dwindow = dj;
                }

                if (TouchMode == POSScreenModesSE.Keyboard.Value)
                {
                    ModalBrowser Mb = new ModalBrowser(dwindow, false)
                    {
                        Owner = Owner,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };

                    if (Mb.Show())
                    {
                        // The row's key member is cast to Guid, so the view's key must be the
                        // document ISN.
                        _baseDocISN = (Guid)dwindow.KeyMember(Mb.SelectedRowIndex);
                    }
                }
                else
                {
                    TouchGridControl<TradeDocumentDataRow> touchGridControl = new TouchGridControl<TradeDocumentDataRow>(this, dwindow, dwindow.Name);
                    if (touchGridControl.ShowDialog().Value && touchGridControl.SelectedRow != null)
                    {
                        _baseDocISN = touchGridControl.SelectedRow.ISN;
                    }
                }
            }

            // An empty ISN means nothing was selected, so the window is left as a sale.
            if (_baseDocISN == Guid.Empty)
            {
                return false;
            }

            // Return state is set before the bill is loaded. LoadMTBillDocument later overwrites
            // _sumFromRound with the bill's own value.
            _docIsSale = false;
            _docType = DocumentTypeSE.MTBillReturn;
            _sumFromRound = 0;
            MTBill document;

            if (Settings.IsOffline)
            {
                document = Settings.LocalDBDocumentService.Load<MTBill>(_baseDocISN);
            }
            else
            {
                document = Settings.DocumentService.Load<MTBill>(_baseDocISN);
            }

            // If the bill cannot be loaded, the method still goes on and returns true, and the
            // rows and totals keep their earlier contents.
            if (document != null)
            {
                // Zeroed before loading so the added-bonus box, which shows this value, reads 0
                // for the return.
                document.SumAddedBonus = 0;

                LoadMTBillDocument(document, true);

                // Replaces the gross cash shown by LoadMTBillDocument with the net cash actually
                // kept: cash 10000 with change 1500 shows 8500.
                TotalInfo.TB_Cash.Text = (document.SummaCash.Value - document.SummaChange.Value).CurrencyFormat();
            }

            // The order matters. _defaultCash holds the base bill's cash desk right after loading,
            // so it is saved as _baseDocCash before the defaults are reset from parameters.
            // Swapping these lines would lose the base cash desk.
            _baseDocCash = _defaultCash;
            _defaultStorage = Settings.ParametersService.DefaultStorage();
            _defaultCash = Settings.ParametersService.DefaultCash();

            // Each copied row gets the current default storage in place of the storage stored on
            // the base bill.
            foreach (var row in _materialsRowsList)
            {
                row.Storage = _defaultStorage;
            }

            // Makes the last row current, so the grid focuses the end of the list; an empty list
            // leaves the current item unchanged.
            if (_materialsRowsList.Count > 0)
            {
                GridControl.CurrentItem = _materialsRowsList[_materialsRowsList.Count - 1];
            }

            UpdateChangeOrPaySum();
            SetPaymentsVisibility();

            return true;
        }

        /// <summary>
        /// Copies a bill's header, totals and rows into the window state. With loadBaseDoc set, the
        /// bill is the base of a return: its ECR check numbers are not copied, deleted rows are
        /// skipped and marking lists are cleared.
        /// </summary>
        private void LoadMTBillDocument(MTBill mTBillDocument, bool loadBaseDoc = false)
        {
            SaleHeader.TB_SaleNum.Text = mTBillDocument.DocNum;

            // ECR check numbers belong to the original sale's receipt, so they are taken only when
            // the bill itself is being shown.
            if (!loadBaseDoc)
            {
                _ecrCheckNum = mTBillDocument.ECRCheckNum;
                _prePaymentECRCheckNum = mTBillDocument.PrePaymentECRCheckNum;
            }

            StatusBar.TB_Time.Text = mTBillDocument.DocDate.ToString();
            _vatType = mTBillDocument.VATType;
            _currCode = mTBillDocument.CurrCode;
            _defaultStorage = mTBillDocument.Storage;
            _defaultCash = mTBillDocument.CashDesk;
            _partnerCode = mTBillDocument.PartnerContractGroup.PartnerCode;
            _partnerID = mTBillDocument.PartnerID;
            _contract = mTBillDocument.PartnerContractGroup.ContractCode;
            _defaultSalesConsultant = mTBillDocument.SalesConsultant;
            BonusInfo.TB_DiscountPercent.Text = mTBillDocument.Discount.CurrencyFormat(6, 2);
            _bankAcquiringPartner = mTBillDocument.BankAcquiring.PartnerCode;
            _bankAcquiringContract = mTBillDocument.BankAcquiring.ContractCode;
            _prepaymentPartnerCode = mTBillDocument.PrepaymentGroup.PartnerCode;
            _prepaymentContractCode = mTBillDocument.PrepaymentGroup.ContractCode;
            _posTerminalType = mTBillDocument.POSTerminalType;
            _posTerminalID = mTBillDocument.POSTerminalID;
            _posTerminalAddress = mTBillDocument.POSTerminalAddress;
		    _ecrCRN = mTBillDocument.ECRCRN;
            // The non-cash flag is set only for a positive card sum; a zero card sum leaves it
            // false.
            _nonCashPaymentMethodSelected = mTBillDocument.SummaPlCard > 0;
            _nonCashPaymentMethod = mTBillDocument.NonCashPaymentMethod;
            _nonCashPaymentId = mTBillDocument.PaymentId;
            _paymentAccepted = mTBillDocument.PaymentAccepted;
            ChangeTotalInfoNOCashCaption();

            // The partner's tax code is looked up only when the bill asks for the TIN to be
            // printed and the partner is found in the cache; otherwise _partnerTaxCode keeps its
            // earlier value.
            if (mTBillDocument.PrintPartnerTinOnCheck == true)
            {
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItemById(mTBillDocument.PartnerID, false);
                if (partner != null)
                {
                    _partnerTaxCode = partner.TaxCode;
                }
            }

            _sumFromRound = mTBillDocument.SumFromRound;
            TotalInfo.TB_Total.Text = mTBillDocument.Summ.Value.CurrencyFormat();
            TotalInfo.TB_Cash.Text = mTBillDocument.SummaCash.Value.CurrencyFormat();
            TotalInfo.TB_MustPay.Text = mTBillDocument.SummaChange.Value.CurrencyFormat();
            TotalInfo.TB_NoCash.Text = mTBillDocument.SummaPlCard.Value.CurrencyFormat();
            TotalInfo.TB_FromBonus.Text = mTBillDocument.SummaPayByBonus.Value.CurrencyFormat();
            TotalInfo.TB_FromPrePay.Text = mTBillDocument.SummaPrePayment.Value.CurrencyFormat();
            TotalInfo.TB_CreditSale.Text = mTBillDocument.SummaCredit.Value.CurrencyFormat();
            _maxRowID = mTBillDocument.MaxRowID;

            // Sums DiscountSumma over the rows actually added: two rows with 50 and 25 give a
            // displayed discount of 75.
            decimal discount = 0;
            // Cleared first so that rows from the previous document do not remain alongside the
            // loaded ones.
            _materialsRowsList.Clear();
            foreach (MTInvoiceBase.MTInvoiceSpecificationRow row in mTBillDocument.MTList)
            {
                if (loadBaseDoc)
                {
                    // For a base document only non-deleted rows are copied, and each row's marking
                    // list is emptied before wrapping, so no marking codes carry over from the
                    // sale to the return.
                    if (Convert.ToBoolean(!row.IsDeleted))
                    {
                        row.MarkingList.Clear();
                        SaleRow saleRow = new SaleRow(row);
                        _materialsRowsList.Add(saleRow);
                        discount = Convert.ToDecimal(discount + row.DiscountSumma);
                        ChangeMarkingStatus(saleRow);
                    }
                }
                else
                {
                    SaleRow saleRow = new SaleRow(row);
                    _materialsRowsList.Add(saleRow);
                    discount = Convert.ToDecimal(discount + row.DiscountSumma);
                    ChangeMarkingStatus(saleRow);
                }
            }

            TotalInfo.TB_Discount.Text = discount.CurrencyFormat();

            SetStatusBar_Quantity();

            _saleConsultantCode = mTBillDocument.SalesConsultant;
            SetStatusBar_SaleConsultant(_saleConsultantCode);
            ModifySaleConsultantCardButtonText(_saleConsultantCode);

            // When no contract is found, the card info and the added-bonus box are left unchanged.
            PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetContract(_partnerCode, _contract, out var partnerCacheRow, false);
            if (contractRow != null)
            {
                // A contract without a discount card is shown by partner code with an empty
                // card-number box; otherwise the card number itself is used.
                if (string.IsNullOrWhiteSpace(contractRow.DiscountCard))
                {
                    FillPartnerCardInfo(_partnerCode, partnerCacheRow, contractRow, false);
                    BonusInfo.TB_CardNumber.Text = "";
                }
                else
                {
                    FillPartnerCardInfo(contractRow.DiscountCard, partnerCacheRow, contractRow, false);
                }
                BonusInfo.TB_AddedBonus.Text = mTBillDocument.SumAddedBonus.Value.CurrencyFormat();
                UpdateAccumulatedBonusText();
            }

            // Called last so that the pole display and the row-change handling see the fully
            // loaded rows and partner.
            SetBuyerInfoToPoleDisplay();
            RowChanged();
        }
    }
}
