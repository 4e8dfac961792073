/*
 * Builds sale, sale-return and return-from-customer documents from the POS window's current state,
 * and handles the Return button that moves the window between its sale and return modes. The two
 * outer Fill methods pick the document object. Offline mode uses the local database and online
 * mode uses the document service. An empty deferred ISN creates a new document, and any other
 * value loads the deferred one. The CommonFields methods then overwrite its header from window
 * fields and TotalInfo/BonusInfo text boxes and rebuild its item list from _materialsRowsList.
 * Both return kinds share one row converter.
 */
using System;
using System.Windows.Media;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Fills an MTBill the caller has already created or loaded, and returns that same
        /// instance. Every header field is overwritten from window state, so values stored in a
        /// loaded deferred bill do not survive except where a step below is conditional.
        /// </summary>
        private MTBill FillMTBillDocumentCommonFields(MTBill mtBillDocument)
        {
            mtBillDocument.PrintTemplateDocumentType = 18;
            mtBillDocument.IsDeferred = _isDeferred;
            mtBillDocument.DocNum = SaleHeader.TB_SaleNum.Text;
            mtBillDocument.ECRCheckNum = _ecrCheckNum;
            // DocDate is changed only when the status bar shows a time, so a blank clock keeps the
            // document's existing date. Convert.ToDateTime parses with the current culture and
            // throws on text it cannot read.
            if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
                mtBillDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
            // The sale stores the mapped VAT type, as the sale return does. The
            // return-from-customer document stores _vatType unmapped.
            mtBillDocument.VATType = Common.Methods.VATAndRetailVATMapping(_vatType, false);
            mtBillDocument.CurrCode = _currCode;
            mtBillDocument.Storage = _defaultStorage;
            mtBillDocument.CashDesk = _defaultCash;
            mtBillDocument.CashierShiftNumber = _currentShiftNum;
            mtBillDocument.PartnerContractGroup.PartnerCode = _partnerCode;
            mtBillDocument.PartnerContractGroup.ContractCode = _contract;
            mtBillDocument.PrePaymentECRCheckNum = _prePaymentECRCheckNum;
            mtBillDocument.PrintPartnerTinOnCheck = !string.IsNullOrWhiteSpace(_partnerTaxCode);
            mtBillDocument.PrepaymentGroup.PartnerCode = _prepaymentPartnerCode;
            mtBillDocument.PrepaymentGroup.ContractCode = _prepaymentContractCode;
            mtBillDocument.SalesConsultant = _saleConsultantCode;
            // These amounts are parsed straight from displayed text, so an empty or non-numeric
            // box throws FormatException and aborts the whole fill.
            mtBillDocument.Discount = Convert.ToDecimal(BonusInfo.TB_DiscountPercent.Text);
            mtBillDocument.BankAcquiring.PartnerCode = _bankAcquiringPartner;
            mtBillDocument.BankAcquiring.ContractCode = _bankAcquiringContract;
            mtBillDocument.NonCashPaymentMethod = _nonCashPaymentMethod;
            mtBillDocument.PaymentId = _nonCashPaymentId;
            mtBillDocument.PaymentAccepted = _paymentAccepted;
            mtBillDocument.POSTerminalType = _posTerminalType;
            mtBillDocument.POSTerminalID = _posTerminalID;
            mtBillDocument.POSTerminalAddress = _posTerminalAddress;
            mtBillDocument.ECRCRN = _ecrCRN;
            mtBillDocument.Summ = Convert.ToDecimal(TotalInfo.TB_Total.Text);
            mtBillDocument.SummaCash = Convert.ToDecimal(TotalInfo.TB_Cash.Text);
            // For a sale, the must-pay box is stored as the change amount; the return documents
            // instead subtract it from cash.
            mtBillDocument.SummaChange = Convert.ToDecimal(TotalInfo.TB_MustPay.Text);
            mtBillDocument.SumFromRound = _sumFromRound;
            mtBillDocument.SummaPlCard = Convert.ToDecimal(TotalInfo.TB_NoCash.Text);
            // This must stay after the card and terminal assignments and after SummaPlCard is
            // read. With no card amount it blanks the acquiring partner, contract and terminal
            // fields and zeroes the non-cash method. PaymentId, PaymentAccepted and ECRCRN keep
            // the values set above.
            if (mtBillDocument.SummaPlCard == 0)
            {
                mtBillDocument.BankAcquiring.PartnerCode = "";
                mtBillDocument.BankAcquiring.ContractCode = "";
                mtBillDocument.POSTerminalType = "";
                mtBillDocument.POSTerminalID = "";
                mtBillDocument.POSTerminalAddress = "";
                mtBillDocument.NonCashPaymentMethod = 0;
            }
            mtBillDocument.SummaCredit = Convert.ToDecimal(TotalInfo.TB_CreditSale.Text);
            mtBillDocument.SummaPayByBonus = Convert.ToDecimal(TotalInfo.TB_FromBonus.Text);
            mtBillDocument.SummaPrePayment = Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text);
            mtBillDocument.SumAddedBonus = Convert.ToDecimal(BonusInfo.TB_AddedBonus.Text);
            // VAT sum and comment are reset on every fill, including for a loaded deferred bill.
            mtBillDocument.SummVAT = 0;
            mtBillDocument.Comment = "";
            mtBillDocument.Owner = LoginService.UserName;
            mtBillDocument.MaxRowID = _maxRowID;
            mtBillDocument.SalesConsultant = _saleConsultantCode;
            mtBillDocument.PrePaymentCashAmount = _summaCashSubtractBonus;
            mtBillDocument.PrePaymentCardAmount = _summaPlCardSubtractBonus;
            // The list is cleared first so a loaded deferred bill does not keep stale rows.
            // Deleted rows are still copied, carrying their IsDeleted flag, unlike the
            // return-from-customer fill.
            mtBillDocument.MTList.Clear();
            foreach (SaleRow s in _materialsRowsList)
            {
                var resRow = new MTInvoiceBase.MTInvoiceSpecificationRow
                {
                    ItemType = s.ItemType,
                    Storage = s.Storage,
                    ItemCode = s.ItemCode,
                    ItemID = s.ItemID,
                    ItemName = s.ItemName,
                    UnitCode = s.UnitCode,
                    UnitBrief = s.UnitBrief,
                    Quantity = s.Quantity,
                    Price = s.Price,
                    Discount = s.Discount,
                    DiscountPrice = s.DiscountPrice,
                    UsedBonus = s.UsedBonus,
                    AccumulatedBonus = s.AccumulatedBonus,
                    Summa = s.Summa,
                    DiscountSumma = s.DiscountSumma,
                    BeginSumma = s.BeginSumma,
                    BarCode = s.BarCode,
                    VAT = s.VAT,
                    RowID = s.RowID,
                    IsPartySelected = s.IsPartySelected,
                    RowDescription = s.RowDescription,
                    IsDeleted = s.IsDeleted,
                    IsGift = s.IsGift,
                    IsStorageRequired = s.IsStorageRequired,
                    MarkingList = s.MarkingList,
                    IsRowMarkable = s.IsRowMarkable,
                };

                mtBillDocument.MTList.Add(resRow);
            }

            // The discount log is replaced only when the calculator has one; with a null log the
            // document keeps whatever list it already held.
            if (_discountsCalculator.Log != null)
            {
                mtBillDocument.DiscountLogsList = _discountsCalculator.Log;
            }

            return mtBillDocument;
        }

        /// <summary>
        /// Chooses the sale-return object in four cases. Offline with an empty ISN creates it
        /// through OfflineModeHelper, and offline with an ISN loads it from the local DB. Online
        /// with an empty ISN creates it through DocumentService, and online with an ISN loads it
        /// there. For example, online with _deferredISN set loads the deferred return. The chosen
        /// object then goes through the common filler.
        /// </summary>
        private MTBillReturn FillMTBillReturnDocument()
        {
            MTBillReturn mTBillReturnDocument = IsOffline ? _deferredISN == Guid.Empty ? OfflineModeHelper.CreateOfflineModeMTBillReturnDocument() :
                LocalDBDocumentService.Load<MTBillReturn>(_deferredISN) :
                _deferredISN == Guid.Empty ? DocumentService.Create<MTBillReturn>(DocumentTypeSE.MTBillReturn.Value) :
                    DocumentService.Load<MTBillReturn>(_deferredISN, DocumentTypeSE.MTBillReturn.Value);
            return FillMTBillReturnDocumentCommonFields(mTBillReturnDocument);
        }

        private MTBillReturn FillMTBillReturnDocumentCommonFields(MTBillReturn mTBillReturnDocument)
        {
            mTBillReturnDocument.PrintTemplateDocumentType = 38;
            mTBillReturnDocument.IsDeferred = _isDeferred;
            // The base sale is loaded from the same store as the current mode to copy its ECR
            // check number. _baseDocISN must therefore point at a sale that store can load, or the
            // dereference fails.
            mTBillReturnDocument.BaseISN = _baseDocISN;
            if (IsOffline)
            {
                mTBillReturnDocument.ECRBaseCheckNum = LocalDBDocumentService.Load<MTBill>(_baseDocISN).ECRCheckNum;
            }
            else
            {
                mTBillReturnDocument.ECRBaseCheckNum = DocumentService.Load<MTBill>(_baseDocISN, DocumentTypeSE.MTBill.Value, true, true).ECRCheckNum;
            }
            mTBillReturnDocument.DocNum = SaleHeader.TB_SaleNum.Text;
            mTBillReturnDocument.ECRCheckNum = _ecrCheckNum;
            if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
                mTBillReturnDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
            // Unlike the sale, both return kinds record the price-list type and use the default
            // sales consultant rather than the chosen one.
            mTBillReturnDocument.PriceType = _priceListType;
            mTBillReturnDocument.VATType = Common.Methods.VATAndRetailVATMapping(_vatType, false);
            mTBillReturnDocument.CurrCode = _currCode;
            mTBillReturnDocument.Storage = _defaultStorage;
            mTBillReturnDocument.CashDesk = _defaultCash;
            mTBillReturnDocument.CashierShiftNumber = _currentShiftNum;
            mTBillReturnDocument.PartnerContractGroup.PartnerCode = _partnerCode;
            mTBillReturnDocument.PartnerContractGroup.ContractCode = _contract;
            mTBillReturnDocument.SalesConsultant = _defaultSalesConsultant;
            mTBillReturnDocument.Summ = Convert.ToDecimal(TotalInfo.TB_Total.Text);
            mTBillReturnDocument.SumFromRound = _sumFromRound;
            mTBillReturnDocument.PrePaymentECRCheckNum = _prePaymentECRCheckNum;
            // Cash refunded is cash entered minus the must-pay amount. For example, cash 5000 and
            // must-pay 1200 give 3800.
            mTBillReturnDocument.ECRReturnByCashSum = Convert.ToDecimal(TotalInfo.TB_Cash.Text) - Convert.ToDecimal(TotalInfo.TB_MustPay.Text);
            mTBillReturnDocument.ECRReturnByCardSum = Convert.ToDecimal(TotalInfo.TB_NoCash.Text);
            mTBillReturnDocument.ECRReturnByPrePaymentSum = Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text);
            mTBillReturnDocument.SummaCredit = Convert.ToDecimal(TotalInfo.TB_CreditSale.Text);
            mTBillReturnDocument.BankAcquiring.PartnerCode = _bankAcquiringPartner;
            mTBillReturnDocument.BankAcquiring.ContractCode = _bankAcquiringContract;
            mTBillReturnDocument.PaymentRefundAccepted = PaymentRefundAccepted;
            mTBillReturnDocument.POSTerminalType = _posTerminalType;
            mTBillReturnDocument.POSTerminalAddress = _posTerminalAddress;
            mTBillReturnDocument.NonCashPaymentMethod = _nonCashPaymentMethod;
            mTBillReturnDocument.SummVAT = 0;
            mTBillReturnDocument.Comment = "";
            mTBillReturnDocument.Owner = LoginService.UserName;
            mTBillReturnDocument.PrePaymentCashOutAmount = _summaCashSubtractBonus;
            mTBillReturnDocument.PrePaymentCardOutAmount = _summaPlCardSubtractBonus;
            // All rows, deleted ones included, are rebuilt through the shared converter, so return
            // rows get discounted prices and goods-only storage.
            mTBillReturnDocument.MTList.Clear();
            foreach (SaleRow s in _materialsRowsList)
            {
                mTBillReturnDocument.MTList.Add(FillMTRetFromCustSpecificationRow(s));
            }

            // MaxRowID is written after the rows here, but no step reads it, so the order is free.
            mTBillReturnDocument.MaxRowID = _maxRowID;
            return mTBillReturnDocument;
        }

        /// <summary>
        /// Same four-way selection as the sale return, using the return-from-customer type.
        /// documentState is passed on only to decide which rows are kept.
        /// </summary>
        private MTReturnFromCustomer FillRetFromCustomerDocument(byte documentState)
        {
            MTReturnFromCustomer mTReturnFromCustomerDocument = IsOffline ? _deferredISN == Guid.Empty ? OfflineModeHelper.CreateOfflineModeMTReturnFromCustomerDocument() :
                LocalDBDocumentService.Load<MTReturnFromCustomer>(_deferredISN) :
                _deferredISN == Guid.Empty ? DocumentService.Create<MTReturnFromCustomer>(DocumentTypeSE.MTReturnFromCustomer.Value) :
                    DocumentService.Load<MTReturnFromCustomer>(_deferredISN, DocumentTypeSE.MTReturnFromCustomer.Value);
            return FillRetFromCustomerDocumentCommonFields(mTReturnFromCustomerDocument, documentState);
        }

        private MTReturnFromCustomer FillRetFromCustomerDocumentCommonFields(MTReturnFromCustomer mTReturnFromCustomerDocument, byte documentState)
        {
            mTReturnFromCustomerDocument.IsDeferred = _isDeferred;
            mTReturnFromCustomerDocument.DocNum = SaleHeader.TB_SaleNum.Text;
            if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
                mTReturnFromCustomerDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
            // Unlike the sale return, this document does not copy a base check number, card or
            // terminal details beyond the acquiring pair, or prepayment cash and card amounts.
            mTReturnFromCustomerDocument.PrintTemplateDocumentType = 15;
            mTReturnFromCustomerDocument.ECRCheckNum = _ecrCheckNum;
            mTReturnFromCustomerDocument.PriceType = _priceListType;
            mTReturnFromCustomerDocument.VATType = _vatType;
            mTReturnFromCustomerDocument.CurrCode = _currCode;
            mTReturnFromCustomerDocument.Storage = _defaultStorage;
            mTReturnFromCustomerDocument.CashDesk = _defaultCash;
            mTReturnFromCustomerDocument.CashierShiftNumber = _currentShiftNum;
            mTReturnFromCustomerDocument.PartnerContractGroup.PartnerCode = _partnerCode;
            mTReturnFromCustomerDocument.PartnerContractGroup.ContractCode = _contract;
            mTReturnFromCustomerDocument.SalesConsultant = _defaultSalesConsultant;
            mTReturnFromCustomerDocument.Summ = Convert.ToDecimal(TotalInfo.TB_Total.Text);
            mTReturnFromCustomerDocument.SumFromRound = _sumFromRound;
            // The refund split repeats the sale-return arithmetic, so the two stay consistent if
            // TotalInfo boxes change meaning.
            mTReturnFromCustomerDocument.ECRReturnByCashSum = Convert.ToDecimal(TotalInfo.TB_Cash.Text) - Convert.ToDecimal(TotalInfo.TB_MustPay.Text);
            mTReturnFromCustomerDocument.ECRReturnByCardSum = Convert.ToDecimal(TotalInfo.TB_NoCash.Text);
            mTReturnFromCustomerDocument.ECRReturnByPrePaymentSum = Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text);
            mTReturnFromCustomerDocument.BankAcquiring.PartnerCode = _bankAcquiringPartner;
            mTReturnFromCustomerDocument.BankAcquiring.ContractCode = _bankAcquiringContract;
            mTReturnFromCustomerDocument.PaymentRefundAccepted = PaymentRefundAccepted;
            mTReturnFromCustomerDocument.SummVAT = 0;
            mTReturnFromCustomerDocument.Comment = "";
            mTReturnFromCustomerDocument.Owner = LoginService.UserName;
            mTReturnFromCustomerDocument.MTList.Clear();

            foreach (SaleRow s in _materialsRowsList)
            {
                // Deleted rows are dropped unless the document is saved as a draft. A deleted row
                // under any other state is skipped, while under Draft it is kept with IsDeleted
                // set, so a reopened draft still shows it.
                if (!s.IsDeleted || documentState.Equals(DocumentStateSE.Draft.Value))
                {
                    mTReturnFromCustomerDocument.MTList.Add(FillMTRetFromCustSpecificationRow(s));
                }
            }

            mTReturnFromCustomerDocument.MaxRowID = _maxRowID;
            return mTReturnFromCustomerDocument;
        }

        /// <summary>
        /// Converts one window row into a return specification row. The returned price is the
        /// discounted one, while the undiscounted price is kept as BeginPrice. For example, Price
        /// 100 and DiscountPrice 90 give BeginPrice 100 and Price 90.
        /// </summary>
        private static MTReturnFromCustomer.MTRetFromCustSpecificationRow FillMTRetFromCustSpecificationRow(SaleRow saleRow)
        {
            var mtRetFromCustSpecificationRow = new MTReturnFromCustomer.MTRetFromCustSpecificationRow
            {
                ItemType = saleRow.ItemType,
                UnitCode = saleRow.UnitCode,
                UnitBrief = saleRow.UnitBrief,
                ItemID = saleRow.ItemID,
                ItemCode = saleRow.ItemCode,
                ItemName = saleRow.ItemName,
                Quantity = saleRow.Quantity,
                Discount = saleRow.Discount,
                Summa = saleRow.Summa,
                BeginSumma = saleRow.BeginSumma,
                BeginPrice = saleRow.Price,
                DiscountPrice = saleRow.DiscountPrice,
                Price = saleRow.DiscountPrice,
                VAT = saleRow.VAT,
                UsedBonus = saleRow.UsedBonus,
                AccumulatedBonus = saleRow.AccumulatedBonus,
                IsDeleted = saleRow.IsDeleted,
                IsGift = saleRow.IsGift,
                IsStorageRequired = saleRow.IsStorageRequired,
                RowDescription = saleRow.RowDescription,
                BarCode = saleRow.BarCode,
                RowID = saleRow.RowID,
                MarkingList = saleRow.MarkingList,
                IsRowMarkable = saleRow.IsRowMarkable,
            };
            // Storage is copied only for goods; other item types leave the row's storage at its
            // default.
            if (mtRetFromCustSpecificationRow.ItemType == ItemTypesSE.Goods.Value)
            {
                mtRetFromCustSpecificationRow.Storage = saleRow.Storage;
            }

            return mtRetFromCustSpecificationRow;
        }

        /// <summary>
        /// Toggles the window between sale and return mode. From sale mode it starts a return,
        /// gated by a parameter or by user authentication. From return mode it restores sale-mode
        /// document type, colours, caption and numbering.
        /// </summary>
        private void OnReturnButtonClick()
        {
            // Nothing happens unless the cashier shift is open.
            if (!ValidateIsCashierShiftOpen())
            {
                return;
            }

            // The mode cannot change while rows are entered. It throws ASException, with a message
            // chosen by the current mode, telling the user to store or defer the current document
            // first.
            if (_materialsRowsList.Count > 0)
            {
                if (_docIsSale)
                {
                    throw new ASException(Common.Resources.BeforReturnStoreOrDefer);
                }
                else
                {
                    throw new ASException(Common.Resources.BeforSaleStoreOrDefer);
                }
            }

            if (_docIsSale)
            {
                // When the parameter does not allow recording returns directly, a user must
                // authenticate against that permission, and the return starts only if the dialog
                // returns true.
                if (ParametersExtensions.AllowPOSRecordReturnFromCustomer(ParametersService))
                {
                    MakeReturnDocument();
                }
                else
                {
                    var authDialog = new UserAuthenticationDialogWindow(this, Common.Parameters.Definitions.AllowPOSRecordReturnFromCustomer.Id);
                    if (authDialog.ShowDialog().Value)
                    {
                        MakeReturnDocument();
                    }
                }
            }
            else
            {
                // The ECR registration number is refreshed from the cached cash desk. With no
                // default desk, or no cache entry, the previous value is kept.
                if (!string.IsNullOrWhiteSpace(_defaultCash))
                {
                    var cashString = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash, false);
                    if (cashString != null)
                    {
                        _ecrCRN = cashString.ECRCrn;
                    }
                }

                // The document type is set before numbering so SetNextDocumentNumber below works
                // on a sale. The brush colours are picked for dark or light theme.
                _docType = DocumentTypeSE.MTBill;
                TotalInfo.TotalFill.Fill = IsDarkTheme
                    ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b")
                    : (SolidColorBrush)new BrushConverter().ConvertFrom("#def0e0");
                SaleHeader.TB_SaleNumCaption.Text = Common.Resources.SaleNumber + " ";
                SaleHeader.TB_SaleNumCaption.Foreground = IsDarkTheme
                    ? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77")
                    : (SolidColorBrush)new BrushConverter().ConvertFrom("#3E7337");
                SaleHeader.TB_SaleNum.Foreground = SaleHeader.TB_SaleNumCaption.Foreground;
                SaleHeader.TB_BaseDoc.Text = "";
                // This runs after the caption switch so the header shows the next sale number
                // rather than the return number.
                SetNextDocumentNumber();
                // Only the two touch layouts have a return button caption to reset; other screen
                // modes skip this.
                if (TouchMode == POSScreenModesSE.TouchScreen.Value)
                {
                    _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = Common.Resources.ReturnWord;
                }
                else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
                {
                    _saleTouchModeWithFavoritesButtonsPadUserControl.ButtonReturnCaption.Text = Common.Resources.ReturnWord;
                }

                // Set last, so the flag flips only after the window has fully switched to sale
                // mode.
                _docIsSale = true;
            }
        }
    }
}
