/*
 * Switches the point-of-sale window from sale mode to return mode and fills it from stored
 * documents. MakeReturnDocument chooses between a return without a base and a bill return. For a
 * bill return, SelectBaseSaleForReturn finds the original bill, either by receipt number or
 * through a touch grid picker, and loads it with LoadMTBillDocument. LoadMTBillDocument and
 * LoadMTReturnFromCustomerDocument copy a document's header into the window's shared private
 * fields and text boxes, rebuild _materialsRowsList from its specification rows and total their
 * discounts. Lookups and loads read the local database when Settings.IsOffline is set and the
 * server otherwise.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using Resources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using BasePOSSaleWindow = QuataVik.SME.Trade.UI.Documents.Base.BasePOSSaleWindow;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

#endregion

#nullable disable

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    #region Private Methods

    /// <summary>
    /// Chooses the return kind from the search box and the user's answer. An empty box plus Yes
    /// gives a return without a base. A filled box, or the answer No, leads to base bill selection.
    /// If no base is chosen, the method returns before the document type, colours or header change.
    /// </summary>
    private void MakeReturnDocument()
    {
        // Cleared first so a return without a base carries no base cash desk;
        // SelectBaseSaleForReturn sets it again once a base bill is loaded.
        _baseDocCash = "";
        if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text)
            && MessageBox.Show(TradeResources.ReturnWithoutBase, TradeResources.ProgramName, MessageBoxButton.YesNo,
                    MessageBoxImage.Question, MessageBoxResult.No)
                == MessageBoxResult.Yes)
            {
                // The permission check runs only offline, and the throw leaves _docType and
                // _docIsSale unchanged.
                if (Settings.IsOffline && !Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTReturnFromCustomer.Value).AllowAdd)
                    throw new ASException(string.Format(SME.Common.Resources.DontHavePermissionToCreatePO, DocumentTypeSE.MTReturnFromCustomer.Caption));
                _docIsSale = false;
                _docType = DocumentTypeSE.MTReturnFromCustomer;
            }
            else
            {
                if (Settings.IsOffline && !Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTBillReturn.Value).AllowAdd)
                    throw new ASException(string.Format(SME.Common.Resources.DontHavePermissionToCreatePO, DocumentTypeSE.MTBillReturn.Caption));
                // False means no base bill ISN was obtained, so the window keeps its sale mode,
                // number and title.
                if (!SelectBaseSaleForReturn())
                    return;
                _docIsSale = false;
                _docType = DocumentTypeSE.MTBillReturn;
            }

        // Return mode gets its own totals background and caption colour, each chosen by theme.
        _modernPOSSaleTotalUserControl.SamplePOSTotalsControl.Background = Settings.IsDarkTheme
            ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b")
            : (SolidColorBrush)new BrushConverter().ConvertFrom("#ffc7ce");


        SamplePOSSaleHeader.TB_SaleNumCaption.Text = TradeResources.ReturnWord + " N ";
        SamplePOSSaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme
            ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376")
            : (SolidColorBrush)new BrushConverter().ConvertFrom("#dd0326");
        // The number takes the caption's brush so both read as one return label.
        SamplePOSSaleHeader.TB_SaleNum.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;

        // Runs after _docType is set, so it sees the return type.
        SetNextDocumentNumber();

        _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = "";
        _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = "";
        _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = "";

        // When a bill return was found by receipt number, the search text is still present here.
        // It is shown as the base label and then cleared together with _realText, so the next scan
        // starts empty.
        if (!string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim()))
        {
            SamplePOSSaleHeader.TB_BaseDoc.Text =
                $" ({TradeResources.Base} {_posSearchPanelControl.CodeSearchTextEdit.Text.Trim()}) ";
            SamplePOSSaleHeader.TB_BaseDoc.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;
            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
            _realText = "";
        }
        else
        {
            SamplePOSSaleHeader.TB_BaseDoc.Text = "";
        }

        // The title joins caption and number, so the caption text "N " followed by number 15 gives
        // "N 15" after the resource word.
        Title = SamplePOSSaleHeader.TB_SaleNumCaption.Text + SamplePOSSaleHeader.TB_SaleNum.Text;

        // In return mode the return button's caption offers switching back to a sale.
        _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = TradeResources.Sale;
    }

    /// <summary>
    /// Returns false only when no base bill ISN is set. Otherwise it loads that bill into the
    /// window as the base of the return and returns true.
    /// </summary>
    private bool SelectBaseSaleForReturn()
    {
        // Takes the status bar clock text without its time part. It is the date used for the
        // receipt lookup and the end of the 30-day journal range.
        var defaultDate = Convert.ToDateTime(StatusBar.TB_Time.Text).Date.ToDateOnly();
        MTBill dataRow;

        if (!string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
        {
            // Uses the trimmed search text as a receipt number and asks for bill ISNs on that
            // date.
            var dataRows = Settings.IsOffline
                ? Settings.LocalDBDocumentService.GetDocISNByECRN(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim(), defaultDate, DocumentTypeSE.MTBill.Value)
                : TradeSettings.CreateTradeClient().CommonServices.GetDocISNByECRN(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim(), defaultDate,
                    DocumentTypeSE.MTBill.Value);

            // One match is taken directly. Offline, the first match is taken without a picker.
            // Online, any other count opens a grid of matching receipts.
            if (dataRows.Count == 1)
            {
                _baseDocISN = dataRows[0];
            }
            else if (Settings.IsOffline)
            {
                _baseDocISN = dataRows[0];
            }
            else
            {
                var baseECRCheckDocuments = new BaseECRCheckDocuments(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim(), Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), DocumentTypeSE.MTBill.Value.ToString());
                var touchWindow = new TouchGridControl<BaseECRCheckDocumentsDataProvider.DataRow>(this, baseECRCheckDocuments, "BaseECRCheckDocumentsGrid");
                // Both a true dialog result and a selected row are needed; otherwise _baseDocISN
                // keeps its current value.
                if (touchWindow.ShowDialog().GetValueOrDefault() && touchWindow.SelectedRow != null)
                {
                    _baseDocISN = touchWindow.SelectedRow.ISN;
                }
            }
        }
        else
        {
            // With no receipt number, the user browses processed bills from day D minus 30 through
            // day D. The offline journal is also fixed to currency "AMD" and lists newest first;
            // the online one is limited to the current _partnerCode.
            IDropDownView documentsJournal;
            if (Settings.IsOffline)
            {
                documentsJournal = new LocalDBDocuments
                {
                    StartDate = defaultDate.AddDays(-30),
                    EndDate = defaultDate,
                    CurrCode = "AMD",
                    DocumentState = DocumentStateSE.Processed.Value,
                    DocType = DocumentTypeSE.MTBill.Value.ToString(),
                    OrderByAscedning = false
                };
            }
            else
            {
                documentsJournal =
                    new DocumentsJournal(this, ReportTypesSE.BillDocument, [DocumentTypeSE.MTBill.Value],
                        true)
                    {
                        StartDate = defaultDate.AddDays(-30),
                        EndDate = defaultDate,
                        PartnerCode = _partnerCode,
                        DocState = DocumentStateSE.Processed.ValueUI
                    };
            }

            var touchWindow = new TouchGridControl<TradeDocumentDataRow>(this, documentsJournal, documentsJournal.Name);
            if (touchWindow.ShowDialog().GetValueOrDefault() && touchWindow.SelectedRow != null)
            {
                _baseDocISN = touchWindow.SelectedRow.ISN;
            }
        }

        // Guid.Empty means neither path set a base document.
        if (_baseDocISN == Guid.Empty)
        {
            return false;
        }

        // Reset before loading; LoadMTBillDocument then takes the value from the bill.
        _sumFromRound = 0;
        if (Settings.IsOffline)
        {
            dataRow = Settings.LocalDBDocumentService.Load<MTBill>(_baseDocISN);
        }
        else
            dataRow = Settings.DocumentService.Load<MTBill>(_baseDocISN, true, false);

        if (dataRow != null)
        {
            // The added bonus is zeroed on the loaded copy, so the return starts with none.
            dataRow.SumAddedBonus = 0;

            // With loadBaseDoc true, the window keeps its own check numbers, skips deleted rows
            // and drops marking lists.
            LoadMTBillDocument(dataRow, true);

            // Replaces the cash box with the cash the bill kept: paid 10000 with change 1500 gives
            // 8500.
            _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text = (dataRow.SummaCash.Value - dataRow.SummaChange.Value).CurrencyFormat(16, 2);
        }

        // LoadMTBillDocument has just set _defaultCash to the bill's cash desk. It is captured
        // here because the next lines replace it with the parameter default.
        _baseDocCash = _defaultCash;

        // Storage and cash desk revert to the configured defaults, and every loaded row is moved
        // to the default storage rather than the base bill's.
        _defaultStorage = Settings.ParametersService.DefaultStorage();
        _defaultCash = Settings.ParametersService.DefaultCash();
        foreach (var saleRow in _materialsRowsList)
        {
            saleRow.Storage = _defaultStorage;
        }

        // Focuses the last row; with an empty list no row is selected.
        if (_materialsRowsList.Count > 0)
        {
            MaterialsGridControl.CurrentItem = _materialsRowsList[^1];
        }

        // Recomputes change or amount due from the cash value set above.
        UpdateChangeOrPaySum();

        return true;
    }

    /// <summary>
    /// Copies a saved bill into the window's fields, text boxes and row list. loadBaseDoc is true
    /// when the bill is only the base of a return.
    /// </summary>
    private void LoadMTBillDocument(MTBill mTBillDocument, bool loadBaseDoc = false)
    {
        SamplePOSSaleHeader.TB_SaleNum.Text = mTBillDocument.DocNum;
        // Check numbers come from the bill only when the bill itself is opened; a return keeps its
        // own values.
        if (!loadBaseDoc)
        {
            _ecrCheckNum = mTBillDocument.ECRCheckNum;
            _prePaymentECRCheckNum = mTBillDocument.PrePaymentECRCheckNum;
        }
        
        StatusBar.TB_Time.Text = mTBillDocument.DocDate.ToString();
        _sumFromRound = mTBillDocument.SumFromRound;
        // Summ, SummaCash, SummaPlCard and SummaChange are read with .Value, so a null amount
        // throws InvalidOperationException. TB_MustPay receives the change amount.
        _modernPOSSaleTotalUserControl.TB_Total.Text = mTBillDocument.Summ!.Value.CurrencyFormat(16, 2);
        _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text = mTBillDocument.SummaCash!.Value.CurrencyFormat(16, 2);
        _modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text = mTBillDocument.SummaPlCard!.Value.CurrencyFormat(16, 2);
        _modernPOSSaleTotalUserControl.TB_MustPay.Text = mTBillDocument.SummaChange!.Value.CurrencyFormat(16, 2);
        _vatType = mTBillDocument.VATType;
        _currCode = mTBillDocument.CurrCode;
        _defaultStorage = mTBillDocument.Storage;
        _defaultCash = mTBillDocument.CashDesk;
        _partnerCode = mTBillDocument.PartnerContractGroup.PartnerCode;
        _partnerID = mTBillDocument.PartnerID;
        _contract = mTBillDocument.PartnerContractGroup.ContractCode;
        _defaultSalesConsultant = mTBillDocument.SalesConsultant;
        _modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text = mTBillDocument.Discount.CurrencyFormat(6, 2);
        _bankAcquiringPartner = mTBillDocument.BankAcquiring.PartnerCode;
        _bankAcquiringContract = mTBillDocument.BankAcquiring.ContractCode;
        _prepaymentPartnerCode = mTBillDocument.PrepaymentGroup.PartnerCode;
        _prepaymentContractCode = mTBillDocument.PrepaymentGroup.ContractCode;
        _posTerminalType = mTBillDocument.POSTerminalType;
        _ecrCRN = mTBillDocument.ECRCRN;
        _nonCashPaymentMethod = mTBillDocument.NonCashPaymentMethod;
        _nonCashPaymentId = mTBillDocument.PaymentId;
        // Any positive card amount marks non-cash payment as selected, and zero clears it.
        _nonCashPaymentMethodSelected = mTBillDocument.SummaPlCard > 0;
        _paymentAccepted = mTBillDocument.PaymentAccepted;
        // The tax code is fetched only when the bill prints it; a cache miss leaves
        // _partnerTaxCode as it was.
        if (mTBillDocument.PrintPartnerTinOnCheck.Value)
        {
            var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItemById(mTBillDocument.PartnerID);
            if (partnerCacheRow != null)
                _partnerTaxCode = partnerCacheRow.TaxCode;
        }

        _maxRowID = mTBillDocument.MaxRowID;

        // Totals DiscountSumma over the rows that get loaded, so rows of 200 and 50 give 250.
        var discountSumma = 0.00M;
        _materialsRowsList.Clear();
        foreach (var specRow in mTBillDocument.MTList)
        {
            // For a base load, rows whose IsDeleted is true or null are skipped and marks are
            // cleared. Otherwise every row, deleted or not, is kept with its marks.
            if (loadBaseDoc)
            {
                if (specRow.IsDeleted != false) continue;

                specRow.MarkingList.Clear();
                var materialsRow = new SaleRow(specRow);
                _materialsRowsList.Add(materialsRow);
                discountSumma = discountSumma + specRow.DiscountSumma;

                ChangeMarkingStatus(materialsRow);
            }
            else
            {
                var materialsRow = new SaleRow(specRow);
                _materialsRowsList.Add(materialsRow);
                discountSumma = discountSumma + specRow.DiscountSumma;

                ChangeMarkingStatus(materialsRow);
            }
        }

        _modernPOSSaleTotalUserControl.TB_Discount.Text = discountSumma.CurrencyFormat(16, 2);
        SetStatusBar_Quantity();
        _saleConsultantCode = mTBillDocument.SalesConsultant;
        SetStatusBar_SaleConsultant(_saleConsultantCode);

        // Looks up the contract by partner code. Without a discount card, the partner code fills
        // the card info and the card number box is emptied; with a card, the card number is used.
        var contract = TradeSettings.TradeCacheService.Partner.GetContract(_partnerCode, _contract, out var billingContact);
        if (contract != null)
        {
            if (string.IsNullOrWhiteSpace(contract.DiscountCard))
            {
                FillPartnerCardInfo(_partnerCode, billingContact, contract);
                _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = "";
            }
            else
                FillPartnerCardInfo(contract.DiscountCard, billingContact, contract);
        }

        // Runs last, after the rows, totals and partner info are in place.
        SetBuyerInfoToPoleDisplay();
        RowChanged();
    }

    /// <summary>
    /// Opens a saved return. BaseISN restores the link to the original bill in _baseDocISN.
    /// </summary>
    private void LoadMTReturnFromCustomerDocument(MTReturnFromCustomerBase mtReturnFromCustomerBase)
    {
        SamplePOSSaleHeader.TB_SaleNum.Text = mtReturnFromCustomerBase.DocNum;
        StatusBar.TB_Time.Text = mtReturnFromCustomerBase.DocDate.ToString();
        _baseDocISN = mtReturnFromCustomerBase.BaseISN;
        _vatType = mtReturnFromCustomerBase.VATType;
        _currCode = mtReturnFromCustomerBase.CurrCode;
        _defaultStorage = mtReturnFromCustomerBase.Storage;
        _defaultCash = mtReturnFromCustomerBase.CashDesk;
        _partnerCode = mtReturnFromCustomerBase.PartnerContractGroup.PartnerCode;
        _partnerID = mtReturnFromCustomerBase.PartnerID;
        _contract = mtReturnFromCustomerBase.PartnerContractGroup.ContractCode;
        _sumFromRound = mtReturnFromCustomerBase.SumFromRound;
        _bankAcquiringContract = mtReturnFromCustomerBase.BankAcquiring.ContractCode;
        _bankAcquiringPartner = mtReturnFromCustomerBase.BankAcquiring.PartnerCode;
        _ecrCheckNum = mtReturnFromCustomerBase.ECRCheckNum;
        // Only an MTBillReturn carries these fields, and the cast is guarded by POType. For other
        // types these fields keep their earlier values.
        if (mtReturnFromCustomerBase.POType == DocumentTypeSE.MTBillReturn.Value)
        {
            var materialsBillPosReturn = (MTBillReturn)mtReturnFromCustomerBase;
            _nonCashPaymentMethod = materialsBillPosReturn.NonCashPaymentMethod;
            _posTerminalType = materialsBillPosReturn.POSTerminalType;
            _prePaymentECRCheckNum = materialsBillPosReturn.PrePaymentECRCheckNum;
            _nonCashPaymentMethodSelected = materialsBillPosReturn.ECRReturnByCardSum > 0;
        }
        PaymentRefundAccepted = mtReturnFromCustomerBase.PaymentRefundAccepted;

        // This lookup passes _partnerID where the bill loader passes the partner code.
        var contract = TradeSettings.TradeCacheService.Partner.GetContract(_partnerID, _contract, out var billingContact);
        if (contract != null)
        {
            if (string.IsNullOrWhiteSpace(contract.DiscountCard))
            {
                FillPartnerCardInfo(_partnerCode, billingContact, contract);
                _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = "";
            }
            else
                FillPartnerCardInfo(contract.DiscountCard, billingContact, contract);
        }

        // The cash and card boxes show the refunded amounts, not the amounts paid.
        _modernPOSSaleTotalUserControl.TB_Total.Text = mtReturnFromCustomerBase.Summ.Value.CurrencyFormat(16, 2);
        _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text = mtReturnFromCustomerBase.ECRReturnByCashSum.CurrencyFormat(16, 2);
        _modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text = mtReturnFromCustomerBase.ECRReturnByCardSum.CurrencyFormat(16, 2);

        _maxRowID = mtReturnFromCustomerBase.MaxRowID;
        var discountSumma = 0.00M;
        _materialsRowsList.Clear();
        // Every row, deleted ones too, goes into the list. Only rows with IsDeleted false add to
        // the discount, and a null DiscountSumma counts as 0.
        foreach (var mtRetFromCustSpecificationRow in mtReturnFromCustomerBase.MTList)
        {
            var materialsRow = new SaleRow(mtRetFromCustSpecificationRow);
            _materialsRowsList.Add(materialsRow);
            if (mtRetFromCustSpecificationRow.IsDeleted == false)
            {
                discountSumma = discountSumma + mtRetFromCustSpecificationRow.DiscountSumma.GetValueOrDefault();
            }

            ChangeMarkingStatus(materialsRow);
        }

        _modernPOSSaleTotalUserControl.TB_Discount.Text = discountSumma.CurrencyFormat(16, 2);
        SetStatusBar_Quantity();
        // With no contract, the discount panel is emptied and hidden and the percent is set to
        // zero.
        if (string.IsNullOrWhiteSpace(_contract))
        {
            _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = "";
            _modernPOSSaleDiscountInfoUserControl.TB_CardHolderName.Text = "";
            _modernPOSSaleDiscountInfoUserControl.DiscountGrid.Visibility = Visibility.Hidden;
            _modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text = 0.00M.CurrencyFormat(6, 2);
        }

        SetBuyerInfoToPoleDisplay();
        RowChanged();
    }

    #endregion
}
